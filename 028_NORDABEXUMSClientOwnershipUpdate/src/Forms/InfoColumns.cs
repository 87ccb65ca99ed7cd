/*
 * Builds the read-only columns a WinForms DataGridView uses to show ownership records, covering
 * location, customer and ownership properties. The constructor creates and configures each column
 * and stores it in a public readonly field. AllColumns then collects those fields by reflection
 * into an array that a caller adds to a grid's Columns collection. The array holds the same column
 * objects on every read, and a column can belong to only one grid at a time, so each grid needs
 * its own InfoColumns instance; OwnershipImportProcessControl creates one for its imported-records
 * grid. Nothing is shown until that grid gets a data source.
 */
namespace NORDABEX.UMS.Client.OwnershipUpdate.Forms
{
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;

    using NORDABEX.UMS.SDK.Common.Utils.Extensions;

    public class InfoColumns
    {
        /// <summary>
        /// Every column is a public instance field assigned once in the constructor. AllColumns
        /// finds columns only among public instance fields, so a new column declared as a property
        /// or a private field would not reach the grid.
        /// </summary>
        public readonly DataGridViewTextBoxColumn LocationNoColumn;
        public readonly DataGridViewTextBoxColumn ParcelColumn;
        public readonly DataGridViewTextBoxColumn LocationStreetNoColumn;
        public readonly DataGridViewTextBoxColumn LocationStreetNameColumn;
        public readonly DataGridViewTextBoxColumn LocationStreetSuffixColumn;
        public readonly DataGridViewTextBoxColumn LocationCityColumn;
        public readonly DataGridViewTextBoxColumn LocationStateColumn;
        public readonly DataGridViewTextBoxColumn LocationZIPColumn;
        public readonly DataGridViewTextBoxColumn LocationCountryColumn;
        public readonly DataGridViewTextBoxColumn LocationDescriptionColumn;
        /// <summary>
        /// RevClass, ERU and MFICode sit between the location fields and the customer fields and
        /// appear in the grid in whatever order AllColumns yields.
        /// </summary>
        public readonly DataGridViewTextBoxColumn RevClassColumn;
        public readonly DataGridViewTextBoxColumn ERUColumn;
        public readonly DataGridViewTextBoxColumn MFICodeColumn;
        public readonly DataGridViewTextBoxColumn AccountNoColumn;
        public readonly DataGridViewTextBoxColumn CustomerNameColumn;
        public readonly DataGridViewTextBoxColumn LastNameColumn;
        public readonly DataGridViewTextBoxColumn MiddleNameColumn;
        public readonly DataGridViewTextBoxColumn FirstNameColumn;
        public readonly DataGridViewTextBoxColumn SpouseColumn;
        public readonly DataGridViewTextBoxColumn CourthouseNameColumn;
        public readonly DataGridViewTextBoxColumn CourthouseParcelColumn;
        public readonly DataGridViewTextBoxColumn CustomerAddress1Column;
        public readonly DataGridViewTextBoxColumn CustomerAddress2Column;
        public readonly DataGridViewTextBoxColumn CustomerCityColumn;
        public readonly DataGridViewTextBoxColumn CustomerStateColumn;
        public readonly DataGridViewTextBoxColumn CustomerZIPColumn;
        public readonly DataGridViewTextBoxColumn CustomerCountryColumn;
        /// <summary>
        /// The two flags use check-box columns instead of text columns; both kinds derive from
        /// DataGridViewColumn, the type AllColumns filters on.
        /// </summary>
        public readonly DataGridViewCheckBoxColumn IsBillGroupColumn;
        public readonly DataGridViewCheckBoxColumn IsOwnerColumn;
        /// <summary>
        /// CustomerOwnerID is shown as text, not as a check box, even though it sits next to the
        /// two flags.
        /// </summary>
        public readonly DataGridViewTextBoxColumn CustomerOwnerIDColumn;

        /// <summary>
        /// Each of the 30 columns is set up the same way: create it, bind it by property name, set
        /// its header, then make it read-only with AllCells sizing. No DisplayIndex or Width is
        /// set, so position comes from the order of addition and width from content.
        /// </summary>
        public InfoColumns()
        {
            //
            //Location Column
            //
            this.LocationNoColumn = new DataGridViewTextBoxColumn();
            // DataPropertyName must name a property on the row items of the grid's data source;
            // the grid fills this column from that property on each row.
            this.LocationNoColumn.DataPropertyName = "LocationNo";
            this.LocationNoColumn.HeaderText = "Location No";
            // ReadOnly is set on every column here, so a grid built only from these columns cannot
            // be edited.
            this.LocationNoColumn.ReadOnly = true;
            // AllCells fits the width to the header and to the widest cell across all rows,
            // including rows scrolled out of view, so one long value widens the whole column.
            this.LocationNoColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            //
            //Parcel Column
            //
            this.ParcelColumn = new DataGridViewTextBoxColumn();
            // Parcel comes from its own property; the Courthouse Parcel column further down reads
            // a different property, ConvID.
            this.ParcelColumn.DataPropertyName = "Parcel";
            this.ParcelColumn.HeaderText = "Parcel";
            this.ParcelColumn.ReadOnly = true;
            this.ParcelColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            //
            //LocationStreetNo Column
            //
            this.LocationStreetNoColumn = new DataGridViewTextBoxColumn();
            // The street address is split into number, name and suffix columns, each bound to its
            // own property; the grid never joins them into one line.
            this.LocationStreetNoColumn.DataPropertyName = "LocationStreetNo";
            this.LocationStreetNoColumn.HeaderText = "Location Street No";
            this.LocationStreetNoColumn.ReadOnly = true;
            this.LocationStreetNoColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            //
            //LocationStreetName Column
            //
            this.LocationStreetNameColumn = new DataGridViewTextBoxColumn();
            this.LocationStreetNameColumn.DataPropertyName = "LocationStreetName";
            this.LocationStreetNameColumn.HeaderText = "Location Street Name";
            this.LocationStreetNameColumn.ReadOnly = true;
            this.LocationStreetNameColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            //
            //LocationStreetSuffix Column
            //
            this.LocationStreetSuffixColumn = new DataGridViewTextBoxColumn();
            this.LocationStreetSuffixColumn.DataPropertyName = "LocationStreetSuffix";
            this.LocationStreetSuffixColumn.HeaderText = "Location Street Suffix";
            this.LocationStreetSuffixColumn.ReadOnly = true;
            this.LocationStreetSuffixColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            //
            //LocationCity Column
            //
            this.LocationCityColumn = new DataGridViewTextBoxColumn();
            this.LocationCityColumn.DataPropertyName = "LocationCity";
            this.LocationCityColumn.HeaderText = "Location City";
            this.LocationCityColumn.ReadOnly = true;
            this.LocationCityColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            //
            //LocationState Column
            //
            this.LocationStateColumn = new DataGridViewTextBoxColumn();
            this.LocationStateColumn.DataPropertyName = "LocationState";
            this.LocationStateColumn.HeaderText = "Location State";
            this.LocationStateColumn.ReadOnly = true;
            this.LocationStateColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            //
            //LocationZIP Column
            //
            this.LocationZIPColumn = new DataGridViewTextBoxColumn();
            this.LocationZIPColumn.DataPropertyName = "LocationZIP";
            this.LocationZIPColumn.HeaderText = "Location ZIP";
            this.LocationZIPColumn.ReadOnly = true;
            this.LocationZIPColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            //
            //LocationCountry Column
            //
            this.LocationCountryColumn = new DataGridViewTextBoxColumn();
            // Like the other location columns, Location Country reads its own property and stays
            // separate from the customer's country column further down.
            this.LocationCountryColumn.DataPropertyName = "LocationCountry";
            this.LocationCountryColumn.HeaderText = "Location Country";
            this.LocationCountryColumn.ReadOnly = true;
            this.LocationCountryColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            //
            //LocationDescription Column
            //
            this.LocationDescriptionColumn = new DataGridViewTextBoxColumn();
            // LocationDescription is also AllCells-sized, so a long description can make this the
            // widest column.
            this.LocationDescriptionColumn.DataPropertyName = "LocationDescription";
            this.LocationDescriptionColumn.HeaderText = "Location Description";
            this.LocationDescriptionColumn.ReadOnly = true;
            this.LocationDescriptionColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

            //
            //RevClass Column
            //
            this.RevClassColumn = new DataGridViewTextBoxColumn();
            // Rev Class, ERU and MFI Code headers only space out the property names; the values
            // are shown as the bound properties give them.
            this.RevClassColumn.DataPropertyName = "RevClass";
            this.RevClassColumn.HeaderText = "Rev Class";
            this.RevClassColumn.ReadOnly = true;
            this.RevClassColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            //
            //ERU Column
            //
            this.ERUColumn = new DataGridViewTextBoxColumn();
            this.ERUColumn.DataPropertyName = "ERU";
            this.ERUColumn.HeaderText = "ERU";
            this.ERUColumn.ReadOnly = true;
            this.ERUColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            //
            //MFICode Column
            //
            this.MFICodeColumn = new DataGridViewTextBoxColumn();
            this.MFICodeColumn.DataPropertyName = "MFICode";
            this.MFICodeColumn.HeaderText = "MFI Code";
            this.MFICodeColumn.ReadOnly = true;
            this.MFICodeColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

            //
            //AccountNo Column
            //
            this.AccountNoColumn = new DataGridViewTextBoxColumn();
            // The bound property is AccountNo, but the header reads Customer No, so the header
            // text cannot be used to look up the property name.
            this.AccountNoColumn.DataPropertyName = "AccountNo";
            this.AccountNoColumn.HeaderText = "Customer No";
            this.AccountNoColumn.ReadOnly = true;
            this.AccountNoColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            //
            //CustomerName Column
            //
            this.CustomerNameColumn = new DataGridViewTextBoxColumn();
            // CustomerName is its own property, separate from the LastName, MiddleName and
            // FirstName columns below; the grid shows all four as they are and builds none of them
            // from the others.
            this.CustomerNameColumn.DataPropertyName = "CustomerName";
            this.CustomerNameColumn.HeaderText = "Customer Name";
            this.CustomerNameColumn.ReadOnly = true;
            this.CustomerNameColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            //
            //LastName Column
            //
            this.LastNameColumn = new DataGridViewTextBoxColumn();
            this.LastNameColumn.DataPropertyName = "LastName";
            this.LastNameColumn.HeaderText = "Last Name";
            this.LastNameColumn.ReadOnly = true;
            this.LastNameColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            //
            //MiddleName Column
            //
            this.MiddleNameColumn = new DataGridViewTextBoxColumn();
            this.MiddleNameColumn.DataPropertyName = "MiddleName";
            this.MiddleNameColumn.HeaderText = "Middle Name";
            this.MiddleNameColumn.ReadOnly = true;
            this.MiddleNameColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            //
            //FirstName Column
            //
            this.FirstNameColumn = new DataGridViewTextBoxColumn();
            this.FirstNameColumn.DataPropertyName = "FirstName";
            this.FirstNameColumn.HeaderText = "First Name";
            this.FirstNameColumn.ReadOnly = true;
            this.FirstNameColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            //
            //Spouse Column
            //
            this.SpouseColumn = new DataGridViewTextBoxColumn();
            // Spouse is bound like the name columns and is read-only and content-sized like them.
            this.SpouseColumn.DataPropertyName = "Spouse";
            this.SpouseColumn.HeaderText = "Spouse";
            this.SpouseColumn.ReadOnly = true;
            this.SpouseColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            //
            //CourthouseName Column
            //
            this.CourthouseNameColumn = new DataGridViewTextBoxColumn();
            // CourthouseName and the next column make up the courthouse pair; each reads its own
            // property.
            this.CourthouseNameColumn.DataPropertyName = "CourthouseName";
            this.CourthouseNameColumn.HeaderText = "Courthouse Name";
            this.CourthouseNameColumn.ReadOnly = true;
            this.CourthouseNameColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            //
            //CourthouseParcel Column
            //
            this.CourthouseParcelColumn = new DataGridViewTextBoxColumn();
            // The header says Courthouse Parcel, but the bound property is ConvID. If either is
            // renamed, DataPropertyName must still match the row type's property name, or the
            // column is no longer filled from the data.
            this.CourthouseParcelColumn.DataPropertyName = "ConvID";
            this.CourthouseParcelColumn.HeaderText = "Courthouse Parcel";
            this.CourthouseParcelColumn.ReadOnly = true;
            this.CourthouseParcelColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            //
            //CustomerAddress1 Column
            //
            this.CustomerAddress1Column = new DataGridViewTextBoxColumn();
            // The customer mailing address uses two line columns plus city, state, ZIP and
            // country, apart from the location's address columns above.
            this.CustomerAddress1Column.DataPropertyName = "CustomerAddress1";
            this.CustomerAddress1Column.HeaderText = "Customer Address 1";
            this.CustomerAddress1Column.ReadOnly = true;
            this.CustomerAddress1Column.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            //
            //CustomerAddress2 Column
            //
            this.CustomerAddress2Column = new DataGridViewTextBoxColumn();
            this.CustomerAddress2Column.DataPropertyName = "CustomerAddress2";
            this.CustomerAddress2Column.HeaderText = "Customer Address 2";
            this.CustomerAddress2Column.ReadOnly = true;
            this.CustomerAddress2Column.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            //
            //CustomerCity Column
            //
            this.CustomerCityColumn = new DataGridViewTextBoxColumn();
            this.CustomerCityColumn.DataPropertyName = "CustomerCity";
            this.CustomerCityColumn.HeaderText = "Customer City";
            this.CustomerCityColumn.ReadOnly = true;
            this.CustomerCityColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            //
            //CustomerState Column
            //
            this.CustomerStateColumn = new DataGridViewTextBoxColumn();
            this.CustomerStateColumn.DataPropertyName = "CustomerState";
            this.CustomerStateColumn.HeaderText = "Customer State";
            this.CustomerStateColumn.ReadOnly = true;
            this.CustomerStateColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            //
            //CustomerZIP Column
            //
            this.CustomerZIPColumn = new DataGridViewTextBoxColumn();
            // Customer ZIP is a text column, so its value is shown as the cell formats the bound
            // value, with no numeric handling.
            this.CustomerZIPColumn.DataPropertyName = "CustomerZIP";
            this.CustomerZIPColumn.HeaderText = "Customer ZIP";
            this.CustomerZIPColumn.ReadOnly = true; 
            this.CustomerZIPColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            //
            //CustomerCountry Column
            //
            this.CustomerCountryColumn = new DataGridViewTextBoxColumn();
            this.CustomerCountryColumn.DataPropertyName = "CustomerCountry";
            this.CustomerCountryColumn.HeaderText = "Customer Country";
            this.CustomerCountryColumn.ReadOnly = true;
            this.CustomerCountryColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            //
            //IsBillGroup Column
            //
            this.IsBillGroupColumn = new DataGridViewCheckBoxColumn();
            this.IsBillGroupColumn.DataPropertyName = "IsBillGroup";
            this.IsBillGroupColumn.HeaderText = "Is BillGroup?";
            this.IsBillGroupColumn.ReadOnly = true;
            this.IsBillGroupColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            //
            //IsOwner Column
            //
            this.IsOwnerColumn = new DataGridViewCheckBoxColumn();
            // IsOwner follows the same check-box rules as IsBillGroup above.
            this.IsOwnerColumn.DataPropertyName = "IsOwner";
            this.IsOwnerColumn.HeaderText = "Is Owner?";
            this.IsOwnerColumn.ReadOnly = true;
            this.IsOwnerColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            //
            //CustomerOwnerID Column
            //
            this.CustomerOwnerIDColumn = new DataGridViewTextBoxColumn();
            // CustomerOwnerID is the last field declared, but its place in the grid still follows
            // the order AllColumns returns.
            this.CustomerOwnerIDColumn.DataPropertyName = "CustomerOwnerID";
            this.CustomerOwnerIDColumn.HeaderText = "Customer Owner ID";
            this.CustomerOwnerIDColumn.ReadOnly = true;
            this.CustomerOwnerIDColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
        }
        /// <summary>
        /// Built again on every read. Reflection lists the public instance fields, keeps those
        /// whose type TypeIs matches DataGridViewColumn, reads each field's value from this
        /// instance, drops nulls and returns a new array. Only a field left unassigned would be
        /// null, and the constructor assigns all 30. The array is new each time, but the columns
        /// are the same objects, so adding two reads to two different grids puts one column in
        /// both, which DataGridView rejects. Column order is whatever GetFields returns; the
        /// runtime does not promise declaration order.
        /// </summary>
        public DataGridViewColumn[] AllColumns { get { return (GetType().GetFields(BindingFlags.Public | BindingFlags.Instance) 
                                                                                .Where(f => f.FieldType.TypeIs(typeof(DataGridViewColumn))) 
                                                                                .Select(f => new { f = f, col = f.GetValue(this) as DataGridViewColumn }) 
                                                                                .Where(e => e.col != null) 
                                                                                .Select(e => e.col)).ToArray(); } }
    }
}
