/*
 * Wraps one float angle in radians and exposes it in radians or degrees; ToString prints the
 * degree value with a degree sign.
 */
using System;

namespace BrabeVex.Geometry.Float
{
  /// <summary>
  /// Holds an angle in radians, as Camera.Pitch and Camera.Yaw create it.
  /// </summary>
  public struct AngleF
  {
    private float angle;

    public AngleF(float angle)
    {
      this.angle = angle;
    }

    public float Radians
    {
      get { return angle; }
    }

    public float Degrees
    {
      get { return (float)(angle * 180 / Math.PI); }
    }

    /// <summary>
    /// The conversion is done in double and then cast to float, so the double result has only float
    /// precision.
    /// </summary>
    public static double DegreeToRadian(float angle)
    {
      return (float)(angle * Math.PI / 180);
    }

    public static double RadianToDegree(float angle)
    {
      return (float)(angle * 180 / Math.PI);
    }

    public override string ToString()
    {
      return string.Format("{0}°", Degrees);
    }
  }
}
