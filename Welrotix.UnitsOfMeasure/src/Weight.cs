/*
 * Stores a mass in kilograms and reports its weight under standard gravity, so 10 kg gives 98.0665
 * N or 9.80665 daN. FromNewton divides by the same constant.
 */
namespace Welrotix.UnitsOfMeasure {
	public struct Weight {
		readonly decimal value;
		const decimal ACCELERATION_OF_GRAVITY = 9.80665m;

		public decimal DecaNewton { get { return this.value * ACCELERATION_OF_GRAVITY / 10m; } }
		public decimal Kilogram { get { return this.value; } }
		public decimal Newton { get { return this.value * ACCELERATION_OF_GRAVITY; } }

		/// <summary>
		/// The parameter is the kilogram value, so a value in newtons must be converted first, as
		/// FromNewton does.
		/// </summary>
		private Weight(decimal kilogram) {
			this.value = kilogram;
		}

		public override string ToString() {
			return this.value.ToString() + " kg";
		}

		public static Weight FromKilogram(decimal value) {
			return new Weight(value);
		}
		public static Weight FromNewton(decimal value) {
			return new Weight(value / ACCELERATION_OF_GRAVITY);
		}
	}
}
