/*
 * Runs a work-order screen that lists service orders in a grid and also feeds the same filter
 * choices into a Crystal report. PreLoadData fills the filter combo boxes from server calls and
 * picks the work-order client provider. FormLoad then builds the one-row filter tables, styles the
 * grid and loads the first list. Each Get* helper copies one combo selection into a one-row
 * DataTable held in a field. PopulateWorkOrders and PrepareReport add those tables to the base
 * limit DataSet, leaving out any filter whose combo value is -1, and send its XML to the server.
 * Add, edit, complete and delete actions go through the provider client or a server call, then
 * reload the grid.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CrystalDecisions.Shared;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.Client.Presentation.Properties;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.ComboBox;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.TextBox;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.WorkOrder;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.SDK.Client.ExternalInterfaces.WorkOrder;
using NORDABEX.UMS.SDK.Common.Exceptions;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using ErrorType = NORDABEX.UMS.Client.Utils.Enumerations.ErrorType;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    using Company = NORDABEX.UMS.Shared.Models.Company;
    using Customer = NORDABEX.UMS.Shared.Models.Customer;
    using Location = NORDABEX.UMS.Shared.Models.Location;
    /// <summary>
    /// Extends the report base form, which supplies the limit groups, report bar, validation
    /// provider and GetLimitOptions that this form reuses and rearranges.
    /// </summary>
    public class ServiceControlPanel : NordabexReportBaseForm
    {
        private FWK.UI.GroupBox.NordabexGroupBox grpWorkOrderDates;
        private FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpFrom;
        private FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpTo;
        private FWK.UI.GroupBox.NordabexGroupBox grpWorkOrderCode;
        private FWK.UI.GroupBox.NordabexGroupBox grpWorkOrderToInclude;
        private FWK.UI.ComboBox.NordabexCombo cboWorkOrderToInclude;
        private FWK.UI.ComboBox.NordabexCombo cboWorkOrderDates;
        private FWK.UI.GroupBox.NordabexGroupBox grpSortOrder;
        private FWK.UI.ComboBox.NordabexCombo cboSortOrder;

        private IContainer components;
        /// <summary>
        /// One-row table holding the chosen sort expression and its display text, rebuilt by
        /// GetOrderBy before each list load or report.
        /// </summary>
        private DataTable dtbSortOrder;
        /// <summary>
        /// Holds the selected date range in just one pair of columns, picked by the date-type combo
        /// index in GetDates.
        /// </summary>
        private DataTable dtbWorkOrder;
        private DataTable dtbWorkOrderCode;
        /// <summary>
        /// Assigned in PreLoadData to the fetched status list that is bound to
        /// cboWorkOrderToInclude, and in CreateTables to a new one-column ID table;
        /// GetWorkOrdersToInclude clears whichever table the field holds at that moment.
        /// </summary>
        private DataTable dtbServiceOrderStatus;
        private DataTable dtbAssignedTo;
        private DataTable dtbCreatedBy;
        private DataSet dsWorkOrderType = new DataSet();
        /// <summary>
        /// Reused by SetParams for each Crystal parameter value it sets.
        /// </summary>
        private ParameterDiscreteValue objDiscerete;
        private FWK.UI.ComboBox.NordabexCombo cboWorkOrderCode;
        private NordabexDataGridTbg grdServiceOrder;
        private NordabexDataGridBaseEx grdBaseEx;
        private ImageButton btnComplete;
        private FWK.UI.ComboBox.NordabexCombo cboServiceOrderCategory;
        /// <summary>
        /// Static, so each new instance of the form reassigns the same shared resource manager in
        /// its constructor.
        /// </summary>
        private static System.Resources.ResourceManager labelResource;
        private DataTable dtbWorkOrderCategory;
        private ImageButton btnServiceOrdersLoad;
        private FWK.UI.GroupBox.NordabexGroupBox grpServiceOrderCategory;
        private FWK.UI.GroupBox.NordabexGroupBox grpWorkOrders;
        private FWK.UI.GroupBox.NordabexGroupBox grpAssignedTo;
        private FWK.UI.ComboBox.NordabexCombo cboAssignedTo;
        private FWK.UI.GroupBox.NordabexGroupBox grpCreatedBy;
        private FWK.UI.ComboBox.NordabexCombo cboCreatedBy;
        private NordabexButtonBase btnSearch;
        private IntegerTextBox txtSearch;
        private FWK.UI.Label.NordabexLabel lblServiceOrderSearch;
        /// <summary>
        /// View over the grid's DataTable, kept by SearchServiceOrderNo to apply its word filters.
        /// </summary>
        private DataView grdView;
        private System.Windows.Forms.Integration.ElementHost _externalHelpLinkControl;
        /// <summary>
        /// Active work-order provider for the company, fetched in PreLoadData and passed to every
        /// add and edit call on woClient.
        /// </summary>
        private WorkOrderProvider<object> woProvider;
        private FWK.UI.CheckBox.NordabexCheckBox chkInactiveCategories;
        /// <summary>
        /// Client chosen for woProvider; it opens the add and edit dialogs for service orders.
        /// </summary>
        private IWorkOrderClientProvider woClient;

        /// <summary>
        /// Turns on the grid's add, edit and delete buttons after InitializeComponent has turned
        /// them off, and switches off the base form's customer-for-location check.
        /// </summary>
        public ServiceControlPanel()
        {
            InitializeComponent();
            grdServiceOrder.AddBtnVisible = true;
            grdServiceOrder.EditBtnVisible = true;
            grdServiceOrder.DeleteBtnVisible = true;
            grdServiceOrder.TriBtnLocation = new Point(669, 202);
            // Loads label strings from a separate assembly by name; Assembly.Load throws if that
            // assembly cannot be found, so the form cannot be built without it.
            labelResource = new System.Resources.ResourceManager("NORDABEX.UMS.FCL.Resource.ClientLabels", System.Reflection.Assembly.Load("NORDABEX.UMS.Shared.FCL.Resource"));
            ValidateCustomerForLocation = false;
            grpWorkOrders.Text = ResourceHolder.GetString("grpWorkOrders");
        }

        /// <summary>
        /// Disposes the component container that owns the group boxes, combos and other parts
        /// created with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control, adjusts the inherited base controls, then lays out the filter
        /// groups and the grid. Layout is suspended first and resumed at the end, so the many
        /// property changes lead to a single layout pass. This is also where ldpFrom is paired with
        /// ldpTo for a less-than-or-equal check, where txtSearch gets its digit-only key handler,
        /// and where the grid's add, edit, delete and row-change events are wired.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpWorkOrderDates = new FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ldpFrom = new FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.ldpTo = new FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.cboWorkOrderDates = new FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpWorkOrderCode = new FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.cboWorkOrderCode = new FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpWorkOrderToInclude = new FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.cboWorkOrderToInclude = new FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpSortOrder = new FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.cboSortOrder = new FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grdServiceOrder = new FWK.UI.DataGrid.NordabexDataGridTbg();
            this.btnComplete = new FWK.UI.Button.ImageButton();
            this.grdBaseEx = new FWK.UI.DataGrid.NordabexDataGridBaseEx(this.components);
            this.cboServiceOrderCategory = new FWK.UI.ComboBox.NordabexCombo(this.components);
            this.btnServiceOrdersLoad = new NORDABEX.UMS.FWK.UI.Button.ImageButton();
            this.grpServiceOrderCategory = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
            this.grpWorkOrders = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
            this.lblServiceOrderSearch = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(components);
            this.btnSearch = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.txtSearch = new NORDABEX.UMS.FWK.UI.TextBox.IntegerTextBox(components);
            this.grpAssignedTo = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
            this.cboAssignedTo = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(components);
            this.grpCreatedBy = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
            this.cboCreatedBy = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(components);
            this.chkInactiveCategories = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(components);
            this._externalHelpLinkControl = NORDABEX.UMS.Client.Common.Controls.Common.ExternalHelpLinkControl.CreateWinFormsControl(NORDABEX.UMS.Shared.Settings.RemoteSettingsManager.GetRemoteSettings()?.Zendesk?.ServiceOrdersUri);
            this.grpLimitDetails.SuspendLayout();
            this.grpSearchLocationCustomer.SuspendLayout();
            this.grpCodeFilters.SuspendLayout();
            this.grpSearchRoutes.SuspendLayout();
            this.grpSearchCycles.SuspendLayout();
            this.grpSearchCommunities.SuspendLayout();
            this.grpSearchBillGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpWorkOrderDates.SuspendLayout();
            this.grpWorkOrderCode.SuspendLayout();
            this.grpWorkOrderToInclude.SuspendLayout();
            this.grpSortOrder.SuspendLayout();
            this.grdServiceOrder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdBaseEx)).BeginInit();
            this.grpServiceOrderCategory.SuspendLayout();
            this.grpWorkOrders.SuspendLayout();
            this.grpAssignedTo.SuspendLayout();
            this.grpCreatedBy.SuspendLayout();
            this.SuspendLayout();
            this.rbgReportBar.CloseBtnVisible = true;
            this.rbgReportBar.ExportBtnVisible = true;
            this.rbgReportBar.Location = new System.Drawing.Point(622, 558);
            this.rbgReportBar.PreviewBtnVisible = true;
            this.rbgReportBar.PrintBtnVisible = true;
            this.btnSearchLocation.BackColor = System.Drawing.Color.Blue;
            this.btnSearchLocation.UseVisualStyleBackColor = false;
            this.btnSearchCustomer.BackColor = System.Drawing.Color.Blue;
            this.btnSearchCustomer.UseVisualStyleBackColor = false;
            this.grpCodeFilters.Location = new System.Drawing.Point(372, 145);
            this.grpCodeFilters.Size = new System.Drawing.Size(1, 1);
            this.lstCodeFilters.Size = new System.Drawing.Size(293, 95);
            this.btnSelectCycles.BackColor = System.Drawing.Color.Blue;
            this.btnSelectCycles.UseVisualStyleBackColor = false;
            this.btnSearchBillGroup.BackColor = System.Drawing.Color.Blue;
            this.btnSearchBillGroup.UseVisualStyleBackColor = false;
            this.btnClear.Location = new System.Drawing.Point(10, 558);
            this.pbrProcess.Location = new System.Drawing.Point(376, 557);
            this.ocgOKCancel.CancelBtnVisible = true;
            this.btnClose.Location = new System.Drawing.Point(863, 558);
            // 
            // grpWorkOrderDates
            // 
            this.grpWorkOrderDates.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpWorkOrderDates.Controls.Add(this.ldpFrom);
            this.grpWorkOrderDates.Controls.Add(this.cboWorkOrderDates);
            this.grpWorkOrderDates.Controls.Add(this.ldpTo);
            this.grpWorkOrderDates.Location = new System.Drawing.Point(368, 148);
            this.grpWorkOrderDates.Name = "grpWorkOrderDates";
            this.grpWorkOrderDates.Size = new System.Drawing.Size(288, 97);
            this.grpWorkOrderDates.TabIndex = 200;
            this.grpWorkOrderDates.TabStop = false;
            this.grpWorkOrderDates.Tag = "grpWorkOrderDates";
            this.grpWorkOrderDates.Text = "Work order dates";
            // 
            // ldpFrom
            // 
            this.ldpFrom.CompareWith = this.ldpTo;
            this.ldpFrom.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpFrom.DatePickerValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpFrom.LabelText = "From:";
            this.ldpFrom.Location = new System.Drawing.Point(10, 51);
            this.ldpFrom.Name = "ldpFrom";
            this.ldpFrom.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.Lessthanorequal;
            this.ldpFrom.Size = new System.Drawing.Size(90, 36);
            this.ldpFrom.TabIndex = 220;
            this.ldpFrom.Tag = "ldpDateRangeInitial";
            // 
            // ldpTo
            // 
            this.ldpTo.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpTo.DatePickerValue = new System.DateTime(2011, 1, 24, 14, 5, 42, 261);
            this.ldpTo.LabelText = "To:";
            this.ldpTo.Location = new System.Drawing.Point(110, 51);
            this.ldpTo.Name = "ldpTo";
            this.ldpTo.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterthanorEqual;
            this.ldpTo.Size = new System.Drawing.Size(90, 36);
            this.ldpTo.TabIndex = 230;
            this.ldpTo.Tag = "ldpDateRangeTo";
            // 
            // cboWorkOrderDates
            // 
            this.cboWorkOrderDates.AddBlankRow = false;
            this.cboWorkOrderDates.DescriptionMember = "";
            this.cboWorkOrderDates.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboWorkOrderDates.IsMandatory = false;
            this.cboWorkOrderDates.IsValid = true;
            this.cboWorkOrderDates.Location = new System.Drawing.Point(10, 20);
            this.cboWorkOrderDates.MessageKey = null;
            this.cboWorkOrderDates.Name = "cboWorkOrderDates";
            this.cboWorkOrderDates.ShowDescription = false;
            this.cboWorkOrderDates.Size = new System.Drawing.Size(257, 21);
            this.cboWorkOrderDates.TabIndex = 210;
            this.cboWorkOrderDates.ViewEnabled = false;
            // 
            // grpWorkOrderCode
            // 
            this.grpWorkOrderCode.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpWorkOrderCode.Controls.Add(this.cboWorkOrderCode);
            this.grpWorkOrderCode.Location = new System.Drawing.Point(665, 10);
            this.grpWorkOrderCode.Name = "grpWorkOrderCode";
            this.grpWorkOrderCode.Size = new System.Drawing.Size(272, 51);
            this.grpWorkOrderCode.TabIndex = 240;
            this.grpWorkOrderCode.TabStop = false;
            this.grpWorkOrderCode.Tag = "grpWorkOrderCode";
            this.grpWorkOrderCode.Text = "Work order code";
            // 
            // cboWorkOrderCode
            // 
            this.cboWorkOrderCode.AddBlankRow = false;
            this.cboWorkOrderCode.DescriptionMember = "";
            this.cboWorkOrderCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboWorkOrderCode.IsMandatory = false;
            this.cboWorkOrderCode.IsValid = true;
            this.cboWorkOrderCode.Location = new System.Drawing.Point(10, 20);
            this.cboWorkOrderCode.MessageKey = null;
            this.cboWorkOrderCode.Name = "cboWorkOrderCode";
            this.cboWorkOrderCode.ShowDescription = false;
            this.cboWorkOrderCode.Size = new System.Drawing.Size(248, 21);
            this.cboWorkOrderCode.TabIndex = 250;
            this.cboWorkOrderCode.ViewEnabled = false;
            // 
            // grpWorkOrderToInclude
            // 
            this.grpWorkOrderToInclude.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpWorkOrderToInclude.Controls.Add(this.cboWorkOrderToInclude);
            this.grpWorkOrderToInclude.Location = new System.Drawing.Point(368, 10);
            this.grpWorkOrderToInclude.Name = "grpWorkOrderToInclude";
            this.grpWorkOrderToInclude.Size = new System.Drawing.Size(288, 51);
            this.grpWorkOrderToInclude.TabIndex = 260;
            this.grpWorkOrderToInclude.TabStop = false;
            this.grpWorkOrderToInclude.Tag = "grpWorkOrdersToInclude";
            this.grpWorkOrderToInclude.Text = "Work orders to include";
            // 
            // cboWorkOrderToInclude
            // 
            this.cboWorkOrderToInclude.AddBlankRow = false;
            this.cboWorkOrderToInclude.DescriptionMember = "";
            this.cboWorkOrderToInclude.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboWorkOrderToInclude.IsMandatory = false;
            this.cboWorkOrderToInclude.IsValid = true;
            this.cboWorkOrderToInclude.Location = new System.Drawing.Point(10, 20);
            this.cboWorkOrderToInclude.MessageKey = null;
            this.cboWorkOrderToInclude.Name = "cboWorkOrderToInclude";
            this.cboWorkOrderToInclude.ShowDescription = false;
            this.cboWorkOrderToInclude.Size = new System.Drawing.Size(257, 21);
            this.cboWorkOrderToInclude.TabIndex = 270;
            this.cboWorkOrderToInclude.ViewEnabled = false;
            // 
            // grpSortOrder
            // 
            this.grpSortOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpSortOrder.Controls.Add(this.cboSortOrder);
            this.grpSortOrder.Location = new System.Drawing.Point(665, 67);
            this.grpSortOrder.Name = "grpSortOrder";
            this.grpSortOrder.Size = new System.Drawing.Size(273, 51);
            this.grpSortOrder.TabIndex = 280;
            this.grpSortOrder.TabStop = false;
            this.grpSortOrder.Tag = "grpSortOrder";
            this.grpSortOrder.Text = "Sort order";
            // 
            // cboSortOrder
            // 
            this.cboSortOrder.AddBlankRow = false;
            this.cboSortOrder.DescriptionMember = "";
            this.cboSortOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSortOrder.IsMandatory = false;
            this.cboSortOrder.IsValid = true;
            this.cboSortOrder.Location = new System.Drawing.Point(10, 20);
            this.cboSortOrder.MessageKey = null;
            this.cboSortOrder.Name = "cboSortOrder";
            this.cboSortOrder.ShowDescription = false;
            this.cboSortOrder.Size = new System.Drawing.Size(248, 21);
            this.cboSortOrder.TabIndex = 290;
            this.cboSortOrder.ViewEnabled = false;
            // 
            // grdServiceOrder
            // 
            this.grdServiceOrder.AddBtnTag = "NordabexAddBtn";
            this.grdServiceOrder.AddBtnText = "";
            this.grdServiceOrder.AddBtnVisible = false;
            this.grdServiceOrder.AllowNavigation = true;
            this.grdServiceOrder.Controls.Add(this.btnComplete);
            this.grdServiceOrder.DataMember = "";
            this.grdServiceOrder.DataSource = null;
            this.grdServiceOrder.DeleteBtnTag = "NordabexDeleteBtn";
            this.grdServiceOrder.DeleteBtnText = "";
            this.grdServiceOrder.DeleteBtnVisible = false;
            this.grdServiceOrder.DeleteDialogResult = System.Windows.Forms.DialogResult.None;
            this.grdServiceOrder.DeleteTitleID = 64;
            this.grdServiceOrder.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
            this.grdServiceOrder.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
            this.grdServiceOrder.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
            this.grdServiceOrder.EditBtnTag = "NordabexEditBtn";
            this.grdServiceOrder.EditBtnText = "";
            this.grdServiceOrder.EditBtnVisible = false;
            this.grdServiceOrder.EnableAddBtn = true;
            this.grdServiceOrder.EnableDeleteBtn = false;
            this.grdServiceOrder.EnableEditBtn = false;
            this.grdServiceOrder.EnableMultipleSelection = true;
            this.grdServiceOrder.FlatMode = false;
            this.grdServiceOrder.FormId = 185;
            this.grdServiceOrder.GridSize = new System.Drawing.Size(905, 200);
            this.grdServiceOrder.HeaderKey = null;
            this.grdServiceOrder.HeaderTextID = 0;
            this.grdServiceOrder.IsColumnResized = false;
            this.grdServiceOrder.Location = new System.Drawing.Point(10, 47);
            this.grdServiceOrder.MessageID = 362;
            this.grdServiceOrder.Name = "grdServiceOrder";
            this.grdServiceOrder.ParentElement = null;
            this.grdServiceOrder.Position = -1;
            this.grdServiceOrder.PrimaryKey = "WorkOrderID";
            this.grdServiceOrder.ReadOnly = true;
            this.grdServiceOrder.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.FullRow;
            this.grdServiceOrder.Size = new System.Drawing.Size(905, 232);
            this.grdServiceOrder.TabIndex = 1000;
            this.grdServiceOrder.TableName = "WorkOrder";
            this.grdServiceOrder.TriBtnLocation = new System.Drawing.Point(669, 202);
            this.grdServiceOrder.TriButtonAlignment = NORDABEX.UMS.FWK.UI.ButtonAlignment.Right;
            this.grdServiceOrder.WillNotifyStateChange = false;
            this.grdServiceOrder.AddClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.AddClickedHandler(this.grdServiceOrder_AddClick);
            this.grdServiceOrder.EditClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.EditClickedHandler(this.grdServiceOrder_EditClick);
            this.grdServiceOrder.DeleteClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.DeleteClickedHandler(this.grdServiceOrder_DeleteClick);
            this.grdServiceOrder.SelectedRowChanged += new NORDABEX.UMS.FWK.UI.DataGrid.SelectedRowChangedHandler(this.grdServiceOrder_SelectedRowChanged);
            // 
            // btnComplete
            // 
            this.btnComplete.ActivityForm = NORDABEX.UMS.FWK.UI.UMSActivity.WorkOrder;
            this.btnComplete.BackColor = System.Drawing.Color.Transparent;
            this.btnComplete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnComplete.FlatAppearance.BorderSize = 0;
            this.btnComplete.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnComplete.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnComplete.ForeColor = System.Drawing.Color.Black;
            this.btnComplete.Image = global::NORDABEX.UMS.Client.Presentation.Properties.Resources.script_64;
            this.btnComplete.Location = new System.Drawing.Point(775, 202);
            this.btnComplete.Name = "btnComplete";
            this.btnComplete.ParentElement = null;
            this.btnComplete.SelectNextWhenDisabled = true;
            this.btnComplete.Size = new System.Drawing.Size(25, 25);
            this.btnComplete.TabIndex = 3;
            this.btnComplete.Tag = "btnComplete";
            this.btnComplete.UseVisualStyleBackColor = false;
            this.btnComplete.Click += new System.EventHandler(this.btnComplete_Click);
            // 
            // grdBaseEx
            // 
            this.grdBaseEx.AlternatingBackColor = System.Drawing.SystemColors.ControlLight;
            this.grdBaseEx.DataMember = "";
            this.grdBaseEx.Location = new System.Drawing.Point(0, 0);
            this.grdBaseEx.Name = "grdBaseEx";
            this.grdBaseEx.ParentElement = null;
            this.grdBaseEx.PrimaryKey = "WorkOrderID";
            this.grdBaseEx.Size = new System.Drawing.Size(905, 240);
            this.grdBaseEx.TabIndex = 2;
            // 
            // cboServiceOrderCategory
            // 
            this.cboServiceOrderCategory.AddBlankRow = true;
            this.cboServiceOrderCategory.BackColor = System.Drawing.SystemColors.Window;
            this.cboServiceOrderCategory.DescriptionMember = "";
            this.cboServiceOrderCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboServiceOrderCategory.IsMandatory = false;
            this.cboServiceOrderCategory.IsValid = true;
            this.cboServiceOrderCategory.ItemHeight = 13;
            this.cboServiceOrderCategory.Location = new System.Drawing.Point(7, 19);
            this.cboServiceOrderCategory.MessageKey = null;
            this.cboServiceOrderCategory.Name = "cboServiceOrderCategory";
            this.cboServiceOrderCategory.ShowDescription = false;
            this.cboServiceOrderCategory.Size = new System.Drawing.Size(257, 21);
            this.cboServiceOrderCategory.TabIndex = 1;
            this.cboServiceOrderCategory.ViewEnabled = false;
            // 
            // btnServiceOrdersLoad
            // 
            this.btnServiceOrdersLoad.BackColor = System.Drawing.Color.Transparent;
            this.btnServiceOrdersLoad.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnServiceOrdersLoad.FlatAppearance.BorderSize = 0;
            this.btnServiceOrdersLoad.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnServiceOrdersLoad.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnServiceOrdersLoad.ForeColor = System.Drawing.Color.Yellow;
            this.btnServiceOrdersLoad.Image = global::NORDABEX.UMS.Client.Properties.Resources.reload_64;
            this.btnServiceOrdersLoad.Location = new System.Drawing.Point(907, 232);
            this.btnServiceOrdersLoad.Name = "btnServiceOrdersLoad";
            this.btnServiceOrdersLoad.ParentElement = null;
            this.btnServiceOrdersLoad.SelectNextWhenDisabled = true;
            this.btnServiceOrdersLoad.Size = new System.Drawing.Size(30, 30);
            this.btnServiceOrdersLoad.TabIndex = 10002;
            this.btnServiceOrdersLoad.Tag = "btnReLoad";
            this.btnServiceOrdersLoad.UseVisualStyleBackColor = false;
            this.btnServiceOrdersLoad.Click += new System.EventHandler(this.btnServiceOrdersLoad_Click);
            // 
            // grpServiceOrderCategory
            // 
            this.grpServiceOrderCategory.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpServiceOrderCategory.Controls.Add(this.cboServiceOrderCategory);
            this.grpServiceOrderCategory.Location = new System.Drawing.Point(368, 91);
            this.grpServiceOrderCategory.Name = "grpServiceOrderCategory";
            this.grpServiceOrderCategory.Size = new System.Drawing.Size(288, 51);
            this.grpServiceOrderCategory.TabIndex = 10003;
            this.grpServiceOrderCategory.TabStop = false;
            this.grpServiceOrderCategory.Tag = "grpServiceOrderCategory";
            this.grpServiceOrderCategory.Text = "Service order category";
            // 
            // grpWorkOrders
            // 
            this.grpWorkOrders.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpWorkOrders.Controls.Add(this.lblServiceOrderSearch);
            this.grpWorkOrders.Controls.Add(this.btnSearch);
            this.grpWorkOrders.Controls.Add(this.txtSearch);
            this.grpWorkOrders.Controls.Add(this.grdServiceOrder);
            this.grpWorkOrders.IsLabelFromResource = false;
            this.grpWorkOrders.Location = new System.Drawing.Point(10, 259);
            this.grpWorkOrders.Name = "grpWorkOrders";
            this.grpWorkOrders.Size = new System.Drawing.Size(927, 293);
            this.grpWorkOrders.TabIndex = 10004;
            this.grpWorkOrders.TabStop = false;
            this.grpWorkOrders.Tag = "grpWorkOrders";
            // 
            // lblServiceOrderSearch
            // 
            this.lblServiceOrderSearch.IsLabelFromResource = true;
            this.lblServiceOrderSearch.Location = new System.Drawing.Point(17, 24);
            this.lblServiceOrderSearch.Name = "lblServiceOrderSearch";
            this.lblServiceOrderSearch.Size = new System.Drawing.Size(92, 13);
            this.lblServiceOrderSearch.TabIndex = 1003;
            this.lblServiceOrderSearch.Text = "Service Order No:";
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(223, 19);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.ParentElement = null;
            this.btnSearch.Size = new System.Drawing.Size(75, 23);
            this.btnSearch.TabIndex = 1002;
            this.btnSearch.Text = "Search";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.SearchClick);
            // 
            // txtSearch
            // 
            this.txtSearch.AllowLeadingZero = false;
            this.txtSearch.AllowNegative = true;
            this.txtSearch.compareValidation = false;
            this.txtSearch.ControlToCompare = null;
            this.txtSearch.Location = new System.Drawing.Point(115, 21);
            this.txtSearch.MaximumValue = long.MaxValue;
            this.txtSearch.MinimumValue = long.MinValue;
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(100, 20);
            this.txtSearch.TabIndex = 1001;
            this.txtSearch.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtSearch.ValueToCompare = null;
            this.txtSearch.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSearch_KeyPress);
            // 
            // grpAssignedTo
            // 
            this.grpAssignedTo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpAssignedTo.Controls.Add(this.cboAssignedTo);
            this.grpAssignedTo.Location = new System.Drawing.Point(665, 124);
            this.grpAssignedTo.Name = "grpAssignedTo";
            this.grpAssignedTo.Size = new System.Drawing.Size(273, 51);
            this.grpAssignedTo.TabIndex = 10005;
            this.grpAssignedTo.TabStop = false;
            this.grpAssignedTo.Tag = "grpAssignedTo";
            this.grpAssignedTo.Text = "Assigned to";
            // 
            // cboAssignedTo
            // 
            this.cboAssignedTo.AddBlankRow = false;
            this.cboAssignedTo.DescriptionMember = "";
            this.cboAssignedTo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAssignedTo.IsMandatory = false;
            this.cboAssignedTo.IsValid = true;
            this.cboAssignedTo.Location = new System.Drawing.Point(10, 20);
            this.cboAssignedTo.MessageKey = null;
            this.cboAssignedTo.Name = "cboAssignedTo";
            this.cboAssignedTo.ShowDescription = false;
            this.cboAssignedTo.Size = new System.Drawing.Size(248, 21);
            this.cboAssignedTo.TabIndex = 290;
            this.cboAssignedTo.ViewEnabled = false;
            // 
            // grpCreatedBy
            // 
            this.grpCreatedBy.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpCreatedBy.Controls.Add(this.cboCreatedBy);
            this.grpCreatedBy.Location = new System.Drawing.Point(664, 181);
            this.grpCreatedBy.Name = "grpCreatedBy";
            this.grpCreatedBy.Size = new System.Drawing.Size(273, 51);
            this.grpCreatedBy.TabIndex = 10006;
            this.grpCreatedBy.TabStop = false;
            this.grpCreatedBy.Tag = "grpCreatedBy";
            this.grpCreatedBy.Text = "Created by";
            // 
            // cboCreatedBy
            // 
            this.cboCreatedBy.AddBlankRow = false;
            this.cboCreatedBy.DescriptionMember = "";
            this.cboCreatedBy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCreatedBy.FormattingEnabled = true;
            this.cboCreatedBy.IsMandatory = false;
            this.cboCreatedBy.IsValid = true;
            this.cboCreatedBy.Location = new System.Drawing.Point(10, 20);
            this.cboCreatedBy.MessageKey = null;
            this.cboCreatedBy.Name = "cboCreatedBy";
            this.cboCreatedBy.ShowDescription = false;
            this.cboCreatedBy.Size = new System.Drawing.Size(248, 21);
            this.cboCreatedBy.TabIndex = 0;
            this.cboCreatedBy.ViewEnabled = false;
            // 
            // chkInactiveCategories
            // 
            this.chkInactiveCategories.AutoSize = true;
            this.chkInactiveCategories.Checked = true;
            this.chkInactiveCategories.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkInactiveCategories.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkInactiveCategories.Location = new System.Drawing.Point(368, 67);
            this.chkInactiveCategories.Name = "chkInactiveCategories";
            this.chkInactiveCategories.Size = new System.Drawing.Size(161, 18);
            this.chkInactiveCategories.TabIndex = 270;
            this.chkInactiveCategories.Tag = "chkInactiveCategories";
            this.chkInactiveCategories.Text = "Include Inactive Categories";
            this.chkInactiveCategories.UseVisualStyleBackColor = true;
            this.chkInactiveCategories.CheckedChanged += new System.EventHandler(this.chkInactiveCategories_CheckedChanged);
            // 
            // _externalHelpLinkControl
            // 
            this._externalHelpLinkControl.Location = new System.Drawing.Point(10, 558);
            // 
            // ServiceControlPanel
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(950, 594);
            this.Controls.Add(this.chkInactiveCategories);
            this.Controls.Add(this.grpCreatedBy);
            this.Controls.Add(this.grpAssignedTo);
            this.Controls.Add(this.grpServiceOrderCategory);
            this.Controls.Add(this.grpSortOrder);
            this.Controls.Add(this.grpWorkOrderToInclude);
            this.Controls.Add(this.grpWorkOrderCode);
            this.Controls.Add(this.grpWorkOrderDates);
            this.Controls.Add(this.btnServiceOrdersLoad);
            this.Controls.Add(this.grpWorkOrders);
            this.Controls.Add(this._externalHelpLinkControl);
            this.Name = "ServiceControlPanel";
            this.Tag = "ServiceControlPanel";
            this.Text = "Service Order Control Panel";
            this.Controls.SetChildIndex(this.grpWorkOrders, 0);
            this.Controls.SetChildIndex(this.btnServiceOrdersLoad, 0);
            this.Controls.SetChildIndex(this.grpWorkOrderDates, 0);
            this.Controls.SetChildIndex(this.grpWorkOrderCode, 0);
            this.Controls.SetChildIndex(this.grpWorkOrderToInclude, 0);
            this.Controls.SetChildIndex(this.grpSortOrder, 0);
            this.Controls.SetChildIndex(this.grpServiceOrderCategory, 0);
            this.Controls.SetChildIndex(this.grpAssignedTo, 0);
            this.Controls.SetChildIndex(this.grpCreatedBy, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.rbgReportBar, 0);
            this.Controls.SetChildIndex(this.btnClear, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.Controls.SetChildIndex(this.chkInactiveCategories, 0);
            this.Controls.SetChildIndex(this._externalHelpLinkControl, 0);
            this.grpLimitDetails.ResumeLayout(false);
            this.grpSearchLocationCustomer.ResumeLayout(false);
            this.grpCodeFilters.ResumeLayout(false);
            this.grpSearchRoutes.ResumeLayout(false);
            this.grpSearchCycles.ResumeLayout(false);
            this.grpSearchCommunities.ResumeLayout(false);
            this.grpSearchBillGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpWorkOrderDates.ResumeLayout(false);
            this.grpWorkOrderCode.ResumeLayout(false);
            this.grpWorkOrderToInclude.ResumeLayout(false);
            this.grpSortOrder.ResumeLayout(false);
            this.grdServiceOrder.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdBaseEx)).EndInit();
            this.grpServiceOrderCategory.ResumeLayout(false);
            this.grpWorkOrders.ResumeLayout(false);
            this.grpWorkOrders.PerformLayout();
            this.grpAssignedTo.ResumeLayout(false);
            this.grpCreatedBy.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Fills every filter combo from server calls and picks the work-order client. If any call
        /// throws, it shows the message and returns false, and the combos after the failing step
        /// stay unbound.
        /// </summary>
        public override bool PreLoadData()
        {
            bool blReturnVal = true;
            try
            {
                // Base limit groups are filled from the company's prepopulated limit options
                // before this form's own lists.
                PreloadBaseLimitData(WcfFactoryController.Invoke((ICommonUtils c) => c.PrePopulateLimitOptions(NORDABEXInit.CompanyID)));

                // One call returns the sort, code, date-type and category lists as named tables of
                // a single DataSet.
                DataSet dsRetPrepopulate = WcfFactoryController.Invoke((IReport r) => r.WorkOrdersListPrepopulate(NORDABEXInit.CompanyID));

                // Puts a work-order-number sort choice at the top; CONST_VAL holds the sort
                // expression that GetOrderBy later copies into the sort table.
                DataRow dr = dsRetPrepopulate.Tables["SortOrder"].NewRow();
                dr["CONST_NAME"] = "Service Order No.";
                dr["CONST_VAL"] = "tblWorkOrder.WorkOrderNo";
                dr["SORT_ORDER"] = "0";
                dsRetPrepopulate.Tables["SortOrder"].Rows.InsertAt(dr, 0);

                // Inserted at index 5, counted after the row above has already gone in at index 0,
                // so it sits sixth in the list.
                DataRow drAssignTo = dsRetPrepopulate.Tables["SortOrder"].NewRow();
                drAssignTo["CONST_NAME"] = "Assigned To";
                drAssignTo["CONST_VAL"] = "tblWOAssignTo.UserNameFirst + ' ' + tblWOAssignTo.UserMI + ' ' + tblWOAssignTo.UserNameLast";
                drAssignTo["SORT_ORDER"] = "5";
                dsRetPrepopulate.Tables["SortOrder"].Rows.InsertAt(drAssignTo, 5);

                cboSortOrder.DataSource = dsRetPrepopulate.Tables["SortOrder"];
                // ToUpper gives "CONST_NAME" and "CONST_VAL", the column names used by the rows
                // added above.
                cboSortOrder.DisplayMember = "const_name".ToUpper();
                cboSortOrder.ValueMember = "const_val".ToUpper();

                // Puts an "All" row with ID -1 first; -1 is the value PrepareReport and
                // PopulateWorkOrders test to leave the code filter out.
                DataRow drWorkOrderCode = dsRetPrepopulate.Tables["WorkOrderCode"].NewRow();
                drWorkOrderCode["WorkOrderCodeID"] = -1;
                drWorkOrderCode["WorkOrderCode"] = labelResource.GetString("chkAll1");
                dsRetPrepopulate.Tables["WorkOrderCode"].Rows.InsertAt(drWorkOrderCode, 0);
                cboWorkOrderCode.DataSource = dsRetPrepopulate.Tables["WorkOrderCode"];
                cboWorkOrderCode.ValueMember = "WorkOrderCodeID";
                cboWorkOrderCode.DisplayMember = "WorkOrderCodeDesc";

                // Combo index order matters here, because GetDates maps indexes 0, 1 and 2 to
                // issued, completed and scheduled dates.
                cboWorkOrderDates.DataSource = dsRetPrepopulate.Tables["WrkOrd_Dates"];
                cboWorkOrderDates.ValueMember = "const_val".ToUpper();
                cboWorkOrderDates.DisplayMember = "const_name".ToUpper();

                // The category combo has AddBlankRow set, and chkInactiveCategories later filters
                // this table's default view on IsActive.
                cboServiceOrderCategory.Bind(dsRetPrepopulate.Tables["tblWorkOrderType"], "WorkOrderType", "WorkOrderTypeID");

                // Status list gets an "All" row with ID -1 at index 0, so picking it sends no
                // status table.
                dtbServiceOrderStatus = WcfFactoryController.Invoke((IWorkOrder w) => w.ListServiceOrderStatus());
                var dr1 = dtbServiceOrderStatus.NewRow();

                dr1["ID"] = -1;
                dr1["Status"] = "All";

                dtbServiceOrderStatus.Rows.InsertAt(dr1, 0);

                cboWorkOrderToInclude.DataSource = dtbServiceOrderStatus;
                cboWorkOrderToInclude.ValueMember = "ID".ToUpper();
                cboWorkOrderToInclude.DisplayMember = "Status".ToUpper();
                // Assigned-to choices come from a second prepopulate call; a row with AssignedToID
                // -1 and an empty code is placed first as the no-filter choice.
                var griddsPrepopulate = WcfFactoryController.Invoke((IWorkOrder w) => w.WorkOrderPrepopulate(CompanyID));
                var wrkOrdAssignTo = griddsPrepopulate.Tables["AssignedTo"];
                DataRow drde = wrkOrdAssignTo.NewRow();
                drde["AssignedToID"] = -1;
                drde["WorkOrderAssignmentCode"] = "";

                wrkOrdAssignTo.Rows.InsertAt(drde, 0);
                cboAssignedTo.Bind(wrkOrdAssignTo, "AssignName", "AssignedToID");

                // The provider is looked up by company, then the matching client comes from the
                // ServiceOrderClientManager singleton; add, edit and complete all need both.
                woProvider = WcfFactoryController.Invoke((IWorkOrderService w) => w.GetActiveProviderForCompany(AccessManager.CompanyID));

                woClient = ServiceOrderClientManager.Instance.GetProvider(woProvider);

                PopulateCreatedBy();
            }
            catch (FacadeException ex)
            {
                // Server facade errors show their own message text, while other exceptions are
                // worded through CustomMessage.
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                blReturnVal = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                blReturnVal = false;
            }
            return blReturnVal;
        }

        /// <summary>
        /// Sorts users by full name through the default view and binds a copy made with ToTable, so
        /// the combo shows rows in sorted order; AddBlankRow adds a no-user choice.
        /// </summary>
        private void PopulateCreatedBy()
        {
            var dt = WcfFactoryController.Invoke((IAdministration a) => a.ListUsers(NORDABEXInit.UserIDNo));

            dt.DefaultView.Sort = "UserFullName";
            cboCreatedBy.AddBlankRow = true;
            cboCreatedBy.Bind(dt.DefaultView.ToTable(), "UserFullName", "UserIDNo");
        }

        /// <summary>
        /// Builds the empty filter tables. Their table and column names become element names in the
        /// XML of the DataSet sent to the server, so renaming them changes what the server
        /// receives.
        /// </summary>
        private void CreateTables()
        {
            this.dtbSortOrder = new DataTable("SortBy");
            this.dtbSortOrder.Columns.Add("OrderBy", typeof(string));
            this.dtbSortOrder.Columns.Add("OrderByDisplay", typeof(string));

            this.dtbWorkOrder = new DataTable("tblWorkOrder");
            this.dtbWorkOrder.Columns.Add("DateIssuedFrom", typeof(System.DateTime));
            this.dtbWorkOrder.Columns.Add("DateIssuedThrough", typeof(System.DateTime));
            this.dtbWorkOrder.Columns.Add("DateScheduledFrom", typeof(System.DateTime));
            this.dtbWorkOrder.Columns.Add("DateScheduledThrough", typeof(System.DateTime));
            this.dtbWorkOrder.Columns.Add("DateCompleteFrom", typeof(System.DateTime));
            this.dtbWorkOrder.Columns.Add("DateCompleteThrough", typeof(System.DateTime));
            this.dtbServiceOrderStatus = new DataTable("tblServiceOrderStatus");
            this.dtbServiceOrderStatus.Columns.Add("ID", typeof(int));
            this.dtbWorkOrderCode = new DataTable("tblWorkOrderCode");
            this.dtbWorkOrderCode.Columns.Add("WorkOrderCodeID", typeof(Int32));
            this.dtbWorkOrderCode.Columns.Add("WorkOrderCode", typeof(string));
            this.dtbWorkOrderCategory = new DataTable("tblWorkOrderType");
            this.dtbWorkOrderCategory.Columns.Add("WorkOrderTypeID", typeof(Int32));
            this.dtbWorkOrderCategory.Columns.Add("WorkOrderType", typeof(string));
            this.dtbWorkOrderCategory.Columns.Add("IsActive", typeof(bool));
            dtbAssignedTo = new DataTable("tblWOAssignTo");
            dtbAssignedTo.Columns.Add("UserIDNo", typeof(int));
            dtbCreatedBy = new DataTable("tblUser");
            dtbCreatedBy.Columns.Add("UserIDNo", typeof(int));
        }

        /// <summary>
        /// Clearing first keeps exactly one row, however many times the list or report is rebuilt.
        /// </summary>
        private void GetWorkOrderCode()
        {
            dtbWorkOrderCode.Clear();
            DataRow dr = this.dtbWorkOrderCode.NewRow();
            dr["WorkOrderCodeID"] = this.cboWorkOrderCode.SelectedValue;
            dr["WorkOrderCode"] = this.cboWorkOrderCode.Text;
            this.dtbWorkOrderCode.Rows.Add(dr);
        }

        /// <summary>
        /// Stores the selected assignee ID, including -1 for the blank choice; callers add the
        /// table only when the value isn't -1.
        /// </summary>
        private void GetAssignedTo()
        {
            dtbAssignedTo.Clear();
            DataRow dr = dtbAssignedTo.NewRow();
            dr["UserIDNo"] = cboAssignedTo.SelectedValue;
            dtbAssignedTo.Rows.Add(dr);
        }

        /// <summary>
        /// Called only when a status other than All is chosen; the table then carries that single
        /// ID.
        /// </summary>
        private void GetWorkOrdersToInclude()
        {
            dtbServiceOrderStatus.Clear();
            DataRow dr = this.dtbServiceOrderStatus.NewRow();
            dr["ID"] = this.cboWorkOrderToInclude.SelectedValue;
            this.dtbServiceOrderStatus.Rows.Add(dr);
        }

        /// <summary>
        /// Index 0, 1 and 2 fill the issued, completed and scheduled pairs. Any other index, such
        /// as -1 with nothing selected, adds no row, so an empty table is sent. For example, index
        /// 2 with both pickers on today fills only DateScheduledFrom and DateScheduledThrough, and
        /// the other four columns stay DBNull.
        /// </summary>
        private void GetDates()
        {
            dtbWorkOrder.Clear();
            DataRow dr = this.dtbWorkOrder.NewRow();
            if(cboWorkOrderDates.SelectedIndex.ToString() == "0")
            {
                dr["DateIssuedFrom"] = ldpFrom.DatePickerValue;
                dr["DateIssuedThrough"] = ldpTo.DatePickerValue;
                this.dtbWorkOrder.Rows.Add(dr);
            }
            if (cboWorkOrderDates.SelectedIndex.ToString() == "1")
            {
                dr["DateCompleteFrom"] = ldpFrom.DatePickerValue;
                dr["DateCompleteThrough"] = ldpTo.DatePickerValue;
                this.dtbWorkOrder.Rows.Add(dr);
            }
            if (cboWorkOrderDates.SelectedIndex.ToString() == "2")
            {
                dr["DateScheduledFrom"] = ldpFrom.DatePickerValue;
                dr["DateScheduledThrough"] = ldpTo.DatePickerValue;
                this.dtbWorkOrder.Rows.Add(dr);
            }

        }

        /// <summary>
        /// Leaves the table empty when no user or -1 is selected. The cast to int requires
        /// SelectedValue to be a boxed int.
        /// </summary>
        private void GetCreatedBy()
        {
            dtbCreatedBy.Clear();

            if ((cboCreatedBy.SelectedValue == null) || (((int)cboCreatedBy.SelectedValue) == -1))
            {
                return;
            }

            DataRow dr = dtbCreatedBy.NewRow();
            dr["UserIDNo"] = cboCreatedBy.SelectedValue;
            dtbCreatedBy.Rows.Add(dr);
        }

        /// <summary>
        /// Copies the sort combo's value (the sort expression) and its display text into the
        /// one-row sort table.
        /// </summary>
        private void GetOrderBy()
        {
            dtbSortOrder.Clear();
            DataRow dr = this.dtbSortOrder.NewRow();
            dr["OrderBy"] = this.cboSortOrder.SelectedValue;
            dr["OrderByDisplay"] = this.cboSortOrder.Text;
            this.dtbSortOrder.Rows.Add(dr);
        }

        /// <summary>
        /// Order matters: CreateTables must run before ApplyServiceOrdersGridStyle and
        /// PopulateWorkOrders, because the Get* helpers write into those tables. Both pickers start
        /// on today, so the first load uses a one-day range.
        /// </summary>
        public override void FormLoad()
        {
            this.ReportID = "7";
            AssignControlActivities();
            // btnComplete lives inside the grid's control collection, so it is brought above the
            // grid and kept disabled until grdServiceOrder_SelectedRowChanged sees an open row.
            btnComplete.BringToFront();           
            btnComplete.EnableControl(false);
            btnComplete.Text = ResourceHolder.GetString("btnComplete");
            this.ldpFrom.DatePickerValue = System.DateTime.Today;
            this.ldpTo.DatePickerValue = System.DateTime.Today;
            CreateTables();
            ApplyServiceOrdersGridStyle();
            PopulateWorkOrders();
        }

        /// <summary>
        /// Copies the category ID and text; a blank category gives no -1, so whether this table is
        /// sent depends on the blank row's value.
        /// </summary>
        private void GetWorkOrderCategory()
        {
            dtbWorkOrderCategory.Clear();
            var dr = this.dtbWorkOrderCategory.NewRow();
            dr["WorkOrderTypeID"] = this.cboServiceOrderCategory.SelectedValue;
            dr["WorkOrderType"] = this.cboServiceOrderCategory.Text;
            this.dtbWorkOrderCategory.Rows.Add(dr);
        }

        /// <summary>
        /// Builds the same filter DataSet as PopulateWorkOrders, but from GetLimitOptions without
        /// the true argument. It then asks the server for the report data, passing that DataSet's
        /// XML with the report and query IDs.
        /// </summary>
        protected override bool PrepareReport()
        {
            PrepareReportDocumentName(r => r.GetReportDocumentName(int.Parse(ReportID), NORDABEXInit.CompanyID, 0));
            GetOrderBy();
            GetWorkOrderCode();
            GetDates();
            GetAssignedTo();
            GetWorkOrderCategory();
            GetCreatedBy();
            // The status table is filled only when a status other than All is chosen, matching the
            // test that adds it below.
            if (cboWorkOrderToInclude.SelectedValue.ToString() != "-1")
            {
                GetWorkOrdersToInclude();
            }

            var dtsBaseSource = GetLimitOptions();
            // The sort and date tables are always added, even when the date table has no row.
            dtsBaseSource.Tables.Add(dtbSortOrder);
            dtsBaseSource.Tables.Add(dtbWorkOrder);
            // Each optional filter table is added only when its combo value as text isn't "-1".
            if (cboWorkOrderCode.SelectedValue.ToString() != "-1")
            {
                dtsBaseSource.Tables.Add(dtbWorkOrderCode);
            }
            if (cboServiceOrderCategory.SelectedValue.ToString() != "-1")
            {
                dtsBaseSource.Tables.Add(dtbWorkOrderCategory);
            }
            if (cboWorkOrderToInclude.SelectedValue.ToString() != "-1")
            {
                dtsBaseSource.Tables.Add(dtbServiceOrderStatus);
            }
            if (cboAssignedTo.SelectedValue.ToString() != "-1")
            {
                dtsBaseSource.Tables.Add(dtbAssignedTo);
            }
            if (cboCreatedBy.SelectedValue.ToString() != "-1")
            {
                dtsBaseSource.Tables.Add(dtbCreatedBy);
            }
            // The base form receives the full filter set before the report data is requested.
            SetDataSource(dtsBaseSource);

            PrepareReportData(r => r.GetReportData(int.Parse(ReportID), NORDABEXInit.CompanyID, dtsBaseSource.GetXml(), Utilities.ReportQueryID));

            return true;
        }

        /// <summary>
        /// Sets the report's prmFromDate and prmToDate to the two picker values. When Find returns
        /// null for a name, that parameter is skipped.
        /// </summary>
        protected override void SetParams()
        {
            CrystalDecisions.Shared.ParameterField crptParam = Report.ParameterFields.Find("prmFromDate", null);
            if (crptParam != null)
            {
                crptParam.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                objDiscerete.Value = ldpFrom.DatePickerValue;
                crptParam.CurrentValues.Add(objDiscerete);
            }
            crptParam = null;

            crptParam = Report.ParameterFields.Find("prmToDate", null);
            if (crptParam != null)
            {
                crptParam.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                objDiscerete.Value = ldpTo.DatePickerValue;
                crptParam.CurrentValues.Add(objDiscerete);
            }
        }

        /// <summary>
        /// Renames the bound table so GetDeleteXML writes the selected rows under "WorkOrders",
        /// sends them to DeleteWorkOrder, then reloads. A facade error also reloads the grid so it
        /// matches the server, while other errors only show a message.
        /// </summary>
        private void grdServiceOrder_DeleteClick()
        {
            try
            {
                ((DataTable)grdServiceOrder.DataSource).TableName = "WorkOrders";
                var strDeleteXML = grdServiceOrder.GetDeleteXML();
                
                WcfFactoryController.Invoke((IWorkOrder w) => w.DeleteWorkOrder(strDeleteXML));

                PopulateWorkOrders();
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text,MessageBoxButtons.OK, MessageBoxIcon.Error);
                PopulateWorkOrders();
            }
            catch (SDKException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.ActionOccurred), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// EditRow returns the selected row as a table, and nothing happens when none is selected.
        /// GetAccountInfo calls EditRow again to read the location and account; the provider's edit
        /// dialog then opens for the current row, and the list is reloaded afterwards.
        /// </summary>
        private void grdServiceOrder_EditClick()
        {
            try
            {
                DataTable dtbWorkOrder = grdServiceOrder.EditRow();
                if (dtbWorkOrder == null || dtbWorkOrder.Rows.Count == 0)
                {
                    return;
                }
                var accountInfo = GetAccountInfo();
                woClient.EditServiceOrder(this, woProvider, accountInfo, grdServiceOrder.CurrentRow);

                PopulateWorkOrders();
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (SDKException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the provider's add dialog with an account that carries only the company, then
        /// reloads whatever the current filters select.
        /// </summary>
        private void grdServiceOrder_AddClick()
        {
            try
            {
                var accountInfo = GetEmptyAccountInfo();
                woClient.AddServiceOrder(this, woProvider, accountInfo);

                PopulateWorkOrders();
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (SDKException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Uses the same edit call as the edit button; grdServiceOrder_SelectedRowChanged enables
        /// this button only for rows whose IsOpen is true.
        /// </summary>
        private void btnComplete_Click(object sender, EventArgs e)
        {
            try
            {
                var accountInfo = GetAccountInfo();
                woClient.EditServiceOrder(this, woProvider, accountInfo, grdServiceOrder.CurrentRow);

                PopulateWorkOrders();
            }
            catch (SDKException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {  
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Asks the server whether the selected row's primary key still exists in the grid's table
        /// before opening the edit dialog, and shows a resource message otherwise.
        /// </summary>
        private void OpenCompleteWorkOrder(bool isCompleted)
        {
            DataTable dtbCompleteWorkOrder = grdServiceOrder.EditRow();
            dtbCompleteWorkOrder.TableName = grdServiceOrder.TableName;

            DataSet dsComplete = new DataSet();
            dsComplete.Tables.Add(dtbCompleteWorkOrder);

            bool bReturn = WcfFactoryController.Invoke((ICommonUtils c) => c.IsRecordExist(grdServiceOrder.TableName, grdServiceOrder.PrimaryKey, dsComplete.GetXml()));
            var accountInfo = GetAccountInfo();
            if (bReturn)
            {
                woClient.EditServiceOrder(this, woProvider, accountInfo, grdServiceOrder.CurrentRow);
            }
            else
            {
                MessageBox.Show(this, ResourceHolder.GetMessage("408"), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The table style maps to "WorkOrders", the name PopulateWorkOrders gives every result
        /// table, so the column layout applies only to tables with that name. Any existing styles
        /// are cleared first so that the style is not added twice.
        /// </summary>
        private void ApplyServiceOrdersGridStyle()
        {
            if (grdServiceOrder.TableStyles.Contains("WorkOrders"))
            {
                grdServiceOrder.TableStyles.Clear();
            }
            var ts = new DataGridTableStyle();
            ts.RowHeadersVisible = false;
            ts.MappingName = "WorkOrders";
            DataGridColumnStyle textCol1 = new DataGridStringColumn()
            {
                MappingName = "WorkOrderNo",
                HeaderText = "",
                Width = 104
            };
            ts.GridColumnStyles.Add(textCol1);
            DataGridColumnStyle textCol2 = new DataGridStringColumn()
            {
                MappingName = "Status",
                HeaderText = "",
                Width = 81
            };
            ts.GridColumnStyles.Add(textCol2);
            DataGridColumnStyle textCol3 = new DataGridStringColumn()
            {
                MappingName = "AccountNo",
                HeaderText = "",
                Width = 100,
                NullText = ""
            };
            ts.GridColumnStyles.Add(textCol3);
            DataGridColumnStyle textCol4 = new DataGridStringColumn()
            {
                MappingName = "LocationNo",
                HeaderText = "",
                Width = 100,
            };
            ts.GridColumnStyles.Add(textCol4);
            DataGridColumnStyle textCol5 = new DataGridStringColumn()
            {
                MappingName = "LocationAddress",
                HeaderText = "",
                Width = 150,
            };
            ts.GridColumnStyles.Add(textCol5);
            // Date columns show date and time using the current culture's short date pattern, a
            // space, and its short time pattern.
            DataGridColumnStyle dtmCol1 = new DataGridDateTimeColumn()
            {
                Format = System.Windows.Forms.DateTimePickerFormat.Custom,
                CustomFormat = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern + " " + System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern,
                MappingName = "DateIssued",
                HeaderText = "",
                Width = 120
            };
            ts.GridColumnStyles.Add(dtmCol1); 
            DataGridColumnStyle textCol6 = new DataGridStringColumn()
            {
                MappingName = "AssignedTo",
                HeaderText = "",
                Width = 120,
                NullText = string.Empty
            };
            ts.GridColumnStyles.Add(textCol6);
            DataGridColumnStyle dtmCol2 = new DataGridDateTimeColumn()
            {
                Format = System.Windows.Forms.DateTimePickerFormat.Time,
                MappingName = "IssueTime",
                HeaderText = "",
                Width = 0
            };
            DataGridColumnStyle dtmCol3 = new DataGridDateTimeColumn()
            {
                Format = System.Windows.Forms.DateTimePickerFormat.Custom,
                CustomFormat = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern + " " + System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern,
                MappingName = "DateScheduled",
                HeaderText = "",
                Width = 120
            };
            ts.GridColumnStyles.Add(dtmCol3);
            DataGridColumnStyle dtmCol4 = new DataGridDateTimeColumn()
            {
                Format = System.Windows.Forms.DateTimePickerFormat.Time,
                MappingName = "ProcessTime",
                HeaderText = "",
                Width = 0
            };
            DataGridColumnStyle textCol7 = new DataGridStringColumn()
            {
                MappingName = "WorkOrderType",
                HeaderText = "",
                NullText = "",
                Width = 120
            };
            ts.GridColumnStyles.Add(textCol7);
            DataGridColumnStyle textCol8 = new DataGridStringColumn()
            {
                MappingName = "AssignedBy",
                HeaderText = "",
                NullText = "",
                Width = 120
            };
            ts.GridColumnStyles.Add(textCol8);

            DataGridColumnStyle intCol1 = new DataGridIntegerColumn()
            {
                MappingName = "WorkOrderID",
                Width = 0
            };
            DataGridColumnStyle intCol2 = new DataGridIntegerColumn()
            {
                MappingName = "UserAltered",
                Width = 0
            };

            // Binds a table built from the style right away, so the grid shows its columns before
            // the first server load.
            grdServiceOrder.TableStyles.Add(ts);

            DataTable grdBaseEx = grdServiceOrder.BuildDataSourceFromGridStyle(ts);

            grdServiceOrder.DataSource = grdBaseEx;
        }

        /// <summary>
        /// Reloads only when base validation passes and From is not after To; a reversed range
        /// leaves the grid as it is.
        /// </summary>
        private void btnServiceOrdersLoad_Click(object sender, EventArgs e)
        {
            ValidateData();
            if (IsValidData())
            {
                if (ldpFrom.DatePickerValue > ldpTo.DatePickerValue)
                {
                }
                else
                {
                    PopulateWorkOrders();
                }
            }
        }

        /// <summary>
        /// The base form's refresh for the reload button uses the same validation and date-order
        /// check as its click handler.
        /// </summary>
        protected override void OnRefreshControl(object sender)
        {
            if (sender == btnServiceOrdersLoad)
            {
                ValidateData();
                if (IsValidData())
                {
                    if (ldpFrom.DatePickerValue > ldpTo.DatePickerValue)
                    {
                    }
                    else
                    {
                        PopulateWorkOrders();
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the filter tables from the combos, adds them to the limit DataSet, fetches
        /// matching orders with GetWorkOrder2 and binds the result. The group title is set in
        /// finally, so after a failed call it falls back to the plain resource title without
        /// counts.
        /// </summary>
        private void PopulateWorkOrders()
        {
            string grpWorkOrderTitle = ResourceHolder.GetString("grpWorkOrders");

            // Re-applies the grid style if something has removed it, so the "WorkOrders" mapping
            // is in place before binding.
            if (grdServiceOrder.TableStyles.Contains("WorkOrders")==false)
                ApplyServiceOrdersGridStyle();
            try
            {
                GetOrderBy();
                GetWorkOrderCode();
                GetAssignedTo();
                GetDates();
                GetWorkOrderCategory();
                GetCreatedBy();
                if (cboWorkOrderToInclude.SelectedValue.ToString() != "-1")
                {
                    GetWorkOrdersToInclude();
                }

                // Same optional-table rules as PrepareReport: a filter goes in only when its combo
                // value isn't -1.
                var dtsBaseSource = GetLimitOptions(true);
                dtsBaseSource.Tables.Add(dtbSortOrder);
                dtsBaseSource.Tables.Add(dtbWorkOrder);
                if (cboWorkOrderCode.SelectedValue.ToString() != "-1")
                {
                    dtsBaseSource.Tables.Add(dtbWorkOrderCode);
                }
                if (cboWorkOrderToInclude.SelectedValue.ToString() != "-1")
                {
                    dtsBaseSource.Tables.Add(dtbServiceOrderStatus);
                }
                if (cboServiceOrderCategory.SelectedValue.ToString() != "-1")
                {
                    dtsBaseSource.Tables.Add(dtbWorkOrderCategory);
                }
                if (cboAssignedTo.SelectedValue.ToString() != "-1")
                {
                    dtsBaseSource.Tables.Add(dtbAssignedTo);
                }
                if (cboCreatedBy.SelectedValue.ToString() != "-1")
                {
                    dtsBaseSource.Tables.Add(dtbCreatedBy);
                }

                DataTable wds = new DataTable();

                // Without search text, the full filter set goes to the server.
                if (string.IsNullOrEmpty(txtSearch.Text))
                {  
                    wds = WcfFactoryController.Invoke((ICommonUtils c) => c.GetWorkOrder2(NORDABEXInit.CompanyID, dtsBaseSource.GetXml()));
                }
                else
                { // clear data for searching speed!

                    // With search text, the base limit lists and the date row are emptied, so the
                    // server applies only the combo filters, and the number match is done on the
                    // client through the default view's RowFilter.
                    dtsBaseSource.Tables["tblUtilityStatus"].Rows.Clear();
                    dtsBaseSource.Tables["CustomerUDC"].Rows.Clear();
                    dtsBaseSource.Tables["LocationUDC"].Rows.Clear();
                    dtsBaseSource.Tables["ServiceRateCode"].Rows.Clear();
                    dtsBaseSource.Tables["tblRevenueClass"].Rows.Clear();
                    dtsBaseSource.Tables["BillGroup"].Rows.Clear();
                    dtsBaseSource.Tables["tblWorkOrder"].Rows.Clear();

                    wds = WcfFactoryController.Invoke((ICommonUtils c) => c.GetWorkOrder2(NORDABEXInit.CompanyID, dtsBaseSource.GetXml()));
                    // For the text 123, the filter is (WorkOrderNo LIKE '%123%').
                    wds.DefaultView.RowFilter = "(WorkOrderNo LIKE '%" + txtSearch.Text + "%')";
                }
                
                // The name must match the table style mapping for the columns to be laid out.
                wds.TableName = "WorkOrders";

                // The counts use every row in the table, not the filtered view, and count distinct
                // WorkOrderID values, so several rows for one order count once.
                var resultNotOpen = from a in wds.Rows.Cast<DataRow>()
                                    where Convert.ToBoolean(a["IsOpen"]) == false
                                    select a;
                var resultIsOpen = from a in wds.Rows.Cast<DataRow>()
                                   where Convert.ToBoolean(a["IsOpen"]) == true
                                   select a;

                int countNotOpen = resultNotOpen.Select(c => c["WorkOrderID"]).Distinct().Count();
                int countIsOpen = resultIsOpen.Select(c => c["WorkOrderID"]).Distinct().Count();
                int totalWorkOrder = countNotOpen + countIsOpen;
                if (totalWorkOrder > 0)
                {
                    // With 3 open and 2 closed orders, the title reads as the base title, " - 3 ",
                    // the open label, ", 2 ", the closed label, then ", 5 Total". With only open
                    // or only closed orders the total is left off, and with no orders the plain
                    // title is kept.
                    var builder = new StringBuilder(grpWorkOrderTitle);
                    builder.Append(" - ");

                    if (countIsOpen > 0)
                    {
                        builder.Append(countIsOpen.ToString(System.Globalization.CultureInfo.InvariantCulture));
                        builder.Append(" ");
                        builder.Append(Globalization.GetString(ClientLabelName.OpenWorkOrderCount));
                    }

                    if (countNotOpen > 0)
                    {
                        if (countIsOpen > 0)
                        {
                            builder.Append(", ");
                        }

                        builder.Append(countNotOpen.ToString(System.Globalization.CultureInfo.InvariantCulture));
                        builder.Append(" ");
                        builder.Append(Globalization.GetString(ClientLabelName.ClosedWorkOrderCount));
                    }

                    if (countIsOpen > 0 && countNotOpen > 0)
                    {
                        builder.Append(", ");
                        builder.Append(totalWorkOrder.ToString(System.Globalization.CultureInfo.InvariantCulture));
                        builder.Append(" Total");
                    }

                    grpWorkOrderTitle = builder.ToString();
                }

                grdServiceOrder.DataSource = wds;
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                grpWorkOrders.Text = grpWorkOrderTitle;
            }
        }

        /// <summary>
        /// Reads IsOpen on the current row through the grid's CurrencyManager. An open row enables
        /// Complete and Delete and a closed row disables them, while Edit and Add stay on. An empty
        /// list only disables Complete.
        /// </summary>
        private void grdServiceOrder_SelectedRowChanged()
        {
            try
            {
                if (grdServiceOrder.DataSource != null)
                {
                    var cm = (CurrencyManager)grdServiceOrder.BindingContext[grdServiceOrder.DataSource];
                    if (cm.Count > 0)
                    {

                        var isOpen = Convert.ToBoolean(((DataRowView)cm.Current)["IsOpen"]);
                        btnComplete.EnableControl(isOpen);                        
                        grdServiceOrder.EnableEditBtn = true;
                        grdServiceOrder.EnableDeleteBtn = isOpen;
                        grdServiceOrder.EnableAddBtn = true;
                    }
                    else
                    {
                        btnComplete.EnableControl(false);
                    }
                }
            }
            catch (SDKException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Switches btnComplete from the WorkOrder activity set in InitializeComponent to
        /// WorkOrderComplete, with ViewDetail as the minimum permission.
        /// </summary>
        private void AssignControlActivities()
        {
            btnComplete.ActivityForm = UMSActivity.WorkOrderComplete;
            btnComplete.MinPermission = AccessPermission.ViewDetail;
        }

        private void SearchClick(object sender, EventArgs e)
        {
            SearchServiceOrderNo();
        }

        /// <summary>
        /// With search text, reloads through PopulateWorkOrders, which already filters on the whole
        /// text, then splits the text on spaces and joins one LIKE per part with AND onto the
        /// grid's view. For example, "12 34" gives (WorkOrderNo LIKE '%12%') AND (WorkOrderNo LIKE
        /// '%34%'). Without text, it only reloads.
        /// </summary>
        private void SearchServiceOrderNo()
        {
            if (!string.IsNullOrEmpty(txtSearch.Text)) // To filter what is already on the grid
            {
                ValidateData();
                if (IsValidData())
                {
                    if (ldpFrom.DatePickerValue > ldpTo.DatePickerValue)
                    {
                    }
                    else
                    {
                        PopulateWorkOrders();
                    }

                    try
                    {
                        // grdView keeps its earlier value when the data source isn't a DataTable.
                        if (grdServiceOrder.DataSource is DataTable)
                        {
                            grdView = ((DataTable)grdServiceOrder.DataSource).DefaultView;
                        }
                        string sLikeFilter = "";
                        foreach (var sValue in txtSearch.Text.Split(' '))
                        {
                            if (sLikeFilter.Length == 0)
                                sLikeFilter = "(WorkOrderNo LIKE '%" + sValue + "%')";
                            else
                                sLikeFilter += " AND (WorkOrderNo LIKE '%" + sValue + "%')";
                        }
                        // The filter is set only when the view has rows, and the grid is rebound
                        // to the view either way.
                        if (grdView.Count > 0)
                        {
                            grdView.RowFilter = sLikeFilter;
                        }

                        grdServiceOrder.DataSource = grdView;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            else
            {
                ValidateData();
                if (IsValidData())
                {
                    if (ldpFrom.DatePickerValue > ldpTo.DatePickerValue)
                    {
                    }
                    else
                    {
                        PopulateWorkOrders();
                    }
                }
            }
        }

        /// <summary>
        /// Drops any key that is neither a digit nor a control key such as Backspace, so minus
        /// signs and spaces cannot be typed even though AllowNegative is true.
        /// </summary>
        private void txtSearch_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar))
                e.Handled = true;
        }

        /// <summary>
        /// Reads LocationID, LocationNo and AccountNo from the first selected row. It needs a
        /// selected row with a non-null LocationID, because Field&lt;int&gt; throws on DBNull.
        /// </summary>
        private NORDABEX.UMS.Shared.Models.Account GetAccountInfo()
        {
            DataTable dtbWorkOrder = grdServiceOrder.EditRow();

            Account _acctInfo = new Account()
            {
                Location = new NORDABEX.UMS.Shared.Models.Location()
                {
                    LocationID = dtbWorkOrder.Rows[0].Field<int>("LocationID"),
                    LocationNo = dtbWorkOrder.Rows[0].Field<string>("LocationNo"),
                    Company = new Company { CompanyID = NORDABEXInit.CompanyID }
                },
                Customer = new Customer
                {
                    AccountNo = dtbWorkOrder.Rows[0].Field<string>("AccountNo")
                },
                CompanyID = NORDABEXInit.CompanyID
            };
            return _acctInfo;
        }

        /// <summary>
        /// Account for a new service order: location ID 0, no location or account number, only the
        /// company set.
        /// </summary>
        private NORDABEX.UMS.Shared.Models.Account GetEmptyAccountInfo()
        {
            Account _acctInfo = new Account()
            {
                Location = new NORDABEX.UMS.Shared.Models.Location()
                {
                    LocationID = 0,
                    LocationNo = null,
                    Company = new Company { CompanyID = NORDABEXInit.CompanyID }
                },
                Customer = new Customer
                {
                    AccountNo = null
                },
                CompanyID = NORDABEXInit.CompanyID
            };
            return _acctInfo;
        }

        /// <summary>
        /// Checked shows every category; unchecked limits the combo's view to IsActive = 1. The box
        /// starts checked, so inactive categories are listed at first.
        /// </summary>
        private void chkInactiveCategories_CheckedChanged(object sender, EventArgs e)
        {
            if (cboServiceOrderCategory.DataSource != null)
            {
                (cboServiceOrderCategory.DataSource as DataTable).DefaultView.RowFilter = chkInactiveCategories.Checked ? "" : "IsActive = 1";
            }
        }
    }
}
