using System;

namespace BrabeVex.Geometry.Double
{
  /// <summary>
  /// An axis-aligned box given by its two opposite corners.
  /// </summary>
  public struct Extents3d
  {
    public Extents3d(Point3d min, Point3d max)
      : this()
    {
      MinPoint = min;
      MaxPoint = max;
    }

    public Point3d MinPoint { get; private set; }

    public Point3d MaxPoint { get; private set; }

    public override string ToString()
    {
      return string.Format("{0} - {1}", MinPoint, MaxPoint);
    }
  }
}
