//------------------------------------------------------------------------------
// Typed DataSet of the parts catalogue (catalog.xml), written by hand in the form of a
// DataSet generated from DatasetCatalog.xsd: table Catalog, primary key name.
//------------------------------------------------------------------------------

using System;
using System.Data;

namespace BrabeVex {
    
    [System.ComponentModel.DesignerCategory("code")]
    public partial class DatasetCatalog : DataSet {
        
        private readonly CatalogDataTable tableCatalog;
        
        public DatasetCatalog() {
            DataSetName = "DatasetCatalog";
            // The namespace is written into the XML and matched when reading it back, so it has to
            // stay what the catalogue files use.
            Namespace = "http://tempuri.org/DatasetCatalog.xsd";
            tableCatalog = new CatalogDataTable();
            Tables.Add(tableCatalog);
        }
        
        public CatalogDataTable Catalog {
            get { return tableCatalog; }
        }
        
        [System.ComponentModel.DesignerCategory("code")]
        public partial class CatalogDataTable : DataTable {
            
            internal readonly DataColumn nameColumn;
            internal readonly DataColumn shortDescriptionColumn;
            internal readonly DataColumn descriptionColumn;
            internal readonly DataColumn weightColumn;
            internal readonly DataColumn priceColumn;
            internal readonly DataColumn priceForRentColumn;
            
            public CatalogDataTable() {
                TableName = "Catalog";
                nameColumn = Columns.Add("name", typeof(string));
                // name is the primary key (set below), so null names are refused and adding a
                // second row with the same name throws ConstraintException.
                nameColumn.AllowDBNull = false;
                shortDescriptionColumn = Columns.Add("shortDescription", typeof(string));
                // Rows made with NewRow start with "" and 0 instead of DBNull, which the typed
                // getters of CatalogRow could not cast.
                shortDescriptionColumn.DefaultValue = "";
                descriptionColumn = Columns.Add("description", typeof(string));
                descriptionColumn.DefaultValue = "";
                weightColumn = Columns.Add("weight", typeof(double));
                weightColumn.DefaultValue = 0d;
                priceColumn = Columns.Add("price", typeof(double));
                priceColumn.DefaultValue = 0d;
                priceForRentColumn = Columns.Add("priceForRent", typeof(double));
                priceForRentColumn.DefaultValue = 0d;
                PrimaryKey = new[] {nameColumn};
            }
            
            public CatalogRow this[int index] {
                get { return (CatalogRow)Rows[index]; }
            }
            
            /// <summary>
            /// Clone and Copy create the new table through this method; returning this type keeps
            /// copies typed, so the casts to CatalogRow still hold.
            /// </summary>
            protected override DataTable CreateInstance() {
                return new CatalogDataTable();
            }
            
            protected override Type GetRowType() {
                return typeof(CatalogRow);
            }
            
            /// <summary>
            /// Every row of this table is a CatalogRow, which the indexer above and the row casts
            /// rely on.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new CatalogRow(builder);
            }
        }
        
        public partial class CatalogRow : DataRow {
            
            private readonly CatalogDataTable tableCatalog;
            
            internal CatalogRow(DataRowBuilder rb) : base(rb) {
                // The row keeps its table so the property accessors can reach the typed column
                // fields.
                tableCatalog = (CatalogDataTable)Table;
            }
            
            public string name {
                // A DBNull stored in a column makes these casts throw InvalidCastException.
                get { return (string)this[tableCatalog.nameColumn]; }
                set { this[tableCatalog.nameColumn] = value; }
            }
            
            public string shortDescription {
                get { return (string)this[tableCatalog.shortDescriptionColumn]; }
                set { this[tableCatalog.shortDescriptionColumn] = value; }
            }
            
            public string description {
                get { return (string)this[tableCatalog.descriptionColumn]; }
                set { this[tableCatalog.descriptionColumn] = value; }
            }
            
            public double weight {
                get { return (double)this[tableCatalog.weightColumn]; }
                set { this[tableCatalog.weightColumn] = value; }
            }
            
            public double price {
                get { return (double)this[tableCatalog.priceColumn]; }
                set { this[tableCatalog.priceColumn] = value; }
            }
            
            public double priceForRent {
                get { return (double)this[tableCatalog.priceForRentColumn]; }
                set { this[tableCatalog.priceForRentColumn] = value; }
            }
        }
    }
}
