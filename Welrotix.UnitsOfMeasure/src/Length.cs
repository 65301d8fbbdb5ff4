/*
 * Stores a length in meters. Factories divide smaller units down to meters and getters multiply
 * back up. The operators compare, add, subtract and divide lengths, and multiply two lengths into
 * an Area. Unlike the other fields here, the meter field is writable through the Meter property,
 * which XmlSerializer maps to an XML attribute.
 */
using System;
using System.Xml.Serialization;

namespace Welrotix.UnitsOfMeasure {
	public struct Length {
		decimal meter;

		private Length(decimal meter) {
			this.meter = meter;
		}

		/// <summary>
		/// Centimeter and Decimeter go through the obsolete static converters, while Millimeter
		/// multiplies directly.
		/// </summary>
		public decimal Centimeter { get { return MeterToCentimeter(this.meter); } }
		public decimal Decimeter { get { return MeterToDecimeter(this.meter); } }

		[XmlAttribute]
		public decimal Meter {
			get { return meter; }
			set { meter = value; }
		}

		public decimal Millimeter { get { return meter * 1000; } }
		public decimal SIUnits { get { return meter; } }

		/// <summary>
		/// Equality compares the decimal meter values, so lengths built as 1 m and as 100 cm are
		/// equal. Comparison operators and the hash code use the same value.
		/// </summary>
		public override bool Equals(object obj) {
			Length l = (Length)obj;
			return meter.Equals(l.meter);
		}

		public override int GetHashCode() {
			return meter.GetHashCode();
		}

		public override string ToString() {
			return meter.ToString() + " m";
		}

		public static Length FromDecimeter(decimal value) {
			return new Length(value / 10m);
		}
		public static Length FromCentimeter(decimal value) {
			return new Length(value / 100m);
		}
		public static Length FromMillimeter(decimal value) {
			return new Length(value / 1000m);
		}
		public static Length FromMeter(decimal value) {
			return new Length(value);
		}
		public static Length FromSIUnits(decimal value) {
			return new Length(value);
		}

		[Obsolete]
		public static decimal MeterToCentimeter(decimal meter) {
			return meter * 100m;
		}
		[Obsolete]
		public static decimal MeterToDecimeter(decimal meter) {
			return meter * 10m;
		}

		public static bool operator ==(Length l1, Length l2) {
			return l1.Equals(l2);
		}
		public static bool operator !=(Length l1, Length l2) {
			return !l1.Equals(l2);
		}
		public static bool operator <(Length l1, Length l2) {
			return l1.meter < l2.meter;
		}
		public static bool operator <=(Length l1, Length l2) {
			return l1.meter <= l2.meter;
		}
		public static bool operator >(Length l1, Length l2) {
			return l1.meter > l2.meter;
		}
		public static bool operator >=(Length l1, Length l2) {
			return l1.meter >= l2.meter;
		}
		public static Length operator +(Length l1, Length l2) {
			return Length.FromMeter(l1.meter + l2.meter);
		}
		/// <summary>
		/// The decimal operand is taken as meters, e.g. 2 m + 0.5 gives 2.5 m; the subtraction
		/// overload below treats it the same way.
		/// </summary>
		public static Length operator +(Length l1, decimal l2) {
			return Length.FromMeter(l1.meter + l2);
		}
		public static Length operator -(Length l1, Length l2) {
			return Length.FromMeter(l1.meter - l2.meter);
		}
		public static Length operator -(Length l1, decimal l2) {
			return Length.FromMeter(l1.meter - l2);
		}
		/// <summary>
		/// Multiplying two lengths gives square meters, e.g. 2 m × 3 m = 6 m².
		/// </summary>
		public static Area operator *(Length l1, Length l2) {
			return Area.FromSquareMeter(l1.meter * l2.meter);
		}
		public static Length operator /(Length l1, decimal l2) {
			return Length.FromMeter(l1.meter / l2);
		}
	}
}
