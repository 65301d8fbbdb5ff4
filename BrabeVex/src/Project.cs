/*
 * Project holds a job's commercial settings (prices, rental terms, funding, texts, addresses) and
 * the list of scaffolding sections it owns, and it round-trips through XmlSerializer. Almost every
 * setter compares the old and new value and sets Modified only on a real change. Modified in turn
 * raises ProjectModified whenever the flag flips, in either direction. The merged parts list is
 * cached: UpdatePartsList or InvalidatePartsList only mark it stale, and the next read of
 * PartsList rebuilds it from every section while keeping manual rows and quantity overrides.
 * Changing Type adds a default section or removes them all, so callers must expect the collection
 * to change under them.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using BrabeVex.PartsListServices;

namespace BrabeVex
{
    /// <summary>
    /// XmlSerializer writes properties marked XmlAttribute as attributes and leaves out any whose
    /// value equals its DefaultValue. Reading a file assigns through the same setters, so a freshly
    /// loaded project ends up with Modified set unless the caller resets it.
    /// </summary>
    [Serializable]
    public class Project
    {
        #region Fields

        private decimal advance;

        private bool businessProposal;

        /// <summary>
        /// Starts as the empty string, which matches its DefaultValue, so an untouched project
        /// writes no attribute for it; the other string fields start as null.
        /// </summary>
        private string md5CatalogFile = "";

        private string delay;

        private decimal discount;

        private string estimateInsertionText;

        private string estimateValidity;

        private bool fixedCost;
            
        private decimal fixedCostPerTon;

        private ProjectFunding funding;

        private Address installCompany;

        private string receiver;

        private string name;

        private string number;

        private decimal outsideRentalPeriod;

        private string payment;

        private decimal price;

        private int rentNumber;

        private decimal rentPrice;

        private string rentalPeriod;

        private Address siteAddress;

        private string transport;

        private decimal transportPrice;

        private ProjectType type;

        private Address userCompany;

        private decimal valueAddedTax;

        private decimal warrantyDeposit;

        /// <summary>
        /// Setting Modified from any setter raises ProjectModified only when the flag actually
        /// changes.
        /// </summary>
        [XmlAttribute]
        private PaperSizes drawingsPaperSize;

        /// <summary>
        /// Created in the constructor, but the Scaffoldings getter recreates it if it is null.
        /// </summary>
        private ChildItemCollection<Project, Scaffolding> scaffoldings;
        /// <summary>
        /// The dirty flag behind Modified; it is false on a new object, and nothing in this class
        /// clears it.
        /// </summary>
        private bool modified;

        /// <summary>
        /// The cached merged list; partsListNeedUpdating tells whether it must be rebuilt from the
        /// sections.
        /// </summary>
        private PartsListServices.PartsList partsList = new PartsListServices.PartsList();
        /// <summary>
        /// Starts true so that the first read of PartsList builds the list instead of returning the
        /// empty initial one.
        /// </summary>
        private bool partsListNeedUpdating = true;

        #endregion

        #region Events

        /// <summary>
        /// Raised from the Modified setter with this project as sender and empty EventArgs, on both
        /// the false-to-true and the true-to-false change.
        /// </summary>
        public event EventHandler ProjectModified;

        #endregion

        #region Constructor

        /// <summary>
        /// Only the collection is created here; Type is left at its default and no section is
        /// added, unlike when Type is assigned through its setter.
        /// </summary>
        public Project()
        {
            scaffoldings = new ChildItemCollection<Project, Scaffolding>(this);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Decimal comparison is by value, so assigning 1.00 when 1.0 is stored counts as no
        /// change: the old scale is kept and Modified stays as it was.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(0)]
        public decimal Advance
        {
            get { return advance; }
            set
            {
                if (advance != value)
                {
                    advance = value;
                    Modified = true;
                }
            }
        }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool BusinessProposal
        {
            get { return businessProposal; }
            set
            {
                if (businessProposal != value)
                {
                    businessProposal = value;
                    Modified = true;
                }
            }
        }

		/// <summary>
		/// Not written to XML, so it restarts at zero on every load; only Increment3DModelRevision
		/// changes it, and that does not touch Modified.
		/// </summary>
		[XmlIgnore()]
		public int Model3DRevision { get; private set; }

        [XmlAttribute]
        [DefaultValue("")]
        public string Name
        {
            get { return name; }
            set
            {
                // String comparison here is by value, but null and "" differ, so assigning "" to a
                // fresh project, whose name is null, still marks it modified.
                if (name != value)
                {
                    name = value;
                    Modified = true;
                }
            }
        }

        [XmlAttribute]
        [DefaultValue("")]
        public string Number
        {
            get { return number; }
            set
            {
                if (number != value)
                {
                    number = value;
                    Modified = true;
                }
            }
        }

        [XmlAttribute]
        [DefaultValue("")]
        public string MD5CatalogFile
        {
            get { return md5CatalogFile; }
            set
            {
                if (md5CatalogFile != value)
                {
                    md5CatalogFile = value;
                    Modified = true;
                }
            }
        }

        /// <summary>
        /// Set to the local time when the object is built; a loaded value then replaces it through
        /// CreatedOn.
        /// </summary>
        [XmlAttribute]
        private DateTime createdOn = DateTime.Now;

        [XmlAttribute]
        [DefaultValue("")]
        public string Delay
        {
            get { return delay; }
            set
            {
                if (delay != value)
                {
                    delay = value;
                    Modified = true;
                }
            }
        }

        [XmlAttribute]
        [DefaultValue(0)]
        public decimal Discount
        {
            get { return discount; }
            set
            {
                if (discount != value)
                {
                    discount = value;
                    Modified = true;
                }
            }
        }

        [XmlAttribute]
        [DefaultValue("")]
        public string EstimateInsertionText
        {
            get { return estimateInsertionText; }
            set
            {
                if (estimateInsertionText != value)
                {
                    estimateInsertionText = value;
                    Modified = true;
                }
            }
        }

        [XmlAttribute]
        [DefaultValue("")]
        public string EstimateValidity
        {
            get { return estimateValidity; }
            set
            {
                if (estimateValidity != value)
                {
                    estimateValidity = value;
                    Modified = true;
                }
            }
        }

        /// <summary>
        /// Same change-detection pattern as the other value properties: a repeated assignment of
        /// the same flag raises no ProjectModified.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool FixedCost
        {
            get { return fixedCost; }
            set 
            { 
                if( fixedCost != value)
                {
                    fixedCost = value;
                    Modified = true;
                }
            }
        }

        [XmlAttribute]
        [DefaultValue(0)]
        public decimal FixedCostPerTon
        {
            get { return fixedCostPerTon; }
            set
            {
                if (fixedCostPerTon != value)
                {
                    fixedCostPerTon = value;
                    Modified = true;
                }
            }
        }
        
        /// <summary>
        /// When Funding equals ProjectFunding.Sell, XmlSerializer leaves the attribute out, and a
        /// file without it reads back as Sell.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(ProjectFunding.Sell)]
        public ProjectFunding Funding
        {
            get { return funding; }
            set
            {
                if (funding != value)
                {
                    funding = value;
                    Modified = true;
                }
            }
        }

        [XmlAttribute]
        [DefaultValue(0)]
        public decimal OutsideRentalPeriod
        {
            get { return outsideRentalPeriod; }
            set
            {
                if (outsideRentalPeriod != value)
                {
                    outsideRentalPeriod = value;
                    Modified = true;
                }
            }
        }

        [XmlAttribute]
        [DefaultValue("")]
        public string Payment
        {
            get { return payment; }
            set
            {
                if (payment != value)
                {
                    payment = value;
                    Modified = true;
                }
            }
        }

        [XmlAttribute]
        [DefaultValue(0)]
        public decimal Price
        {
            get { return price; }
            set
            {
                if (price != value)
                {
                    price = value;
                    Modified = true;
                }
            }
        }

        /// <summary>
        /// The only int among the serialized counters; the comparison and the Modified rule are the
        /// same as for the decimal properties.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(0)]
        public int RentNumber
        {
            get { return rentNumber; }
            set
            {
                if (rentNumber != value)
                {
                    rentNumber = value;
                    Modified = true;
                }
            }
        }

        [XmlAttribute]
        [DefaultValue(0)]
        public decimal RentPrice
        {
            get { return rentPrice; }
            set
            {
                if (rentPrice != value)
                {
                    rentPrice = value;
                    Modified = true;
                }
            }
        }

        [XmlAttribute]
        [DefaultValue("")]
        public string RentalPeriod
        {
            get { return rentalPeriod; }
            set
            {
                if (rentalPeriod != value)
                {
                    rentalPeriod = value;
                    Modified = true;
                }
            }
        }

        [XmlAttribute]
        [DefaultValue("")]
        public string Transport
        {
            get { return transport; }
            set
            {
                if (transport != value)
                {
                    transport = value;
                    Modified = true;
                }
            }
        }

        [XmlAttribute]
        [DefaultValue(0)]
        public decimal TransportPrice
        {
            get { return transportPrice; }
            set
            {
                if (transportPrice != value)
                {
                    transportPrice = value;
                    Modified = true;
                }
            }
        }

        [XmlAttribute]
        [DefaultValue(0)]
        public decimal WarrantyDeposit
        {
            get { return warrantyDeposit; }
            set
            {
                if (warrantyDeposit != value)
                {
                    warrantyDeposit = value;
                    Modified = true;
                }
            }
        }

        /// <summary>
        /// No XmlAttribute, so XmlSerializer writes the address as a child element. Only replacing
        /// the reference counts as a change: editing the fields of the current Address in place
        /// does not set Modified.
        /// </summary>
        public Address SiteAddress
        {
            get { return siteAddress; }
            set
            {
                if (!ReferenceEquals(siteAddress, value))
                {
                    siteAddress = value;
                    Modified = true;
                }
            }
        }

        public Address UserCompany
        {
            get { return userCompany; }
            set
            {
                // The check compares references, so assigning an equal but separate Address still
                // marks the project as modified.
                if (!ReferenceEquals(userCompany, value))
                {
                    userCompany = value;
                    Modified = true;
                }
            }
        }

        /// <summary>
        /// Same reference-based change check as SiteAddress and UserCompany; null counts as a
        /// distinct value, so clearing a set address marks the project modified.
        /// </summary>
        public Address InstallCompany
        {
            get { return installCompany; }
            set
            {
                if (!ReferenceEquals(installCompany, value))
                {
                    installCompany = value;
                    Modified = true;
                }
            }
        }

        /// <summary>
        /// Serialized and change-tracked like the other string attributes; a null receiver writes
        /// no attribute.
        /// </summary>
        [XmlAttribute]
        [DefaultValue("")]
        public string Receiver
        {
            get { return receiver; }
            set
            {
                if (receiver != value)
                {
                    receiver = value;
                    Modified = true;
                }
            }
        }

        /// <summary>
        /// Changing the type does not set Modified.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(ProjectType.Scaffolding)]
        public ProjectType Type
        {
            get { return type; }
            set
            {
                // The early return keeps a repeated assignment from adding a second default
                // section.
                if (type == value)
                    return;
                type = value;
                // Switching to Scaffolding adds a new default section; any other type drops every
                // section.
                if (type == ProjectType.Scaffolding)
                    scaffoldings.Add(new Scaffolding(new LinearFrontage()));
                else
                {
                    // Guards against a null collection, since the clear path reads the field
                    // directly rather than through the lazy Scaffoldings getter.
                    if (scaffoldings != null)
                        scaffoldings.Clear();
                }
            }
        }

        /// <summary>
        /// Get-only, so XmlSerializer fills the existing collection by adding each loaded section
        /// to it, and the getter's lazy creation keeps that collection available.
        /// </summary>
        [XmlArray("Scaffoldings")]
        public ChildItemCollection<Project, Scaffolding> Scaffoldings
        {
            // Lazily recreated so callers never get null.
            get { return scaffoldings ?? (scaffoldings = new ChildItemCollection<Project, Scaffolding>(this)); }
        }
        #endregion

        #region Attributes

        /// <summary>
        /// A public read/write property with no XML attribute, so XmlSerializer writes it as an
        /// element. Loading assigns it through this setter, which replaces the construction-time
        /// timestamp.
        /// </summary>
        public DateTime CreatedOn
        {
            get { return createdOn; }
            set
            {
                if (createdOn != value)
                {
                    createdOn = value;
                    Modified = true;
                }
            }
        }

        /// <summary>
        /// Written as an element like CreatedOn, and tracked by value like the other enum
        /// properties.
        /// </summary>
        public PaperSizes DrawingsPaperSize
        {
            get { return drawingsPaperSize; }
            set
            {
                if (drawingsPaperSize != value)
                {
                    drawingsPaperSize = value;
                    Modified = true;
                }
            }
        }

        /// <summary>
        /// Not tied to Modified: changing the file name never marks the project modified or raises
        /// the event.
        /// </summary>
        public string FullFileName { get; set; }

        /// <summary>
        /// Not serialized. Setting the same value again raises no event.
        /// </summary>
        [XmlIgnore]
        public bool Modified
        {
            // Callers reset this to false, for example after saving, and that reset also raises
            // ProjectModified.
            get { return modified; }
            set
            {
                if (modified == value)
                    return;
                modified = value;
                if (ProjectModified != null)
                    ProjectModified(this, new EventArgs());
            }
        }

        #endregion

        #region Operators

        /// <summary>
        /// Rebuilt on demand. Manual edits survive a rebuild: rows are updated in place and not
        /// replaced.
        /// </summary>
        public PartsListServices.PartsList PartsList
        {
            get
            {
                // While the list is not stale, every read returns the same cached instance with no
                // rework and no revision change.
                if (!partsListNeedUpdating)
                    return partsList;
                // The revision goes up on every rebuild, even when there are no sections.
                ++partsList.Revision;
                // With a null collection the cached list is left as it is, yet the stale flag is
                // still cleared below.
                if (scaffoldings != null)
                {
                    // Parts from all sections, merged into one fresh list.
                    PartsListServices.PartsList list = new PartsListServices.PartsList();
                    foreach (Scaffolding scaffolding in scaffoldings)
                        list.MergeWith(scaffolding.PartsList);
                    if (partsList == null)
                        partsList = list;
                    else
                    {
                        // Only rows whose source is Catalog can become obsolete, so rows added by
                        // other sources stay until they are removed explicitly.
                        var obsoleteRows = new System.Collections.Generic.List<PartsListRow>();
                        foreach (PartsListRow row in partsList)
                        {
                            // Catalog rows that no section produces any more are removed; rows
                            // from any other source are kept.
                            if( row.Source == PartsListRow.Sources.Catalog && list.FindRowByPartName(row.Name) == null )
                                obsoleteRows.Add(row);                                
                        }
                        // Removal happens in a second pass so the list is not changed while it is
                        // being enumerated.
                        foreach (PartsListRow obsoleteRow in obsoleteRows)
                            partsList.Remove(obsoleteRow);
                        // Each merged row either updates the row of the same part name in place or
                        // is appended, so the cached list object and its extra rows persist across
                        // rebuilds.
                        foreach (PartsListRow newRow in list)
                        {
                            // Matching is by part name only, so two rows with the same name in the
                            // merged list both update the same cached row.
                            PartsListRow existingRow = partsList.FindRowByPartName(newRow.Name);
                            if (existingRow != null)
                            {
                                // Keep the user's adjustment. If the old computed quantity was 10,
                                // the override 12 and the new quantity 15, the override becomes
                                // 17.
                                if (existingRow.QuantityIsOverriden)
                                {
                                    decimal quantity = newRow.Quantity;
                                    // The old computed Quantity is still in place at this point;
                                    // overwriting it first would make the difference zero and lose
                                    // the user's adjustment.
                                    quantity += existingRow.OverridenQuantity - existingRow.Quantity;
                                    existingRow.OverridenQuantity = quantity;
                                }
                                // The computed quantity is always refreshed, whether or not the
                                // row is overridden.
                                existingRow.Quantity = newRow.Quantity;
                            }
                            else if (string.IsNullOrEmpty(newRow.Name))
                                partsList.AddPartsWithoutName(newRow.ShortDescription, newRow.Quantity);
                            else
                                partsList.AddParts(newRow.Name, newRow.Quantity);
                        }
                    }
                }
                // Cleared only after the merge completes; if the merge throws, the next read
                // retries.
                partsListNeedUpdating = false;
                // The same instance is returned on every read, so a caller that holds a reference
                // sees later rebuilds applied to it.
                return partsList;
            }
        }

        /// <summary>
        /// Only marks the list stale; the rebuild happens on the next read of PartsList.
        /// </summary>
        public void UpdatePartsList()
        {
            // Has the same effect as InvalidatePartsList; neither method sets Modified.
            partsListNeedUpdating = true;
        }

        public void InvalidatePartsList()
        {
            partsListNeedUpdating = true;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Uses the field directly, so it relies on the collection the constructor created; it
        /// neither marks the project modified nor invalidates the parts list.
        /// </summary>
        public void AddScaffolding(Scaffolding scaffolding)
        {
            scaffoldings.Add(scaffolding);
        }

        /// <summary>
        /// Sets Type through its setter and then adds the section built by Scaffolding.Create,
        /// returning the project without marking its parts list stale again; the first read of
        /// PartsList builds it because the flag starts true.
        /// </summary>
        public static Project CreateDefaultScaffolding()
        {
            // Setting Type here already adds one default LinearFrontage section before the one
            // below is added.
            var project = new Project
                              {                                  
                                  Type = ProjectType.Scaffolding
                              };
            // Default section built from these two arrays by Scaffolding.Create.
            Scaffolding scaffolding = Scaffolding.Create(new[] {3M, 3M, 3M, 3M, 3M},
                new[] {0M, 2M, 4M, 6M});
            // Goes through AddScaffolding, so this section is added to the same collection that
            // the Type setter used.
            project.AddScaffolding(scaffolding);
            return project;
        }

        /// <summary>
        /// The returned project has no sections, so its first PartsList read bumps the revision and
        /// finds nothing to merge.
        /// </summary>
        public static Project CreatePartsList()
        {
            // The PartsList type clears sections, so the new project has none.
            return new Project {Type = ProjectType.PartsList};
        }

		/// <summary>
		/// Only raises the counter; it neither sets Modified nor is saved to XML.
		/// </summary>
		public void Increment3DModelRevision()
		{
			Model3DRevision++;
		}

		#endregion
	}
}
