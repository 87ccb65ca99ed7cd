/*
 * Builds the final bill wizard page where the user reviews a customer's utilities at one location,
 * ticks the services to remove, sets the final bill and transaction dates and the zero-bill flag,
 * and picks the next customer. All state is kept in tables of the shared Wizard.WizardSource
 * DataSet (ServiceGrd, ServiceData, NextCustomer, WaitingServices and WizardCheckList), so it is
 * kept when the user moves between pages. Each activation runs PopulateDetails, which reloads the
 * grid from the server every time but creates the date and next-customer rows only on the first
 * visit. Next and Back both save the ticked services into WaitingServices and accept all changes,
 * and only Next validates. The two checkbox and combo handlers keep the inactive-utilities
 * checkbox in step with the next-customer choice.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.ComboBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.AMS.Client;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using NORDABEX.UMS.FWK.UI.Label;
using System.Text;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.Common;

namespace NORDABEX.UMS.Client.Forms.Wizards.FinalBillWizard
{
    public class FBWServices : WizardPage
    {
        private NordabexDataGridBaseEx grdServices;
        private System.ComponentModel.IContainer components;
        private NordabexLblDatePickerControl ldpMoveOutDate;
        private NordabexLblDatePickerControl ldpTransactionDate;
        private NordabexCheckBox chkIsZeroBill;
        /// <summary>
        /// Utilities returned by ListUtility for the wizard's location and customer, plus the added
        /// FinalBill and RemoveService columns; it is placed in WizardSource under the name
        /// "ServiceGrd".
        /// </summary>
        private DataTable dtbServicesGrd;
        /// <summary>
        /// Single-row table "ServiceData" that holds MoveOutDate, IsZeroBill and TransactionDate
        /// for the date pickers and the zero-bill checkbox.
        /// </summary>
        private DataTable dtbServicesData;
        private NordabexCombo cmbCustomerID;
        private NordabexCheckBox chkWillMoveInOwner;
        private NordabexGroupBox grpNextCustomer;
        /// <summary>
        /// Result of CustomerFinalBillPrePopulate. It starts as an empty DataSet, so the table
        /// lookups in CommitWaiting return null rather than failing when the combo was never
        /// loaded.
        /// </summary>
        private DataSet dsPrePopulate = new DataSet();
        /// <summary>
        /// Single-row table "NextCustomer" holding the chosen CustomerID, WillMoveInOwner and
        /// OwnerIs.
        /// </summary>
        private DataTable dtbNextCustomer;
        /// <summary>
        /// The first row is taken as the location owner. It starts empty, so the Rows.Count check
        /// in chkWillMoveInOwner_CheckedChanged simply skips the owner branch when no owner data
        /// was loaded.
        /// </summary>
        private DataTable dtbLocOwner = new DataTable();
        NordabexCheckBox chkFBWMakeFinalBillInactive;
        NordabexLabel lblNextCustomerDetail;
        /// <summary>
        /// Stays zero until DefaultNCValuesFromDB finds an existing final bill.
        /// SetMoveinCustAndNextOwner copies it to OwnerIs for owners, and for other customers only
        /// when it is above zero.
        /// </summary>
        private int intOwnerIs;

        public FBWServices() : base()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places the controls. The only two event handlers wired here are
        /// SelectedValueChanged on the customer combo and CheckedChanged on the move-in-owner box,
        /// and both end in ControlchkFBWMakeFinalBillInactive.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ldpMoveOutDate = new NordabexLblDatePickerControl();
            this.ldpTransactionDate = new NordabexLblDatePickerControl();
            this.chkIsZeroBill = new NordabexCheckBox(this.components);
            this.grdServices = new NordabexDataGridBaseEx(this.components);
            this.cmbCustomerID = new NordabexCombo(this.components);
            this.chkWillMoveInOwner = new NordabexCheckBox(this.components);
            this.grpNextCustomer = new NordabexGroupBox(this.components);
            this.chkFBWMakeFinalBillInactive = new NordabexCheckBox(this.components);
            this.lblNextCustomerDetail = new NordabexLabel(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.grdServices)).BeginInit();
            this.grpNextCustomer.SuspendLayout();
            this.SuspendLayout();
            // 
            // ldpMoveOutDate
            // 
            this.ldpMoveOutDate.DatePickerCustomFormat = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
            this.ldpMoveOutDate.DatePickerValue = new System.DateTime(2007, 6, 6, 18, 47, 6, 982);
            this.ldpMoveOutDate.IsRequired = true;
            this.ldpMoveOutDate.LabelText = "Final Bill Date:";
            this.ldpMoveOutDate.Location = new System.Drawing.Point(10, 10);
            this.ldpMoveOutDate.Name = "ldpMoveOutDate";
            this.ldpMoveOutDate.Operator = ValidationCompareOperator.GreaterThan;
            this.ldpMoveOutDate.Size = new System.Drawing.Size(90, 36);
            this.ldpMoveOutDate.TabIndex = 58;
            this.ldpMoveOutDate.Tag = "ldpFinalBillDate";
            // 
            // ldpTransactionDate
            // 
            this.ldpTransactionDate.DatePickerCustomFormat = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
            this.ldpTransactionDate.DatePickerValue = new System.DateTime(2007, 6, 7, 14, 27, 35, 571);
            this.ldpTransactionDate.LabelText = "Transaction date:";
            this.ldpTransactionDate.Location = new System.Drawing.Point(110, 10);
            this.ldpTransactionDate.Name = "ldpTransactionDate";
            this.ldpTransactionDate.Operator = ValidationCompareOperator.GreaterThan;
            this.ldpTransactionDate.Size = new System.Drawing.Size(90, 36);
            this.ldpTransactionDate.TabIndex = 59;
            this.ldpTransactionDate.Tag = "ldpTransactionDate";
            // 
            // chkIsZeroBill
            // 
            this.chkIsZeroBill.AutoSize = true;
            this.chkIsZeroBill.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsZeroBill.Location = new System.Drawing.Point(210, 27);
            this.chkIsZeroBill.Name = "chkIsZeroBill";
            this.chkIsZeroBill.Size = new System.Drawing.Size(228, 20);
            this.chkIsZeroBill.TabIndex = 59;
            this.chkIsZeroBill.Tag = "chkBillZeroAmt";
            this.chkIsZeroBill.Text = "Bill the customer for a zero amount";
            this.chkIsZeroBill.UseVisualStyleBackColor = false;
            // 
            // grdServices
            // 
            this.grdServices.AlternatingBackColor = System.Drawing.SystemColors.ControlLight;
            this.grdServices.DataMember = "";
            this.grdServices.HeaderKey = "FBWServices.grdServices";
            this.grdServices.Location = new System.Drawing.Point(10, 56);
            this.grdServices.Name = "grdServices";
            this.grdServices.ParentElement = null;
            this.grdServices.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.Row;
            this.grdServices.Size = new System.Drawing.Size(485, 129);
            this.grdServices.TabIndex = 60;
            // 
            // cmbCustomerID
            // 
            this.cmbCustomerID.AddBlankRow = false;
            this.cmbCustomerID.DescriptionMember = "";
            this.cmbCustomerID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCustomerID.IsMandatory = false;
            this.cmbCustomerID.IsValid = true;
            this.cmbCustomerID.Location = new System.Drawing.Point(10, 20);
            this.cmbCustomerID.MessageKey = null;
            this.cmbCustomerID.Name = "cmbCustomerID";
            this.cmbCustomerID.ShowDescription = false;
            this.cmbCustomerID.Size = new System.Drawing.Size(278, 21);
            this.cmbCustomerID.TabIndex = 80;
            this.cmbCustomerID.Tag = "cmbCustomerID";
            this.cmbCustomerID.ViewEnabled = false;
            this.cmbCustomerID.SelectedValueChanged += new System.EventHandler(this.cmbCustomerID_SelectedValueChanged);
            // 
            // chkWillMoveInOwner
            // 
            this.chkWillMoveInOwner.AutoSize = true;
            this.chkWillMoveInOwner.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkWillMoveInOwner.Location = new System.Drawing.Point(10, 51);
            this.chkWillMoveInOwner.Name = "chkWillMoveInOwner";
            this.chkWillMoveInOwner.Size = new System.Drawing.Size(118, 20);
            this.chkWillMoveInOwner.TabIndex = 90;
            this.chkWillMoveInOwner.Tag = "chkWillMoveInOwner";
            this.chkWillMoveInOwner.Text = "Move in owner";
            this.chkWillMoveInOwner.UseVisualStyleBackColor = false;
            this.chkWillMoveInOwner.CheckedChanged += new System.EventHandler(this.chkWillMoveInOwner_CheckedChanged);
            // 
            // grpNextCustomer
            // 
            this.grpNextCustomer.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpNextCustomer.Controls.Add(this.chkWillMoveInOwner);
            this.grpNextCustomer.Controls.Add(this.cmbCustomerID);
            this.grpNextCustomer.Location = new System.Drawing.Point(10, 195);
            this.grpNextCustomer.Name = "grpNextCustomer";
            this.grpNextCustomer.Size = new System.Drawing.Size(399, 85);
            this.grpNextCustomer.TabIndex = 70;
            this.grpNextCustomer.TabStop = false;
            this.grpNextCustomer.Tag = "grpNextCustomer";
            this.grpNextCustomer.Text = "Next customer";
            // 
            // chkFBWMakeFinalBillInactive
            // 
            this.chkFBWMakeFinalBillInactive.AutoSize = true;
            this.chkFBWMakeFinalBillInactive.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkFBWMakeFinalBillInactive.Location = new System.Drawing.Point(20, 286);
            this.chkFBWMakeFinalBillInactive.Name = "chkFBWMakeFinalBillInactive";
            this.chkFBWMakeFinalBillInactive.Size = new System.Drawing.Size(213, 20);
            this.chkFBWMakeFinalBillInactive.TabIndex = 91;
            this.chkFBWMakeFinalBillInactive.Tag = "chkMakeFinalBillInactive";
            this.chkFBWMakeFinalBillInactive.Text = "Make final billed utilities inactive";
            this.chkFBWMakeFinalBillInactive.UseVisualStyleBackColor = false;
            //
            // lblNextCustomerDetail
            //
            this.lblNextCustomerDetail.IsLabelFromResource = true;
            this.lblNextCustomerDetail.Location = new System.Drawing.Point(20, 310);
            this.lblNextCustomerDetail.Name = "lblNextCustomerDetail";
            this.lblNextCustomerDetail.Size = new System.Drawing.Size(411, 15);
            this.lblNextCustomerDetail.TabIndex = 92;
            this.lblNextCustomerDetail.Visible = false;
            // 
            // FBWServices
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);

            this.Controls.Add(this.lblNextCustomerDetail);
            this.Controls.Add(this.chkFBWMakeFinalBillInactive);
            this.Controls.Add(this.ldpMoveOutDate);
            this.Controls.Add(this.ldpTransactionDate);
            this.Controls.Add(this.chkIsZeroBill);
            this.Controls.Add(this.grpNextCustomer);
            this.Controls.Add(this.grdServices);
            this.Location = new System.Drawing.Point(175, 0);
            this.Name = "FBWServices";
            this.Size = new System.Drawing.Size(510, 328);
            this.Load += new System.EventHandler(this.FBWServices_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grdServices)).EndInit();
            this.grpNextCustomer.ResumeLayout(false);
            this.grpNextCustomer.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public override string PageTitle
        {
            get
            {
                return "Select services to disconnect.";
            }
        }

        /// <summary>
        /// PopulateDetails runs on every activation, so utilities are fetched again each time the
        /// page is shown. Only WizardButton.Cancel is passed to SetWizardButtons, and true is
        /// returned.
        /// </summary>
        public override bool OnSetActive()
        {
            PopulateDetails();
            Wizard.SetWizardButtons(WizardButton.Cancel);
            return true;
        }

        private void FBWServices_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The order matters. BindGrid must create ServiceGrd first, because BindControls reads its
        /// first row's MoveOutDate and UpdateWizardCheckList reads its UtilityIDs. BindControls
        /// must create ServiceData before BindNextCustomerControls, because DefaultNCValuesFromDB
        /// writes into it.
        /// </summary>
        private void PopulateDetails()
        {
            BindGrid();
            BindControls();
            UpdateWizardCheckList();

            // NextCustomer is missing only on the first visit. Later visits keep the earlier
            // next-customer choice instead of reloading the combo. The move-in-owner box is
            // enabled first so that SetMoveinCustAndNextOwner can disable it again for a location
            // owner.
            if (!Wizard.WizardSource.Tables.Contains("NextCustomer"))
            {
                chkWillMoveInOwner.Enabled = true;
                PopulateNextCustomerCombo();
                BindNextCustomerControls();
            }
            lblNextCustomerDetail.Visible = false;
            // Runs after the next-customer binding, so the box for making utilities inactive and
            // its label follow the current next-customer selection.
            ControlchkFBWMakeFinalBillInactive();
        }

        /// <summary>
        /// Applies the Grid style to the services grid 
        /// </summary>
        /// <remarks></remarks>
        private void ApplyServicesGridStyle()
        {
            // The page is activated repeatedly, so the style is added only once to avoid a second
            // style with the same "ServiceGrd" mapping.
            if (grdServices.TableStyles.Contains("ServiceGrd"))
                return;

            DataGridTableStyle dataGridTableStyle = new DataGridTableStyle();
            dataGridTableStyle.RowHeadersVisible = false;
            dataGridTableStyle.MappingName = "ServiceGrd";

            // Columns appear in the order Service, FinalBill, RateCode, IsActive, IsBudgetBill and
            // RemoveService, and each header text is left empty.
            DataGridColumnStyle objDataGridColumnStyle = new DataGridStringColumn();

            objDataGridColumnStyle.MappingName = "Service";
            objDataGridColumnStyle.HeaderText = "";
            objDataGridColumnStyle.Width = 110;
            objDataGridColumnStyle.ReadOnly = true;
            dataGridTableStyle.GridColumnStyles.Add(objDataGridColumnStyle);

            objDataGridColumnStyle = new DataGridCheckBoxColumn();

            objDataGridColumnStyle.MappingName = "FinalBill";
            objDataGridColumnStyle.HeaderText = "";
            objDataGridColumnStyle.Width = 55;
            objDataGridColumnStyle.ReadOnly = true;
            dataGridTableStyle.GridColumnStyles.Add(objDataGridColumnStyle);

            objDataGridColumnStyle = new DataGridStringColumn();

            objDataGridColumnStyle.MappingName = "RateCode";
            objDataGridColumnStyle.HeaderText = "";
            objDataGridColumnStyle.Width = 75;
            objDataGridColumnStyle.ReadOnly = true;
            dataGridTableStyle.GridColumnStyles.Add(objDataGridColumnStyle);

            objDataGridColumnStyle = new DataGridCheckBoxColumn();

            objDataGridColumnStyle.MappingName = "IsActive";
            objDataGridColumnStyle.HeaderText = "";
            objDataGridColumnStyle.Width = 60;
            objDataGridColumnStyle.ReadOnly = true;
            dataGridTableStyle.GridColumnStyles.Add(objDataGridColumnStyle);

            objDataGridColumnStyle = new DataGridCheckBoxColumn();

            objDataGridColumnStyle.MappingName = "IsBudgetBill";
            objDataGridColumnStyle.HeaderText = "";
            objDataGridColumnStyle.Width = 75;
            objDataGridColumnStyle.ReadOnly = true;
            dataGridTableStyle.GridColumnStyles.Add(objDataGridColumnStyle);

            objDataGridColumnStyle = new DataGridCheckBoxColumn();

            objDataGridColumnStyle.MappingName = "RemoveService";
            objDataGridColumnStyle.HeaderText = "";
            objDataGridColumnStyle.Width = 90;
            // RemoveService is the only column the user can edit. Its ticks drive CommitWaiting
            // and the all-removed check in IsValidData.
            objDataGridColumnStyle.ReadOnly = false;
            dataGridTableStyle.GridColumnStyles.Add(objDataGridColumnStyle);

            grdServices.TableStyles.Add(dataGridTableStyle);
        }

        private void BindGrid()
        {
            dtbServicesGrd = new DataTable();

            dtbServicesGrd = RemoteObjects.Invoke<ICustomer, DataTable>(objCustomer => objCustomer.ListUtility(Wizard.LocationID, Wizard.CustomerID));

            ApplyServicesGridStyle();

            // Every listed utility shows as final billed through this default of true, and no
            // utility is marked for removal until the user ticks it.
            DataColumn colFinalBill = new DataColumn("FinalBill");
            colFinalBill.DataType = typeof(bool);
            colFinalBill.DefaultValue = true;
            dtbServicesGrd.Columns.Add(colFinalBill);

            DataColumn colRemoveService = new DataColumn("RemoveService");
            colRemoveService.DataType = typeof(bool);
            colRemoveService.DefaultValue = false;
            dtbServicesGrd.Columns.Add(colRemoveService);

            // AllowNew is false, so the grid offers no empty row for adding utilities.
            dtbServicesGrd.DefaultView.AllowNew = false;
            // The name must be "ServiceGrd" to match the table style's MappingName and every
            // WizardSource lookup.
            dtbServicesGrd.TableName = "ServiceGrd";

            // A DataSet rejects two tables with the same name, so the copy from the previous visit
            // is dropped before the fresh one is added.
            if (Wizard.WizardSource.Tables.Contains("ServiceGrd"))
            {
                Wizard.WizardSource.Tables.Remove("ServiceGrd");
            }

            // Restores the removal ticks that CommitWaiting saved on an earlier Next or Back,
            // matched by ServiceLocationID. For example, a saved row with ServiceLocationID 42 and
            // RemoveService true ticks grid row 42. Saved rows that match no grid row, or more
            // than one, are ignored.
            if (Wizard.WizardSource.Tables.Contains("WaitingServices"))
            {
                foreach (DataRow rWaitingRow in Wizard.WizardSource.Tables["WaitingServices"].Rows)
                {
                    DataRow[] drWaitingRows = dtbServicesGrd.Select("ServiceLocationID = " + rWaitingRow["ServiceLocationID"].ToString());
                    if (drWaitingRows.Count() == 1)
                    {
                        drWaitingRows[0]["RemoveService"] = rWaitingRow["RemoveService"];
                        dtbServicesGrd.AcceptChanges();
                    }

                }
            }
            Wizard.WizardSource.Tables.Add(dtbServicesGrd);
            Wizard.WizardSource.Tables["ServiceGrd"].DefaultView.AllowNew = false;
            // The grid is bound to the view of the table held in WizardSource, so ticks are
            // written straight into the shared table that CommitWaiting reads.
            grdServices.DataSource = Wizard.WizardSource.Tables["ServiceGrd"].DefaultView;
            grdServices.ReadOnly = false;
        }

        private void BindControls()
        {
            // ServiceData is built and bound only once, so dates and the zero-bill flag entered
            // earlier survive a return to this page.
            if (Wizard.WizardSource.Tables.Contains("ServiceData"))
                return;

            dtbServicesData = new DataTable("ServiceData");

            if (!dtbServicesData.Columns.Contains("MoveOutDate"))
            {
                dtbServicesData.Columns.Add("MoveOutDate", typeof(DateTime));
            }
            if (!dtbServicesData.Columns.Contains("IsZeroBill"))
            {
                dtbServicesData.Columns.Add("IsZeroBill", typeof(bool));
            }
            if (!dtbServicesData.Columns.Contains("TransactionDate"))
            {
                dtbServicesData.Columns.Add("TransactionDate", typeof(DateTime));
            }

            DataRow drDataVals = dtbServicesData.NewRow();

            drDataVals["MoveOutDate"] = DateTime.Today;
            drDataVals["IsZeroBill"] = false;
            drDataVals["TransactionDate"] = DateTime.Today;

            dtbServicesData.Rows.Clear();
            dtbServicesData.AcceptChanges();
            dtbServicesData.Rows.Add(drDataVals);
            dtbServicesData.AcceptChanges();


            if (Wizard.WizardSource.Tables.Contains("ServiceData"))
            {
                Wizard.WizardSource.Tables.Remove("ServiceData");
            }

            Wizard.WizardSource.Tables.Add(dtbServicesData);

            // The ServiceData table is passed to DataBindingManager once for each of the three
            // controls shown above the grid.
            DataBindingManager.SetDataBindings(Wizard.WizardSource.Tables["ServiceData"], ldpMoveOutDate);
            DataBindingManager.SetDataBindings(Wizard.WizardSource.Tables["ServiceData"], chkIsZeroBill);
            DataBindingManager.SetDataBindings(Wizard.WizardSource.Tables["ServiceData"], ldpTransactionDate);

            // Falls back to today if the customer has no utilities at this location.
            if (Wizard.WizardSource.Tables["ServiceGrd"].Rows.Count > 0 && Wizard.WizardSource.Tables["ServiceGrd"].Rows[0]["MoveOutDate"] != DBNull.Value)
            {
                // Only the first utility row supplies the date, even when several utilities are
                // listed.
                Wizard.WizardSource.Tables["ServiceData"].Rows[0]["MoveOutDate"] = Convert.ToDateTime(Wizard.WizardSource.Tables["ServiceGrd"].Rows[0]["MoveOutDate"]);
            }
            else
            {
                Wizard.WizardSource.Tables["ServiceData"].Rows[0]["MoveOutDate"] = DateTime.Today;
            }

            // A final bill that is not yet posted supplies the transaction date from its TranDate.
            // On the first visit DefaultNCValuesFromDB may still overwrite MoveOutDate and
            // IsZeroBill afterwards.
            DataTable dtbFinalBillDate = RemoteObjects.Invoke<IAdministration, DataTable>(objAdmin => objAdmin.GetUnpostedFinalBillDate(Wizard.CustomerID, Wizard.LocationID));

            if (dtbFinalBillDate != null && dtbFinalBillDate.Rows.Count > 0)
            {
                Wizard.WizardSource.Tables["ServiceData"].Rows[0]["TransactionDate"] = Convert.ToDateTime(dtbFinalBillDate.Rows[0]["TranDate"]);
            }
            else
            {
                Wizard.WizardSource.Tables["ServiceData"].Rows[0]["TransactionDate"] = DateTime.Today;
            }
        }

        /// <summary>
        /// Format the work order search xml
        /// </summary>
        /// <remarks></remarks>
        private string GetWOSearchXML()
        {
            // Produces a SearchWorkOrder document with FilterBy 2 and the location number,
            // AdditionalFilterBy 1 and the account number, and the company ID. Single quotes are
            // doubled before the text is stored, so a value of 12'A becomes 12''A inside the
            // element. XmlDocument escapes XML markup on its own.
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml("<SearchWorkOrder></SearchWorkOrder>");
            XmlElement objroot = xmlDoc.DocumentElement;
            XmlElement objNewNode = (XmlElement)xmlDoc.CreateNode(XmlNodeType.Element, "FilterBy", null); ;
            objNewNode.InnerText = "2";
            objroot.AppendChild(objNewNode);
            string strFilterText = "";
            strFilterText = this.Wizard.LocationNo;
            strFilterText = strFilterText.Replace("'", "''");
            objNewNode = (XmlElement)xmlDoc.CreateNode(XmlNodeType.Element, "FilterText", null);
            objNewNode.InnerText = strFilterText;
            objroot.AppendChild(objNewNode);
            objNewNode = (XmlElement)xmlDoc.CreateNode(XmlNodeType.Element, "AdditionalFilterBy", null);
            objNewNode.InnerText = "1";
            objroot.AppendChild(objNewNode);
            strFilterText = this.Wizard.AccountNo;
            strFilterText = strFilterText.Replace("'", "''");
            objNewNode = (XmlElement)xmlDoc.CreateNode(XmlNodeType.Element, "AdditionalFilterText", null);
            objNewNode.InnerText = strFilterText;
            objroot.AppendChild(objNewNode);
            objNewNode = (XmlElement)xmlDoc.CreateNode(XmlNodeType.Element, "CompanyID", null);
            objNewNode.InnerText = this.Wizard.CompanyID.ToString();
            objroot.AppendChild(objNewNode);

            return xmlDoc.OuterXml;
        }

        /// <summary>
        /// Update the check list based on the dependents in the customer
        /// </summary>
        /// <remarks>1000023715</remarks>
        private void UpdateWizardCheckList()
        {
            // Clears IsAvailable on WizardCheckList rows 3, 4 and 5 by position, so that table
            // must already have at least six rows. Nothing here sets a flag back to true.
            GetUtilityIDs();

            DataTable dtbContracts = RemoteObjects.Invoke<IBilling, DataTable>(objBilling => objBilling.FetchFinalBillContract(Wizard.CustomerID, Wizard.LocationID));

            // Row 3 is cleared only when there are no deposits and FetchFinalBillContract returns
            // no rows.
            if (this.FinalBillWizard.DepositApplicationController.HasDeposits == false && dtbContracts.Rows.Count == 0)
            {
                Wizard.WizardSource.Tables["WizardCheckList"].Rows[3]["IsAvailable"] = false;
            }

            //WorkOrder
            DataTable dtbWO = RemoteObjects.Invoke<IWorkOrder, DataTable>(objWorkOrder => objWorkOrder.ListWorkOrders(GetWOSearchXML()));
            DataTable dtbAWO = RemoteObjects.Invoke<IWorkOrder, DataTable>(objWorkOrder => objWorkOrder.FetchAllWorkOrderList(Wizard.CompanyID, Wizard.CustomerID));
            // Row 4 is cleared when either work order query returns null or no rows.
            if (dtbWO == null || dtbWO.Rows.Count == 0 || dtbAWO == null || dtbAWO.Rows.Count == 0)
            {
                Wizard.WizardSource.Tables["WizardCheckList"].Rows[4]["IsAvailable"] = false;
            }

            //Meter Reading
            try
            {
                // A missing MeterReadings table gives null and clears row 5. Any exception from
                // the call is swallowed and leaves row 5 as it was.
                DataTable dtbMR = RemoteObjects.Invoke<IBilling, DataSet>(objBilling => objBilling.ListMeterReadings(Wizard.CompanyID, LimitOptions(), false)).Tables["MeterReadings"];
                if (dtbMR == null || dtbMR.Rows.Count == 0)
                {
                    Wizard.WizardSource.Tables["WizardCheckList"].Rows[5]["IsAvailable"] = false;
                }
            }
            catch (Exception)
            {
                //do nothing
            }
        }

        /// <summary>
        /// Joins the UtilityID of every ServiceGrd row with commas and drops the trailing comma.
        /// For example, rows 5 and 9 give "5,9," and then "5,9".
        /// </summary>
        private string GetUtilityIDs()
        {
            StringBuilder sb = new StringBuilder("");
            DataTable dtUtilityGrid = Wizard.WizardSource.Tables["ServiceGrd"];

            for (int iCounter = 0; iCounter < dtUtilityGrid.Rows.Count; iCounter++)
            {
                sb.Append(dtUtilityGrid.Rows[iCounter]["UtilityID"].ToString() + ",");
            }
            // With zero rows the builder is empty and nothing is removed.
            if (sb.Length > 0) sb.Replace(",", "", sb.Length - 1, 1);
            return sb.ToString(); ;
        }

        /// <summary>
        /// CommitWaiting must run before CommitChanges, so the ticked rows are read before their
        /// changes are accepted. The inactive-utilities choice is stored even when validation
        /// fails. On failure the page shows message 123 and returns "FBWServices" instead of the
        /// base result, and TranDate is set only when the data is valid.
        /// </summary>
        public override string OnWizardNext()
        {
            CommitWaiting();
            CommitChanges();
            Wizard.FBWMakeFinalBillInactive = chkFBWMakeFinalBillInactive.Checked;
            if (IsValidData() == false)
            {
                MessageBox.Show(Wizard, ResourceHolder.GetMessage("123"), Wizard.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);

                return "FBWServices";
            }

            Wizard.TranDate = ldpTransactionDate.DatePickerValue;
            return base.OnWizardNext();
        }

        /// <summary>
        /// Saves the same state as Next but skips validation, so invalid dates can be carried back
        /// to an earlier page.
        /// </summary>
        protected internal override string OnWizardBack()
        {
            CommitWaiting();
            CommitChanges();
            return base.OnWizardBack();
        }

        /// <summary>
        /// Expects ServiceData, ServiceGrd, NextCustomer and WizardCheckList to exist in
        /// WizardSource. After this call every current value counts as unchanged.
        /// </summary>
        private void CommitChanges()
        {
            Wizard.WizardSource.Tables["ServiceData"].AcceptChanges();
            Wizard.WizardSource.Tables["ServiceGrd"].AcceptChanges();
            Wizard.WizardSource.Tables["NextCustomer"].AcceptChanges();
            Wizard.WizardSource.Tables["WizardCheckList"].AcceptChanges();
            Wizard.WizardSource.AcceptChanges();
        }

        /// <summary>
        /// Builds the limit options used to list the meter readings.
        /// </summary>
        /// <returns> xml(string) containing the details of Company, CustomerLocation, BillGroup</returns>
        /// <remarks>1000023715</remarks>
        private string LimitOptions()
        {
            // Returns the XML of an unnamed DataSet, so the root element is NewDataSet. It holds
            // tblCompany/CompanyID, CustLoc with AccountNo and LocationNo, and
            // BillGroup/IsBillGroup, one row each. The IsBillGroup column is typed as byte.
            DataSet myLimitDataset = new DataSet();

            DataTable myTable = new DataTable("tblCompany");
            myTable.Columns.Add("CompanyID");
            DataRow mynewRow = myTable.NewRow();
            mynewRow["CompanyID"] = this.Wizard.CompanyID;
            myTable.Rows.Add(mynewRow);
            myTable.AcceptChanges();
            myLimitDataset.Tables.Add(myTable);

            DataTable myTable1 = new DataTable("CustLoc");
            myTable1.Columns.Add("AccountNo");
            myTable1.Columns.Add("LocationNo");
            DataRow mynewRow1 = myTable1.NewRow();
            mynewRow1["AccountNo"] = this.Wizard.AccountNo;
            mynewRow1["LocationNo"] = this.Wizard.LocationNo;
            myTable1.Rows.Add(mynewRow1);
            myTable1.AcceptChanges();
            myLimitDataset.Tables.Add(myTable1);

            DataTable myTable2 = new DataTable("BillGroup");
            myTable2.Columns.Add("IsBillGroup", typeof(byte));
            DataRow mynewRow2 = myTable2.NewRow();
            mynewRow2["IsBillGroup"] = this.Wizard.IsBillGroup;
            myTable2.Rows.Add(mynewRow2);
            myTable2.AcceptChanges();
            myLimitDataset.Tables.Add(myTable2);
            myLimitDataset.AcceptChanges();

            return myLimitDataset.GetXml();
        }

        /// <summary>
        /// Old error markers are cleared first, so a corrected field loses its marker. Each check
        /// runs even after an earlier one fails, so several errors can show at once.
        /// </summary>
        private bool IsValidData()
        {
            bool valid = true;
            Wizard.ClearError(ldpMoveOutDate);
            Wizard.ClearError(ldpTransactionDate);

            // The final bill date must not be later than the transaction date 
            if (ldpMoveOutDate.DatePickerValue.Date > ldpTransactionDate.DatePickerValue.Date)
            {
                // Only the date parts are compared. For example, a final bill date of the 10th
                // against a transaction date of the 9th fails, and the 10th against the 10th
                // passes.
                Wizard.SetError(ldpMoveOutDate, Globalization.GetMessage(555.ToString()));
                valid = false;
            }

            // Validate the date
            DataTable dtblCompanyPost = new DataTable();
            dtblCompanyPost = RemoteObjects.Invoke<IProcessUtils, DataTable>(objProcessUtls => objProcessUtls.GetCompanyPostDateRange(NORDABEXInit.CompanyID));

            // When no posting range is configured, the posting range check is skipped.
            // The posting range bounds are inclusive, because only dates strictly outside them are
            // rejected.
            if (dtblCompanyPost.Rows.Count > 0 && (ldpTransactionDate.DatePickerValue.Date < Convert.ToDateTime(dtblCompanyPost.Rows[0]["DateRangeInitial"]) || ldpTransactionDate.DatePickerValue.Date > Convert.ToDateTime(dtblCompanyPost.Rows[0]["DateRangeFinal"])))
            {
                // Message 332 is filled in with the picker's label minus its colon, which is
                // "Transaction date".
                string astrInvalidErrorMessages = Globalization.GetMessage(332.ToString());
                astrInvalidErrorMessages = CustomMessage.Get(astrInvalidErrorMessages, ldpTransactionDate.LabelText.Replace(":", ""));
                Wizard.SetError(ldpTransactionDate, astrInvalidErrorMessages);
                valid = false;
            }

            String dataFilterOpion;
            dataFilterOpion = "RemoveService = FALSE";

            // Fails when no row has RemoveService false, meaning every utility is ticked or the
            // grid is empty, while the combo holds a value other than -1. For example, two
            // utilities both ticked with a waiting customer selected gives error 1000058, while
            // the same ticks with -1 pass.
            if (Wizard.WizardSource.Tables["ServiceGrd"].Select(dataFilterOpion).Count() == 0 && Convert.ToInt32(cmbCustomerID.SelectedValue) != -1 && cmbCustomerID.SelectedValue != null)
            {
                Wizard.SetError(grdServices, Globalization.GetMessage(1000058.ToString()));
                valid = false;
            }
            return valid;
        }

        private void PopulateNextCustomerCombo()
        {
            try
            {
                // Loads the waiting customers and the location owner. Server errors are shown in a
                // message box and leave the combo unbound.
                dsPrePopulate = RemoteObjects.Invoke<IBillingUtils, DataSet>(objIBillingUtils => objIBillingUtils.CustomerFinalBillPrePopulate(Wizard.LocationID));
                if (dsPrePopulate != null && dsPrePopulate.Tables.Count > 0)
                {
                    dtbLocOwner = dsPrePopulate.Tables["LocationOwner"];

                    DataTable dtWaitingCustomer = dsPrePopulate.Tables["WaitingCustomer"];
                    if (dtWaitingCustomer != null)
                    { 
                        // When no waiting customer is flagged as owner ('Y') and the location
                        // owner is someone other than the current customer, the owner is appended
                        // as an extra 'Y' row so the owner can be chosen. The cast requires
                        // CustomerID to come back as an int.
                        if (dtWaitingCustomer.Select("OwnerIs = 'Y'").Length == 0 && dtbLocOwner.Rows.Count > 0 && (int)dtbLocOwner.Rows[0]["CustomerID"] != Wizard.CustomerID)
                        {
                            DataRow dtwRow = dtWaitingCustomer.NewRow();
                            dtwRow["CustomerID"] = dtbLocOwner.Rows[0]["CustomerID"];
                            dtwRow["AccountNo"] = dtbLocOwner.Rows[0]["AccountNo"];
                            dtwRow["CustomerName"] = dtbLocOwner.Rows[0]["CustomerName"];
                            dtwRow["OwnerIs"] = "Y";
                            
                            dtWaitingCustomer.Rows.Add(dtwRow);
                            dtWaitingCustomer.AcceptChanges();
                        }
                        cmbCustomerID.AddBlankRow = true;
                        // The combo shows AccountNo, stores CustomerID as its value and shows
                        // CustomerName as the description, with a blank row added.
                        cmbCustomerID.Bind(dtWaitingCustomer, "AccountNo", "CustomerID", "CustomerName");
                    }
                }
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException faex)
            {
                MessageBox.Show(Wizard, faex.Message, Wizard.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(Wizard, CustomMessage.Get(ex, Utils.Enumerations.ErrorType.Error), Wizard.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void BindNextCustomerControls()
        {
            // Creates the one-row NextCustomer table with no customer, WillMoveInOwner false and
            // OwnerIs Unknown. It replaces any table of that name, binds the combo and checkbox to
            // it, and then overlays any values from an existing final bill.
            dtbNextCustomer = new DataTable("NextCustomer");
            if (!dtbNextCustomer.Columns.Contains("CustomerID"))
            {
                dtbNextCustomer.Columns.Add("CustomerID", typeof(Int32));
            }
            if (!dtbNextCustomer.Columns.Contains("WillMoveInOwner"))
            {
                dtbNextCustomer.Columns.Add("WillMoveInOwner", typeof(bool));
            }
            if (!dtbNextCustomer.Columns.Contains("OwnerIs"))
            {
                dtbNextCustomer.Columns.Add("OwnerIs", typeof(int));
            }

            dtbNextCustomer.Rows.Clear();
            dtbNextCustomer.AcceptChanges();

            DataRow drNextCustomer = dtbNextCustomer.NewRow();
            drNextCustomer["CustomerID"] = DBNull.Value;
            drNextCustomer["WillMoveInOwner"] = false;
            drNextCustomer["OwnerIs"] = (int)NORDABEXTimeframe.OwnerIsOptions.Unknown;

            dtbNextCustomer.Rows.Add(drNextCustomer);
            dtbNextCustomer.AcceptChanges();


            if (Wizard.WizardSource.Tables.Contains("NextCustomer"))
            {
                Wizard.WizardSource.Tables.Remove("NextCustomer");
            }

            Wizard.WizardSource.Tables.Add(dtbNextCustomer);

            DataBindingManager.SetDataBindings(Wizard.WizardSource.Tables["NextCustomer"], cmbCustomerID);
            DataBindingManager.SetDataBindings(Wizard.WizardSource.Tables["NextCustomer"], chkWillMoveInOwner);

            DefaultNCValuesFromDB();
        }

        private void DefaultNCValuesFromDB()
        {
            // Returns with ServiceData and NextCustomer unchanged when the server returns null or
            // no rows. SetMoveinCustAndNextOwner still runs in every case.
            DataTable dtFinalBill = RemoteObjects.Invoke<IBilling, DataTable>(objBilling => objBilling.FetchUtilitiesForFinalBill(Wizard.CustomerID, Wizard.LocationID));

            if (dtFinalBill != null && dtFinalBill.Rows.Count > 0)
            {
                // A stored MoveOutDate means a final bill was already recorded. Its dates,
                // zero-bill flag and move-in-owner choice replace the defaults.
                if (dtFinalBill.Rows[0]["MoveOutDate"] != DBNull.Value)
                {
                    Wizard.WizardSource.Tables["ServiceData"].Rows[0]["MoveOutDate"] = Convert.ToDateTime(dtFinalBill.Rows[0]["MoveOutDate"]);
                    Wizard.WizardSource.Tables["ServiceData"].Rows[0]["IsZeroBill"] = Convert.ToBoolean(dtFinalBill.Rows[0]["IsZeroBill"]);
                    Wizard.WizardSource.Tables["NextCustomer"].Rows[0]["WillMoveInOwner"] = Convert.ToBoolean(dtFinalBill.Rows[0]["WillMoveInOwner"]);
                    chkWillMoveInOwner.Checked = Convert.ToBoolean(dtFinalBill.Rows[0]["WillMoveInOwner"]);
                    // Calls the handler directly because setting Checked to the value it already
                    // has raises no CheckedChanged event, and the combo and OwnerIs still need to
                    // follow the restored choice.
                    chkWillMoveInOwner_CheckedChanged(chkWillMoveInOwner, EventArgs.Empty);

                    // An existing final bill sets the status from its move-in-owner choice, which
                    // SetMoveinCustAndNextOwner then writes to OwnerIs.
                    intOwnerIs = chkWillMoveInOwner.Checked ? (int)NORDABEXTimeframe.OwnerIsOptions.Yes : (int)NORDABEXTimeframe.OwnerIsOptions.No;

                    // The stored next customer is used only when the combo still reads -1, so an
                    // owner picked by the handler above is not replaced.
                    if (Convert.ToInt32(cmbCustomerID.SelectedValue) == -1 && dtFinalBill.Rows[0]["CustomerID"] != DBNull.Value)
                    {
                        Wizard.WizardSource.Tables["NextCustomer"].Rows[0]["CustomerID"] = Convert.ToInt32(dtFinalBill.Rows[0]["CustomerID"]);
                    }
                }
                else
                {
                    // Without a stored move-out date the defaults are reset: today's date, no next
                    // customer and no move-in owner.
                    Wizard.WizardSource.Tables["ServiceData"].Rows[0]["MoveOutDate"] = DateTime.Today;
                    Wizard.WizardSource.Tables["NextCustomer"].Rows[0]["CustomerID"] = DBNull.Value;
                    Wizard.WizardSource.Tables["NextCustomer"].Rows[0]["WillMoveInOwner"] = false;
                }
            }
            SetMoveinCustAndNextOwner();
        }

        private void SetMoveinCustAndNextOwner()
        {
            try
            {
                // For a customer who owns the location, the move-in-owner box is locked and
                // OwnerIs takes intOwnerIs as it is, even zero. Other customers get intOwnerIs
                // only when it is above zero, and Unknown otherwise. Errors are shown rather than
                // thrown.
                if (RemoteObjects.Invoke<ICommonUtils, bool>(objCommonUtil => objCommonUtil.IsOwnerForLocation(Wizard.CustomerID, Wizard.LocationID))) 
                {
                    chkWillMoveInOwner.Enabled = false;
                    Wizard.WizardSource.Tables["NextCustomer"].Rows[0]["OwnerIs"] = intOwnerIs;
                }
                else if (intOwnerIs > 0)
                {
                    Wizard.WizardSource.Tables["NextCustomer"].Rows[0]["OwnerIs"] = intOwnerIs;
                }
                else
                {
                    Wizard.WizardSource.Tables["NextCustomer"].Rows[0]["OwnerIs"] = (int)NORDABEXTimeframe.OwnerIsOptions.Unknown;
                }
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException faex)
            {
                MessageBox.Show(Wizard, faex.Message, Wizard.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(Wizard, CustomMessage.Get(ex, Utils.Enumerations.ErrorType.Error), Wizard.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void chkWillMoveInOwner_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Checking the box selects the location owner, sets OwnerIs to Yes and locks the
                // combo. With no owner row nothing changes and the box simply stays checked.
                // Unchecking clears the customer, sets OwnerIs to No and unlocks the combo.
                if (chkWillMoveInOwner.Checked)
                {
                    if (dtbLocOwner.Rows.Count > 0)
                    {
                        Wizard.WizardSource.Tables["NextCustomer"].Rows[0].BeginEdit();
                        Wizard.WizardSource.Tables["NextCustomer"].Rows[0]["CustomerID"] = dtbLocOwner.Rows[0]["CustomerID"];
                        cmbCustomerID.SelectedValue = dtbLocOwner.Rows[0]["CustomerID"];
                        Wizard.WizardSource.Tables["NextCustomer"].Rows[0]["OwnerIs"] = (int)NORDABEXTimeframe.OwnerIsOptions.Yes;
                        cmbCustomerID.Enabled = false;
                    }
                }
                else
                {
                    Wizard.WizardSource.Tables["NextCustomer"].Rows[0].BeginEdit();
                    Wizard.WizardSource.Tables["NextCustomer"].Rows[0]["CustomerID"] = DBNull.Value;
                    cmbCustomerID.SelectedValue = DBNull.Value;
                    Wizard.WizardSource.Tables["NextCustomer"].Rows[0]["OwnerIs"] = (int)NORDABEXTimeframe.OwnerIsOptions.No;
                    cmbCustomerID.Enabled = true;
                }
                ControlchkFBWMakeFinalBillInactive();
            }
            catch (Exception ex)
            {
                MessageBox.Show(Wizard, CustomMessage.Get(ex, Utils.Enumerations.ErrorType.Error), Wizard.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Gives the wizard as an FBWPage, or null when it is of another type.
        /// UpdateWizardCheckList reads the deposit controller through it.
        /// </summary>
        private FBWPage FinalBillWizard
        {
            get { return this.Wizard as FBWPage; }
        }

        private void cmbCustomerID_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                ControlchkFBWMakeFinalBillInactive();
            }
            catch (Exception ex)
            {
                MessageBox.Show(Wizard, CustomMessage.Get(ex, Utils.Enumerations.ErrorType.Error), Wizard.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// With no next customer (null or -1), or with the owner moving in, the box takes the
        /// company's MakeUtilityInactive option and stays editable. Any other next customer forces
        /// it checked and locked and shows the detail label. Each call overwrites the user's
        /// earlier tick, and OnWizardNext reads the result.
        /// </summary>
        private void ControlchkFBWMakeFinalBillInactive()
        {
            if (cmbCustomerID.SelectedValue == null || Convert.ToInt32(cmbCustomerID.SelectedValue) == -1 || chkWillMoveInOwner.Checked)
            {
                chkFBWMakeFinalBillInactive.Checked = CompanyOptions.Instance.MakeUtilityInactive;
                chkFBWMakeFinalBillInactive.Enabled = true;
                lblNextCustomerDetail.Visible = false;
            }
            else
            {
                chkFBWMakeFinalBillInactive.Checked = true;
                chkFBWMakeFinalBillInactive.Enabled = false;
                lblNextCustomerDetail.Visible = true;
            }
        }

        private void CommitWaiting()
        {
            String dataFilterOpion;
            dataFilterOpion = "RemoveService = TRUE";

            // Collects the grid rows the user ticked for removal.
            DataRow[] drWaitingServicesRow = Wizard.WizardSource.Tables["ServiceGrd"].Select(dataFilterOpion);

            // The check runs only when WaitingCustomer has more than one row and at least one
            // service is ticked. IDs 7, 9 and 12 build "ServiceLocationID IN (7, 9, 12)", and the
            // warning is shown once if any of those IDs appears in the prepopulated
            // WaitingServices. The check assumes that table exists whenever WaitingCustomer does.
            if (dsPrePopulate != null && dsPrePopulate.Tables["WaitingCustomer"] != null && dsPrePopulate.Tables["WaitingCustomer"].Rows.Count > 1 && drWaitingServicesRow.Count() > 0)
            {
                string filterExpression = "ServiceLocationID IN (";

                for (int iRowCounter = 0; iRowCounter < drWaitingServicesRow.Count() - 1; iRowCounter++)
                {
                    filterExpression += drWaitingServicesRow[iRowCounter]["ServiceLocationID"]?.ToString()  + ", ";
                }

                filterExpression += drWaitingServicesRow[drWaitingServicesRow.Count() - 1]["ServiceLocationID"]?.ToString() + ")";

                // Both Next and Back call this method, so the warning can appear again on each
                // move while the same services stay ticked.
                if (dsPrePopulate.Tables["WaitingServices"].Select(filterExpression).Count() > 0)
                {
                    // show message once into the UI
                    MessageBox.Show(Wizard, ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.E0090121), Wizard.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

            // WaitingServices is always rebuilt from the current ticks, and with no ticks it is
            // only removed. BindGrid reads it on the next visit to restore the ticks.
            if (Wizard.WizardSource.Tables.Contains("WaitingServices"))
            {
                Wizard.WizardSource.Tables.Remove("WaitingServices");
            }
            if (drWaitingServicesRow.Count() > 0)
            {
                DataTable dtWaitingServices = drWaitingServicesRow.CopyToDataTable();
                dtWaitingServices.TableName = "WaitingServices";
                Wizard.WizardSource.Tables.Add(dtWaitingServices);
                Wizard.WizardSource.Tables["WaitingServices"].AcceptChanges();
            }
        }
    }
}
