using System;
using System.Collections.Generic;
using System.Linq;

namespace BrabeVex.PartsListServices
{
    /// <summary>
    /// The bill of materials: one row per part name. Saved inside the .pvx by XmlSerializer (the
    /// rows only) and copied by DeepClone. The exports are in a separate file of this class.
    /// </summary>
    [Serializable]
    public partial class PartsList : List<PartsListRow>
    {
        /// <summary>
        /// Raised by Project on each rebuild and on each edit of the list or of the project's
        /// information; windows compare it to know whether to redraw.
        /// </summary>
        public int Revision { get; set; }

        public int HiddenRowsCount
        {
            get { return this.Count(row => row.Hidden); }
        }

        /// <summary>
        /// Totals of the rows that are not hidden, with the quantity the user set if any.
        /// </summary>
        public decimal TotalWeight
        {
            get { return this.Where(row => !row.Hidden).Sum(row => row.TotalWeight); }
        }

        public decimal TotalPrice
        {
            get { return this.Where(row => !row.Hidden).Sum(row => row.TotalPrice); }
        }

        public decimal TotalPriceForRent
        {
            get { return this.Where(row => !row.Hidden).Sum(row => row.TotalPriceForRent); }
        }

        public void AddPart(string name)
        {
            AddParts(name, 1);
        }

        /// <summary>
        /// Adds to the row of that part, or creates it from the catalogue (Part.LoadData).
        /// </summary>
        public void AddParts(string name, decimal quantity)
        {
            PartsListRow row = FindRowByPartName(name);
            if (row == null)
                Add(new PartsListRow {Part = new Part(name), Quantity = quantity});
            else
                row.Quantity += quantity;
        }

        /// <summary>
        /// A row that is not a catalogue part (e.g. sole plates not supplied): it has only a text.
        /// </summary>
        public void AddPartsWithoutName(string description, decimal quantity)
        {
            PartsListRow row = Find(r => r.Name == null && r.ShortDescription == description);
            if (row == null)
                Add(new PartsListRow {Part = new Part {ShortDescription = description, Type = Part.Types.NotSupplied}, Quantity = quantity});
            else
                row.Quantity += quantity;
        }

        public void MergeWith(PartsList partsList)
        {
            foreach (PartsListRow row in partsList)
            {
                if (row.Name == null)
                    AddPartsWithoutName(row.ShortDescription, row.Quantity);
                else
                    AddParts(row.Name, row.Quantity);
            }
        }

        /// <summary>
        /// Null when no row has that part name.
        /// </summary>
        public PartsListRow FindRowByPartName(string name)
        {
            return Find(row => row.Name == name);
        }

        public PartsList DeepClone()
        {
            return ObjectCopier.Clone(this);
        }
    }
}
