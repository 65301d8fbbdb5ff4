using System;

namespace BrabeVex.Geometry.Float
{
  /// <summary>
  /// A 4*4 affine transformation for row vectors: p' = p * M, the translation in the last row
  /// (the same convention as the Direct3D matrices).
  /// </summary>
  public struct Matrix3dF
  {
    public float M11, M12, M13, M14;
    public float M21, M22, M23, M24;
    public float M31, M32, M33, M34;
    public float M41, M42, M43, M44;

    public static Matrix3dF Identity
    {
      get
      {
        return new Matrix3dF { M11 = 1, M22 = 1, M33 = 1, M44 = 1 };
      }
    }

    /// <summary>
    /// True when the 3*3 part is not diagonal, i.e. the transform turns the axes.
    /// </summary>
    public bool HasRotation
    {
      get
      {
        return M12 != 0 || M13 != 0 || M21 != 0 || M23 != 0 || M31 != 0 || M32 != 0;
      }
    }

    public Point3dF Transform(Point3dF p)
    {
      float x = p.X * M11 + p.Y * M21 + p.Z * M31 + M41;
      float y = p.X * M12 + p.Y * M22 + p.Z * M32 + M42;
      float z = p.X * M13 + p.Y * M23 + p.Z * M33 + M43;
      float w = p.X * M14 + p.Y * M24 + p.Z * M34 + M44;
      if (w != 1 && w != 0)
        return new Point3dF(x / w, y / w, z / w);
      return new Point3dF(x, y, z);
    }
  }
}
