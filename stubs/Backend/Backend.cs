/* Stand-in for the workspace backend: keeps JSON bodies by path in memory, on localhost */
using System.Collections.Concurrent;
using System.Net;
using System.Text;

public class Backend
{
    public readonly ConcurrentDictionary<string, string> bodies = new();
    private readonly HttpListener listener = new();

    public Backend(int port)
    {
        bodies["/workspaces"] = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "workspaces.json"));
        listener.Prefixes.Add($"http://localhost:{port}/");
        listener.Start();
        Task.Run(Serve);
    }

    static void Main(string[] args)
    {
        new Backend(int.Parse(args[0]));
        Thread.Sleep(Timeout.Infinite);
    }

    /*
    GET gives the body kept at the path or 404, PUT and POST keep the body, DELETE removes it
    */
    private async Task Serve()
    {
        while (true)
        {
            HttpListenerContext context = await listener.GetContextAsync();
            string method = context.Request.HttpMethod, path = context.Request.Url.AbsolutePath;
            string body = await new StreamReader(context.Request.InputStream).ReadToEndAsync();
            Console.WriteLine($"{method} {path} {body}");
            if (method == "DELETE")
            {
                bodies.TryRemove(path, out _);
            }
            else if (method != "GET")
            {
                bodies[path] = body;
            }
            else if (bodies.TryGetValue(path, out body))
            {
                await context.Response.OutputStream.WriteAsync(Encoding.UTF8.GetBytes(body));
            }
            else
            {
                context.Response.StatusCode = 404;
            }
            context.Response.Close();
        }
    }
}
