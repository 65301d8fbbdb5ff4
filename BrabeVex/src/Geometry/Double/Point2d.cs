using System;

namespace BrabeVex.Geometry.Double
{
  /// <summary>
  /// A point in the plane, in double precision.
  /// </summary>
  public struct Point2d
  {
    public Point2d(double x, double y)
      : this()
    {
      X = x;
      Y = y;
    }

    public double X { get; set; }

    public double Y { get; set; }

    public override string ToString()
    {
      return string.Format("({0}, {1})", X, Y);
    }
  }
}
