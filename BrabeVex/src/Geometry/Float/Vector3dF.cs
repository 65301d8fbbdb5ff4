using System;

namespace BrabeVex.Geometry.Float
{
  /// <summary>
  /// A vector in 3D space with float components.
  /// </summary>
  public struct Vector3dF
  {
    public static readonly Vector3dF XAxis = new Vector3dF(1, 0, 0);
    public static readonly Vector3dF YAxis = new Vector3dF(0, 1, 0);
    public static readonly Vector3dF ZAxis = new Vector3dF(0, 0, 1);

    public Vector3dF(float x, float y, float z)
      : this()
    {
      X = x;
      Y = y;
      Z = z;
    }

    public float X { get; set; }

    public float Y { get; set; }

    public float Z { get; set; }

    /// <summary>
    /// Returns this vector rotated by angleRad about axis, counter-clockwise when the axis points
    /// towards the viewer (right-hand rule): (0,1,0) turned by +π/2 about Z gives (-1,0,0).
    /// </summary>
    public Vector3dF RotateBy(float angleRad, Vector3dF axis)
    {
      double length = Math.Sqrt(axis.X * axis.X + axis.Y * axis.Y + axis.Z * axis.Z);
      double kx = axis.X / length, ky = axis.Y / length, kz = axis.Z / length;
      double cos = Math.Cos(angleRad), sin = Math.Sin(angleRad);
      double dot = kx * X + ky * Y + kz * Z;
      // Rodrigues: v cos + (k × v) sin + k (k·v)(1 - cos)
      double cx = ky * Z - kz * Y, cy = kz * X - kx * Z, cz = kx * Y - ky * X;
      return new Vector3dF(
        (float)(X * cos + cx * sin + kx * dot * (1 - cos)),
        (float)(Y * cos + cy * sin + ky * dot * (1 - cos)),
        (float)(Z * cos + cz * sin + kz * dot * (1 - cos)));
    }

    public bool ApproximatelyEqual(Vector3dF other)
    {
      return X.ApproximatelyEqual(other.X) && Y.ApproximatelyEqual(other.Y) && Z.ApproximatelyEqual(other.Z);
    }

    public override string ToString()
    {
      return string.Format("({0}, {1}, {2})", X, Y, Z);
    }
  }
}
