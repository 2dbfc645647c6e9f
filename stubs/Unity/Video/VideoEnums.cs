/* Stand-ins for the enums of Unity's VideoPlayer */
namespace UnityEngine.Video;

public enum VideoSource { Url }

public enum VideoRenderMode { RenderTexture }

public enum VideoAudioOutputMode { None }
