/*
 * Stores a force in newtons. The From factories scale decanewtons and kilonewtons up to newtons,
 * and the getters scale them back down. The operators combine a force with a number, with another
 * force, or with a Length to produce a Moment.
 */
namespace Welrotix.UnitsOfMeasure {
	public struct Force {
		private readonly decimal newtons;

		private Force(decimal newtons) {
			this.newtons = newtons;
		}

		public decimal DecaNewton { get { return Newton / 10; } }
		public decimal KiloNewton { get { return Newton / 1000; } }
		public decimal Newton { get { return newtons; } }
		public decimal SIUnits { get { return newtons; } }

		public static Force FromDecaNewton(decimal decaNewtons) {
			return new Force(decaNewtons * 10);
		}
		public static Force FromKiloNewton(decimal kiloNewtons) {
			return new Force(kiloNewtons * 1000);
		}
		public static Force FromNewton(decimal newtons) {
			return new Force(newtons);
		}
		public static Force FromSIUnits(decimal siUnits) {
			return new Force(siUnits);
		}

		/// <summary>
		/// Formats the decanewton value with no decimals and the current culture's group separator,
		/// so 15000 N shows as "1,500 daN" in a comma-grouping culture.
		/// </summary>
		public override string ToString() {
			return string.Format("{0:N0} daN", this.DecaNewton);
		}

		public static bool operator <(Force f1, Force f2) {
			return f1.Newton < f2.Newton;
		}

		public static Force operator *(Force f, decimal n) {
			return FromNewton(f.Newton * n);
		}

		/// <summary>
		/// Newtons times meters gives newton-meters, e.g. 500 N × 2 m = 1000 N·m.
		/// </summary>
		public static Moment operator *(Force f, Length l) {
			return Moment.FromSIUnits(f.SIUnits * l.SIUnits);
		}

		public static Force operator /(Force f, decimal n) {
			return FromNewton(f.Newton / n);
		}

		public static Force operator +(Force f1, Force f2) {
			return FromNewton(f1.Newton + f2.Newton);
		}

		public static bool operator >(Force f1, Force f2) {
			return f1.Newton > f2.Newton;
		}
	}
}
