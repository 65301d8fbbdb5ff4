/*
 * Looks up zone numbers by postcode prefix or by city-name prefix. The constructor reads
 * serialized ZoneEntry records from zones_data.dat next to the assembly into two static sorted
 * lists, one keyed by postcode and one by city. Because the lists are static and never cleared on
 * load, a Zones instance must be created before the static lookups find anything, and each further
 * instance re-reads the file into the same lists. A lookup binary-searches the sorted keys for one
 * that starts with the pattern, widens to the whole contiguous run of such keys, and returns the
 * distinct zone numbers in that run.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Data;
using System.Windows.Forms;
using System.Collections;

namespace ZonesLib
{
	/// <summary>
	/// Summary description for Zones.
	/// </summary>
	public class Zones
	{
		/// <summary>
		/// Filled only by LoadZonesXML; the lookups do not read it.
		/// </summary>
		static ArrayList zones = new ArrayList();

		/// <summary>
		/// Keyed by postcode; a repeated postcode keeps the last entry read.
		/// </summary>
		static SortedList slZones = new SortedList();
		/// <summary>
		/// Keyed by city name as stored, with case kept; a repeated city name keeps the last entry
		/// read.
		/// </summary>
		static SortedList slZonesCities = new SortedList();

		[Serializable]
		protected class ZoneEntry
		{
			public string postcode = "";
			public string zone = "";
			public string city = "";

			public ZoneEntry() { }
			public ZoneEntry(string postcode, string zone, string city)
			{
				this.zone = zone;
				this.postcode = postcode;
				this.city = city;
			}

			/// <summary>
			/// The postcode test is a case-sensitive prefix test and the city test ignores case; an
			/// empty kod matches every entry.
			/// </summary>
			public bool IsMatch(string kod)
			{
				if (postcode.IndexOf(kod) == 0)
					return true;
				if (city.ToLower().StartsWith(kod.ToLower()))
					return true;
				return false;
			}
		}

		private sealed class ZoneEntryBinder : SerializationBinder
		{
			/// <summary>
			/// Accepts only the ZoneEntry type name and throws on any other, which stops reading at
			/// that object.
			/// </summary>
			public override Type BindToType(string assemblyName, string typeName)
			{
				if (typeName == typeof(ZoneEntry).FullName)
					return typeof(ZoneEntry);
				throw new SerializationException("Type non autorisé : " + typeName);
			}
		}

		/// <summary>
		/// Resolves to the folder of the assembly's first module, not the process working
		/// directory.
		/// </summary>
		private static string CurrentDirectory
		{
			get { return Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName); }
		}

		/// <summary>
		/// Constructeur 
		/// </summary>
		public Zones()
		{
			ReadFromFile(slZones, Path.Combine(CurrentDirectory,"zones_data.dat"));
		}

		/// <summary>
		/// An empty kod, or any exception from the search, yields all four zones; a kod with no
		/// match yields an empty array.
		/// </summary>
		public static int[] GetZoneNumber(string kod)
		{
			if (kod == string.Empty)
				return new int[]{1,2,3,4};
			else
			{
				try
				{
					return SearchZone(kod);
				}
				catch
				{
					return new int[]{1,2,3,4};
				}
			}
		}

		/// <summary>
		/// Postcode matches take priority, and city matches are returned only when no postcode
		/// matches. City keys are lower-cased but the pattern is not, so only a lower-case pattern
		/// can match a city.
		/// </summary>
		public static int[] GetZones(string pattern)
		{
			if (pattern == string.Empty)
				return new int[0];
				
			int[] ret = SearchZone(pattern);
			int[] ret_cities = SearchZoneCities(pattern);
		
			// если нет кода, то ищем город...
			if (ret.Length == 0)
				return ret_cities;

			return ret;
		}

		/// <summary>
		/// Needs the first table to have postcode and zone columns, and also reads a city column
		/// from each row.
		/// </summary>
		private static void LoadZonesXML()
		{
			string fn = Path.Combine(CurrentDirectory,"zones.xml");
			zones.Clear();
			if (File.Exists(fn))
			{
				DataSet ds = new DataSet();
				ds.ReadXml(fn);
				if (ds.Tables.Count > 0)
					if (ds.Tables[0].Columns.Contains("postcode") && ds.Tables[0].Columns.Contains("zone"))
						foreach (DataRow dr in ds.Tables[0].Rows)
						{
							zones.Add(new ZoneEntry(dr["postcode"].ToString(), dr["zone"].ToString(), dr["city"].ToString()));
						}
			}
		}

		/// <summary>
		/// Reads CommuneFR.xml relative to the working directory and stores ZoneVent plus one as
		/// the zone, so 0 becomes "1". It fills only slZones, not slZonesCities.
		/// </summary>
		private static void ImportFromXML()
		{
			string fn = "CommuneFR.xml";
			slZones.Clear();
			if (File.Exists(fn))
			{
				DataSet ds = new DataSet();
				ds.ReadXml(fn);
				if (ds.Tables.Count > 0)
					if (ds.Tables[0].Columns.Contains("CodePostal") && ds.Tables[0].Columns.Contains("ZoneVent"))
						foreach (DataRow dr in ds.Tables[0].Rows)
						{
							ZoneEntry zone = new ZoneEntry(dr["CodePostal"].ToString(), (Convert.ToInt32(dr["ZoneVent"]) + 1).ToString(), dr["Commune"].ToString());
							slZones[zone.postcode] = zone;
						}
			}
		}

		/// <summary>
		/// Writes the entries back to back in key order, which is the layout ReadFromFile reads
		/// until end of stream.
		/// </summary>
		private static void WriteToFile(SortedList sl, string filename)
		{
			Stream fileStream = File.OpenWrite(filename);
			BinaryFormatter ser = new BinaryFormatter();
			foreach (ZoneEntry ze in sl.Values)
			{
				ser.Serialize(fileStream, ze);
			}
			fileStream.Close();
		}

		/// <summary>
		/// A missing file shows an error and leaves the lists unchanged. Every entry read is also
		/// added to slZonesCities, whatever list is passed in.
		/// </summary>
		private static void ReadFromFile(SortedList sl, string filename)
		{
			if (!File.Exists(filename))
			{
				MessageBox.Show("Le fichier " + filename + " n'a pas été trouvé.", "Fichier introuvable", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			Stream fileStream = File.OpenRead(filename);
			BinaryFormatter ser = new BinaryFormatter();
			ser.Binder = new ZoneEntryBinder();
			while (fileStream.Position < fileStream.Length)
			{
				ZoneEntry ze = (ZoneEntry)ser.Deserialize(fileStream);
				sl[ze.postcode] = ze;
				slZonesCities[ze.city] = ze;
			}
			fileStream.Close();
		}
		

		/// <summary>
		/// Binary search over the half-open range [index_od, index_do) that returns the index of
		/// some matching key, not necessarily the first. Each key is cut to the pattern's length
		/// before comparing. For keys "01000", "13001", "75001" and pattern "75", the middle index
		/// 1 fails, "75" sorts after "13", so the search moves to [1, 3) and matches at index 2.
		/// </summary>
		private static int Search(string pattern, int index_od, int index_do)
		{
			int cur_pos = index_od + (index_do - index_od) / 2;

			if (slZones.Count <= cur_pos) return -1;
			string kod = slZones.GetKey(cur_pos).ToString();
			
			if (kod != null)
			{
				if (kod.IndexOf(pattern) == 0)
					return cur_pos;

				// A one-element range that did not match means no key has this prefix.
				if (index_do - index_od == 1) return -1;

				if (pattern.CompareTo((kod.Substring(0,(pattern.Length > kod.Length)?kod.Length:pattern.Length))) < 0)
					return Search(pattern, index_od, cur_pos);
				else
					return Search(pattern, cur_pos, index_do);
			}
			return -1;
		}

		/// <summary>
		/// Works like Search, but over the city list and with each key lower-cased first.
		/// </summary>
		private static int SearchCities(string pattern, int index_od, int index_do)
		{
			int cur_pos = index_od + (index_do - index_od) / 2;

			if (slZonesCities.Count <= cur_pos) return -1;
			string city = slZonesCities.GetKey(cur_pos).ToString().ToLower();

			if (city != null)
			{
				if (city.IndexOf(pattern) == 0)
					return cur_pos;

				if (index_do - index_od == 1) return -1;

				if (pattern.CompareTo(city.Substring(0,(pattern.Length > city.Length) ? city.Length : pattern.Length)) < 0)
					return SearchCities(pattern, index_od, cur_pos);
				else
					return SearchCities(pattern, cur_pos, index_do);
			}
			return -1;
		}

		/// <summary>
		/// For postcode keys "13001", "13002", "13008" with zones "1", "1", "2" and pattern "13",
		/// Search returns 1, the run widens to indexes 0 through 2, and the result is [1, 2].
		/// </summary>
		private static int[] SearchZone(string pattern)
		{
			int pos = Search(pattern, 0, slZones.Count);
			int pos_last_match = pos;
			int pos_end = slZones.Count-1;

			if (pos != -1)
			{
				// Steps back past the first non-matching key, so pos ends on the first key of the
				// run.
				while (pos != 0)
				{
					pos--;
					if (slZones.GetKey(pos).ToString().IndexOf(pattern) != 0)
					{
						pos++;
						break;
					}
				}

				while (pos_last_match != pos_end)
				{
					pos_last_match++;
					if (slZones.GetKey(pos_last_match).ToString().IndexOf(pattern) != 0)
					{
						pos_last_match--;
						break;
					}
				}

				// Keying by zone string removes duplicate zones, so each zone appears once.
				SortedList sl = new SortedList();
				for (int i=pos; i<=pos_last_match; i++)
				{
					sl[((ZoneEntry)slZones.GetByIndex(i)).zone] = ((ZoneEntry)slZones.GetByIndex(i)).zone;
				}
				int[] zones = new int[sl.Count];
				for (int i=0; i<sl.Count; i++) 
					zones[i] = Convert.ToInt32(sl.GetByIndex(i));
				return zones;
			}
			
			return new int[0];
		}

		/// <summary>
		/// Works like SearchZone over the city list, lower-casing each key before the prefix test.
		/// </summary>
		private static int[] SearchZoneCities(string pattern)
		{
			int pos = SearchCities(pattern, 0, slZonesCities.Count);
			int pos_last_match = pos;
			int pos_end = slZonesCities.Count-1;

			if (pos != -1)
			{
				while (pos != 0)
				{
					pos--;
					if (slZonesCities.GetKey(pos).ToString().ToLower().IndexOf(pattern) != 0)
					{
						pos++;
						break;
					}
				}

				while (pos_last_match != pos_end)
				{
					pos_last_match++;
					if (slZonesCities.GetKey(pos_last_match).ToString().ToLower().IndexOf(pattern) != 0)
					{
						pos_last_match--;
						break;
					}
				}

				SortedList sl = new SortedList();
				for (int i=pos; i<=pos_last_match; i++)
				{
					sl[((ZoneEntry)slZonesCities.GetByIndex(i)).zone] = ((ZoneEntry)slZonesCities.GetByIndex(i)).zone;
				}
				int[] zones = new int[sl.Count];
				for (int i=0; i<sl.Count; i++) 
					zones[i] = Convert.ToInt32(sl.GetByIndex(i));
				return zones;
			}
			
			return new int[0];
		}
	}
}
