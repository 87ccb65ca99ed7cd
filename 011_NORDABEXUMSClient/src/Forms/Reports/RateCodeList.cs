#region Usings

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NORDABEX.UMS.AMS.Client;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI.CheckedListBox;
using NORDABEX.UMS.FWK.UI.ComboBox;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.Label;
using NORDABEX.UMS.FWK.UI.RadioButton;
using NORDABEX.UMS.FWK.UI.TextBox;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.SoftwareUpdate.Shared;
using NORDABEX.UMS.Client.Settings;

#endregion

namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    /// Creates the Rate Code List Report

    public class RateCodeList : NORDABEX.UMS.FWK.UI.NordabexReportBaseForm
    {
        #region Controls
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpServices;
        private NORDABEX.UMS.FWK.UI.CheckedListBox.NordabexCheckedListBox lstService;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel lblService;
        private NORDABEX.UMS.FWK.UI.CheckedListBox.NordabexCheckedListBox lstRateCodes;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel lblRateCodes;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpSortOrder;
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo lcgSortOrder;
        #endregion
        #region Containers
        private System.ComponentModel.IContainer components = null;
        private DataTable dtbSortOrder;
        private DataTable dtbService;
        private DataTable dtbRateCode;
        private DataTable dtbSelectedService = new DataTable();
        private DataTable dtbSelectedRateCode = new DataTable();
        #endregion
        #region Properties

        private bool IsPreloading { get; set; }
        private bool IsUpdatingCheckState { get; set; }
        #endregion
        #region Construction/Destruction & Minor Events

        public RateCodeList()
        {
            this.InitializeComponent();

            // The group boxes are brought to the front, and the base form's limit and code-filter
            // groups are hidden, because this report uses only the services and sort-order inputs.
            this.grpServices.BringToFront();
            this.grpSortOrder.BringToFront();
            this.rbgReportBar.Location = new System.Drawing.Point(10, 421);
            this.grpLimitDetails.Visible = false;
            this.grpCodeFilters.Visible = false;
            this.grpSortOrder.Visible = true;
            this.grpServices.Visible = true;
            // The handlers are attached after InitializeComponent, once the list controls exist.
            this.lstRateCodes.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(RateCodes_ItemCheck);
            this.lstService.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(Services_ItemCheck);
        }

        /// <summary>
        /// Rate code and service lists share one handler, so "All" stays exclusive with single
        /// picks the same way in both.
        /// </summary>
        private void RateCodes_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
        {
            this.OnListBoxItemChecked(
                sender as CheckedListBox, e,
                this.AllRatesIndex, this.SelectedRatesIndicies, this.IsAllRatesChecked);
        }

        private void Services_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
        {
            this.OnListBoxItemChecked(
                sender as CheckedListBox, e,
                this.AllServicesIndex, this.SelectedServicesIndicies, this.IsAllServicesChecked);
        }

        /// <summary>
        /// ItemCheck fires before the new state is applied, so GetItemChecked and SelectedIndicies
        /// still report the old state of e.Index. Changing e.NewValue is the only way to alter the
        /// pending change.
        /// </summary>
        private void OnListBoxItemChecked(
            CheckedListBox Control, System.Windows.Forms.ItemCheckEventArgs e,
            int AllItemsIndex, IEnumerable<int> SelectedIndicies, bool IsAllItemsChecked)
        {
            // SetItemChecked below raises ItemCheck again on the same control. The
            // IsUpdatingCheckState flag makes those nested events do nothing, so they can't
            // recurse or undo the first change. IsPreloading does the same while PreLoadData sets
            // the default "All" check.
            if (!this.IsPreloading && !this.IsUpdatingCheckState)
            {
                this.IsUpdatingCheckState = true;

                if (e.Index == AllItemsIndex)    // The "All" node's checkbox is being checked/unchecked, therefore...
                {
                    if (e.NewValue == CheckState.Checked)    // ...it's being checked, therefore...
                        foreach (int index in SelectedIndicies)    // ...ensure all other nodes aren't checked,...
                            Control.SetItemChecked(index, false); // ...by unchecking all other nodes of the control.
                    else    // It's being unchecked, but that cannot happen by the user, therefore...
                        e.NewValue = CheckState.Checked; // ...ensure the All item remains checked.
                }
                else    // A nod other than the "All" node's checkbox is being checked/unchecked, therefore...
                    if (e.NewValue == CheckState.Checked)// ...it's being checked, therefore...
                    {
                    if (IsAllItemsChecked)    // ...if the "All" node is checked, therefore...
                        Control.SetItemChecked(AllItemsIndex, false);    // ...uncheck the "All" node of the control.
                }
                else if (
                     SelectedIndicies.Count() == 0    // if no selected items at all, then this must be unchecking an item, therefore...
                    || (SelectedIndicies.Count() == 1 && SelectedIndicies.First() == e.Index))    // if, during an unchecking event, only the item being unchecked is still considered checked (i.e. IsChecked is still true), then this is the last check item, therefore...
                    Control.SetItemChecked(AllItemsIndex, true);    // ...the All checkbox should be automatically checked.

                this.IsUpdatingCheckState = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        public override void FormLoad()
        {
        }
        #endregion

        #region Designer

        private void InitializeComponent()
        {

            this.components = new System.ComponentModel.Container();
            this.grpServices = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lblRateCodes = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.lstRateCodes = new NORDABEX.UMS.FWK.UI.CheckedListBox.NordabexCheckedListBox(this.components);
            this.lblService = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.lstService = new NORDABEX.UMS.FWK.UI.CheckedListBox.NordabexCheckedListBox(this.components);
            this.grpSortOrder = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lcgSortOrder = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpServices.SuspendLayout();
            this.grpSortOrder.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbgReportBar
            // 
            this.rbgReportBar.CloseBtnVisible = true;
            this.rbgReportBar.ExportBtnVisible = true;
            this.rbgReportBar.Name = "rbgReportBar";
            this.rbgReportBar.PreviewBtnVisible = true;
            this.rbgReportBar.PrintBtnVisible = true;
            // 
            // grpLimitDetails
            // 
            this.grpLimitDetails.Name = "grpLimitDetails";
            // 
            // lcgLimitOptions
            // 
            this.lcgLimitOptions.Name = "lcgLimitOptions";
            // 
            // grpSearchLocationCustomer
            // 
            this.grpSearchLocationCustomer.Name = "grpSearchLocationCustomer";
            // 
            // ltgLocation
            // 
            this.ltgLocation.Name = "ltgLocation";
            // 
            // ltgCustomer
            // 
            this.ltgCustomer.Name = "ltgCustomer";
            // 
            // btnSearchLocation
            // 
            this.btnSearchLocation.Name = "btnSearchLocation";
            // 
            // btnSearchCustomer
            // 
            this.btnSearchCustomer.Name = "btnSearchCustomer";
            // 
            // grpCodeFilters
            // 
            this.grpCodeFilters.Name = "grpCodeFilters";
            // 
            // lstCodeFilters
            // 
            this.lstCodeFilters.Name = "lstCodeFilters";
            // 
            // grpSearchRoutes
            // 
            this.grpSearchRoutes.Name = "grpSearchRoutes";
            // 
            // lstSearchRoutes
            // 
            this.lstSearchRoutes.Name = "lstSearchRoutes";
            // 
            // grpSearchCycles
            // 
            this.grpSearchCycles.Name = "grpSearchCycles";
            // 
            // lstSearchCycles
            // 
            this.lstSearchCycles.Name = "lstSearchCycles";
            // 
            // btnSelectCycles
            // 
            this.btnSelectCycles.Name = "btnSelectCycles";
            // 
            // grpSearchBillGroup
            // 
            this.grpSearchBillGroup.Name = "grpSearchBillGroup";
            // 
            // btnSearchBillGroup
            // 
            this.btnSearchBillGroup.Name = "btnSearchBillGroup";
            // 
            // ltgBillGroup
            // 
            this.ltgBillGroup.Name = "ltgBillGroup";
            // 
            // grpCompany
            // 
            this.grpCompany.Name = "grpCompany";
            // 
            // btnSelectRoutes
            // 
            this.btnSelectRoutes.Name = "btnSelectRoutes";
            // 
            // pbrProcess
            // 
            this.pbrProcess.Name = "pbrProcess";
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Name = "ocgOKCancel";
            // 
            // btnClose
            // 
            this.btnClose.Name = "btnClose";
            // 
            // grpServices
            // 
            this.grpServices.Controls.Add(this.lblRateCodes);
            this.grpServices.Controls.Add(this.lstRateCodes);
            this.grpServices.Controls.Add(this.lblService);
            this.grpServices.Controls.Add(this.lstService);
            this.grpServices.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpServices.Location = new System.Drawing.Point(10, 10);
            this.grpServices.Name = "grpServices";
            this.grpServices.Size = new System.Drawing.Size(315, 338);
            this.grpServices.TabIndex = 1;
            this.grpServices.TabStop = false;
            this.grpServices.Tag = "mnuServices";
            this.grpServices.Text = "Services";
            // 
            // lblRateCodes
            // 
            this.lblRateCodes.AutoSize = true;
            this.lblRateCodes.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblRateCodes.Location = new System.Drawing.Point(10, 166);
            this.lblRateCodes.Name = "lblRateCodes";
            this.lblRateCodes.Size = new System.Drawing.Size(61, 16);
            this.lblRateCodes.TabIndex = 30;
            this.lblRateCodes.Tag = "lblRateCodes";
            this.lblRateCodes.Text = "Rate codes:";
            // 
            // lstRateCodes
            // 
            this.lstRateCodes.Location = new System.Drawing.Point(10, 182);
            this.lstRateCodes.Name = "lstRateCodes";
            this.lstRateCodes.Size = new System.Drawing.Size(278, 139);
            this.lstRateCodes.TabIndex = 40;
            // 
            // lblService
            // 
            this.lblService.AutoSize = true;
            this.lblService.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblService.Location = new System.Drawing.Point(10, 20);
            this.lblService.Name = "lblService";
            this.lblService.Size = new System.Drawing.Size(43, 16);
            this.lblService.TabIndex = 10;
            this.lblService.Tag = "lcgService";
            this.lblService.Text = "Service:";
            // 
            // lstService
            // 
            this.lstService.Location = new System.Drawing.Point(10, 36);
            this.lstService.Name = "lstService";
            this.lstService.Size = new System.Drawing.Size(278, 124);
            this.lstService.TabIndex = 20;
            // 
            // grpSortOrder
            // 
            this.grpSortOrder.Controls.Add(this.lcgSortOrder);
            this.grpSortOrder.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpSortOrder.Location = new System.Drawing.Point(10, 354);
            this.grpSortOrder.Name = "grpSortOrder";
            this.grpSortOrder.Size = new System.Drawing.Size(315, 51);
            this.grpSortOrder.TabIndex = 50;
            this.grpSortOrder.TabStop = false;
            this.grpSortOrder.Tag = "grpSortOrder";
            this.grpSortOrder.Text = "Sort order";
            // 
            // lcgSortOrder
            // 
            this.lcgSortOrder.AddBlankRow = false;
            this.lcgSortOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgSortOrder.IsMandatory = false;
            this.lcgSortOrder.IsValid = true;
            this.lcgSortOrder.Location = new System.Drawing.Point(10, 20);
            this.lcgSortOrder.MessageKey = null;
            this.lcgSortOrder.Name = "lcgSortOrder";
            this.lcgSortOrder.Size = new System.Drawing.Size(278, 21);
            this.lcgSortOrder.TabIndex = 60;
            this.lcgSortOrder.ViewEnabled = false;
            // 
            // RateCodeList
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(335, 450);
            this.Controls.Add(this.grpSortOrder);
            this.Controls.Add(this.grpServices);
            this.Name = "RateCodeList";
            this.Tag = "RateCodeList";
            this.Text = "Rate Code List";
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpServices, 0);
            this.Controls.SetChildIndex(this.grpSortOrder, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.rbgReportBar, 0);
            this.grpServices.ResumeLayout(false);
            this.grpSortOrder.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Base Class Overrides
        public override bool PreLoadData()
        {
            this.IsPreloading = true;
            bool IsPreloaded = true;

            try
            {
                this.ClearCodeFilter();
                this.ClearLimitOption();
                this.lcgLimitOptions.Enabled = false;

                // Request a common Limit Options pre-populate.
                DataSet CommonData = RemoteObjects.Invoke<ICommonUtils, DataSet>(objCommonUtils => objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID));
                base.PreloadBaseLimitData(CommonData);

                // Get screen specific pre-populated data from server.
                DataSet ds = RemoteObjects.Invoke<IReport, DataSet>(objReport => objReport.RateCodeListPrepopulate(NORDABEXInit.CompanyID.ToString()));
                if (ds != null)
                {
                    //Data Sources for drop down and check boxes
                    this.dtbService = ds.Tables["Service"];
                    // The "All" rows are inserted at position 0 with ID 0. AllRatesIndex and
                    // AllServicesIndex find them by that ID. GetService and GetRateCodes assume
                    // they sit at index 0 and that real rows follow from index 1.
                    DataRow AllServices = this.dtbService.NewRow();
                    // The "All" caption comes from the first row of a server table. This line
                    // throws if that table is absent or empty, and the general catch then reports
                    // the failure.
                    AllServices["Service"] = ds.Tables["AllServices"].Rows[0]["const_name"];
                    AllServices["ServiceID"] = 0;
                    this.dtbService.Rows.InsertAt(AllServices, 0);
                    this.dtbRateCode = ds.Tables["Rate"];
                    DataRow AllRateCodes = this.dtbRateCode.NewRow();
                    AllRateCodes["RateCode"] = ds.Tables["AllRateCodes"].Rows[0]["const_name"];
                    AllRateCodes["RateID"] = 0;
                    this.dtbRateCode.Rows.InsertAt(AllRateCodes, 0);
                }

                this.lcgSortOrder.DataSource = ds.Tables["SortOrder"];
                // The column names are upper-cased to "CONST_VAL" and "CONST_NAME" to match the
                // SortOrder table's columns.
                this.lcgSortOrder.ValueMember = "const_val".ToUpper();
                this.lcgSortOrder.DisplayMember = "const_name".ToUpper();
                // The data source is bound before the default check is set, because the "All"
                // index is looked up in the bound table and is -1 while that table is null.
                this.lstRateCodes.DataSource = this.dtbRateCode;
                this.lstRateCodes.ValueMember = "RateID";
                this.lstRateCodes.DisplayMember = "RateCode";
                if (this.AllRatesIndex > -1)
                    this.lstRateCodes.SetItemChecked(this.AllRatesIndex, true);

                this.lstService.DataSource = this.dtbService;
                this.lstService.ValueMember = "ServiceID";
                this.lstService.DisplayMember = "Service";
                if (this.AllServicesIndex > -1)
                    this.lstService.SetItemChecked(this.AllServicesIndex, true);
            }
            catch (FacadeException fx)
            {
                MessageBox.Show(this, fx.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                IsPreloaded = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Both catch branches report the preload as failed.
                IsPreloaded = false;
            }
            finally
            {
                // The flag is reset in finally, so that after a failed preload the check handlers
                // still respond to the user.
                this.IsPreloading = false;
            }

            return IsPreloaded;
        }

        // The "All" node in the NordabexRateCodes/ChekedListBox's index.
        private int AllRatesIndex    // PROPERTY
        {
            get { return this.GetRateRowIndex(0); }
        }

        // True if the "All" node in the NordabexRateCodes/ChekedListBox is checked.
        private bool IsAllRatesChecked    // PROPERTY
        {
            get
            {
                int AllItemsIndex = this.AllRatesIndex;
                return AllItemsIndex > -1 ? (this.lstRateCodes as CheckedListBox).GetItemChecked(AllItemsIndex) : false;
            }
        }

        // All the indicies of the checked items in the NordabexRateCodes/ChekedListBox, excluding the "All" node.
        private IEnumerable<int> SelectedRatesIndicies    // PROPERTY
        {
            get
            {
                int AllItemsIndex = this.AllRatesIndex;
                List<int> retVal = new List<int>();    // Intialize the return value.

                for (int i = 0; i < (this.lstRateCodes as CheckedListBox).Items.Count; i++)    // For every item...
                    if (i != AllItemsIndex && (this.lstRateCodes as CheckedListBox).GetItemChecked(i))    // ...that is not the "All" item and is checked...
                        retVal.Add(i);    // ...add its index to the return value.

                return retVal;    // Return the value.
            }
        }

        // Determines the index in the NordabexRateCodes/ChekedListBox's ListBox.Items ListBox.ObjectCollection of the row with RateID equal to the given value from the control's data source. 
        private int GetRateRowIndex(int RateID)    // METHOD
        {
            int retVal = -1;    // Initialize the return value as though an index could otherwise not be found.

            if (this.dtbRateCode != null)    // If there are any rate codes...
            {
                DataRow RateRow =    // Look for a row with the specified RateID.
                    this.dtbRateCode.Rows.Cast<DataRow>()
                    .Where(r => Convert.ToInt32(r["RateID"]) == RateID)
                    .FirstOrDefault();

                if (RateRow != null)    // If a row by the specified RateID was found...
                    retVal = dtbRateCode.Rows.IndexOf(RateRow);    // ...set the return value equal to the row's local index.    
            }

            return retVal;    // Return the value.
        }


        // The "All" node in the NordabexService/ChekedListBox's index.
        private int AllServicesIndex    // PROPERTY
        {
            get { return this.GetServiceRowIndex(0); }
        }

        // True if the "All" node in the NordabexService/ChekedListBox is checked.
        private bool IsAllServicesChecked    // PROPERTY
        {
            get
            {
                int AllItemsIndex = this.AllServicesIndex;
                return AllItemsIndex > -1 ? (this.lstService as CheckedListBox).GetItemChecked(AllItemsIndex) : false;
            }
        }

        // All the indicies of the checked items in the NordabexService/ChekedListBox, excluding the "All" node.
        private IEnumerable<int> SelectedServicesIndicies    // PROPERTY
        {
            get
            {
                int AllItemsIndex = this.AllServicesIndex;
                List<int> retVal = new List<int>();    // Intialize the return value.

                for (int i = 0; i < (this.lstService as CheckedListBox).Items.Count; i++)    // For every item...
                    if (i != AllItemsIndex && (this.lstService as CheckedListBox).GetItemChecked(i))    // ...that is not the "All" item and is checked...
                        retVal.Add(i);    // ...add its index to the return value.

                return retVal;    // Return the value.
            }
        }

        // Determines the index in the NordabexService/ChekedListBox's ListBox.Items ListBox.ObjectCollection of the row with ServiceID equal to the given value from the control's data source. 
        private int GetServiceRowIndex(int ServiceID)    // METHOD
        {
            int retVal = -1;    // Initialize the return value as though an index could otherwise not be found.

            if (this.dtbRateCode != null)    // If there are any rate codes...
            {
                DataRow ServiceRow =    // Look for a row with the specified ServiceID.
                    this.dtbService.Rows.Cast<DataRow>()
                    .Where(r => Convert.ToInt32(r["ServiceID"]) == ServiceID)
                    .FirstOrDefault();

                if (ServiceRow != null)    // If a row by the specified ServiceID was found...
                    retVal = dtbService.Rows.IndexOf(ServiceRow);    // ...set the return value equal to the row's local index.    
            }

            return retVal;    // Return the value.
        }

        // Prepares the report, if report type is enabled, and it is ready, else, reverts back to previous section.
        // Passes the report name, parameters, selection formula, and data source to the report for processing.
        protected override bool PrepareReport()
        {
            // Get report file name for calling procedure.
            base.PrepareReportDocumentName(r => r.GetReportDocumentName(int.Parse(this.ReportID), NORDABEXInit.CompanyID, 0));

            // The selection tables are rebuilt from the current checks on every run, before they
            // are put into the dataset below.
            this.SetParams(); // Set the report parameters.

            this.GetOrderBy();  // Get the display order.
            this.GetRateCodes(); // Get the selected rate codes.
            this.GetService(); // Get the selected services

            // The table names set here ("SortBy", "tblRate", "tblService", "tblCompany") are sent
            // to the server as XML through GetXml.
            DataSet dtsBaseSource = new DataSet();  // Create basic dataset.
            dtsBaseSource.Tables.Add(this.dtbSortOrder); // Add the sort by table
            dtbSelectedRateCode.TableName = "tblRate";
            // When "All" is checked, the rate table is left out so the server treats rates as
            // unrestricted. Customer users always send the explicit list, which GetRateCodes
            // expands to every listed rate.
            if (IsAllRatesChecked == false || NORDABEXInit.UserType == UserTypeType.Customer)
                dtsBaseSource.Tables.Add(this.dtbSelectedRateCode); // Add the selected rate code table
            dtbSelectedService.TableName = "tblService";
            // Services follow the same rule as rates: the table is omitted for "All" except for
            // customer users.
            if (IsAllServicesChecked == false || NORDABEXInit.UserType == UserTypeType.Customer)
                dtsBaseSource.Tables.Add(this.dtbSelectedService); // Add the selected service table
            dtsBaseSource.Tables.Add(this.GetCompany()); // Add the selected company table
                                                         // Setting the source here prevents a redundant pull in PrepareReportData().
            base.SetDataSource(dtsBaseSource);

            // Merge the primary data source for the report for calling procedure.
            base.PrepareReportData(r => r.GetReportData(int.Parse(this.ReportID), NORDABEXInit.CompanyID, dtsBaseSource.GetXml(),
                                                            Utilities.ReportQueryID));

            return true;
        }

        private void CreateTables()
        {
        }

        // Creates the table with Sort by ID
        private void GetOrderBy()
        {
            // A new table is built on each run because a DataTable can belong to only one DataSet.
            // Reusing the table from an earlier run would fail when it is added to the new
            // DataSet.
            this.dtbSortOrder = new DataTable("SortBy");
            this.dtbSortOrder.Columns.Add("OrderBy", typeof(string));
            this.dtbSortOrder.Columns.Add("OrderByDisplay", typeof(string));

            this.dtbSortOrder.Clear();
            DataRow drw = this.dtbSortOrder.NewRow();
            // There is exactly one row, holding both the selected value and the displayed text of
            // the sort order.
            drw["OrderBy"] = this.lcgSortOrder.SelectedValue;
            drw["OrderByDisplay"] = lcgSortOrder.Text;

            this.dtbSortOrder.Rows.Add(drw);
        }

        // Creates the table with current company's ID
        private DataTable GetCompany()
        {
            // This table always has a single row, carrying the current company ID.
            DataTable dtb = new DataTable("tblCompany");
            dtb.Columns.Add("CompanyID", Type.GetType("System.Int32"));

            DataRow drw = dtb.NewRow();
            drw[0] = NORDABEXInit.CompanyID;

            dtb.Rows.Add(drw);

            return dtb;
        }


        // Create the table with selected services
        private void GetService()
        {
            // Clone copies only the schema, so the selection table starts empty with the same
            // columns as the bound services table.
            this.dtbSelectedService = ((DataTable)this.lstService.DataSource).Clone();
            for (int i = 0; i < this.lstService.Items.Count; i++)
            {
                // When "All" (index 0) is checked, every real service from index 1 onward is
                // copied and the loop stops. For example, 4 list items give 3 rows. Otherwise,
                // only the checked items are copied.
                if (i == 0 && this.lstService.GetItemChecked(i))
                {
                    DataRow row = null;
                    for (int x = 1; x < this.lstService.Items.Count; x++)
                    {
                        row = this.dtbSelectedService.NewRow();
                        // Values are read from dtbService by list index, which relies on the list
                        // and the table having the same row order.
                        row["ServiceID"] = dtbService.Rows[x]["ServiceID"];
                        row["Service"] = dtbService.Rows[x]["Service"];
                        this.dtbSelectedService.Rows.Add(row);
                    }
                    break;
                }
                else if (this.lstService.GetItemChecked(i))
                {
                    DataRow row = this.dtbSelectedService.NewRow();
                    row["ServiceID"] = dtbService.Rows[i]["ServiceID"];
                    row["Service"] = dtbService.Rows[i]["Service"];
                    this.dtbSelectedService.Rows.Add(row);
                }
            }
        }

        // Creates the table with selected rates
        private void GetRateCodes()
        {
            this.dtbSelectedRateCode = ((DataTable)this.lstRateCodes.DataSource).Clone();
            // The renames must run in this order. The cloned schema already has a "Rate" column,
            // so it is moved to "Rate1" first. That frees the name "Rate" for the RateCode column.
            // For example, columns RateID, Rate, RateCode become RateID, Rate1, Rate. The server
            // side reads the code from "Rate".
            this.dtbSelectedRateCode.Columns["Rate"].ColumnName = "Rate1";
            this.dtbSelectedRateCode.Columns["RateCode"].ColumnName = "Rate";
            for (int i = 0; i < this.lstRateCodes.Items.Count; i++)
            {
                // When "All" is checked at index 0, every rate code after it is expanded into the
                // table, and the remaining checks are not read.
                if (i == 0 && this.lstRateCodes.GetItemChecked(i))
                {
                    DataRow row = null;
                    for (int x = 1; x < this.lstRateCodes.Items.Count; x++)
                    {
                        row = this.dtbSelectedRateCode.NewRow();
                        row["RateID"] = dtbRateCode.Rows[x]["RateID"];
                        row["Rate"] = dtbRateCode.Rows[x]["RateCode"];
                        this.dtbSelectedRateCode.Rows.Add(row);
                    }
                    break;
                }
                else if (this.lstRateCodes.GetItemChecked(i))
                {
                    DataRow row = this.dtbSelectedRateCode.NewRow();
                    row["RateID"] = dtbRateCode.Rows[i]["RateID"];
                    // Only RateID and the code are copied. The column renamed to Rate1 stays empty
                    // in every row.
                    row["Rate"] = dtbRateCode.Rows[i]["RateCode"];
                    this.dtbSelectedRateCode.Rows.Add(row);
                }
            }
        }
        #endregion
    }
}
