/*
 * Shows six location details (cycle, route, class, description, parcel number, owner) as
 * caption/value rows in a BasicInfoGrid bound to LocationBasicInfo items. PopulateBaseLocationInfo
 * copies values from a LocationViewModel into those items, and ClearLocationInfo blanks them. The
 * grid picks up both through the items' change notifications, and the captions set at construction
 * never change.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using NORDABEX.UMS.Client.ViewModels.Locations;


namespace NORDABEX.UMS.Client.Controls.Common
{
    public class LocationBasicInfoControl : FWK.UI.NordabexUserControl
    {
        private IContainer components;

        /// <summary>
        /// Control datasource.
        /// </summary>
        private LocationBasicInfo _cycle;
        private LocationBasicInfo _route;
        private LocationBasicInfo _classification;
        private LocationBasicInfo _description;
        private LocationBasicInfo _owner;
        private LocationBasicInfo _parcelNo;

        /// <summary>
        /// Controls.
        /// </summary>
        private BasicInfoGrid _grid;


        public LocationBasicInfoControl()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Two columns are bound by DataPropertyName to Label and Value; the BindingList order,
        /// with parcel number before owner, fixes the row order regardless of the order in which
        /// the fields are declared.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();

            // Initialize grid.
            this._grid = new BasicInfoGrid();

            // Initialize sources.
            this._cycle = new LocationBasicInfo() { Label = "Cycle:" };
            this._route = new LocationBasicInfo() { Label = "Route:" };
            this._classification = new LocationBasicInfo() { Label = "Class:" };
            this._description = new LocationBasicInfo() { Label = "Desc:" };
            this._owner = new LocationBasicInfo() { Label = "Owner:" };
            this._parcelNo = new LocationBasicInfo() { Label = "Parcel No.:" };

            this._grid.SuspendLayout();
            this.SuspendLayout();

            // grid.
            this._grid.Columns.AddRange(new DataGridViewColumn[]
            {
                new DataGridViewTextBoxColumn
                {
                    DataPropertyName = "Label",
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                    DefaultCellStyle = new DataGridViewCellStyle
                    {
                        Alignment = DataGridViewContentAlignment.MiddleLeft,
                    },
                },
                new DataGridViewTextBoxColumn
                {
                    DataPropertyName = "Value",
                    FillWeight = 100,
                    DefaultCellStyle = new DataGridViewCellStyle
                    {
                        Alignment = DataGridViewContentAlignment.MiddleLeft,
                    },
                },
            });
            this._grid.Rows.Add(6);
            this._grid.BackgroundColor = this._grid.AlternatingRowsDefaultCellStyle.BackColor;
            this._grid.DataSource = new BindingList<LocationBasicInfo>
            {
                this._cycle, this._route, this._classification, this._description, this._parcelNo, this._owner
            };

            // LocationBasicInfoControl.
            this.Padding = new Padding(10);

            this.Name = "LocationBasicInfoControl";
            this.Controls.Add(this._grid);
            this._grid.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Populates the location information that is specific to the Location viewmodel to the Location Information control.
        /// </summary>
        internal void PopulateBaseLocationInfo(LocationViewModel locationViewModel)
        {
            // A null view model throws instead of clearing the rows; ClearLocationInfo is the way
            // to blank them.
            if (locationViewModel == null)
            {
                throw new ArgumentNullException("locationViewModel");
            }

            // Cycle comes from the nested Route and is empty when Route is null.
            this._cycle.Value = (locationViewModel.Route != null) ? locationViewModel.Route.CycleDesc : String.Empty;
            // Number and description are joined with " - ", so route 12 "North" shows "12 -
            // North"; when both are null the text is just " - ".
            this._route.Value = String.Format("{0} - {1}", locationViewModel.RouteNo, locationViewModel.RouteDesc);
            this._classification.Value = locationViewModel.RevenueClassDesc;
            this._description.Value = locationViewModel.LocationDesc;
            this._owner.Value = locationViewModel.OwnerName;
            this._parcelNo.Value = locationViewModel.ParcelNo;
        }

        /// <summary>
        /// Clears the Location Basic Information.
        /// </summary>
        internal void ClearLocationInfo()
        {
            this._cycle.Value = String.Empty;
            this._route.Value = String.Empty;
            this._classification.Value = String.Empty;
            this._description.Value = String.Empty;
            this._owner.Value = String.Empty;
            this._parcelNo.Value = String.Empty;
        }
    }
}
