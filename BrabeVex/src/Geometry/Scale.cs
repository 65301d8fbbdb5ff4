/*
 * Holds a scale factor and converts it to and from ratio text. Parse turns "n" or "n/d" into a
 * double, Validate checks only the shape of the text with a pattern, and ToString writes factors
 * below 1 as one over the reciprocal.
 */
using System;

namespace BrabeVex.Geometry
{
  public class Scale
  {
    private double scale;

		public double Inverse
		{
			get { return 1 / scale; }
		}

    public double Value
    {
      get { return scale; }
    }

		public Scale(double scale)
    {
      this.scale = scale;
    }



    public static double Parse(string text)
    {
      string[] parts = text.Split('/');

      switch (parts.Length)
      {
        case 1: double v;
          // Whole numbers only: NumberStyles.Integer allows a sign and surrounding spaces, but no
          // decimal point or thousands separator.
          if (double.TryParse(text, System.Globalization.NumberStyles.Integer,
            System.Globalization.CultureInfo.InvariantCulture, out v))
            return v;
          break;

        case 2: double numerator;
          double denominator;
          // "1/2" reads 1 and 2 and returns 0.5.
          if (double.TryParse(parts[0], System.Globalization.NumberStyles.Integer,
            System.Globalization.CultureInfo.InvariantCulture, out numerator)
            && double.TryParse(parts[1], System.Globalization.NumberStyles.Integer,
            System.Globalization.CultureInfo.InvariantCulture, out denominator))
            return numerator / denominator;
          break;

        default: throw new InvalidScaleException();
      }

      // Reached when a part fails to parse.
      throw new InvalidScaleException();
    }

    public static bool Validate(string scale)
    {
      return System.Text.RegularExpressions.Regex.IsMatch(scale, @"^[\d\.]+(\/[\d\.]+)?$");
    }

    public override string ToString()
    {
      return ToString("/");
    }

    public string ToString(string separator)
    {
      // Factors of 1 or more print as they are; 0.5 prints as "1/2" with the default separator.
      if (!(scale < 1))
        return scale.ToString();
        
      return String.Format("1{0}{1}", separator, 1 / scale);
    }

  }
}
