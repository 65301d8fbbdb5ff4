/*
 * Base for adjustable cylinders: each subclass supplies its maximum height, name and commercial
 * height, while the minimum is fixed at 0.04 m for all of them. The Height setter checks a new
 * value against both bounds, stores it in meters and then raises OnChange. Range and Stroke are
 * derived from the stored height and the same two bounds.
 */
using System;
using BrabeVex.Geometry;
using Welrotix.UnitsOfMeasure;

namespace BrabeVex.Cylinders
{
    [Serializable]
    public abstract class Cylinder
    {
        protected decimal height;
        public delegate void ChangeEventHandler(object sender);

        public abstract Length MaxHeight { get; }
        public abstract String Name { get; }
        public abstract Length CommercialHeight { get; }

        public decimal DefaultHeight
        {
            get { return MinHeight.Meter; }
        }

        public Length Height
        {
            get
            {
                return Length.FromMeter(this.height);
            }
            set
            {
                // A value within MathUtility's tolerance of the maximum is accepted even if
                // slightly above it; only clearly larger values throw, and the minimum is handled
                // the same way.
                if (!MathUtility.ApproximatelyEqual(value.Meter, MaxHeight.Meter))
                {
                    if (value.Meter > MaxHeight.Meter)
                        throw new ApplicationException("Hauteur trop importante");                    
                }

                if (!MathUtility.ApproximatelyEqual(value.Meter, MinHeight.Meter))
                {
                    if (value.Meter < MinHeight.Meter)
                        throw new ApplicationException("Hauteur trop petite");
                }
                this.height = value.Meter;
                // Listeners are told only after the new height is stored, and only when it passed
                // both checks.
                if (this.OnChange != null)
                {
                    OnChange(this);
                }
            }
        }

        public Length MinHeight
        {
            get { return Length.FromMeter(0.04m); }
        }

        public event ChangeEventHandler OnChange;

        public string Range
        {
            get
            {
                // Example: an ASV3 at 0.1 m can rise 0.2 − 0.1 = 0.1 m and drop 0.1 − 0.04 = 0.06
                // m, both shown converted to centimeters.
                return String.Format("+{0} / -{1} cm", Length.MeterToCentimeter(MaxHeight.Meter - this.height), Length.MeterToCentimeter(this.height - MinHeight.Meter));
            }
        }

        public decimal Stroke
        {
            get { return MaxHeight.Meter - MinHeight.Meter; }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
