// Stand-in for the maker's web services (licence registration, version check, crash reports).
// One small HTTP server on localhost:
//   POST /register            always refuses: no licence code is ever delivered
//   GET  /version             the version text given on the command line
//   POST /api/<project>/store/ answers {"id": "<new event id>"} and keeps the report in the reports folder
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace WebServices
{
    /// <summary>
    /// Answers requests one at a time on the single background thread that Start launches, so
    /// nothing is served before Start is called. Dispose stops the listener, which makes the
    /// waiting GetContext throw and ends that loop. Paths are compared after their trailing slashes
    /// are trimmed, so /register/ also matches, and /register answers whatever the method.
    /// </summary>
    public class StandInServer : IDisposable
    {
        public const string RegisterRefusal = "Demande refusée : ce serveur d'enregistrement est un remplaçant local qui ne délivre aucun code d'autorisation.";

        private readonly HttpListener listener = new HttpListener();
        private readonly string version;
        private readonly string reportsFolder;
        private Thread thread;

        /// <param name="prefix">e.g. http://localhost:8765/</param>
        /// <param name="version">text served at /version (none: 404)</param>
        /// <param name="reportsFolder">where crash reports are written as &lt;id&gt;.json (may be null)</param>
        public StandInServer(string prefix, string version, string reportsFolder)
        {
            this.version = version;
            this.reportsFolder = reportsFolder;
            listener.Prefixes.Add(prefix);
        }

        public void Start()
        {
            if (reportsFolder != null)
                Directory.CreateDirectory(reportsFolder);
            listener.Start();
            thread = new Thread(Serve) { IsBackground = true };
            thread.Start();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    Handle(context);
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine(ex);
                }
            }
        }

        private void Handle(HttpListenerContext context)
        {
            var request = context.Request;
            string body;
            using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
                body = reader.ReadToEnd();
            string path = request.Url.AbsolutePath.TrimEnd('/');
            Console.WriteLine("{0} {1} {2}", DateTime.Now.ToString("HH:mm:ss"), request.HttpMethod, request.Url.PathAndQuery);

            if (path == "/register")
            {
                Reply(context, 200, "text/plain", RegisterRefusal);
            }
            else if (path == "/version" && version != null)
            {
                Reply(context, 200, "text/plain", version);
            }
            else if (request.HttpMethod == "POST" && path.StartsWith("/api/") && path.EndsWith("/store"))
            {
                string id = Guid.NewGuid().ToString("N");
                if (reportsFolder != null)
                    File.WriteAllText(Path.Combine(reportsFolder, id + ".json"), body);
                Reply(context, 200, "application/json", "{\"id\": \"" + id + "\"}");
            }
            else
            {
                Reply(context, 404, "text/plain", "Not found");
            }
        }

        private static void Reply(HttpListenerContext context, int status, string contentType, string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            context.Response.StatusCode = status;
            context.Response.ContentType = contentType + "; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.OutputStream.Close();
        }

        public void Dispose()
        {
            if (listener.IsListening)
                listener.Stop();
            listener.Close();
        }
    }
}
