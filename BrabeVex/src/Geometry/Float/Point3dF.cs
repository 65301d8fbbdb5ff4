using System;

namespace BrabeVex.Geometry.Float
{
  /// <summary>
  /// A point in 3D space with float components (the W3D files store float32).
  /// </summary>
  public struct Point3dF
  {
    public static readonly Point3dF Origin = new Point3dF(0, 0, 0);

    private readonly float x;
    private readonly float y;
    private readonly float z;

    public Point3dF(float x, float y, float z)
    {
      this.x = x;
      this.y = y;
      this.z = z;
    }

    public float X
    {
      get { return x; }
    }

    public float Y
    {
      get { return y; }
    }

    public float Z
    {
      get { return z; }
    }

    /// <summary>
    /// Returns this point moved by v; this point is left unchanged.
    /// </summary>
    public Point3dF Add(Vector3dF v)
    {
      return new Point3dF(x + v.X, y + v.Y, z + v.Z);
    }

    /// <summary>
    /// Returns this point transformed by m (row vector times matrix, translation in the last row).
    /// </summary>
    public Point3dF Transform(Matrix3dF m)
    {
      return m.Transform(this);
    }

    public bool ApproximatelyEqual(Point3dF other)
    {
      return x.ApproximatelyEqual(other.x) && y.ApproximatelyEqual(other.y) && z.ApproximatelyEqual(other.z);
    }

    public override string ToString()
    {
      return string.Format("({0}, {1}, {2})", x, y, z);
    }
  }
}
