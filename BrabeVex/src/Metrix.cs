/*
 * Abstract equipment type that reports galvanized steel as its material and defines three code
 * constants ending in '*'.
 */
#region

using System;
using Welrotix.UnitsOfMeasure;

#endregion

namespace BrabeVex
{
	[Serializable]
	public abstract class Metrix: EquipmentType
	{
		public const string KCH4 = "KCH4*", KCHD = "KCHD*", KCHB = "KCHB*";

		public override string Material
		{
			get { return BrabeVexStrings.GalvanizedSteel; }
		}
	}
}
