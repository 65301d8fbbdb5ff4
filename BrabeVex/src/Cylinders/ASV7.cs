/*
 * Cylinder variant whose height can reach 0.6 m and whose commercial height is 80 cm.
 */
using System;
using Welrotix.UnitsOfMeasure;

namespace BrabeVex.Cylinders
{
    [Serializable]
    public class ASV7 : Cylinder
    {
        public ASV7()
        {
            // Writes the field directly, so the new cylinder sits at the 0.04 m minimum without
            // the range check or OnChange; its stroke is 0.6 − 0.04 = 0.56 m.
            this.height = this.DefaultHeight;
        }

        public override Length MaxHeight
        {
            get { return Length.FromMeter(0.6m); }
        }

        public override String Name
        {
            get
            {
                return "ASV7";
            }
        }

        public override Length CommercialHeight
        {
            get { return Length.FromCentimeter(80); }
        }
    }
}
