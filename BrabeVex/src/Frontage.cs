/*
 * Abstract base for a frontage that stores its height and offset as decimal meters and exposes
 * them as Length values. The setters throw ApplicationException for values outside fixed bounds.
 * Subclasses supply the length and the maximum scaffolding length.
 */
#region

using System;
using Welrotix.UnitsOfMeasure;

#endregion

namespace BrabeVex
{
	[Serializable]
	public abstract class Frontage
	{
		public abstract Length Length { get; set; }

		public Length Height
		{
			get { return Length.FromMeter(height); }
			set
			{
				// The bounds are inclusive, so 0.34 m and 26.25 m are accepted while 0.33 m
				// throws.
				if (value.Meter < MIN_HEIGHT)
					throw new ApplicationException("La hauteur doit être supérieure à " + MIN_HEIGHT + " m");
				if (value.Meter > MAX_HEIGHT)
					throw new ApplicationException("La hauteur doit être inférieure à " + MAX_HEIGHT + " m");
				height = value.Meter;
			}
		}

		public Length Offset
		{
			get { return Length.FromMeter(offset); }
			set
			{
				if (value.Meter < MIN_OFFSET)
					throw new ApplicationException("Le décalage doit être supérieur à " + MIN_OFFSET + " m");
				if (value.Meter > MAX_OFFSET)
					throw new ApplicationException("Le décalage doit être inférieur à " + MAX_OFFSET + " m");
				offset = value.Meter;
			}
		}

		public abstract Length ScaffoldingMaxLength { get; }


		public static readonly decimal MIN_HEIGHT = 0.34M,
		                               MAX_HEIGHT = 26.25M,
		                               MIN_OFFSET = 0.01M,
		                               MAX_OFFSET = 0.25M;

		/// <summary>
		/// The defaults of 8 m and 0.1 m are assigned directly, without the setters' checks, and
		/// both lie within the bounds.
		/// </summary>
		protected decimal height = 8, offset = 0.1M;
	}
}
