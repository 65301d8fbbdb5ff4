/*
 * Holds one bill-of-materials row: a part, its computed Quantity and an optional user override,
 * saved as XML attributes. The override is kept as a flag plus a separate value, so Quantity
 * itself stays as computed; CurrentQuantity chooses between them, and every total multiplies a
 * unit value of the part by it. A null Part reads as a null name and description and zero weight
 * and prices.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace BrabeVex.PartsListServices
{
    /// <summary>
    /// One part of the bill of materials. Quantity is computed from the model; a quantity set by
    /// the user (CurrentQuantity) overrides it until ResetQuantity.
    /// </summary>
    [Serializable]
    public class PartsListRow : IComparable<PartsListRow>
    {
        /// <summary>
        /// Catalog: computed from the model. Project: added by the user to this project.
        /// </summary>
        public enum Sources
        {
            Catalog,
            Project
        }

        public Part Part { get; set; }

        [XmlAttribute]
        public decimal Quantity { get; set; }

        [XmlAttribute]
        [DefaultValue(typeof(decimal), "0")]
        public decimal OverridenQuantity { get; set; }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool QuantityIsOverriden { get; set; }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool Hidden { get; set; }

        [XmlAttribute]
        [DefaultValue(Sources.Catalog)]
        public Sources Source { get; set; }

        /// <summary>
        /// Not serialized, since it is derived from Quantity, OverridenQuantity and
        /// QuantityIsOverriden.
        /// </summary>
        [XmlIgnore]
        public decimal CurrentQuantity
        {
            get { return QuantityIsOverriden ? OverridenQuantity : Quantity; }
            // Any set records an override, even one equal to Quantity; only ResetQuantity clears
            // it.
            set
            {
                OverridenQuantity = value;
                QuantityIsOverriden = true;
            }
        }

        public string Name
        {
            get { return Part == null ? null : Part.Name; }
        }

        public string ShortDescription
        {
            get { return Part == null ? null : Part.ShortDescription; }
        }

        public decimal Weight
        {
            get { return Part == null ? 0 : Part.Weight; }
        }

        public decimal Price
        {
            get { return Part == null ? 0 : Part.Price; }
        }

        public decimal PriceForRent
        {
            get { return Part == null ? 0 : Part.PriceForRent; }
        }

        public decimal TotalWeight
        {
            // Example: a unit weight of 2.5 with Quantity 4 overridden to 6 gives 15, not 10.
            get { return Weight * CurrentQuantity; }
        }

        public decimal TotalPrice
        {
            get { return Price * CurrentQuantity; }
        }

        public decimal TotalPriceForRent
        {
            get { return PriceForRent * CurrentQuantity; }
        }

        public void ResetQuantity()
        {
            // Zeroing both values matches their DefaultValue attributes, so XmlSerializer leaves
            // both attributes out once the row is reset.
            QuantityIsOverriden = false;
            OverridenQuantity = 0;
        }

        public int CompareTo(PartsListRow other)
        {
            // Ordinal comparison: a null Name sorts before any other name, and two null names
            // compare equal; other must not be null.
            return string.CompareOrdinal(Name, other.Name);
        }
    }
}
