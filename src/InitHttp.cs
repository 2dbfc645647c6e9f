/*
 * Fetches the workspace list from serverUrl plus "/workspaces" when the component starts. It
 * deserializes the list with shared options that QueueHttpController also uses for its request
 * bodies.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Text.Json;
using UnityEngine;

/*
This script loads the workspaces from the backend at start
*/
public class InitHttp : MonoBehaviour
{
    public static readonly JsonSerializerOptions jsonOptions = new JsonSerializerOptions
    {
        PropertyNamingPolicy = new LowercaseNamingPolicy(),
        IncludeFields = true
    };

    public string serverUrl;
    public List<Workspace> workspaces;

    async void Start()
    {
        using HttpClient client = new HttpClient();
        // workspaces stays unset until the response arrives, which can be several frames after
        // Start.
        workspaces = JsonSerializer.Deserialize<List<Workspace>>(await client.GetStringAsync(serverUrl + "/workspaces"), jsonOptions);
    }
}
