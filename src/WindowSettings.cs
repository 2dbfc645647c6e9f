/// <summary>
/// Serialized as the JSON body of each window save request.
/// </summary>
[System.Serializable]
public class WindowSettings
{
    public string title;
    public int[] contentResolution;
    public float[] scale;
    public string workspaceId;
}
