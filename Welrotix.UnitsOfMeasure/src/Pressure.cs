/*
 * Stores a pressure in pascals (N/m²). Factories scale per-square-millimeter and mega units up by
 * powers of ten, and getters scale back down. The operators here multiply an Area into a Force, a
 * Length into a LinearLoad, and a plain number into a scaled Pressure.
 */
namespace Welrotix.UnitsOfMeasure {
	public struct Pressure {

		private readonly decimal newtonPerSquareMeter;

		private Pressure(decimal newtonPerSquareMeter) {
			this.newtonPerSquareMeter = newtonPerSquareMeter;
		}

		public decimal DecaNewtonPerSquareMeter { get { return this.newtonPerSquareMeter / 10m; } }
		public decimal KiloNewtonPerSquareMeter { get { return this.newtonPerSquareMeter / 1000m; } }
		public decimal NewtonPerSquareMeter { get { return this.newtonPerSquareMeter; } }
		/// <summary>
		/// One square millimeter is 10^-6 m², so 235 MPa (235,000,000 Pa) reads as 235 N/mm².
		/// </summary>
		public decimal NewtonPerSquareMillimeter { get { return this.newtonPerSquareMeter * 0.000001m; } }
		public decimal Pascal { get { return this.newtonPerSquareMeter; } }
		public decimal SIUnits { get { return this.newtonPerSquareMeter; } }

		public override string ToString() {
			return this.newtonPerSquareMeter.ToString() + " N/m²";
		}

		/// <summary>
		/// 1 daN/mm² is 10 N over 10^-6 m², hence the factor 10^7.
		/// </summary>
		public static Pressure FromDecaNewtonPerSquareMilliMeter(decimal decaNewtonPerSquareMilliMeter) {
			return new Pressure(decaNewtonPerSquareMilliMeter * 10000000m);
		}
		public static Pressure FromKiloNewtonPerSquareMeter(decimal kiloNewtonPerSquareMeter) {
			return new Pressure(kiloNewtonPerSquareMeter * 1000m);
		}
		public static Pressure FromMegaPascal(decimal megaPascal) {
			return new Pressure(megaPascal * 1000000m);
		}
		public static Pressure FromNewtonPerSquareMilliMeter(decimal newtonPerSquareMilliMeter) {
			return new Pressure(newtonPerSquareMilliMeter * 1000000m);
		}
		public static Pressure FromNewtonPerSquareMeter(decimal newtonPerSquareMeter) {
			return new Pressure(newtonPerSquareMeter);
		}
		public static Pressure FromSIUnits(decimal siUnits) {
			return new Pressure(siUnits);
		}

		public static Force operator *(Area a, Pressure p) {
			return Force.FromNewton(a.SquareMeter * p.NewtonPerSquareMeter);
		}
		/// <summary>
		/// The product goes through kilonewtons: 2 m × 5000 Pa gives 5 kN/m² × 2 = 10 kN/m, which
		/// is stored as 10000 N/m.
		/// </summary>
		public static LinearLoad operator *(Length l, Pressure p) {
			return LinearLoad.FromKiloNewtonPerMeter(l.Meter * p.KiloNewtonPerSquareMeter);
		}
		public static Pressure operator *(decimal d, Pressure p) {
			return Pressure.FromNewtonPerSquareMeter(d * p.NewtonPerSquareMeter);
		}
	}
}
