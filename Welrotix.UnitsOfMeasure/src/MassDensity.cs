/*
 * Stores a density in kilograms per cubic meter and derives weight densities by multiplying by
 * standard gravity, then scaling by 0.001 for kN/m³ or 0.1 for daN/m³.
 */
namespace Welrotix.UnitsOfMeasure {
	public struct MassDensity {

		private readonly decimal kilogramPerCubicMeter;
		private static readonly decimal ACCELERATION_OF_GRAVITY = 9.80665m;

		public decimal KilogramPerCubicMeter { get { return kilogramPerCubicMeter; } }
		public decimal KiloNewtonPerCubicMeter { get { return (kilogramPerCubicMeter * ACCELERATION_OF_GRAVITY) * 0.001m; } }
		public decimal NewtonPerCubicMeter { get { return kilogramPerCubicMeter * ACCELERATION_OF_GRAVITY; } }
		public decimal SIUnits { get { return kilogramPerCubicMeter; } }
		public decimal DecaNewtonPerCubicMeter { get { return (kilogramPerCubicMeter * ACCELERATION_OF_GRAVITY) * 0.1m; } }

		private MassDensity(decimal kilogramPerCubicMeter) {
			this.kilogramPerCubicMeter = kilogramPerCubicMeter;
		}

		public override string ToString() {
			return this.kilogramPerCubicMeter.ToString() + " kg/m³";
		}

		public static MassDensity FromKilogramPerCubicMeter(decimal kilogramPerCubicMeter) {
			return new MassDensity(kilogramPerCubicMeter);
		}
		public static MassDensity FromKiloNewtonPerCubicMeter(decimal kiloNewtonPerCubicMeter) {
			// Inverse of KiloNewtonPerCubicMeter: 77 kN/m³ becomes 77000 / 9.80665 kg/m³.
			return new MassDensity(kiloNewtonPerCubicMeter * 1000m / ACCELERATION_OF_GRAVITY);
		}

		public static MassDensity FromSIUnits(decimal siUnits) {
			return new MassDensity(siUnits);
		}

		/// <summary>
		/// A cross-section area times a density gives kilograms per meter, which LinearLoad
		/// converts to newtons per meter. For example, 0.01 m² at 7850 kg/m³ gives 78.5 kg/m, which
		/// is 769.822025 N/m.
		/// </summary>
		public static LinearLoad operator *(Area a, MassDensity md) {
			return LinearLoad.FromKilogramPerMeter(a.SquareMeter * md.kilogramPerCubicMeter);
		}
	}
}
