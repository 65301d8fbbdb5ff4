// Stand-in for the updater (update.exe): the real one downloads and installs a new version into the
// folder it is given. This one only records that folder, one line per start, in
// <temp>/brabevex-update.txt, and updates nothing.
using System;
using System.IO;

namespace Update
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string folder = args.Length > 0 ? args[0] : "";
            string record = Path.Combine(Path.GetTempPath(), "brabevex-update.txt");
            File.AppendAllText(record, DateTime.Now.ToString("s") + "\t" + folder + Environment.NewLine);
            Console.WriteLine("Mise à jour demandée pour : " + folder);
            return 0;
        }
    }
}
