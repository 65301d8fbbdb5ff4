/*
 * Holds one catalogue part's name, sale and rental prices, short description, weight and supply
 * type, serialised as XML attributes. Constructing with a name pulls the other values through the
 * static LoadData hook when one is assigned; the parameterless constructor and the setters leave
 * population to the caller or the XML serializer. DefaultValue attributes let XmlSerializer omit
 * attributes that still hold their default.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace BrabeVex
{
    [Serializable]
    public class Part
    {
        #region Fields

        private decimal price;
        private decimal priceForRent;
        private string shortDescription;
        /// <summary>
        /// Matches the DefaultValue on Type, so an unchanged part writes no Type attribute.
        /// </summary>
        private Types type = Types.FromCatalog;
        private decimal weight;
        private string name;

        #endregion

        #region Constructors

        public Part()
        {
        }

        public Part(string name)
        {
            this.name = name;
            // Without a loader only name is set; with one, the out parameters overwrite every
            // other field, including the FromCatalog default.
            if (LoadData != null)
                LoadData(name, out shortDescription, out price, out priceForRent, out weight, out type);
        }

        #endregion

        #region Delegates

        public delegate void LoadDataDelegate(string name, out string shortDescription, out decimal price, out decimal priceForRent, out decimal weight, out Types type);

        #endregion

        #region Enumerations

        /// <summary>
        /// The unset value of the field is FromCatalog, the same as the XML default.
        /// </summary>
        public enum Types
        {
            Unknown,
            FromCatalog,
            NotSupplied
        }

        #endregion

        #region Properties

        [XmlAttribute]
        public virtual string Name
        {
            get { return name; }
            set { name = value; }
        }

        [XmlAttribute]
        [DefaultValue(Types.FromCatalog)]
        public Types Type
        {
            get { return type; }
            set { type = value; }
        }

        [XmlAttribute]
        [DefaultValue(0)]
        public decimal Price
        {
            get { return price; }
            set { price = value; }
        }

        [XmlAttribute]
        [DefaultValue(0)]
        public decimal PriceForRent
        {
            get { return priceForRent; }
            set { priceForRent = value; }
        }

        [XmlAttribute]
        [DefaultValue("")]
        public string ShortDescription
        {
            get { return shortDescription; }
            set { shortDescription = value; }
        }

        [XmlAttribute]
        [DefaultValue(0)]
        public decimal Weight
        {
            get { return weight; }
            set { weight = value; }
        }

        /// <summary>
        /// Static, so one loader serves every Part; assign it before the named constructor runs or
        /// loading is skipped.
        /// </summary>
        public static LoadDataDelegate LoadData { get; set; }

        #endregion
    }
}
