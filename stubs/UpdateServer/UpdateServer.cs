// Stand-in for the RepLaw update server: a small working replacement. It serves the published updates of its
// data file updates.json (each an "update" object as the app reads it) on 127.0.0.1:
//   GET /myrightupdates/update  the list {"updateList":[{"updateNumber","updateDate","updateNotice"}...]}
//   GET /myrightupdates/{n}     {"update":{...}} for update n; 404 when there is none
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading.Tasks;

namespace ZimbabweLaws.UpdateServer
{
    /// <summary>
    /// Listens on the loopback address and answers each request in a background loop, rereading
    /// updates.json every time; the list renames updateDateCreated to updateDate, and the loop
    /// stops once the listener is stopped.
    /// </summary>
    public static class UpdateServer
    {
        public static HttpListener Start(int port)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            Task.Run(() => Serve(listener));
            return listener;
        }

        private static async Task Serve(HttpListener listener)
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await listener.GetContextAsync();
                }
                catch (Exception) when (!listener.IsListening)
                {
                    return;
                }
                var (status, body) = Answer(context.Request.Url.AbsolutePath);
                context.Response.StatusCode = status;
                context.Response.ContentType = "application/json";
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                await context.Response.OutputStream.WriteAsync(bytes);
                context.Response.Close();
            }
        }

        private static (int, string) Answer(string path)
        {
            var updates = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "updates.json"))).AsArray();
            if (path == "/myrightupdates/update")
            {
                var list = new JsonArray(updates.Select(u => (JsonNode)new JsonObject
                {
                    ["updateNumber"] = u["updateNumber"].GetValue<int>(),
                    ["updateDate"] = u["updateDateCreated"].GetValue<string>(),
                    ["updateNotice"] = u["updateNotice"].GetValue<string>()
                }).ToArray());
                return (200, new JsonObject { ["updateList"] = list }.ToJsonString());
            }
            var update = path.StartsWith("/myrightupdates/") && int.TryParse(path.Substring("/myrightupdates/".Length), out int number)
                ? updates.FirstOrDefault(u => u["updateNumber"].GetValue<int>() == number)
                : null;
            return update == null ? (404, "{}") : (200, new JsonObject { ["update"] = update.DeepClone() }.ToJsonString());
        }
    }
}
