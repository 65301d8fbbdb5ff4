/*
 * Stores a second moment of area in m⁴. Centimeter and millimeter values scale by 10^8 and 10^12
 * because the unit is a length to the fourth power.
 */
namespace Welrotix.UnitsOfMeasure {
	public struct MomentOfArea {
		private readonly decimal quadraticMeters;

		public decimal QuadraticMeter { get { return quadraticMeters; } }
		public decimal QuadraticMillimeter { get { return quadraticMeters * 1000000000000m; } }
		public decimal QuadraticCentimeter { get { return quadraticMeters * 100000000m; } }
		public decimal SIUnits { get { return quadraticMeters; } }

		private MomentOfArea(decimal quadraticMeters) {
			this.quadraticMeters = quadraticMeters;
		}

		public override string ToString() {
			return quadraticMeters.ToString() + " m⁴";
		}

		public static MomentOfArea FromQuadratiqueCentimeter(decimal quadraticCentimeters) {
			return new MomentOfArea(quadraticCentimeters * 0.00000001m);
		}
		public static MomentOfArea FromQuadratiqueMeter(decimal quadraticMeters) {
			return new MomentOfArea(quadraticMeters);
		}
		public static MomentOfArea FromSIUnits(decimal siUnits) {
			return new MomentOfArea(siUnits);
		}

		/// <summary>
		/// Dividing by a distance gives cubic meters, e.g. 800 cm⁴ (8e-6 m⁴) over 0.1 m yields 8e-5
		/// m³.
		/// </summary>
		public static Volume operator /(MomentOfArea m1, Length l2) {
			return Volume.FromCubicMeter(m1.SIUnits / l2.SIUnits);
		}
	}
}
