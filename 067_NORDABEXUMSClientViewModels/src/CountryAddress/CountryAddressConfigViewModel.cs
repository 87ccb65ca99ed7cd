using NORDABEX.UMS.Shared.Models.CountryAddress;
using System.Data;

namespace NORDABEX.UMS.Client.ViewModels.CountryAddress
{   
    /// <summary>
    /// Represents a view model for the CountryAddressConfig model.
    /// </summary>
    public class CountryAddressConfigViewModel : ViewModelBase<CountryAddressConfig>
    {        
        /// <summary>
        /// Gets or sets the country ID.
        /// </summary>
        public int CountryID
        {
            get { return this.Model.CountryID; }
            // Every setter in this class raises a notification even when the value is unchanged.
            set
            {
                this.Model.CountryID = value;
                this.OnPropertyChanged(() => this.CountryID);
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether RequireAddressLine2.
        /// </summary>
        public bool RequireAddressLine2 
        {
            get { return this.Model.RequireAddressLine2; }
            set 
            {
                this.Model.RequireAddressLine2 = value;
                this.OnPropertyChanged( () => this.RequireAddressLine2 );
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether RequireAddressLine3.
        /// </summary>
        public bool RequireAddressLine3
        {
            get { return this.Model.RequireAddressLine3; }
            set
            {
                this.Model.RequireAddressLine3 = value;
                this.OnPropertyChanged( () => this.RequireAddressLine3 );
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether RequireAddressLine4.
        /// </summary>
        public bool RequireAddressLine4
        {
            get { return this.Model.RequireAddressLine4; }
            set
            {
                this.Model.RequireAddressLine4 = value;
                this.OnPropertyChanged( () => this.RequireAddressLine4 );
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether RequireState.
        /// </summary>
        public bool RequireState
        {
            get { return this.Model.RequireState; }
            set
            {
                this.Model.RequireState = value;
                this.OnPropertyChanged(() => this.RequireState);
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether RequireCounty.
        /// </summary>
        public bool RequireCounty
        {
            get { return this.Model.RequireCounty; }
            set
            {
                this.Model.RequireCounty = value;
                this.OnPropertyChanged(() => this.RequireCounty);
            }
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="CountryAddressConfigViewModel"/> class.
        /// </summary>
        /// <param name="CountryAddressConfig">The CountryAddressConfig model for which to create this view model.</param>
        public CountryAddressConfigViewModel( CountryAddressConfig CountryAddressConfig ) : base( CountryAddressConfig ) { }
    }
    /// <summary>
    /// Represents methods which extend the behavior of any CountryAddressConfigViewModel instances or collections.
    /// </summary>
    public static class CountryAddressConfigViewModelExtensions
    {
        /// <summary>
        /// Creates a DataTable for the specified CountryAddressConfig.
        /// </summary>
        /// <param name="CountryAddressConfigViewModel">The CountryAddressConfig view model for which to create a DataTable.</param>
        /// <returns>A new DataTable for the specified CountryAddressConfig.</returns>
        public static System.Data.DataTable Export( this CountryAddressConfigViewModel CountryAddressConfigViewModel )
        {
            #region Setup the DataTable columns

            // The columns are added in the same order as the values in Rows.Add below; reordering
            // one without the other would put values in the wrong columns.
            System.Data.DataTable dataTable = new System.Data.DataTable( "CountryAddressConfig" );
            dataTable.Columns.Add( "CountryID", typeof( int ) );
            dataTable.Columns.Add( "RequireAddressLine2", typeof( bool ) );
            dataTable.Columns.Add( "RequireAddressLine3", typeof( bool ) );
            dataTable.Columns.Add( "RequireAddressLine4", typeof( bool ) );
            dataTable.Columns.Add( "RequireState", typeof( bool ) );
            dataTable.Columns.Add( "RequireCounty", typeof( bool ) );
            #endregion

            #region Populate the DataTable

            // A null input yields a table with columns and zero rows.
            if( CountryAddressConfigViewModel != null )
            {
                dataTable.Rows.Add(
                    CountryAddressConfigViewModel.CountryID,
                    CountryAddressConfigViewModel.RequireAddressLine2,
                    CountryAddressConfigViewModel.RequireAddressLine3,
                    CountryAddressConfigViewModel.RequireAddressLine4,
                    CountryAddressConfigViewModel.RequireState,
                    CountryAddressConfigViewModel.RequireCounty
                );
            }
            #endregion
            return dataTable;
        }
    }

    /// <summary>
    /// Represents a view model for the StandardAddressField model.
    /// </summary>
    public class StandardAddressFieldViewModel : ViewModelBase<StandardAddressField>
    {
        /// <summary>
        /// Gets the standard address field ID.
        /// </summary>
        public int StandardAddressFieldID
        {
            get { return this.Model.StandardAddressFieldID; }
        }
        /// <summary>
        /// Gets the standard address field text.
        /// </summary>
        public string StandardAddressFieldText
        {
            get { return this.Model.StandardAddressFieldText; }
        }
        /// <summary>
        /// Gets the standard address field display text.
        /// </summary>
        public string StandardAddressFieldDisplayText
        {
            get { return this.Model.StandardAddressFieldDisplayText; }
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="StandardAddressFieldViewModel"/> class.
        /// </summary>
        /// <param name="StandardAddressField">The StandardAddressField model for which to create this view model.</param>
        public StandardAddressFieldViewModel( StandardAddressField StandardAddressField ) : base( StandardAddressField ){   }
    }
}
