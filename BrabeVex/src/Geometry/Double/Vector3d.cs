using System;

namespace BrabeVex.Geometry.Double
{
  /// <summary>
  /// A vector in 3D space, in double precision. It is saved in the project file (View.Direction
  /// and View.Up), so X, Y and Z stay public read/write properties.
  /// </summary>
  public struct Vector3d
  {
    public static readonly Vector3d XAxis = new Vector3d(1, 0, 0);
    public static readonly Vector3d YAxis = new Vector3d(0, 1, 0);
    public static readonly Vector3d ZAxis = new Vector3d(0, 0, 1);

    public Vector3d(double x, double y, double z)
      : this()
    {
      X = x;
      Y = y;
      Z = z;
    }

    public double X { get; set; }

    public double Y { get; set; }

    public double Z { get; set; }

    /// <summary>
    /// Cross product this × v (right-handed).
    /// </summary>
    public Vector3d Cross(Vector3d v)
    {
      return new Vector3d(Y * v.Z - Z * v.Y, Z * v.X - X * v.Z, X * v.Y - Y * v.X);
    }

    public Vector3d Negate()
    {
      return new Vector3d(-X, -Y, -Z);
    }

    public override string ToString()
    {
      return string.Format("({0}, {1}, {2})", X, Y, Z);
    }
  }
}
