/*
 * Shows a caller-supplied table of locations in an editable grid in which only the "Selected"
 * check box column can be changed, and turns the checked rows into an XML string the caller reads
 * through SelectedXml. PreLoadData refuses a null or empty table and binds it under the name
 * "LocationDetails", which the grid table style maps to. Select All and Deselect All share one
 * handler that sets the flag on every row. IsValidData caches the checked rows in draSelected;
 * Save depends on that cache, so validation must run before Save. Save asks for confirmation, then
 * copies those rows into a clone with an added UserAltered column and writes it as XML with its
 * schema.
 */
namespace NORDABEX.UMS.Client.Forms.Process
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;
    using NORDABEX.UMS.Client.Common;
    using NORDABEX.UMS.Client.Utils;
    using static NORDABEX.UMS.Client.Utils.Enumerations;
    using NORDABEX.UMS.FWK.UI;
    using NORDABEX.UMS.FWK.UI.Button;
    using NORDABEX.UMS.FWK.UI.NordabexForms;
    using NORDABEX.UMS.FWK.UI.DataGrid;
    using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
    using NORDABEX.UMS.FWK.UI.GroupBox;
    using NORDABEX.UMS.FWK.UI.Label;
    using NORDABEX.UMS.FWK.UI.TableStyle;

    /// <summary>
    /// Locations targetted for cycle and schedule that are not assigned to active suborders
    /// are presented for mutiselection.  This is the input to make them inactive.
    /// </summary>
    public class MakeLocationsInactive : NordabexBaseEditForm
    {
        /// <summary>
        /// Holds the caller's own table, so toggling a check box changes the "Selected" value in
        /// that table.
        /// </summary>
        private DataTable dtbSource;
        /// <summary>
        /// Stays null until Save gets past the confirmation prompt.
        /// </summary>
        private string strSelectedXml;
        /// <summary>
        /// Rows that were checked at the last call to IsValidData; Save counts and copies these
        /// without querying the table again.
        /// </summary>
        private DataRow[] draSelected;
        private string strLimits;
        private IContainer components;
        private NordabexDataGridBaseEx grdLocationDetails;
        private NordabexButtonBase btnDeselectAll;
        private NordabexButtonBase btnSelectAll;
        private NordabexGroupBox grpLocationDetails;
        private NordabexLabel lblLimitedTo;
        private NordabexLabel lblLimits;

        /// <summary>
        /// Initializes a new instance of the <see cref="MakeLocationsInactive"/> class.
        /// </summary>
        /// <param name="source">Source date to be displayed, should have a "Selected" column</param>
        /// <param name="limits">Text describing the limits applied to the source data</param>
        public MakeLocationsInactive(DataTable source, string limits)
        {
            // Runs first so the controls exist before PreLoadData uses them.
            InitializeComponent();
            this.dtbSource = source;
            this.strLimits = limits;
        }

        /// <summary>
        /// Preloads the data.
        /// </summary>
        /// <returns>true if there is no problem while preloading data else false.</returns>
        public override bool PreLoadData()
        {
            // A null or empty source stops loading with false, and the base PreLoadData is not
            // called.
            if (this.dtbSource == null || this.dtbSource.Rows.Count == 0)
            {
                return false;
            }

            this.ocgOKCancel.OKBtnTag = "btnUpdate";

            this.lblLimits.Text = this.strLimits;
            // The designer leaves the grid read-only; it is opened here so the check boxes can be
            // toggled, while the column styles keep every other column read-only.
            this.grdLocationDetails.ReadOnly = false;
            // Keeps the grid from offering a blank new row at the bottom.
            this.dtbSource.DefaultView.AllowNew = false;
            this.grdLocationDetails.SelectionMode = GridSelectionMode.Row;
            // Must equal the table style's MappingName, or the grid ignores the style and shows
            // default columns.
            this.dtbSource.TableName = "LocationDetails";
            this.ApplyGridStyles();

            this.grdLocationDetails.DataSource = this.dtbSource;

            return base.PreLoadData();
        }

        /// <summary>
        /// This method is called after the form is fully displayed on the view.
        /// </summary>
        protected override void AfterActivation()
        {
            base.AfterActivation();
            this.NotifyStateChange();
        }

        /// <summary>
        /// Applies grids styless.
        /// </summary>
        private void ApplyGridStyles()
        {
            // Only the six columns added below are shown; any other columns in the source stay
            // hidden but are still written out by Save.
            NordabexDataGridTableStyle nordabexDataGridTableStyle = new NordabexDataGridTableStyle();
            nordabexDataGridTableStyle.ReadOnly = false;
            nordabexDataGridTableStyle.RowHeadersVisible = false;
            nordabexDataGridTableStyle.MappingName = "LocationDetails";

            DataGridCheckBoxColumn selectedColumn = new DataGridCheckBoxColumn();
            selectedColumn.MappingName = "Selected";
            selectedColumn.Width = 50;
            selectedColumn.ReadOnly = false;
            nordabexDataGridTableStyle.GridColumnStyles.Add(selectedColumn);

            DataGridStringColumn locationNoColumn = new DataGridStringColumn();
            locationNoColumn.MappingName = "LocationNo";
            locationNoColumn.Width = 120;
            locationNoColumn.ReadOnly = true;
            nordabexDataGridTableStyle.GridColumnStyles.Add(locationNoColumn);

            DataGridStringColumn serviceAddressColumn = new DataGridStringColumn();
            serviceAddressColumn.MappingName = "ServiceAddress";
            serviceAddressColumn.Width = 140;
            serviceAddressColumn.ReadOnly = true;
            nordabexDataGridTableStyle.GridColumnStyles.Add(serviceAddressColumn);

            DataGridStringColumn accountNoColumn = new DataGridStringColumn();
            accountNoColumn.MappingName = "AccountNo";
            accountNoColumn.Width = 110;
            accountNoColumn.ReadOnly = true;
            // Shows a null account number as blank instead of the grid's default null text.
            accountNoColumn.NullText = string.Empty;
            nordabexDataGridTableStyle.GridColumnStyles.Add(accountNoColumn);

            DataGridStringColumn customerNameColumn = new DataGridStringColumn();
            customerNameColumn.MappingName = "CustomerName";
            customerNameColumn.Width = 130;
            customerNameColumn.ReadOnly = true;
            customerNameColumn.NullText = string.Empty;
            nordabexDataGridTableStyle.GridColumnStyles.Add(customerNameColumn);

            DataGridStringColumn cycleCodeColumn = new DataGridStringColumn();
            cycleCodeColumn.MappingName = "CycleCode";
            cycleCodeColumn.Width = 50;
            cycleCodeColumn.ReadOnly = true;
            nordabexDataGridTableStyle.GridColumnStyles.Add(cycleCodeColumn);

            DataGridStringColumn routeNoColumn = new DataGridStringColumn();
            routeNoColumn.MappingName = "RouteNo";
            routeNoColumn.Width = 56;
            routeNoColumn.ReadOnly = true;
            nordabexDataGridTableStyle.GridColumnStyles.Add(routeNoColumn);

            this.grdLocationDetails.TableStyles.Add(nordabexDataGridTableStyle);
        }

        /// <summary>
        /// Selects deselect all.
        /// </summary>
        /// <param name="sender">Control which is causing this function to be called</param>
        /// <param name="e">Event arguments</param>
        private void SelectDeselectAll(object sender, EventArgs e)
        {
            // The button is found by reference: btnSelectAll checks every row, and any other
            // sender clears them.
            bool selected = sender == this.btnSelectAll;

            // Suspends notifications, index upkeep and constraint checks while every row is
            // changed, and EndLoadData restores them.
            this.dtbSource.BeginLoadData();
            for (int i = 0; i < this.dtbSource.Rows.Count; i++)
            {
                this.dtbSource.Rows[i]["Selected"] = selected;
            }

            this.dtbSource.EndLoadData();
        }

        /// <summary>
        /// Checks if data is valid.
        /// </summary>
        /// <returns>true if data is valid else false.</returns>
        public override bool IsValidData()
        {
            // Builds the filter "Selected = True"; rows whose flag is false or null are left out.
            // For example, 3 checked rows out of 10 give an array of 3.
            this.draSelected = this.dtbSource.Select(string.Format("{0} = {1}", "Selected", bool.TrueString));
            if (this.draSelected.Length == 0)
            {
                // Puts the error mark on the grid and returns false without calling the base
                // check.
                this.SetError(
                    this.grdLocationDetails,
                    Globalization.GetMessage(ClientExceptionName.eUU_NO_LOCATIONS_SELECTED_TO_MAKE_INACTIVE));

                return false;
            }

            this.ClearError(this.grdLocationDetails);
            return base.IsValidData();
        }

        /// <summary>
        /// Validates and saves information entered on the Form.
        /// </summary>
        /// <returns>true if saved else false.</returns>
        protected override bool Save()
        {
            string confirmation = Globalization.GetMessage(ClientExceptionName.eUU_MAKE_LOCATIONS_INACTIVE_WARNING);
            // The message's format placeholder is filled with the count of checked rows, e.g. 3.
            confirmation = string.Format(confirmation, this.draSelected.Length);
            // On Cancel nothing is built, and strSelectedXml keeps its earlier value.
            if (MessageBox.Show(this, confirmation, this.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.Cancel)
            {
                return false;
            }

            // Clone copies only the columns and constraints; ImportRow then copies each checked
            // row's values and row state.
            DataTable dtbSelected = this.dtbSource.Clone();
            foreach (DataRow dr in this.draSelected)
            {
                dtbSelected.ImportRow(dr);
            }

            // Added after the rows are imported, so each imported row takes the current user's id
            // from DefaultValue.
            DataColumn userAltered = new DataColumn("UserAltered", typeof(int));
            userAltered.DefaultValue = NORDABEXInit.UserIDNo;
            dtbSelected.Columns.Add(userAltered);

            StringBuilder sbu = new StringBuilder();
            using (StringWriter stw = new StringWriter(sbu))
            {
                // Writing the schema lets the reader rebuild the column types, including the
                // integer UserAltered column.
                dtbSelected.WriteXml(stw, XmlWriteMode.WriteSchema);
            }

            this.strSelectedXml = sbu.ToString();

            // Reached only after the XML is stored, so the base save sees a filled SelectedXml.
            return base.Save();
        }

        /// <summary>
        /// Gets the selected xml.
        /// </summary>
        /// <value>Selected xml.</value>
        internal string SelectedXml
        {
            get
            {
                // Null until Save has passed the confirmation prompt.
                return this.strSelectedXml;
            }
        }

        /// <summary>
        /// Releases the unmanaged resources used by the form and optionally
        /// releases the managed resources.
        /// </summary>
        /// <param name="disposing">True to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // components owns the group box and grid that were created with the container, so
            // disposing it releases them.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Initializes the component.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpLocationDetails = new NordabexGroupBox(this.components);
            this.btnDeselectAll = new NordabexButtonBase();
            this.btnSelectAll = new NordabexButtonBase();
            this.grdLocationDetails = new NordabexDataGridBaseEx(this.components);
            this.lblLimitedTo = new NordabexLabel();
            this.lblLimits = new NordabexLabel();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpLocationDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdLocationDetails)).BeginInit();
            this.SuspendLayout();

            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Location = new System.Drawing.Point(535, 370);
            this.ocgOKCancel.TabIndex = 20;

            // 
            // grpLocationDetails
            // 
            this.grpLocationDetails.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpLocationDetails.Controls.Add(this.lblLimits);
            this.grpLocationDetails.Controls.Add(this.lblLimitedTo);
            this.grpLocationDetails.Controls.Add(this.btnDeselectAll);
            this.grpLocationDetails.Controls.Add(this.btnSelectAll);
            this.grpLocationDetails.Controls.Add(this.grdLocationDetails);
            this.grpLocationDetails.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpLocationDetails.Location = new System.Drawing.Point(10, 20);
            this.grpLocationDetails.Name = "grpLocationDetails";
            this.grpLocationDetails.Size = new System.Drawing.Size(680, 337);
            this.grpLocationDetails.TabIndex = 10;
            this.grpLocationDetails.TabStop = false;
            this.grpLocationDetails.Text = "Location details";
            this.grpLocationDetails.ViewEnabled = false;

            // 
            // btnDeselectAll
            // 
            this.btnDeselectAll.Location = new System.Drawing.Point(95, 20);
            this.btnDeselectAll.Name = "btnDeselectAll";
            this.btnDeselectAll.Size = new System.Drawing.Size(75, 23);
            this.btnDeselectAll.TabIndex = 20;
            this.btnDeselectAll.Tag = "btnDeselectAll";
            this.btnDeselectAll.Text = "Deselect All";
            this.btnDeselectAll.Click += this.SelectDeselectAll;

            // 
            // btnSelectAll
            // 
            this.btnSelectAll.Location = new System.Drawing.Point(10, 20);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(75, 23);
            this.btnSelectAll.TabIndex = 10;
            this.btnSelectAll.Tag = "btnSelectAll";
            this.btnSelectAll.Text = "Select All";
            this.btnSelectAll.Click += this.SelectDeselectAll;

            // 
            // grdLocationDetails
            // 
            this.grdLocationDetails.CaptionVisible = false;
            this.grdLocationDetails.DataMember = string.Empty;
            this.grdLocationDetails.EnableMultipleSelection = true;
            this.grdLocationDetails.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.grdLocationDetails.HeaderKey = null;
            this.grdLocationDetails.IsColumnResized = false;
            this.grdLocationDetails.Location = new System.Drawing.Point(10, 53);
            this.grdLocationDetails.Name = "grdLocationDetails";
            this.grdLocationDetails.Position = -1;
            this.grdLocationDetails.PrimaryKey = null;
            this.grdLocationDetails.ReadOnly = true;
            this.grdLocationDetails.RowHeadersVisible = false;
            this.grdLocationDetails.Size = new System.Drawing.Size(660, 274);
            this.grdLocationDetails.TabIndex = 50;
            this.grdLocationDetails.Tag = "grpLocationDetails";
            this.grdLocationDetails.WillNotifyStateChange = false;

            // 
            // lblLimitedTo
            // 
            this.lblLimitedTo.Location = new System.Drawing.Point(177, 20);
            this.lblLimitedTo.Name = "lblLimitedTo";
            this.lblLimitedTo.Size = new System.Drawing.Size(55, 13);
            this.lblLimitedTo.TabIndex = 30;
            this.lblLimitedTo.Tag = "lblLimitedTo";
            this.lblLimitedTo.Text = "Limited to:";

            // 
            // lblLimits
            // 
            this.lblLimits.AutoSize = false;
            this.lblLimits.IsValueFromResource = false;
            this.lblLimits.Location = new System.Drawing.Point(238, 20);
            this.lblLimits.Name = "lblLimits";
            this.lblLimits.Size = new System.Drawing.Size(432, 30);
            this.lblLimits.TabIndex = 40;

            // 
            // MakeLocationsInactive
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(700, 400);
            this.Controls.Add(this.grpLocationDetails);
            this.Name = "MakeLocationsInactive";
            this.Text = "MakeLocationsInactive";
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            this.Controls.SetChildIndex(this.grpLocationDetails, 0);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpLocationDetails.ResumeLayout(false);
            this.grpLocationDetails.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdLocationDetails)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
