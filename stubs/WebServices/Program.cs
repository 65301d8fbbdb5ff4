// Stand-in for the maker's web services: command line of the local HTTP server (see StandInServer.cs).
using System;
using System.Threading;

namespace WebServices
{
    /// <summary>
    /// Reads arguments as flag and value pairs, skipping a trailing unpaired one, starts the server
    /// on that port and then blocks this thread forever.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// WebServices.exe [--port 8765] [--version 3.22.8663.32254] [--reports folder]
        /// </summary>
        public static int Main(string[] args)
        {
            int port = 8765;
            string version = null;
            string reports = null;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--port": port = int.Parse(args[i + 1]); break;
                    case "--version": version = args[i + 1]; break;
                    case "--reports": reports = args[i + 1]; break;
                    default:
                        Console.Error.WriteLine("usage: WebServices.exe [--port N] [--version TEXT] [--reports FOLDER]");
                        return 1;
                }
            }
            using (var server = new StandInServer("http://localhost:" + port + "/", version, reports))
            {
                server.Start();
                Console.WriteLine("Serveur local sur http://localhost:{0}/ (version : {1}, rapports : {2})", port, version ?? "-", reports ?? "-");
                Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }
    }
}
