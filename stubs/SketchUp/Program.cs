// Stand-in for SketchUp.exe (the 3D modeller the MTX export starts; not available here).
// It appends one line per start to SketchUp.args.txt beside it: the date and the arguments it was
// given, each between double quotes, so the export's command line can be checked.
using System;
using System.IO;
using System.Linq;

namespace SketchUp
{
	internal static class Program
	{
		private static int Main(string[] args)
		{
			string logPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SketchUp.args.txt");
			string line = DateTime.Now.ToString("s") + " " + string.Join(" ", args.Select(a => "\"" + a + "\""));
			File.AppendAllText(logPath, line + Environment.NewLine);
			Console.WriteLine(line);
			return 0;
		}
	}
}
