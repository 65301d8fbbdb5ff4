using System;
using System.Windows.Forms;
using ZonesLib;

// Prints the wind zones of a postcode or a city; with --map, opens the map and prints the zone chosen.
static class Program
{
	[STAThread]
	static int Main(string[] args)
	{
		if (args.Length == 0)
		{
			Console.WriteLine("usage: ZonesExample <code postal | commune> ... | --map");
			return 1;
		}
		new Zones();
		foreach (string arg in args)
		{
			if (arg == "--map")
			{
				using (FFranceMap map = new FFranceMap())
					Console.WriteLine(map.ShowDialog() == DialogResult.OK ? "zone choisie : " + map.Zone : "aucune zone choisie");
				continue;
			}
			Console.WriteLine("{0}: GetZoneNumber = [{1}], GetZones = [{2}]", arg,
				string.Join(", ", Zones.GetZoneNumber(arg)), string.Join(", ", Zones.GetZones(arg)));
		}
		return 0;
	}
}
