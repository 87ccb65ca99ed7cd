using NORDABEX.UMS.Shared.Models.CountryAddress;
using System.Data;

namespace NORDABEX.UMS.Client.ViewModels.CountryAddress
{
    /// <summary>
    /// Represents a view model for the AddressLayout model.
    /// </summary>
    public class AddressLayoutViewModel : ViewModelBase<AddressLayout>
    {
        /// <summary>
        /// Gets the address layout ID.
        /// </summary>
        public int AddressLayoutID
        {
            get { return this.Model.AddressLayoutID; }
        }
        /// <summary>
        /// Gets or sets the country ID.
        /// </summary>
        public int CountryID
        {
            get { return this.Model.CountryID; }
            // Unlike the AQ2 setters, this one has no equality check, so it raises PropertyChanged
            // even when the value stays the same.
            set 
            {
                this.Model.CountryID = value;
                this.OnPropertyChanged(() => this.CountryID);
            }
        }
        /// <summary>
        /// Gets or sets the address layout line.
        /// </summary>
        public string AddressLayoutLine
        {
            get { return this.Model.AddressLayoutLine; }
            set 
            {
                this.Model.AddressLayoutLine = value;
                this.OnPropertyChanged(() => this.AddressLayoutLine);
            }
        }
        /// <summary>
        /// Gets or sets the address line sort order.
        /// </summary>
        public int SortOrder
        {
            get { return this.Model.SortOrder; }
            set 
            {
                this.Model.SortOrder = value;
                this.OnPropertyChanged(() => this.SortOrder);
            }
        }
        /// <summary>
        /// Gets or sets the address display line.
        /// </summary>
        public string AddressDisplayLine
        {
            get { return this.Model.AddressDisplayLine; }
            set
            {
                this.Model.AddressDisplayLine = value;
                this.OnPropertyChanged(() => this.AddressDisplayLine);
            }
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="AddressLayoutViewModel"/> class.
        /// </summary>
        /// <param name="AddressLayout">The AddressLayout model for which to create this view model.</param>
        public AddressLayoutViewModel(AddressLayout AddressLayout) : base(AddressLayout) { }
    }

    /// <summary>
    /// Represents methods which extend the behavior of any AddressLayoutViewModel instances or collections.
    /// </summary>
    public static class AddressLayoutViewModelExtensions
    {
        /// <summary>
        /// Creates a DataTable for the specified AddressLayout.
        /// </summary>
        /// <param name="AddressLayoutViewModel">The AddressLayout view model for which to create a DataTable.</param>
        /// <returns>A new DataTable for the specified AddressLayout.</returns>
        public static System.Data.DataTable Export( this AddressLayoutViewModel AddressLayoutViewModel )
        {
            #region Setup the DataTable columns

            // The column names and order must match the Rows.Add argument order below, because
            // DataTable assigns values by position.
            System.Data.DataTable dataTable = new System.Data.DataTable( "AddressLayout" );
            dataTable.Columns.Add( "AddressLayoutID", typeof( int ) );
            dataTable.Columns.Add( "CountryID", typeof( int ) );
            dataTable.Columns.Add( "AddressLayoutLine", typeof( string ) );
            dataTable.Columns.Add( "AddressDisplayLine", typeof( string ) );
            dataTable.Columns.Add( "SortOrder", typeof( int ) );
            #endregion

            #region Populate the DataTable

            // A null view model produces an empty table that still has its schema, rather than
            // throwing.
            if( AddressLayoutViewModel != null )
            {
                dataTable.Rows.Add(
                    AddressLayoutViewModel.AddressLayoutID,
                    AddressLayoutViewModel.CountryID,
                    AddressLayoutViewModel.AddressLayoutLine,
                    AddressLayoutViewModel.AddressDisplayLine,
                    AddressLayoutViewModel.SortOrder
                );
            }
            #endregion
            return dataTable;
        }
    }
}
