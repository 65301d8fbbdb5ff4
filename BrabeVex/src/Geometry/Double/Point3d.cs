using System;

namespace BrabeVex.Geometry.Double
{
  /// <summary>
  /// A point in 3D space, in double precision (metres in the scaffolding model).
  /// </summary>
  public struct Point3d
  {
    public Point3d(double x, double y, double z)
      : this()
    {
      X = x;
      Y = y;
      Z = z;
    }

    public double X { get; set; }

    public double Y { get; set; }

    public double Z { get; set; }

    public override string ToString()
    {
      return string.Format("({0}, {1}, {2})", X, Y, Z);
    }
  }
}
