/*
 * Shows a customer's audit trail in a grid, lets the user narrow it to one user or to web users,
 * and exports the visible rows to a CSV file. OnPreLoad installs the grid's table style and an
 * empty source table before any data exists; LoadCustomerDataCore then fetches the audit table
 * remotely, binds it, and builds the user filter list from it. The filter handler and the export
 * both work on the DefaultView of dtbDisplayedAuditRecords, so the export follows whatever filter
 * and sort the grid currently shows. Export_Enabled is re-run after each load and filter change to
 * keep the button in step with the view's row count.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using System.Text;
using System.IO;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.Interfaces;

namespace NORDABEX.UMS.Client.Controls.Customer.ControlPanel
{
    using Common = NORDABEX.UMS.Client.Common;
    using ErrorCode = NORDABEX.UMS.Client.Utils.Enumerations.ClientExceptionName;
    public class AuditControl : ControlPanelUserControlBase
    {
        #region Controls

        private System.ComponentModel.IContainer components;
        private NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx grdAuditRecords;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgUserFilter;
        /// <summary>
        /// Raw audit table returned by the remote call; after LoadData it is the same object as
        /// dtbDisplayedAuditRecords.
        /// </summary>
        private DataTable dtbAuditRecords;
        /// <summary>
        /// Table whose DefaultView carries the user filter and sort; it starts as an empty table
        /// built from the grid style, so Export_Enabled can read it before any data arrives.
        /// </summary>
        private DataTable dtbDisplayedAuditRecords;
        /// <summary>
        /// Distinct users found in the audit data plus the two fixed entries, bound to the filter
        /// combo.
        /// </summary>
        private DataTable dtbUsers;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnExportAudit;
        private NORDABEX.UMS.FWK.UI.Panel.NordabexTableLayoutPanel _mainPanel;

        #endregion

        #region Constructors

        /// <summary>
        /// All child controls and the layout panel are created in InitializeComponent; data is not
        /// loaded here.
        /// </summary>
        public AuditControl() : base()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Order matters: ApplyGridStyle must run first because it creates
        /// dtbDisplayedAuditRecords, which Export_Enabled dereferences.
        /// </summary>
        internal override void OnPreLoad()
        {
            base.OnPreLoad();
            this.ApplyGridStyle();
            this.Export_Enabled();
        }

        /// <summary>
        /// The base call runs first, then LoadData fetches the audit rows for CustomerID and
        /// rebuilds the filter list.
        /// </summary>
        protected override void LoadCustomerDataCore()
        {
            base.LoadCustomerDataCore();
            this.LoadData();
        }

        /// <summary>
        /// Clean up any resources being used
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the grid and other components added to
            // it go with it.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the grid, the user filter combo and the export button, wires the combo change and
        /// button click handlers, and places filter and button above the grid in a single panel
        /// added to this control.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grdAuditRecords = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx(this.components);
            this.lcgUserFilter = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.btnExportAudit = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            ((System.ComponentModel.ISupportInitialize)(this.grdAuditRecords)).BeginInit();
            // 
            // grdAuditRecords
            // 
            this.grdAuditRecords.AlternatingBackColor = System.Drawing.SystemColors.ControlLight;
            this.grdAuditRecords.DataMember = "";
            this.grdAuditRecords.EnableMultipleSelection = false;
            this.grdAuditRecords.Name = "grdAuditRecords";
            this.grdAuditRecords.ParentElement = null;
            this.grdAuditRecords.TabIndex = 30;
            this.grdAuditRecords.HeaderKey = "CustomerControlPanel.AuditControl";
            this.grdAuditRecords.Dock = DockStyle.Fill;
            this.grdAuditRecords.AutoSizeColumnWidth = true;
            // 
            // lcgUserFilter
            // 
            this.lcgUserFilter.AddBlankRow = false;
            this.lcgUserFilter.ComboBoxCausesValidation = false;
            this.lcgUserFilter.ComboBoxEnabled = true;
            this.lcgUserFilter.ComboBoxMaxDropDownItems = 8;
            this.lcgUserFilter.ComboBoxMaxLength = 0;
            this.lcgUserFilter.ComboBoxSelectedIndex = -1;
            this.lcgUserFilter.ComboBoxSorted = false;
            this.lcgUserFilter.ComboBoxTabIndex = 2;
            this.lcgUserFilter.ComboBoxWidth = 180;
            this.lcgUserFilter.IsRequired = false;
            this.lcgUserFilter.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgUserFilter.LabelTabIndex = 0;
            this.lcgUserFilter.LabelText = "Filter by user:";
            this.lcgUserFilter.LabelWidth = 89;
            this.lcgUserFilter.Name = "lcgUserFilter";
            this.lcgUserFilter.SelectedValue = null;
            this.lcgUserFilter.TabIndex = 10;
            this.lcgUserFilter.Tag = "lcgUserFilter";
            this.lcgUserFilter.ViewEnabled = true;
            this.lcgUserFilter.ComboBoxSelectedValue = 0;
            this.lcgUserFilter.ComboBoxSelectedItem = 0;

            this.lcgUserFilter.ComboBoxSelectedValueChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedValueChangedHandler(this.lcgUserFilter_SelectedIndexChanged);
            Common.Utils.ControlPanel.ACPResizeUtils.CreateTableLayoutForLabeledInput(this.lcgUserFilter, nameof(this.lcgUserFilter)); // Create Label/Input table
            // 
            // btnExportAudit
            // 
            this.btnExportAudit.Name = "btnExportAudit";
            this.btnExportAudit.ParentElement = null;
            this.btnExportAudit.TabIndex = 1;
            this.btnExportAudit.Tag = "btnExportAudit";
            this.btnExportAudit.Text = "Export";
            this.btnExportAudit.Visible = true;
            this.btnExportAudit.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnExportAudit.Click += new System.EventHandler(this.btnExportAudit_Click);
            // Added autosize & dock 
            this.btnExportAudit.AutoSize = true;
            this.btnExportAudit.Dock = DockStyle.Bottom;

            this._mainPanel = Common.Utils.ControlPanel.ACPResizeUtils.CreateInputAndContentPanel(Common.Utils.ControlPanel.ACPResizeUtils.AddLabeledInputAndControl(lcgUserFilter, btnExportAudit, 30f), grdAuditRecords, nameof(AuditControl));
            this.Controls.Add(this._mainPanel);
            // 
            // AuditControl
            // 
            this.Name = "AuditControl";
            ((System.ComponentModel.ISupportInitialize)(this.grdAuditRecords)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Initialize the database grid
        /// </summary>
        private void ApplyGridStyle()
        {
            // The guard stops a second style with the same mapping name being added when OnPreLoad
            // runs again; on that path the existing displayed table is kept.
            if (grdAuditRecords.TableStyles.Contains("AuditRecords") == false)
            {
                DataGridTableStyle tableStyle = new DataGridTableStyle();
                tableStyle.RowHeadersVisible = false;
                // MappingName must equal the bound table's TableName, which is why LoadData
                // renames the server table to AuditRecords.
                tableStyle.MappingName = "AuditRecords";

                DataGridStringColumn cEntity = new DataGridStringColumn();
                cEntity.MappingName = "Entity";
                // A width of 0 keeps the column in the style, so it can be filtered on, while
                // hiding it from view.
                cEntity.Width = 0;
                tableStyle.GridColumnStyles.Add(cEntity);

                DataGridStringColumn cActivity = new DataGridStringColumn();
                cActivity.MappingName = "Activity";
                cActivity.Width = 60;
                tableStyle.GridColumnStyles.Add(cActivity);

                DataGridStringColumn cChangeType = new DataGridStringColumn();
                cChangeType.MappingName = "ChangeType";
                cChangeType.Width = 95;
                tableStyle.GridColumnStyles.Add(cChangeType);

                DataGridStringColumn cField = new DataGridStringColumn();
                cField.MappingName = "ChangeField";
                cField.Width = 95;
                cField.NullText = string.Empty;
                tableStyle.GridColumnStyles.Add(cField);

                DataGridStringColumn cOldValue = new DataGridStringColumn();
                cOldValue.MappingName = "OldValue";
                cOldValue.Width = 130;
                cOldValue.NullText = string.Empty;
                tableStyle.GridColumnStyles.Add(cOldValue);

                DataGridStringColumn cNewValue = new DataGridStringColumn();
                cNewValue.MappingName = "NewValue";
                cNewValue.Width = 130;
                cNewValue.NullText = string.Empty;
                tableStyle.GridColumnStyles.Add(cNewValue);

                DataGridStringColumn cRelatedTo = new DataGridStringColumn();
                cRelatedTo.MappingName = "RelatedTo";
                cRelatedTo.Width = 130;
                cRelatedTo.NullText = string.Empty;
                tableStyle.GridColumnStyles.Add(cRelatedTo);

                DataGridDateTimeColumn cDate = new DataGridDateTimeColumn();
                cDate.MappingName = "DateAltered";
                cDate.Width = 125;
                cDate.Format = DateTimePickerFormat.Custom;
                // The standard "g" pattern shows the short date with short time.
                cDate.CustomFormat = "g";
                tableStyle.GridColumnStyles.Add(cDate);

                DataGridIntegerColumn cAuditID = new DataGridIntegerColumn();
                cAuditID.MappingName = "AuditID";
                cAuditID.Width = 0;
                tableStyle.GridColumnStyles.Add(cAuditID);
                

                // Hidden, but the single-user RowFilter tests this column, so it must remain in
                // the source table.
                DataGridIntegerColumn cUserIDNo = new DataGridIntegerColumn();
                cUserIDNo.MappingName = "UserIDNo";
                cUserIDNo.Width = 0;
                tableStyle.GridColumnStyles.Add(cUserIDNo);


                DataGridStringColumn cUserID = new DataGridStringColumn();
                cUserID.MappingName = "UserID";
                cUserID.Width = 130;
                tableStyle.GridColumnStyles.Add(cUserID);

                // Hidden, but the web-user RowFilter reads UserTypeID, so the column must stay
                // bound.
                DataGridStringColumn cUserTypeId = new DataGridStringColumn();
                cUserTypeId.MappingName = "UserTypeID";
                cUserTypeId.Width = 0;  // To avoid columns on the fly, Redmine 10821
                tableStyle.GridColumnStyles.Add(cUserTypeId);


                grdAuditRecords.TableStyles.Add(tableStyle);
                // Gives the grid an empty table with the styled columns so it has a source before
                // LoadData replaces it.
                dtbDisplayedAuditRecords = grdAuditRecords.BuildDataSourceFromGridStyle(tableStyle);
                grdAuditRecords.DataSource = dtbDisplayedAuditRecords;
            }
        }

        /// <summary>
        /// Load audit data
        /// </summary>
        private void LoadData()
        {
            try
            {
                dtbUsers = new DataTable("Users");
                dtbUsers.Columns.Add("UserIDNo", Type.GetType("System.Int32"));
                dtbUsers.Columns.Add("UserID", Type.GetType("System.String"));

                // Any failure here or below is caught: FacadeException shows its own message,
                // other exceptions go through CustomMessage, and the grid keeps its previous
                // source.
                dtbAuditRecords = RemoteObjects.Invoke((ICustomer i) => i.GetCustomerAudit(CustomerID));

                // Make sure the Audit TableName is appropriate
                dtbAuditRecords.TableName = "AuditRecords";
                // Both fields now point to one table, so the filter set on its DefaultView is what
                // both the grid and the export read.
                dtbDisplayedAuditRecords = dtbAuditRecords;
                grdAuditRecords.DataSource = dtbAuditRecords;
                // Moves the selection to the first row only when rows exist, since setting
                // Position on an empty grid has nothing to select.
                if (grdAuditRecords.Count > 0)
                {
                    grdAuditRecords.Position = 0;
                    grdAuditRecords.Refresh();
                }

                // The view is sorted by UserID and reads OriginalRows, so the list built from it
                // comes out in user-name order.
                DataView dvUsers = new DataView(dtbAuditRecords, string.Empty, "UserID", DataViewRowState.OriginalRows);

                // ToTable with distinct set keeps one row per UserIDNo/UserID pair; for example 40
                // audit rows written by users 7 and 12 give two rows.
                dtbUsers = dvUsers.ToTable(true, "UserIDNo", "UserID");
                DataRow drNewRecord = dtbUsers.NewRow();
                //sets value UserIDNo property to -1 for All Users
                drNewRecord["UserIDNo"] = -1;
                // Inserted at index 0 with value -1, which the filter handler maps to an empty
                // RowFilter showing every record.
                drNewRecord["UserID"] = "All Users";
                dtbUsers.Rows.InsertAt(drNewRecord, 0);
                DataRow drSecondNewRecord = dtbUsers.NewRow();
                // Value 0 is what the filter handler treats as the web-user choice.
                drSecondNewRecord["UserIDNo"] = 0;
                drSecondNewRecord["UserID"] = "Web Users";
                dtbUsers.Rows.InsertAt(drSecondNewRecord, 1);
                // UserID is displayed and UserIDNo is the value later parsed by
                // lcgUserFilter_SelectedIndexChanged.
                lcgUserFilter.Bind(dtbUsers, "UserID", "UserIDNo");
                this.Export_Enabled();
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //To disable Export button when no audit record found
        private void Export_Enabled()
        {
            // The button ends enabled only when the displayed table's filtered view has rows; a
            // filter matching none of 40 records gives Count 0 and disables export.
            btnExportAudit.Enabled = grdAuditRecords.Count > 0;
            //Nordabex-3065 Export Not Enable when all rows are hidden and no rows are displayed due to filters applied 
            btnExportAudit.Enabled = dtbDisplayedAuditRecords.DefaultView.Count > 0;
        }

        #endregion

        #region Events

        /// <summary>
        /// RowFilter the data view based on the selected user filter.
        /// </summary>
        private void lcgUserFilter_SelectedIndexChanged()
        {
            // If the value cannot be parsed as an integer, TryParse leaves 0 and the web-user
            // filter is applied.
            int userIDNo = 0;
            try
            {
                // With no selected value the current filter, sort and button state are left as
                // they are.
                if (this.lcgUserFilter.ComboBoxSelectedValue != null)
                {
                    int.TryParse(this.lcgUserFilter.ComboBoxSelectedValue.ToString(),out userIDNo);

                    // Three cases: a positive number selects that user's records, 0 selects rows
                    // with UserTypeID 3, and -1 (All Users) clears the filter.
                    if (userIDNo > 0)
                    {
                        //Reset the row filter if the user ID No > 0 means that a single user has been selected 
                        dtbDisplayedAuditRecords.DefaultView.RowFilter = string.Format("{0} = {1}", "UserIDNo", this.lcgUserFilter.SelectedValue);
                    }
                    else if (userIDNo == 0)
                    {
                        //Filter the data grid to only show audit data associated with WebUsers that is UserIDNo = 0
                        dtbDisplayedAuditRecords.DefaultView.RowFilter = "UserTypeID = 3";
                    }
                    else
                    {
                        // An empty RowFilter shows every row of the table again.
                        dtbDisplayedAuditRecords.DefaultView.RowFilter = string.Empty;
                    }
                    // Newest changes come first; AuditID breaks ties between rows with the same
                    // DateAltered, and this sort is set only once a filter choice has been made.
                    dtbDisplayedAuditRecords.DefaultView.Sort = "DateAltered DESC, AuditID DESC";
                    if (grdAuditRecords.Count > 0)
                    {
                        grdAuditRecords.Position = 0;
                        grdAuditRecords.Refresh();
                    }
                    this.Export_Enabled();
                }
            }
            catch (Exception exp)
            {
                // Errors from an invalid filter expression or grid refresh are reported instead of
                // escaping the event.
                string message = CustomMessage.Get(exp);
                MessageBox.Show(this, message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Perform action to Export the Grid data
        /// </summary>
        private void btnExportAudit_Click(object sender, EventArgs e)
        {
            try
            {
                //Nordabex-3065 Export button Enable only when rows are visible and the grid contains data.

                bool exists = false;


                // When the grid shows no rows the click does nothing and no dialog opens.
                if (this.grdAuditRecords.VisibleRowCount > 0)// If rows are visible and grid contains data 
                {
                    SaveFileDialog sfdSaveToExcel = new SaveFileDialog();
                    sfdSaveToExcel.Filter = "CSV (*.csv)|*.csv";
                    sfdSaveToExcel.FileName = "AuditOutput.csv";


                    // Cancelling the dialog ends the click with no file written.
                    if (sfdSaveToExcel.ShowDialog() == DialogResult.OK)
                    {
                        //NORDABEX-3128 Showing Message cannot access file
                        //if File already Exists Handling IO Exception (ERROR CODE: 163)
                        if (System.IO.File.Exists(sfdSaveToExcel.FileName))
                        {
                            try
                            {
                                // The existing file is deleted first; if another process holds it
                                // open, the IOException is logged and the exists flag stops the
                                // write below.
                                System.IO.File.Delete(sfdSaveToExcel.FileName);
                            }
                            catch (IOException ex)
                            {
                                Publisher.Publish(ex);
                                exists = true;
                                MessageBox.Show(Globalization.GetMessage(((int)ErrorCode.FileALreadyExistsPleaseChooseDifferentName).ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);

                            }
                        }



                        if (exists == false) //Writing data to csv file only when Exception does not occur
                        {
                            try
                            {

                                //nordabex-3054 readonly DataColumns
                                StringBuilder build = new StringBuilder();
                                // Columns are read from the table, not the grid style, so hidden
                                // columns such as UserTypeID are written unless their index is
                                // skipped.
                                var columnCount = dtbDisplayedAuditRecords.Columns.Count;
                                var rowCount = dtbDisplayedAuditRecords.DefaultView.Count;

                                for (int i = 0; i < columnCount; i++)
                                {
                                    // The header skips the same two indexes as the row loop so
                                    // header and data columns line up; commas in captions become
                                    // spaces.
                                    if (i != 8 && i != 9) // Skipping columns 8 and 9
                                    {
                                        build.Append("\"");
                                        build.Append(dtbDisplayedAuditRecords.Columns[i].Caption.ToString().Replace(',', ' '));
                                        build.Append("\"");
                                        if (i < columnCount - 1)
                                        {
                                            build.Append(",");
                                        }
                                        else
                                        {
                                            build.AppendLine();
                                        }
                                    }

                                }

                                // Rows are read through DefaultView, so the export follows the
                                // current user filter and the newest-first sort. rowCount comes
                                // from the filtered view's row count.
                                for (int i = 0; i < rowCount; i++)
                                {
                                    for (int j = 0; j < columnCount; j++)
                                    {
                                        if (j != 8 && j != 9) //Grid View Style columns
                                        {

                                            // A DBNull cell passes this check and prints as an
                                            // empty quoted field; only a null reference writes
                                            // nothing between the commas.
                                            if (dtbDisplayedAuditRecords.DefaultView[i].Row.ItemArray[j] != null)
                                            {
                                                build.Append("\"");
                                                build.Append(dtbDisplayedAuditRecords.DefaultView[i].Row.ItemArray[j].ToString());
                                                build.Append("\"");
                                            }

                                            // A comma follows every column except the last index,
                                            // which ends the line instead.
                                            if (j < columnCount - 1)
                                            {
                                                build.Append(",");
                                            }
                                            else
                                            {
                                                build.AppendLine();
                                            }
                                        }
                                    }
                                }

                                // Encoding.UTF8 writes a byte-order mark ahead of the text.
                                System.IO.File.WriteAllText(sfdSaveToExcel.FileName, build.ToString(), Encoding.UTF8);

                            }
                            catch (Exception exp)
                            {
                                Publisher.Publish(exp);
                                // Any failure while building or writing the file is logged and
                                // reported together with the exception text.
                                MessageBox.Show(Globalization.GetMessage(((int)ErrorCode.FileALreadyExistsPleaseChooseDifferentName).ToString()) + Environment.NewLine + exp.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                        else
                        {
                            // Reached only when the earlier delete failed and the exists flag was
                            // set.
                            MessageBox.Show("No Record To Export !!!", "Info");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // To avoid "The process cannot access the file ""C:\AuditOutput.csv" because it is being used by another process." issue
                MessageBox.Show(ex.Message);
            }
        }
        #endregion
    }
}
