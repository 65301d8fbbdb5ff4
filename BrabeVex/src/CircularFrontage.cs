using Welrotix.UnitsOfMeasure;
using System;
using BrabeVex.Geometry;
using BrabeVex.Geometry.Double;
using System.Xml.Serialization;

namespace BrabeVex {
    /// <summary>
    /// Représente une façade circulaire.
    /// </summary>
    public class CircularFrontage : Frontage {
        protected decimal diameter;
        /// <summary>
        /// Obtient ou définit le diamètre.
        /// </summary>
        /// <value>Le diamètre.</value>
        public Length Diameter {
            get {
                return Length.FromMeter(diameter);
            }
            set {
                diameter = value.Meter;
            }
        }
        /// <summary>
        /// Obtient ou définit la circonférence intérieure.
        /// </summary>
        /// <value>La circonférence intérieure.</value>
        /// <exception cref="System.OverflowException">La valeur est trop grande ou trop petite.</exception>
        public override Length Length {
            get {
                // Length is π times the diameter, using a decimal π. Example: a 2 m diameter gives
                // about 6.283 m.
                return Length.FromMeter(3.14159265358979m * diameter);
            }
            set {
                // The setter only stores the diameter, so setting and then reading may differ in
                // the last decimal places.
                diameter = (value.Meter / 3.14159265358979m);
            }
        }

        /// <summary>
        /// A scaffold can run around the whole circumference.
        /// </summary>
        public override Length ScaffoldingMaxLength {
            get {
                return Length;
            }
        }
    }
}
