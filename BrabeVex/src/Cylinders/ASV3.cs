/*
 * Cylinder variant whose height can reach 0.2 m and whose commercial height is 60 cm.
 */
using System;
using Welrotix.UnitsOfMeasure;

namespace BrabeVex.Cylinders
{
    [Serializable]
    public class ASV3 : Cylinder
    {
        public ASV3()
        {
            // Writes the field directly, so the new cylinder sits at the 0.04 m minimum without
            // the range check or OnChange; its stroke is 0.2 − 0.04 = 0.16 m.
            this.height = this.DefaultHeight;
        }

        public override Length MaxHeight
        {
            get { return Length.FromMeter(0.2m); }
        }

        public override String Name
        {
            get
            {
                return "ASV3";
            }
        }

        public override Length CommercialHeight
        {
            get { return Length.FromCentimeter(60); }
        }
    }
}
