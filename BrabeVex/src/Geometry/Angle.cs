/*
 * Static helpers for angles in radians: the smallest gap between two angles, folding an angle into
 * the range -π to π, turning it half a circle, and converting between degrees and radians.
 */
using System;

namespace BrabeVex.Geometry
{
  public struct Angle
  {
    public static double MinBetween(double angle1, double angle2)
    { 
			double difference = angle2 - angle1;

      // The difference is folded by one full turn. For 0.1 and 6.2 the difference is 6.1, which
      // becomes about -0.18, returned as 0.18.
      if (difference > Math.PI) 
				difference = difference - 2 * Math.PI;
      else 
				if (difference < -Math.PI) difference = difference + 2 * Math.PI;
 
      return Math.Abs(difference);
    }

		public static double DegreeToRadian(double angle)
		{
			return angle * Math.PI / 180;
		}

		public static double IncludedAngle(double angle)
		{
			if (angle < -Math.PI) return angle + 2 * Math.PI;
			if (angle > Math.PI) return angle - 2 * Math.PI;
			return angle;
		}

    public static double OppositeAngle(double angle)
    {
      return (angle > Math.PI) ? angle - Math.PI : angle + Math.PI;
    }

		public static double RadianToDegree(double angle)
		{
			return angle * 180 / Math.PI;
		}
	}
}
