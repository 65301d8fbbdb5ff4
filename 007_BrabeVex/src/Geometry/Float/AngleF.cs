using System;

namespace BrabeVex.Geometry.Float
{
  /// <summary>
  /// Holds an angle value; Radians reads it as degrees and Degrees reads it as radians.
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
      get { return (float)(angle * Math.PI / 180); }
    }

    public float Degrees
    {
      get { return (float)(angle * 180 / Math.PI); }
    }

    /// <summary>
    /// The result is rounded to float precision even though the return type is double.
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
