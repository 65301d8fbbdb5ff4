/*
 * Cylinder variant whose height can reach 0.4 m and whose commercial height is 60 cm.
 */
using System;
using Welrotix.UnitsOfMeasure;

namespace BrabeVex.Cylinders
{
    [Serializable]
    public class ASV5 : Cylinder
    {
        public ASV5()
        {
            // Writes the field directly, so the new cylinder sits at the 0.04 m minimum without
            // the range check or OnChange; its stroke is 0.4 − 0.04 = 0.36 m.
            this.height = this.DefaultHeight;
        }

        public override Length MaxHeight
        {
            get { return Length.FromMeter(0.4m); }
        }

        public override String Name
        {
            get
            {
                return "ASV5";
            }
        }

        public override Length CommercialHeight
        {
            get { return Length.FromCentimeter(60); }
        }
    }
}
