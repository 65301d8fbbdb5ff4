/*
 * Equality tests for double and decimal that allow a tolerance, by default one millionth.
 */
using System;

namespace BrabeVex.Geometry
{
  public static class MathUtility
  {
    public const decimal DEFAULT_TOLERANCE = 0.000001M;

    public static bool ApproximatelyEqual(double d1, double d2)
    {
      return ApproximatelyEqual(d1, d2, (double)DEFAULT_TOLERANCE);
    }
    public static bool ApproximatelyEqual(double d1, double d2, double tolerance)
    {
      // The tolerance is absolute below magnitude 1 and relative above it. For 1000 and 1000.0005
      // the bound is 0.001, so they count as equal.
      return Math.Abs(d1 - d2) < tolerance * Math.Max(1.0, Math.Max(Math.Abs(d1), Math.Abs(d2)));
    }

    public static bool ApproximatelyEqual(decimal d1, decimal d2)
    {
      return ApproximatelyEqual(d1, d2, DEFAULT_TOLERANCE);
    }
    public static bool ApproximatelyEqual(decimal d1, decimal d2, decimal tolerance)
    {
      return Math.Abs(d1 - d2) < tolerance * Math.Max(Decimal.One, Math.Max(Math.Abs(d1), Math.Abs(d2)));
    }
  }
}
