/*
 * Collects points into an axis-aligned box that widens with each Add. The hasPoints flag tells an
 * empty box apart from one holding only the origin, since default fields would otherwise read as a
 * box at (0,0,0). Being a struct, Add changes only the copy it is called on.
 */
using System;

namespace BrabeVex.Geometry.Float
{
  /// <summary>
  /// An axis-aligned box that grows as points are added. A new box, default(Extents3dF) as well
  /// as CreateEmpty(), holds no point yet.
  /// </summary>
  public struct Extents3dF
  {
    private Point3dF minPoint;
    private Point3dF maxPoint;
    private bool hasPoints;

    public static Extents3dF CreateEmpty()
    {
      return new Extents3dF();
    }

    public bool IsEmpty
    {
      get { return !hasPoints; }
    }

    public Point3dF MinPoint
    {
      get { return minPoint; }
    }

    public Point3dF MaxPoint
    {
      get { return maxPoint; }
    }

    /// <summary>
    /// The first point sets both corners, and later points widen them per axis. For example,
    /// (0,0,0)-(1,1,1) plus (2,-1,0.5) gives (0,-1,0)-(2,1,1).
    /// </summary>
    public void Add(Point3dF p)
    {
      if (!hasPoints)
      {
        minPoint = p;
        maxPoint = p;
        hasPoints = true;
        return;
      }
      minPoint = new Point3dF(Math.Min(minPoint.X, p.X), Math.Min(minPoint.Y, p.Y), Math.Min(minPoint.Z, p.Z));
      maxPoint = new Point3dF(Math.Max(maxPoint.X, p.X), Math.Max(maxPoint.Y, p.Y), Math.Max(maxPoint.Z, p.Z));
    }

    public void Add(Extents3dF other)
    {
      // An empty other is skipped so that its zero corners do not pull this box towards the
      // origin.
      if (!other.hasPoints) return;
      Add(other.minPoint);
      Add(other.maxPoint);
    }

    public override string ToString()
    {
      return !hasPoints ? "(vide)" : string.Format("{0} - {1}", minPoint, maxPoint);
    }
  }
}
