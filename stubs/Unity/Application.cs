/* Stand-in for Unity's Application */
namespace UnityEngine;

public static class Application
{
    public static string streamingAssetsPath => "Assets/StreamingAssets";
}
