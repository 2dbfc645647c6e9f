/* Stand-in for Unity's VideoPlayer: no decoding */
namespace UnityEngine.Video;

public class VideoPlayer : MonoBehaviour
{
    public VideoSource source;
    public string url;
    public VideoRenderMode renderMode;
    public VideoAudioOutputMode audioOutputMode;
    public RenderTexture targetTexture;
    public bool isPrepared, isPlaying;

    /// <summary>
    /// Sets isPrepared at once, unlike Unity, which prepares asynchronously.
    /// </summary>
    public void Prepare() => isPrepared = true;

    public void Play() => isPlaying = true;

    public void Stop() => isPrepared = isPlaying = false;
}
