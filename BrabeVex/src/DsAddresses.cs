//------------------------------------------------------------------------------
// Typed DataSet of the address book (addresses.xml), written by hand in the form of a
// DataSet generated from DsAddresses.xsd: table Addresses, string columns whose empty
// values read as "".
//------------------------------------------------------------------------------

using System;
using System.Data;

namespace BrabeVex {
    
    [System.ComponentModel.DesignerCategory("code")]
    public partial class DsAddresses : DataSet {
        
        /// <summary>
        /// The one table this DataSet holds, created in the constructor and returned by Addresses,
        /// so callers always get the same instance.
        /// </summary>
        private readonly AddressesDataTable tableAddresses;
        
        /// <summary>
        /// DataSetName and Namespace give the root element name and namespace of the XML that
        /// WriteXml produces. The table is added to Tables so that rows read from XML go into this
        /// typed table.
        /// </summary>
        public DsAddresses() {
            DataSetName = "DsAddresses";
            Namespace = "http://tempuri.org/DsAddresses.xsd";
            tableAddresses = new AddressesDataTable();
            Tables.Add(tableAddresses);
        }
        
        public AddressesDataTable Addresses {
            get { return tableAddresses; }
        }
        
        [System.ComponentModel.DesignerCategory("code")]
        public partial class AddressesDataTable : DataTable {
            
            /// <summary>
            /// The nine columns are kept as fields so that each row reads its values through the
            /// DataColumn object rather than looking a column up by name.
            /// </summary>
            internal readonly DataColumn nameColumn;
            internal readonly DataColumn streetColumn;
            internal readonly DataColumn zipColumn;
            internal readonly DataColumn cityColumn;
            internal readonly DataColumn countryColumn;
            internal readonly DataColumn phoneColumn;
            internal readonly DataColumn faxColumn;
            internal readonly DataColumn mobileColumn;
            internal readonly DataColumn emailColumn;
            
            /// <summary>
            /// Each of the nine columns is a string column whose DefaultValue is "", so a row made
            /// with NewRow starts with "" in every field instead of DBNull. TableName and the
            /// lowercase column names are the element names used in the XML.
            /// </summary>
            public AddressesDataTable() {
                TableName = "Addresses";
                nameColumn = Columns.Add("name", typeof(string));
                nameColumn.DefaultValue = "";
                streetColumn = Columns.Add("street", typeof(string));
                streetColumn.DefaultValue = "";
                zipColumn = Columns.Add("zip", typeof(string));
                zipColumn.DefaultValue = "";
                cityColumn = Columns.Add("city", typeof(string));
                cityColumn.DefaultValue = "";
                countryColumn = Columns.Add("country", typeof(string));
                countryColumn.DefaultValue = "";
                phoneColumn = Columns.Add("phone", typeof(string));
                phoneColumn.DefaultValue = "";
                faxColumn = Columns.Add("fax", typeof(string));
                faxColumn.DefaultValue = "";
                mobileColumn = Columns.Add("mobile", typeof(string));
                mobileColumn.DefaultValue = "";
                emailColumn = Columns.Add("email", typeof(string));
                emailColumn.DefaultValue = "";
            }
            
            /// <summary>
            /// Rows[index] throws for an index outside 0 to Count-1. The cast holds because
            /// NewRowFromBuilder makes every row of this table an AddressesRow.
            /// </summary>
            public AddressesRow this[int index] {
                get { return (AddressesRow)Rows[index]; }
            }
            
            /// <summary>
            /// DataTable calls this when it builds a copy of itself, as in Clone, so the copy is
            /// again an AddressesDataTable with the same columns.
            /// </summary>
            protected override DataTable CreateInstance() {
                return new AddressesDataTable();
            }
            
            /// <summary>
            /// Tells DataTable which row class to use when it creates arrays of rows.
            /// </summary>
            protected override Type GetRowType() {
                return typeof(AddressesRow);
            }
            
            /// <summary>
            /// Every row the table creates, by NewRow or while loading data, goes through here.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new AddressesRow(builder);
            }
        }
        
        public partial class AddressesRow : DataRow {
            
            /// <summary>
            /// The owning table, cast once so each property reaches the column fields without a
            /// cast per access. The cast holds for rows built by
            /// AddressesDataTable.NewRowFromBuilder.
            /// </summary>
            private readonly AddressesDataTable tableAddresses;
            
            internal AddressesRow(DataRowBuilder rb) : base(rb) {
                tableAddresses = (AddressesDataTable)Table;
            }
            
            /// <summary>
            /// A field holding DBNull reads as "" instead of failing the string cast, so the getter
            /// never returns null. The setter stores the value as given.
            /// </summary>
            public string name {
                get { return IsNull(tableAddresses.nameColumn) ? "" : (string)this[tableAddresses.nameColumn]; }
                set { this[tableAddresses.nameColumn] = value; }
            }
            
            /// <summary>
            /// street and the seven properties after it follow the same rule as name, each on its
            /// own column.
            /// </summary>
            public string street {
                get { return IsNull(tableAddresses.streetColumn) ? "" : (string)this[tableAddresses.streetColumn]; }
                set { this[tableAddresses.streetColumn] = value; }
            }
            
            public string zip {
                get { return IsNull(tableAddresses.zipColumn) ? "" : (string)this[tableAddresses.zipColumn]; }
                set { this[tableAddresses.zipColumn] = value; }
            }
            
            public string city {
                get { return IsNull(tableAddresses.cityColumn) ? "" : (string)this[tableAddresses.cityColumn]; }
                set { this[tableAddresses.cityColumn] = value; }
            }
            
            public string country {
                get { return IsNull(tableAddresses.countryColumn) ? "" : (string)this[tableAddresses.countryColumn]; }
                set { this[tableAddresses.countryColumn] = value; }
            }
            
            public string phone {
                get { return IsNull(tableAddresses.phoneColumn) ? "" : (string)this[tableAddresses.phoneColumn]; }
                set { this[tableAddresses.phoneColumn] = value; }
            }
            
            public string fax {
                get { return IsNull(tableAddresses.faxColumn) ? "" : (string)this[tableAddresses.faxColumn]; }
                set { this[tableAddresses.faxColumn] = value; }
            }
            
            public string mobile {
                get { return IsNull(tableAddresses.mobileColumn) ? "" : (string)this[tableAddresses.mobileColumn]; }
                set { this[tableAddresses.mobileColumn] = value; }
            }
            
            public string email {
                get { return IsNull(tableAddresses.emailColumn) ? "" : (string)this[tableAddresses.emailColumn]; }
                set { this[tableAddresses.emailColumn] = value; }
            }
        }
    }
}
