using System;

namespace BrabeVex.Geometry.Float
{
  public static class MathExtension
  {
    public const float PI = (float)Math.PI;
    public const float PI_DIV_2 = (float)(Math.PI / 2);
    public const float PI_3_M_2 = (float)(3 * Math.PI / 2);

    /// <summary>
    /// Tolerance used to compare float values (coordinates and sizes in metres).
    /// </summary>
    public const float TOLERANCE = 1e-5f;

    public static bool ApproximatelyEqual(this float a, float b)
    {
      return Math.Abs(a - b) < TOLERANCE * Math.Max(1f, Math.Max(Math.Abs(a), Math.Abs(b)));
    }

    /// <summary>
    /// Same rule as MathUtility.ApproximatelyEqual (1e-6, relative above 1), so a float angle
    /// widened to double still equals Math.PI.
    /// </summary>
    public static bool ApproximatelyEqual(this double a, double b)
    {
      return MathUtility.ApproximatelyEqual(a, b);
    }
  }
}
