/*
 * Holds an area as a decimal count of square meters, built only through FromSquareMeter, and
 * supports addition of two areas and division by a plain number.
 */
namespace Welrotix.UnitsOfMeasure {
	public struct Area {

		readonly decimal squareMeters;

		private Area(decimal squareMeters) {
			this.squareMeters = squareMeters;
		}

		public static Area FromSquareMeter(decimal squareMeters) {
			return new Area(squareMeters);
		}

		public decimal SquareMeter { get { return squareMeters; } }

		public override string ToString() {
			return squareMeters.ToString() + " m²";
		}

		/// <summary>
		/// Decimal division throws DivideByZeroException when n is 0.
		/// </summary>
		public static Area operator /(Area a, decimal n) {
			return FromSquareMeter(a.squareMeters / n);
		}

		public static Area operator +(Area a1, Area a2) {
			return FromSquareMeter(a1.squareMeters + a2.squareMeters);
		}
	}
}
