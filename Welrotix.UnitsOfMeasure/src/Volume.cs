/*
 * Stores a volume in cubic meters, produced by the factories or by MomentOfArea divided by Length.
 * It supports addition and division by a plain number.
 */
namespace Welrotix.UnitsOfMeasure {
	public struct Volume {
		private readonly decimal cubicMeters;

		public decimal CubicMeter { get { return cubicMeters; } }
		public decimal SIUnits { get { return cubicMeters; } }

		private Volume(decimal cubicMeters) {
			this.cubicMeters = cubicMeters;
		}

		public override string ToString() {
			return cubicMeters.ToString() + " m³";
		}

		public static Volume FromCubicMeter(decimal cubicMeters) {
			return new Volume(cubicMeters);
		}
		public static Volume FromSIUnits(decimal siUnits) {
			return new Volume(siUnits);
		}

		/// <summary>
		/// Decimal division throws DivideByZeroException when n is 0.
		/// </summary>
		public static Volume operator /(Volume a, decimal n) {
			return FromCubicMeter(a.cubicMeters / n);
		}
		public static Volume operator +(Volume a1, Volume a2) {
			return Volume.FromCubicMeter(a1.cubicMeters + a2.cubicMeters);
		}
	}
}
