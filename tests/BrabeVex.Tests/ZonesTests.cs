/*
 * Tests zone lookup by postcode prefix and by city name, plus the zone chosen by double-clicking
 * the map. The constructor creates a Zones instance before each test, and the static lookups run
 * only after that. GetZoneNumber matches postcodes only, while GetZones falls back to city names
 * when no postcode matches.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using ZonesLib;

namespace BrabeVex.Tests
{
	public class ZonesTests
	{
		public ZonesTests()
		{
			new Zones();
		}

		[Fact]
		public void PostcodePrefixGivesTheZonesOfAllMatchingCodes()
		{
			// "75" and "20" each match postcodes in one zone; "99" matches none and gives an empty
			// result, not null.
			Assert.Equal(new[] { 2 }, Zones.GetZoneNumber("75"));
			Assert.Equal(new[] { 4 }, Zones.GetZones("20"));
			Assert.Empty(Zones.GetZoneNumber("99"));
		}

		[Fact]
		public void CityIsSearchedOnlyWhenNoPostcodeMatches()
		{
			Assert.Equal(new[] { 3 }, Zones.GetZones("brest"));
			// "brest" matches no postcode, so only GetZones, through its city fallback, finds a
			// zone.
			Assert.Empty(Zones.GetZoneNumber("brest"));
		}

		[Fact]
		public void CityPrefixGivesTheZonesOfEveryMatchingCity()
		{
			// Bastia (4), Bordeaux (2), Brest (3).
			Assert.Equal(new[] { 2, 3, 4 }, Zones.GetZones("b"));
		}

		[Fact]
		public void EmptyCodeGivesEveryZoneButNoCity()
		{
			// An empty prefix matches every postcode, but GetZones returns nothing for it.
			Assert.Equal(new[] { 1, 2, 3, 4 }, Zones.GetZoneNumber(""));
			Assert.Empty(Zones.GetZones(""));
		}

		[Fact]
		public void DoubleClickOnTheMapChoosesTheZoneOfThatArea()
		{
			using (FFranceMap map = new FFranceMap())
			{
				MethodInfo click = typeof(FFranceMap).GetMethod("pbMap_MouseDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance);
				// The private handler is invoked with a null sender and a left double-click at
				// (150, 150), which must set zone 4 and close the dialog with OK.
				click.Invoke(map, new object[] { null, new MouseEventArgs(MouseButtons.Left, 2, 150, 150, 0) });
				Assert.Equal(4, map.Zone);
				Assert.Equal(DialogResult.OK, map.DialogResult);
			}
		}
	}
}
