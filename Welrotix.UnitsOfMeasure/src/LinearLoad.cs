/*
 * Stores a load per unit length in newtons per meter and converts mass-based inputs and outputs
 * through standard gravity, 9.80665 m/s². Length times Pressure and Area times MassDensity both
 * produce a LinearLoad, and multiplying one by a Length turns it back into a Force.
 */
namespace Welrotix.UnitsOfMeasure {
	public struct LinearLoad {

		private readonly decimal newtonPerMeter;

		private static readonly decimal ACCELERATION_OF_GRAVITY = 9.80665m;

		public decimal KilogramPerMillimeter { get { return newtonPerMeter / (ACCELERATION_OF_GRAVITY * 1000m); } }
		public decimal KilogramPerMeter { get { return newtonPerMeter / ACCELERATION_OF_GRAVITY; } }
		public decimal NewtonPerMillimeter { get { return newtonPerMeter * 0.001m; } }
		public decimal NewtonPerMeter { get { return newtonPerMeter; } }
		public decimal KiloNewtonPerMeter { get { return newtonPerMeter * 0.001m; } }
		public decimal DecaNewtonPerMeter { get { return newtonPerMeter * 0.1m; } }
		public decimal SIUnits { get { return newtonPerMeter; } }

		private LinearLoad(decimal newtonPerMeter) {
			this.newtonPerMeter = newtonPerMeter;
		}

		public override string ToString() {
			return newtonPerMeter.ToString() + " N/m";
		}

		public static LinearLoad FromDecaNewtonPerMeter(decimal decaNewtonPerMeter) {
			return new LinearLoad(decaNewtonPerMeter * 10);
		}
		/// <summary>
		/// Mass per meter times gravity gives newtons per meter, e.g. 10 kg/m becomes 98.0665 N/m.
		/// </summary>
		public static LinearLoad FromKilogramPerMeter(decimal kilogramPerMeter) {
			return new LinearLoad(kilogramPerMeter * ACCELERATION_OF_GRAVITY);
		}
		public static LinearLoad FromKiloNewtonPerMeter(decimal kiloNewtonPerMeter) {
			return new LinearLoad(kiloNewtonPerMeter * 1000);
		}
		public static LinearLoad FromNewtonPerMeter(decimal newtonPerMeter) {
			return new LinearLoad(newtonPerMeter);
		}

		public static LinearLoad FromSIUnits(decimal siUnits) {
			return new LinearLoad(siUnits);
		}

		public static LinearLoad operator +(LinearLoad ld1, LinearLoad ld2) {
			return new LinearLoad(ld1.newtonPerMeter + ld2.newtonPerMeter);
		}

		public static LinearLoad operator *(LinearLoad ld1, decimal multiply) {
			return new LinearLoad(ld1.newtonPerMeter * multiply);
		}
		/// <summary>
		/// Both operand orders are defined so a scale factor can sit on either side of the load.
		/// </summary>
		public static LinearLoad operator *(decimal multiply, LinearLoad ld1) {
			return new LinearLoad(multiply * ld1.newtonPerMeter);
		}

		/// <summary>
		/// Load times length gives the total force, e.g. 2 kN/m over 3 m is 2000 × 3 = 6000 N.
		/// </summary>
		public static Force operator *(LinearLoad ld1, Length length) {
			return Force.FromNewton(ld1.newtonPerMeter * length.Meter);
		}
	}
}
