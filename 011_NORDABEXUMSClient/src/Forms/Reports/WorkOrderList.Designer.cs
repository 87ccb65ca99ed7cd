using NORDABEX.UMS.FWK.UI;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq.Expressions;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI.ComboBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Skins;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    /// <summary>
    /// Summary description for WorkOrderList.
    /// </summary>
    public class WorkOrderList : NordabexReportBaseForm
    {
        #region Class Constructor & Destructor

        /// <summary>
        /// Class constructor.
        /// </summary>
        public WorkOrderList()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            labelResource = new ResourceManager("NORDABEX.UMS.FCL.Resource.ClientLabels", Assembly.Load("NORDABEX.UMS.Shared.FCL.Resource"));
        }
        /// <summary>
        /// Releases all resources used by this object.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Designer generated code

        private NordabexGroupBox grpWorkOrderDates;
        private NordabexLblDatePickerControl ldpFrom;
        private NordabexLblDatePickerControl ldpTo;
        private NordabexGroupBox grpWorkOrderCode;
        private NordabexCombo cboWorkOrderCode;
        private NordabexGroupBox grpWorkOrderToInclude;
        private NordabexCombo cboWorkOrderToInclude;
        private NordabexCombo cboWorkOrderDates;
        private NordabexGroupBox grpWorkOrderCategory;
        private NordabexCombo cboWorkOrderCategory;
        private NordabexGroupBox grpSortOrder;
        private NordabexCombo cboSortOrder;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Required method for Designer support -
        /// do not modify the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpWorkOrderDates = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.cboWorkOrderDates = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.ldpTo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.ldpFrom = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.grpWorkOrderCode = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.cboWorkOrderCode = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpWorkOrderToInclude = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.cboWorkOrderToInclude = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpWorkOrderCategory = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.cboWorkOrderCategory = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpSortOrder = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.cboSortOrder = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpWorkOrderDates.SuspendLayout();
            this.grpWorkOrderCode.SuspendLayout();
            this.grpWorkOrderToInclude.SuspendLayout();
            this.grpWorkOrderCategory.SuspendLayout();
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
            this.grpLimitDetails.Tag = "grpLimitDetails";
            // 
            // lcgLimitOptions
            // 
            this.lcgLimitOptions.Name = "lcgLimitOptions";
            this.lcgLimitOptions.Tag = "lcgLimitOptions";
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
            this.btnSearchLocation.BackColor = System.Drawing.Color.Blue;
            this.btnSearchLocation.Name = "btnSearchLocation";
            // 
            // btnSearchCustomer
            // 
            this.btnSearchCustomer.BackColor = System.Drawing.Color.Blue;
            this.btnSearchCustomer.Name = "btnSearchCustomer";
            // 
            // grpCodeFilters
            // 
            this.grpCodeFilters.Name = "grpCodeFilters";
            this.grpCodeFilters.Tag = "grpCodeFilters";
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
            this.btnSelectCycles.BackColor = System.Drawing.Color.Blue;
            this.btnSelectCycles.Name = "btnSelectCycles";
            // 
            // grpSearchBillGroup
            // 
            this.grpSearchBillGroup.Name = "grpSearchBillGroup";
            // 
            // btnSearchBillGroup
            // 
            this.btnSearchBillGroup.BackColor = System.Drawing.Color.Blue;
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
            // grpWorkOrderDates
            // 
            this.grpWorkOrderDates.Controls.Add(this.cboWorkOrderDates);
            this.grpWorkOrderDates.Controls.Add(this.ldpTo);
            this.grpWorkOrderDates.Controls.Add(this.ldpFrom);
            this.grpWorkOrderDates.FlatStyle = FlatStyle.System;
            this.grpWorkOrderDates.Location = new System.Drawing.Point(368, 10);
            this.grpWorkOrderDates.Name = "grpWorkOrderDates";
            this.grpWorkOrderDates.Size = new System.Drawing.Size(298, 97);
            this.grpWorkOrderDates.TabIndex = 200;
            this.grpWorkOrderDates.TabStop = false;
            this.grpWorkOrderDates.Tag = "grpWorkOrderDates";
            this.grpWorkOrderDates.Text = "Work order dates";
            // 
            // cboWorkOrderDates
            // 
            this.cboWorkOrderDates.AddBlankRow = false;
            this.cboWorkOrderDates.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboWorkOrderDates.IsMandatory = false;
            this.cboWorkOrderDates.IsValid = true;
            this.cboWorkOrderDates.Location = new System.Drawing.Point(10, 20);
            this.cboWorkOrderDates.MessageKey = null;
            this.cboWorkOrderDates.Name = "cboWorkOrderDates";
            this.cboWorkOrderDates.Size = new System.Drawing.Size(278, 21);
            this.cboWorkOrderDates.TabIndex = 210;
            this.cboWorkOrderDates.ViewEnabled = false;
            // 
            // ldpTo
            // 
            this.ldpTo.CompareWith = null;
            this.ldpTo.DatePickerCausesValidation = true;
            this.ldpTo.DatePickerEnabled = true;
            this.ldpTo.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpTo.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.ldpTo.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpTo.DatePickerValue = System.DateTime.Now;
            this.ldpTo.DatePickerWidth = 90;
            this.ldpTo.IsMandatory = false;
            this.ldpTo.IsRequired = false;
            this.ldpTo.LabelText = "To:";
            this.ldpTo.LabelWidth = 20;
            this.ldpTo.Location = new System.Drawing.Point(110, 51);
            this.ldpTo.Name = "ldpTo";
            this.ldpTo.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterThanEqual;
            this.ldpTo.ShowUpDown = false;
            this.ldpTo.Size = new System.Drawing.Size(90, 36);
            this.ldpTo.TabIndex = 230;
            this.ldpTo.Tag = "ldpDateRangeTo";
            this.ldpTo.ValueToCompare = null;
            // 
            // ldpFrom
            // 
            this.ldpFrom.CompareWith = this.ldpTo;
            this.ldpFrom.DatePickerCausesValidation = true;
            this.ldpFrom.DatePickerEnabled = true;
            this.ldpFrom.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpFrom.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.ldpFrom.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpFrom.DatePickerValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpFrom.DatePickerWidth = 90;
            this.ldpFrom.IsMandatory = false;
            this.ldpFrom.IsRequired = false;
            this.ldpFrom.LabelText = "From:";
            this.ldpFrom.LabelWidth = 33;
            this.ldpFrom.Location = new System.Drawing.Point(10, 51);
            this.ldpFrom.Name = "ldpFrom";
            this.ldpFrom.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThanEqual;
            this.ldpFrom.ShowUpDown = false;
            this.ldpFrom.Size = new System.Drawing.Size(90, 36);
            this.ldpFrom.TabIndex = 220;
            this.ldpFrom.Tag = "ldpDateRangeInitial";
            this.ldpFrom.ValueToCompare = null;
            // 
            // grpWorkOrderCode
            // 
            this.grpWorkOrderCode.Controls.Add(this.cboWorkOrderCode);
            this.grpWorkOrderCode.FlatStyle = FlatStyle.System;
            this.grpWorkOrderCode.Location = new System.Drawing.Point(368, 117);
            this.grpWorkOrderCode.Name = "grpWorkOrderCode";
            this.grpWorkOrderCode.Size = new System.Drawing.Size(298, 51);
            this.grpWorkOrderCode.TabIndex = 240;
            this.grpWorkOrderCode.TabStop = false;
            this.grpWorkOrderCode.Tag = "grpWorkOrderCode";
            this.grpWorkOrderCode.Text = "Work order code";
            // 
            // cboWorkOrderCode
            // 
            this.cboWorkOrderCode.AddBlankRow = false;
            this.cboWorkOrderCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboWorkOrderCode.IsMandatory = false;
            this.cboWorkOrderCode.IsValid = true;
            this.cboWorkOrderCode.Location = new System.Drawing.Point(10, 20);
            this.cboWorkOrderCode.MessageKey = null;
            this.cboWorkOrderCode.Name = "cboWorkOrderCode";
            this.cboWorkOrderCode.Size = new System.Drawing.Size(278, 21);
            this.cboWorkOrderCode.TabIndex = 250;
            this.cboWorkOrderCode.ViewEnabled = false;
            // 
            // grpWorkOrderToInclude
            // 
            this.grpWorkOrderToInclude.Controls.Add(this.cboWorkOrderToInclude);
            this.grpWorkOrderToInclude.FlatStyle = FlatStyle.System;
            this.grpWorkOrderToInclude.Location = new System.Drawing.Point(368, 178);
            this.grpWorkOrderToInclude.Name = "grpWorkOrderToInclude";
            this.grpWorkOrderToInclude.Size = new System.Drawing.Size(298, 51);
            this.grpWorkOrderToInclude.TabIndex = 260;
            this.grpWorkOrderToInclude.TabStop = false;
            this.grpWorkOrderToInclude.Tag = "grpWorkOrdersToInclude";
            this.grpWorkOrderToInclude.Text = "Work orders to include";
            // 
            // cboWorkOrderToInclude
            // 
            this.cboWorkOrderToInclude.AddBlankRow = false;
            this.cboWorkOrderToInclude.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboWorkOrderToInclude.IsMandatory = false;
            this.cboWorkOrderToInclude.IsValid = true;
            this.cboWorkOrderToInclude.Location = new System.Drawing.Point(10, 20);
            this.cboWorkOrderToInclude.MessageKey = null;
            this.cboWorkOrderToInclude.Name = "cboWorkOrderToInclude";
            this.cboWorkOrderToInclude.Size = new System.Drawing.Size(278, 21);
            this.cboWorkOrderToInclude.TabIndex = 270;
            this.cboWorkOrderToInclude.ViewEnabled = false;
            // 
            // grpWorkOrderCategory
            // 
            this.grpWorkOrderCategory.Controls.Add(this.cboWorkOrderCategory);
            this.grpWorkOrderCategory.FlatStyle = FlatStyle.System;
            this.grpWorkOrderCategory.Location = new System.Drawing.Point(368, 300);
            this.grpWorkOrderCategory.Name = "grpWorkOrderCategory";
            this.grpWorkOrderCategory.Size = new System.Drawing.Size(298, 51);
            this.grpWorkOrderCategory.TabIndex = 300;
            this.grpWorkOrderCategory.TabStop = false;
            this.grpWorkOrderCategory.Tag = "grpWorkOrderCategory";
            this.grpWorkOrderCategory.Text = "Work order category";
            // 
            // cboWorkOrderCategory
            // 
            this.cboWorkOrderCategory.AddBlankRow = true;
            this.cboWorkOrderCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboWorkOrderCategory.IsMandatory = false;
            this.cboWorkOrderCategory.IsValid = true;
            this.cboWorkOrderCategory.Location = new System.Drawing.Point(10, 20);
            this.cboWorkOrderCategory.MessageKey = null;
            this.cboWorkOrderCategory.Name = "cboWorkOrderCategory";
            this.cboWorkOrderCategory.Size = new System.Drawing.Size(278, 21);
            this.cboWorkOrderCategory.TabIndex = 310;
            this.cboWorkOrderCategory.ViewEnabled = false;
            // 
            // grpSortOrder
            // 
            this.grpSortOrder.Controls.Add(this.cboSortOrder);
            this.grpSortOrder.FlatStyle = FlatStyle.System;
            this.grpSortOrder.Location = new System.Drawing.Point(368, 239);
            this.grpSortOrder.Name = "grpSortOrder";
            this.grpSortOrder.Size = new System.Drawing.Size(298, 51);
            this.grpSortOrder.TabIndex = 280;
            this.grpSortOrder.TabStop = false;
            this.grpSortOrder.Tag = "grpSortOrder";
            this.grpSortOrder.Text = "Sort order";
            // 
            // cboSortOrder
            // 
            this.cboSortOrder.AddBlankRow = false;
            this.cboSortOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSortOrder.IsMandatory = false;
            this.cboSortOrder.IsValid = true;
            this.cboSortOrder.Location = new System.Drawing.Point(10, 20);
            this.cboSortOrder.MessageKey = null;
            this.cboSortOrder.Name = "cboSortOrder";
            this.cboSortOrder.Size = new System.Drawing.Size(278, 21);
            this.cboSortOrder.TabIndex = 290;
            this.cboSortOrder.ViewEnabled = false;
            // 
            // WorkOrderList
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(676, 458);
            this.Controls.Add(this.grpWorkOrderCategory);
            this.Controls.Add(this.grpSortOrder);
            this.Controls.Add(this.grpWorkOrderToInclude);
            this.Controls.Add(this.grpWorkOrderCode);
            this.Controls.Add(this.grpWorkOrderDates);
            this.Name = "WorkOrderList";
            this.Tag = "WorkOrderList";
            this.Text = "Work Order List";
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.rbgReportBar, 0);
            this.Controls.SetChildIndex(this.grpWorkOrderDates, 0);
            this.Controls.SetChildIndex(this.grpWorkOrderCode, 0);
            this.Controls.SetChildIndex(this.grpWorkOrderToInclude, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.Controls.SetChildIndex(this.grpSortOrder, 0);
            this.Controls.SetChildIndex(this.grpWorkOrderCategory, 0);
            this.grpWorkOrderDates.ResumeLayout(false);
            this.grpWorkOrderCode.ResumeLayout(false);
            this.grpWorkOrderToInclude.ResumeLayout(false);
            this.grpWorkOrderCategory.ResumeLayout(false);
            this.grpSortOrder.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Member Variables

        private static ResourceManager labelResource;

        private DataTable dtbSortOrder;
        private DataTable dtbWorkOrder;
        private DataTable dtbWorkOrderCode;
        private DataTable dtbWorkOrderDetail;
        private DataTable dtbWorkOrderCategory;

        #endregion

        #region Overridden Public Methods

        /// <summary>
        /// This method loads database objects and prepopulates some controls
        /// </summary>
        public override bool PreLoadData()
        {
            bool blnResult = true;

            try
            {
                //Load Base Form limit data.
                base.PreloadBaseLimitData(RemoteObjects.Invoke<ICommonUtils, DataSet>(objCommonUtils =>
                    objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID)));

                //Database call
                DataSet Result = RemoteObjects.Invoke<IReport, DataSet>(objReportUtils =>
                    objReportUtils.WorkOrdersListPrepopulate(NORDABEXInit.CompanyID));

                cboSortOrder.DataSource = Result.Tables["SortOrder"];
                cboSortOrder.DisplayMember = "const_name".ToUpper();
                cboSortOrder.ValueMember = "const_val".ToUpper();

                DataRow rowAll = Result.Tables["WorkOrderCode"].NewRow();
                rowAll["WorkOrderCodeID"] = -1;
                rowAll["WorkOrderCode"] = labelResource.GetString("chkAll1");
                Result.Tables["WorkOrderCode"].Rows.InsertAt(rowAll, 0);
                cboWorkOrderCode.DataSource = Result.Tables["WorkOrderCode"];
                cboWorkOrderCode.ValueMember = "WorkOrderCodeID";
                cboWorkOrderCode.DisplayMember = "WorkOrderCode";

                cboWorkOrderDates.DataSource = Result.Tables["WrkOrd_Dates"];
                cboWorkOrderDates.ValueMember = "const_val".ToUpper();
                cboWorkOrderDates.DisplayMember = "const_name".ToUpper();

                cboWorkOrderToInclude.DataSource = Result.Tables["WrkOrd_Inclds"];
                cboWorkOrderToInclude.ValueMember = "const_val".ToUpper();
                cboWorkOrderToInclude.DisplayMember = "const_name".ToUpper();

                cboWorkOrderCategory.Bind(Result.Tables["tblWorkOrderType"], "WorkOrderType", "WorkOrderTypeID");

            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                blnResult = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                blnResult = false;
            }

            return blnResult;

        }


        private void CreateTables()
        {
            dtbSortOrder = new DataTable("SortBy");
            dtbSortOrder.Columns.Add("OrderBy", typeof(string));
            dtbSortOrder.Columns.Add("OrderByDisplay", typeof(string));

            //GetWorkOrder

            dtbWorkOrder = new DataTable("tblWorkOrder");
            dtbWorkOrder.Columns.Add("DateIssuedFrom", typeof(DateTime));
            dtbWorkOrder.Columns.Add("DateIssuedThrough", typeof(DateTime));
            dtbWorkOrder.Columns.Add("DateScheduledFrom", typeof(DateTime));
            dtbWorkOrder.Columns.Add("DateScheduledThrough", typeof(DateTime));
            dtbWorkOrder.Columns.Add("DateCompleteFrom", typeof(DateTime));
            dtbWorkOrder.Columns.Add("DateCompleteThrough", typeof(DateTime));
            dtbWorkOrder.Columns.Add("ServiceOrderStatusID", typeof(int));

            dtbWorkOrderDetail = new DataTable("tblWorkOrderDetail");
            dtbWorkOrderDetail.Columns.Add("IsOpen", typeof(string));

            dtbWorkOrderCode = new DataTable("tblWorkOrderCode");
            dtbWorkOrderCode.Columns.Add("WorkOrderCodeID", typeof(int));
            dtbWorkOrderCode.Columns.Add("WorkOrderCode", typeof(string));

            dtbWorkOrderCategory = new DataTable("tblWorkOrderType");
            dtbWorkOrderCategory.Columns.Add("WorkOrderTypeID", typeof(int));
            dtbWorkOrderCategory.Columns.Add("WorkOrderType", typeof(string));
        }

        private void GetWorkOrderCode()
        {
            dtbWorkOrderCode.Clear();
            DataRow rowWorkOrderCode = dtbWorkOrderCode.NewRow();
            rowWorkOrderCode["WorkOrderCodeID"] = cboWorkOrderCode.SelectedValue;
            rowWorkOrderCode["WorkOrderCode"] = cboWorkOrderCode.Text;
            dtbWorkOrderCode.Rows.Add(rowWorkOrderCode);
        }

        private void GetWorkOrdersToInclude()
        {
            DataRow rowWorkOrder = dtbWorkOrder.NewRow();
            if (cboWorkOrderToInclude.SelectedValue.ToString() == "2")
            {
                rowWorkOrder["ServiceOrderStatusID"] = 1; //OPEN
            }
            if (cboWorkOrderToInclude.SelectedValue.ToString() == "3")
            {
                rowWorkOrder["ServiceOrderStatusID"] = 2; //CLOSED
            }
            dtbWorkOrder.Rows.Add(rowWorkOrder);
        }

        private void GetDates()
        {
            DataRow rowWorkOrder = dtbWorkOrder.NewRow();
            if (cboWorkOrderDates.SelectedIndex.ToString() == "0")
            {
                rowWorkOrder["DateIssuedFrom"] = ldpFrom.DatePickerValue;
                rowWorkOrder["DateIssuedThrough"] = ldpTo.DatePickerValue.AddDays(1).AddMinutes(-1);
                dtbWorkOrder.Rows.Add(rowWorkOrder);
            }
            if (cboWorkOrderDates.SelectedIndex.ToString() == "1")
            {
                rowWorkOrder["DateCompleteFrom"] = ldpFrom.DatePickerValue;
                rowWorkOrder["DateCompleteThrough"] = ldpTo.DatePickerValue.AddDays(1).AddMinutes(-1);
                dtbWorkOrder.Rows.Add(rowWorkOrder);
            }
            if (cboWorkOrderDates.SelectedIndex.ToString() == "2")
            {
                rowWorkOrder["DateScheduledFrom"] = ldpFrom.DatePickerValue;
                rowWorkOrder["DateScheduledThrough"] = ldpTo.DatePickerValue.AddDays(1).AddMinutes(-1);
                dtbWorkOrder.Rows.Add(rowWorkOrder);
            }
        }

        private void GetWorkOrderCategory()
        {
            dtbWorkOrderCategory.Clear();
            DataRow rowWorkOrderCategory = dtbWorkOrderCategory.NewRow();
            rowWorkOrderCategory["WorkOrderTypeID"] = cboWorkOrderCategory.SelectedValue;
            rowWorkOrderCategory["WorkOrderType"] = cboWorkOrderCategory.Text;
            dtbWorkOrderCategory.Rows.Add(rowWorkOrderCategory);
        }

        private void GetOrderBy()
        {
            dtbSortOrder.Clear();
            DataRow rowSO = dtbSortOrder.NewRow();
            rowSO["OrderBy"] = cboSortOrder.SelectedValue;
            rowSO["OrderByDisplay"] = cboSortOrder.Text;
            dtbSortOrder.Rows.Add(rowSO);
        }

        public override void FormLoad()
        {
            CreateTables();
            ldpFrom.DatePickerValue = DateTime.Today;
            ldpTo.DatePickerValue = DateTime.Today;
        }

        #endregion

        #region Overridden Methods

        /// <summary>
        ///     Prepares the report to be previewed or printed.
        /// </summary>
        /// <returns>True on success, otherwise false.</returns>
        protected override bool PrepareReport()
        {
            PrepareReportDocumentName(r => r.GetReportDocumentName(int.Parse(ReportID),NORDABEXInit.CompanyID,0));

            GetOrderBy();
            GetWorkOrderCode();

            dtbWorkOrder.Clear();

            GetDates();
            GetWorkOrderCategory();
            if (cboWorkOrderToInclude.SelectedValue.ToString() != "1")
            {
                GetWorkOrdersToInclude();
            }

            DataSet dtsBaseSource = GetLimitOptions(true);

            dtsBaseSource.Tables.Add(dtbSortOrder);
            dtsBaseSource.Tables.Add(dtbWorkOrder);
            if (cboWorkOrderCode.SelectedValue.ToString() != "-1")
            {
                dtsBaseSource.Tables.Add(dtbWorkOrderCode);
            }
            if (cboWorkOrderCategory.SelectedValue.ToString() != "-1")
            {
                dtsBaseSource.Tables.Add(dtbWorkOrderCategory);
            }
            if (cboWorkOrderToInclude.SelectedValue.ToString() != "1")
            {
                dtsBaseSource.Tables.Add(dtbWorkOrderDetail);
            }

            SetDataSource(dtsBaseSource);

            PrepareReportData(r => r.GetReportData(int.Parse(ReportID),NORDABEXInit.CompanyID,dtsBaseSource.GetXml(), Utilities.ReportQueryID));
            
            return true;
        }

        #endregion
    }
}
