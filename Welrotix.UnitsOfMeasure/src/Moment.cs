/*
 * Holds a moment in newton-meters as a reference type. It is created by Force × Length or by the
 * From factories and supports comparison and division by a plain number.
 */
using System.Xml.Serialization;

namespace Welrotix.UnitsOfMeasure {
	public class Moment {
		private readonly decimal newtonMeter;

		private Moment(decimal newtonMeter) {
			this.newtonMeter = newtonMeter;
		}

		public decimal DecaNewtonMeter { get { return newtonMeter * 0.1m; } }
		public decimal KiloNewtonMeter { get { return newtonMeter * 0.001m; } }
		[XmlAttribute]
		public decimal NewtonMeter { get { return newtonMeter; } }
		public decimal SIUnits { get { return newtonMeter; } }

		public static Moment FromKiloNewtonMeter(decimal kiloNewtonMeter) {
			return new Moment(kiloNewtonMeter * 1000);
		}
		public static Moment FromNewtonMeter(decimal newtonMeter) {
			return new Moment(newtonMeter);
		}
		public static Moment FromSIUnits(decimal siUnits) {
			return new Moment(siUnits);
		}
		/// <summary>
		/// Shows decanewton-meters rounded to a whole number with culture grouping, so 1000 N·m
		/// prints as "100 daNm".
		/// </summary>
		public override string ToString() {
			return string.Format("{0:N0} daNm", this.DecaNewtonMeter);
		}

		public static bool operator <(Moment m1, Moment m2) {
			return m1.SIUnits < m2.SIUnits;
		}

		/// <summary>
		/// Decimal division throws DivideByZeroException when n is 0.
		/// </summary>
		public static Moment operator /(Moment moment, decimal n) {
			return new Moment(moment.SIUnits / n);
		}

		public static bool operator >(Moment m1, Moment m2) {
			return m1.SIUnits > m2.SIUnits;
		}
	}
}
