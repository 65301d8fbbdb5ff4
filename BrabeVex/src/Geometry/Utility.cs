using System;
using BrabeVex.Geometry.Double;

namespace BrabeVex.Geometry
{
  public static class Utility
  {

    /// <summary>
    /// Perpendicular distance from pt to the infinite line through the two points; equal points
    /// divide by zero.
    /// </summary>
    public static double Distance(Point2d lineStart, Point2d lineEnd, Point2d pt)
    {
      return Math.Abs((lineEnd.Y - lineStart.Y) * (pt.X - lineStart.X) - (lineEnd.X - lineStart.X) * (pt.Y - lineStart.Y)) 
        / Math.Sqrt(Math.Pow(lineEnd.X - lineStart.X,2) + Math.Pow(lineEnd.Y - lineStart.Y, 2));
    }

    /// <summary>
    /// Vertices of a regular polygon centred on the origin, starting on the positive X axis and
    /// going counterclockwise; sides must be positive.
    /// </summary>
    public static Point2d[] Polygon(double circumRadius, int sides)
    {
      Point2d[] pts = new Point2d[sides];
      double step = 2 * Math.PI / sides;
      for (int i = 0; i < sides; i++)
      {
        pts[i] = new Point2d(circumRadius * Math.Cos(step * i), circumRadius * Math.Sin(step * i));
      }

      return pts;
    }

    /// <summary>
    /// Converts an angle from degree to radian
    /// </summary>
    /// <param name="angle">The angle measured in degree</param>
    /// <returns>The angle converted to radian</returns>
    public static double DegreeToRadian(double angle)
    {
        return angle * Math.PI / 180;
    }

    /// <summary>
    /// Converts an angle from radian to degree
    /// </summary>
    /// <param name="angle">The angle measured in radian</param>
    /// <returns>The angle converted to degree</returns>
    public static double RadianToDegree(double angle)
    {
        return angle * 180 / Math.PI;
    }

  }
}
