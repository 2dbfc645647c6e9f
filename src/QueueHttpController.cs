/*
 * Sends one HTTP request per window change and chains each onto the previous task, so requests go
 * out in call order. DELETE takes priority over PUT, and PUT over POST. The URL joins serverUrl,
 * the workspaceId and the escaped window name, and the body is the serialized windowSettings.
 */
using System;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;
using UnityEngine;

/*
This script sends the settings of the windows to the backend, one request after another
*/
public class QueueHttpController : MonoBehaviour
{
    private readonly HttpClient client = new HttpClient();
    private Task queue = Task.CompletedTask;

    public Task QueueSaveRequest(WindowEntity windowEntity, bool isUpdate, bool isDelete)
    {
        HttpMethod method = isDelete ? HttpMethod.Delete : isUpdate ? HttpMethod.Put : HttpMethod.Post;
        string url = $"{windowEntity.gameManager.initHttp.serverUrl}/workspaces/{windowEntity.windowSettings.workspaceId}/windows/{Uri.EscapeDataString(windowEntity.name)}";
        HttpRequestMessage request = new HttpRequestMessage(method, url)
        {
            Content = new StringContent(JsonSerializer.Serialize(windowEntity.windowSettings, InitHttp.jsonOptions), null, "application/json")
        };
        queue = SendAfter(queue, request);
        return queue;
    }

    private async Task SendAfter(Task previous, HttpRequestMessage request)
    {
        // WhenAny waits for the prior request but never rethrows its failure, so one failed
        // request does not block later ones.
        await Task.WhenAny(previous);
        (await client.SendAsync(request)).EnsureSuccessStatusCode();
    }
}
