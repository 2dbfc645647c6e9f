/// <summary>
/// Deserialized from the /workspaces response; it holds only the Id.
/// </summary>
public class Workspace
{
    public string Id { get; set; }
}
