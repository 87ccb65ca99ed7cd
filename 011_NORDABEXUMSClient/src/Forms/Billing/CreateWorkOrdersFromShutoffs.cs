/*
 * Lets the user turn a list of pending shutoff services into work orders, either in one batch run,
 * through a review dialog, or as a printed preview. FormLoad fetches the shutoff rows and the code
 * lookup (PopulateGrid), fills the combos (PopulateCombo), styles the grid, and builds the
 * single-row WorkOrder table that becomes the form's data source. The user picks a work order code
 * per service in the grid; the nested column style copies that code's cost and tax into the row.
 * Process then acts on the chosen action: it copies the header fields into the WorkOrder row and
 * sends the whole data source as XML, or it opens the review dialog or a report. The caller must
 * set LimitOption, TranDate and LimitOptionFromDelinquency before the form loads or runs an
 * action.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Settings;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.WorkOrder;
using ClientExceptionName = NORDABEX.UMS.Client.Utils.Enumerations.ClientExceptionName;
using ErrorType = NORDABEX.UMS.Client.Utils.Enumerations.ErrorType;
using ReportAction = NORDABEX.UMS.FWK.UI.ControlEnumerations.ReportAction;

namespace NORDABEX.UMS.Client.Forms.Billing
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    /// <summary>
    /// Process form whose base class drives validation, the progress bar and polling through the
    /// IsValidData, Process, GetTotalRecords, QueryStatus and OnProcessComplete overrides.
    /// </summary>
    public class CreateWorkOrdersFromShutoffs : NordabexBaseProcessForm
    {
        #region local variables
        private FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgCategory;
        /// <summary>
        /// Lookup tables from WorkOrderShutOffPrePopulate: table 0 feeds Items to include, 1 the
        /// actions, 2 the users for Assigned to, and 3 the categories.
        /// </summary>
        private DataSet dsPrePopulateCombo = new DataSet();
        private FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl dtpThrough;
        private FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl dtpFrom;
        private FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgItemInclude;
        private FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl dtpIssueDateTime;
        private FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpDateScheduled;
        private FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpTimeScheduled;
        private FWK.UI.Button.NordabexButtonBase btnProcess;
        private FWK.UI.GroupBox.NordabexGroupBox gpWorkorderDetails;
        private FWK.UI.Label.NordabexLabel lblinclude;
        private FWK.UI.GroupBox.NordabexGroupBox gpComments;
        private FWK.UI.GroupBox.NordabexGroupBox gpAction;
        private FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgAction;
        private FWK.UI.TextBox.StringTextBox txtOpenComment;
        private FWK.UI.CheckBox.NordabexCheckBox chkIncludeInactiveUsers;
        private FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgWorkOrderAssignmentID;
        private FWK.UI.GroupBox.NordabexGroupBox grpWorkordertask;
        /// <summary>
        /// Bound to dtbShutoffDetails.DefaultView, where the user picks a work order code for each
        /// service.
        /// </summary>
        private FWK.UI.DataGrid.NordabexDataGridBaseEx grdWorkorderDetails;
        private FWK.UI.NordabexReportBaseForm objReportBase;
        /// <summary>
        /// Holds the fetched code and shutoff tables, plus the WorkOrder header table that FormLoad
        /// adds before it becomes the form's data source.
        /// </summary>
        DataSet dsShutoffDetails = new DataSet();

        /// <summary>
        /// Code lookup for the grid's combo column; PopulateGrid points it at table 0 of the
        /// fetched data and puts a blank row with ID 0 at the top.
        /// </summary>
        DataTable dtbWorkorderCode = new DataTable("WorkOrderCode");
        /// <summary>
        /// Shutoff rows shown in the grid, keyed by ServiceID; PopulateGrid adds the code, cost,
        /// tax and session columns to it.
        /// </summary>
        DataTable dtbShutoffDetails = new DataTable("WorkOrderShutOffDetails");
        string strLimitOption = "";
        string strLimit = "";
        DateTime dtTranDate;
        DataSet dsLimitOptionFromDelinquency;
        /// <summary>
        /// One-row issue-date range that GetWorkOrderDates rebuilds and adds to
        /// dsLimitOptionFromDelinquency before each review or preview.
        /// </summary>
        DataTable dtbWorkOderDate;
        private System.ComponentModel.IContainer components;
        #endregion

        #region Construction and Finalization
        /// <summary>
        /// Only builds the controls; data loading waits for FormLoad so the caller can set the
        /// limit properties first.
        /// </summary>
        public CreateWorkOrdersFromShutoffs()
        {
            this.InitializeComponent();
        }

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

        #region Windows Form Designer generated code
        /// <summary>
        /// Designer layout; the Through picker is compared with From using GreaterEqual, so it must
        /// be on or after From, and btnProcess acts as both the accept button and the base class's
        /// process button.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gpWorkorderDetails = new FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ldpTimeScheduled = new FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.ldpDateScheduled = new FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.lcgCategory = new FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.chkIncludeInactiveUsers = new FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.lcgWorkOrderAssignmentID = new FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.dtpThrough = new FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.dtpFrom = new FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.lblinclude = new FWK.UI.Label.NordabexLabel(this.components);
            this.lcgItemInclude = new FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.dtpIssueDateTime = new FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.gpComments = new FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.txtOpenComment = new FWK.UI.TextBox.StringTextBox(this.components);
            this.grpWorkordertask = new FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.grdWorkorderDetails = new FWK.UI.DataGrid.NordabexDataGridBaseEx(this.components);
            this.gpAction = new FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lcgAction = new FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.btnProcess = new FWK.UI.Button.NordabexButtonBase();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.gpWorkorderDetails.SuspendLayout();
            this.gpComments.SuspendLayout();
            this.grpWorkordertask.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdWorkorderDetails)).BeginInit();
            this.gpAction.SuspendLayout();
            this.SuspendLayout();
            // 
            // pbrProcess
            // 
            this.pbrProcess.Location = new System.Drawing.Point(216, 498);
            this.pbrProcess.Size = new System.Drawing.Size(267, 23);
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnVisible = true;
            this.ocgOKCancel.Location = new System.Drawing.Point(533, 405);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(613, 498);
            this.btnClose.TabIndex = 160;
            // 
            // gpWorkorderDetails
            // 
            this.gpWorkorderDetails.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.gpWorkorderDetails.Controls.Add(this.ldpTimeScheduled);
            this.gpWorkorderDetails.Controls.Add(this.ldpDateScheduled);
            this.gpWorkorderDetails.Controls.Add(this.lcgCategory);
            this.gpWorkorderDetails.Controls.Add(this.chkIncludeInactiveUsers);
            this.gpWorkorderDetails.Controls.Add(this.lcgWorkOrderAssignmentID);
            this.gpWorkorderDetails.Controls.Add(this.dtpThrough);
            this.gpWorkorderDetails.Controls.Add(this.dtpFrom);
            this.gpWorkorderDetails.Controls.Add(this.lblinclude);
            this.gpWorkorderDetails.Controls.Add(this.lcgItemInclude);
            this.gpWorkorderDetails.Controls.Add(this.dtpIssueDateTime);
            this.gpWorkorderDetails.Location = new System.Drawing.Point(10, 10);
            this.gpWorkorderDetails.Name = "gpWorkorderDetails";
            this.gpWorkorderDetails.Size = new System.Drawing.Size(298, 329);
            this.gpWorkorderDetails.TabIndex = 1;
            this.gpWorkorderDetails.TabStop = false;
            this.gpWorkorderDetails.Tag = "gpWorkorderDetails";
            this.gpWorkorderDetails.Text = "Work order details";
            // 
            // ldpTimeScheduled
            // 
            this.ldpTimeScheduled.DatePickerCustomFormat = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern;
            this.ldpTimeScheduled.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Time;
            this.ldpTimeScheduled.DatePickerValue = new System.DateTime(2005, 1, 3, 17, 15, 58, 536);
            this.ldpTimeScheduled.LabelText = "Process time:";
            this.ldpTimeScheduled.Location = new System.Drawing.Point(125, 66);
            this.ldpTimeScheduled.Name = "ldpTimeScheduled";
            this.ldpTimeScheduled.Operator = FWK.UI.ValidationCompareOperator.NotEqual;
            this.ldpTimeScheduled.ShowUpDown = true;
            this.ldpTimeScheduled.Size = new System.Drawing.Size(90, 36);
            this.ldpTimeScheduled.TabIndex = 72;
            this.ldpTimeScheduled.Tag = "ldpTimeScheduled";
            // 
            // ldpDateScheduled
            // 
            this.ldpDateScheduled.DatePickerCustomFormat = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
            this.ldpDateScheduled.DatePickerValue = new System.DateTime(2005, 1, 1, 0, 0, 0, 0);
            this.ldpDateScheduled.LabelText = "Process date:";
            this.ldpDateScheduled.Location = new System.Drawing.Point(10, 66);
            this.ldpDateScheduled.Name = "ldpDateScheduled";
            this.ldpDateScheduled.Operator = FWK.UI.ValidationCompareOperator.NotEqual;
            this.ldpDateScheduled.Size = new System.Drawing.Size(90, 36);
            this.ldpDateScheduled.TabIndex = 71;
            this.ldpDateScheduled.Tag = "ldpDateScheduled";
            // 
            // lcgCategory
            // 
            this.lcgCategory.AddBlankRow = false;
            this.lcgCategory.ComboBoxCausesValidation = true;
            this.lcgCategory.ComboBoxDataSource = null;
            this.lcgCategory.ComboBoxDescriptionMember = "";
            this.lcgCategory.ComboBoxDisplayMember = "";
            this.lcgCategory.ComboBoxEnabled = true;
            this.lcgCategory.ComboBoxItemHeight = 13;
            this.lcgCategory.ComboBoxMaxDropDownItems = 8;
            this.lcgCategory.ComboBoxMaxLength = 0;
            this.lcgCategory.ComboBoxSelectedIndex = -1;
            this.lcgCategory.ComboBoxSelectedItem = null;
            this.lcgCategory.ComboBoxSelectedText = "";
            this.lcgCategory.ComboBoxSelectedValue = null;
            this.lcgCategory.ComboBoxShowDescription = false;
            this.lcgCategory.ComboBoxSorted = false;
            this.lcgCategory.ComboBoxTabIndex = 2;
            this.lcgCategory.ComboBoxText = "";
            this.lcgCategory.ComboBoxValueMember = "";
            this.lcgCategory.ComboBoxWidth = 278;
            this.lcgCategory.IsMandatory = true;
            this.lcgCategory.IsRequired = false;
            this.lcgCategory.LabelAlign = FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgCategory.LabelTabIndex = 0;
            this.lcgCategory.LabelText = "Category:";
            this.lcgCategory.LabelWidth = 52;
            this.lcgCategory.Location = new System.Drawing.Point(10, 265);
            this.lcgCategory.Name = "lcgCategory";
            this.lcgCategory.SelectedValue = null;
            this.lcgCategory.Size = new System.Drawing.Size(278, 37);
            this.lcgCategory.TabIndex = 80;
            this.lcgCategory.ViewEnabled = false;
            // 
            // chkIncludeInactiveUsers
            // 
            this.chkIncludeInactiveUsers.AutoSize = true;
            this.chkIncludeInactiveUsers.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIncludeInactiveUsers.Location = new System.Drawing.Point(10, 189);
            this.chkIncludeInactiveUsers.Name = "chkIncludeInactiveUsers";
            this.chkIncludeInactiveUsers.Size = new System.Drawing.Size(166, 18);
            this.chkIncludeInactiveUsers.TabIndex = 60;
            this.chkIncludeInactiveUsers.Tag = "chkIncludeInactiveUsers";
            this.chkIncludeInactiveUsers.Text = "Show Inactive Users";
            this.chkIncludeInactiveUsers.UseVisualStyleBackColor = false;
            this.chkIncludeInactiveUsers.CheckedChanged += new System.EventHandler(this.chkIncludeInactiveUsers_CheckedChanged);
            // 
            // lcgWorkOrderAssignmentID
            // 
            this.lcgWorkOrderAssignmentID.AddBlankRow = false;
            this.lcgWorkOrderAssignmentID.ComboBoxCausesValidation = true;
            this.lcgWorkOrderAssignmentID.ComboBoxDataSource = null;
            this.lcgWorkOrderAssignmentID.ComboBoxDescriptionMember = "";
            this.lcgWorkOrderAssignmentID.ComboBoxDisplayMember = "";
            this.lcgWorkOrderAssignmentID.ComboBoxEnabled = true;
            this.lcgWorkOrderAssignmentID.ComboBoxItemHeight = 13;
            this.lcgWorkOrderAssignmentID.ComboBoxMaxDropDownItems = 8;
            this.lcgWorkOrderAssignmentID.ComboBoxMaxLength = 0;
            this.lcgWorkOrderAssignmentID.ComboBoxSelectedIndex = -1;
            this.lcgWorkOrderAssignmentID.ComboBoxSelectedItem = null;
            this.lcgWorkOrderAssignmentID.ComboBoxSelectedText = "";
            this.lcgWorkOrderAssignmentID.ComboBoxSelectedValue = null;
            this.lcgWorkOrderAssignmentID.ComboBoxShowDescription = false;
            this.lcgWorkOrderAssignmentID.ComboBoxSorted = false;
            this.lcgWorkOrderAssignmentID.ComboBoxTabIndex = 1;
            this.lcgWorkOrderAssignmentID.ComboBoxText = "";
            this.lcgWorkOrderAssignmentID.ComboBoxValueMember = "";
            this.lcgWorkOrderAssignmentID.ComboBoxWidth = 278;
            this.lcgWorkOrderAssignmentID.IsMandatory = true;
            this.lcgWorkOrderAssignmentID.IsRequired = true;
            this.lcgWorkOrderAssignmentID.LabelAlign = FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgWorkOrderAssignmentID.LabelTabIndex = 0;
            this.lcgWorkOrderAssignmentID.LabelText = "Assigned to:";
            this.lcgWorkOrderAssignmentID.LabelWidth = 65;
            this.lcgWorkOrderAssignmentID.Location = new System.Drawing.Point(10, 218);
            this.lcgWorkOrderAssignmentID.Name = "lcgWorkOrderAssignmentID";
            this.lcgWorkOrderAssignmentID.SelectedValue = null;
            this.lcgWorkOrderAssignmentID.Size = new System.Drawing.Size(278, 37);
            this.lcgWorkOrderAssignmentID.TabIndex = 70;
            this.lcgWorkOrderAssignmentID.ViewEnabled = false;
            // 
            // dtpThrough
            // 
            this.dtpThrough.CompareWith = this.dtpFrom;
            this.dtpThrough.DatePickerCustomFormat = "M/d/yyyy";
            this.dtpThrough.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpThrough.DatePickerValue = new System.DateTime(2003, 10, 9, 0, 0, 0, 0);
            this.dtpThrough.IsMandatory = true;
            this.dtpThrough.LabelText = "Through:";
            this.dtpThrough.Location = new System.Drawing.Point(125, 142);
            this.dtpThrough.Name = "dtpThrough";
            this.dtpThrough.Operator = FWK.UI.ValidationCompareOperator.GreaterEqual;
            this.dtpThrough.Size = new System.Drawing.Size(90, 36);
            this.dtpThrough.TabIndex = 50;
            // 
            // dtpFrom
            // 
            this.dtpFrom.DatePickerCustomFormat = "M/d/yyyy";
            this.dtpFrom.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpFrom.DatePickerValue = new System.DateTime(2003, 10, 9, 0, 0, 0, 0);
            this.dtpFrom.IsMandatory = true;
            this.dtpFrom.LabelText = "From:";
            this.dtpFrom.Location = new System.Drawing.Point(10, 142);
            this.dtpFrom.Name = "dtpFrom";
            this.dtpFrom.Operator = FWK.UI.ValidationCompareOperator.NotEqual;
            this.dtpFrom.Size = new System.Drawing.Size(90, 36);
            this.dtpFrom.TabIndex = 40;
            // 
            // lblinclude
            // 
            this.lblinclude.IsLabelFromResource = true;
            this.lblinclude.Location = new System.Drawing.Point(10, 116);
            this.lblinclude.Name = "lblinclude";
            this.lblinclude.Size = new System.Drawing.Size(85, 13);
            this.lblinclude.TabIndex = 30;
            this.lblinclude.Tag = "lblinclude";
            this.lblinclude.Text = "Include shutoffs:";
            // 
            // lcgItemInclude
            // 
            this.lcgItemInclude.AddBlankRow = false;
            this.lcgItemInclude.ComboBoxCausesValidation = true;
            this.lcgItemInclude.ComboBoxDataSource = null;
            this.lcgItemInclude.ComboBoxDescriptionMember = "";
            this.lcgItemInclude.ComboBoxDisplayMember = "";
            this.lcgItemInclude.ComboBoxEnabled = true;
            this.lcgItemInclude.ComboBoxItemHeight = 13;
            this.lcgItemInclude.ComboBoxMaxDropDownItems = 8;
            this.lcgItemInclude.ComboBoxMaxLength = 0;
            this.lcgItemInclude.ComboBoxSelectedIndex = -1;
            this.lcgItemInclude.ComboBoxSelectedItem = null;
            this.lcgItemInclude.ComboBoxSelectedText = "";
            this.lcgItemInclude.ComboBoxSelectedValue = null;
            this.lcgItemInclude.ComboBoxShowDescription = false;
            this.lcgItemInclude.ComboBoxSorted = false;
            this.lcgItemInclude.ComboBoxTabIndex = 1;
            this.lcgItemInclude.ComboBoxText = "";
            this.lcgItemInclude.ComboBoxValueMember = "";
            this.lcgItemInclude.ComboBoxWidth = 138;
            this.lcgItemInclude.IsMandatory = true;
            this.lcgItemInclude.IsRequired = false;
            this.lcgItemInclude.LabelAlign = FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgItemInclude.LabelTabIndex = 0;
            this.lcgItemInclude.LabelText = "Items to include:";
            this.lcgItemInclude.LabelWidth = 84;
            this.lcgItemInclude.Location = new System.Drawing.Point(150, 20);
            this.lcgItemInclude.Name = "lcgItemInclude";
            this.lcgItemInclude.SelectedValue = null;
            this.lcgItemInclude.Size = new System.Drawing.Size(138, 37);
            this.lcgItemInclude.TabIndex = 20;
            this.lcgItemInclude.ViewEnabled = false;
            // 
            // dtpIssueDateTime
            // 
            this.dtpIssueDateTime.CompareWith = null;
            this.dtpIssueDateTime.DatePickerCausesValidation = true;
            this.dtpIssueDateTime.DatePickerCustomFormat = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern + " " + System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern;
            this.dtpIssueDateTime.DatePickerEnabled = true;
            this.dtpIssueDateTime.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpIssueDateTime.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.dtpIssueDateTime.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtpIssueDateTime.DatePickerValue = new System.DateTime(2003, 10, 9, 0, 0, 0, 0);
            this.dtpIssueDateTime.IsMandatory = true;
            this.dtpIssueDateTime.LabelText = "Issue date and time:";
            this.dtpIssueDateTime.Location = new System.Drawing.Point(10, 20);
            this.dtpIssueDateTime.Name = "dtpIssueDateTime";
            this.dtpIssueDateTime.Operator = FWK.UI.ValidationCompareOperator.NotEqual;
            this.dtpIssueDateTime.Size = new System.Drawing.Size(130, 36);
            this.dtpIssueDateTime.TabIndex = 10;
            this.dtpIssueDateTime.TabStop = false;
            // 
            // gpComments
            // 
            this.gpComments.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.gpComments.Controls.Add(this.txtOpenComment);
            this.gpComments.Location = new System.Drawing.Point(10, 345);
            this.gpComments.Name = "gpComments";
            this.gpComments.Size = new System.Drawing.Size(298, 138);
            this.gpComments.TabIndex = 80;
            this.gpComments.TabStop = false;
            this.gpComments.Tag = "lblComments";
            this.gpComments.Text = "Comments";
            // 
            // txtOpenComment
            // 
            this.txtOpenComment.Location = new System.Drawing.Point(10, 20);
            this.txtOpenComment.MaxLength = 200;
            this.txtOpenComment.Multiline = true;
            this.txtOpenComment.Name = "txtOpenComment";
            this.txtOpenComment.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtOpenComment.Size = new System.Drawing.Size(278, 92);
            this.txtOpenComment.TabIndex = 100;
            // 
            // grpWorkordertask
            // 
            this.grpWorkordertask.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpWorkordertask.Controls.Add(this.grdWorkorderDetails);
            this.grpWorkordertask.Location = new System.Drawing.Point(318, 10);
            this.grpWorkordertask.Name = "grpWorkordertask";
            this.grpWorkordertask.Size = new System.Drawing.Size(370, 329);
            this.grpWorkordertask.TabIndex = 110;
            this.grpWorkordertask.TabStop = false;
            this.grpWorkordertask.Tag = "grpWorkOrderTaskDetails";
            this.grpWorkordertask.Text = "Work order task details";
            // 
            // grdWorkorderDetails
            // 
            this.grdWorkorderDetails.DataMember = "";
            this.grdWorkorderDetails.EnableMultipleSelection = false;
            this.grdWorkorderDetails.Location = new System.Drawing.Point(10, 20);
            this.grdWorkorderDetails.Name = "grdWorkorderDetails";
            this.grdWorkorderDetails.ParentElement = null;
            this.grdWorkorderDetails.ReadOnly = false;
            this.grdWorkorderDetails.Size = new System.Drawing.Size(350, 298);
            this.grdWorkorderDetails.TabIndex = 0;
            this.grdWorkorderDetails.Tag = "grdWorkorderDetails";
            // 
            // gpAction
            // 
            this.gpAction.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.gpAction.Controls.Add(this.lcgAction);
            this.gpAction.Location = new System.Drawing.Point(318, 345);
            this.gpAction.Name = "gpAction";
            this.gpAction.Size = new System.Drawing.Size(370, 138);
            this.gpAction.TabIndex = 130;
            this.gpAction.TabStop = false;
            this.gpAction.Tag = "grpAction";
            this.gpAction.Text = "Action";
            // 
            // lcgAction
            // 
            this.lcgAction.AddBlankRow = false;
            this.lcgAction.ComboBoxCausesValidation = true;
            this.lcgAction.ComboBoxDataSource = null;
            this.lcgAction.ComboBoxDescriptionMember = "";
            this.lcgAction.ComboBoxDisplayMember = "";
            this.lcgAction.ComboBoxEnabled = true;
            this.lcgAction.ComboBoxItemHeight = 13;
            this.lcgAction.ComboBoxMaxDropDownItems = 8;
            this.lcgAction.ComboBoxMaxLength = 0;
            this.lcgAction.ComboBoxSelectedIndex = -1;
            this.lcgAction.ComboBoxSelectedItem = null;
            this.lcgAction.ComboBoxSelectedText = "";
            this.lcgAction.ComboBoxSelectedValue = null;
            this.lcgAction.ComboBoxShowDescription = false;
            this.lcgAction.ComboBoxSorted = false;
            this.lcgAction.ComboBoxTabIndex = 2;
            this.lcgAction.ComboBoxText = "";
            this.lcgAction.ComboBoxValueMember = "";
            this.lcgAction.ComboBoxWidth = 265;
            this.lcgAction.IsMandatory = true;
            this.lcgAction.IsRequired = false;
            this.lcgAction.LabelAlign = FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgAction.LabelTabIndex = 0;
            this.lcgAction.LabelText = "Action";
            this.lcgAction.LabelWidth = 37;
            this.lcgAction.Location = new System.Drawing.Point(10, 20);
            this.lcgAction.Name = "lcgAction";
            this.lcgAction.SelectedValue = null;
            this.lcgAction.Size = new System.Drawing.Size(265, 37);
            this.lcgAction.TabIndex = 140;
            this.lcgAction.ViewEnabled = false;
            this.lcgAction.ComboBoxSelectedIndexChanged += new FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgAction_ComboBoxSelectedIndexChanged);
            // 
            // btnProcess
            // 
            this.btnProcess.Location = new System.Drawing.Point(525, 498);
            this.btnProcess.Name = "btnProcess";
            this.btnProcess.ParentElement = null;
            this.btnProcess.SelectNextWhenDisabled = true;
            this.btnProcess.Size = new System.Drawing.Size(75, 23);
            this.btnProcess.TabIndex = 150;
            this.btnProcess.Text = "Process";
            // 
            // CreateWorkOrdersFromShutoffs
            // 
            this.AcceptButton = this.btnProcess;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(698, 530);
            this.Controls.Add(this.gpAction);
            this.Controls.Add(this.btnProcess);
            this.Controls.Add(this.grpWorkordertask);
            this.Controls.Add(this.gpComments);
            this.Controls.Add(this.gpWorkorderDetails);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.Name = "CreateWorkOrdersFromShutoffs";
            this.ProcessButton = this.btnProcess;
            this.Tag = "CreateWorkOrdersFromShutoffs";
            this.Text = "Create Service Order From Shutoffs";
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.gpWorkorderDetails, 0);
            this.Controls.SetChildIndex(this.gpComments, 0);
            this.Controls.SetChildIndex(this.grpWorkordertask, 0);
            this.Controls.SetChildIndex(this.gpAction, 0);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.gpWorkorderDetails.ResumeLayout(false);
            this.gpWorkorderDetails.PerformLayout();
            this.gpComments.ResumeLayout(false);
            this.gpComments.PerformLayout();
            this.grpWorkordertask.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdWorkorderDetails)).EndInit();
            this.gpAction.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Filter sent to FetchWorkOrderShutoffDetails when the grid loads and again to
        /// ProcessWorkOrdersFromShutoffs, so it must be set before the form loads.
        /// </summary>
        public string LimitOption
        {
            get { return strLimitOption; }
            set { strLimitOption = value; }
        }

        /// <summary>
        /// Seeds both the From and Through pickers in FormLoad.
        /// </summary>
        public DateTime TranDate
        {
            get { return dtTranDate; }
            set { dtTranDate = value; }
        }

        /// <summary>
        /// XML text of LimitOptionFromDelinquency, rebuilt before a review or preview and passed to
        /// the review dialog or the report query.
        /// </summary>
        public string Limit
        {
            get { return strLimit; }
            set { strLimit = value; }
        }

        /// <summary>
        /// Limit data from the caller; GetWorkOrderDates writes its tblWorkOrder table into it, so
        /// it must be assigned before the review or preview action runs.
        /// </summary>
        public DataSet LimitOptionFromDelinquency
        {
            get { return dsLimitOptionFromDelinquency; }
            set { dsLimitOptionFromDelinquency = value; }
        }
        #region Overrides

        /// <summary>
        /// The order of the first three calls matters: PopulateGrid replaces dtbWorkorderCode, and
        /// SetDatagridStyle binds the code column to that table's view, so styling first would bind
        /// the empty starting table.
        /// </summary>
        public override void FormLoad()
        {
            try
            {
                this.PopulateGrid();
                this.PopulateCombo();
                this.SetDatagridStyle();

                // Today's date plus the current hour and minute, with seconds dropped; at 14:37:52
                // this gives today at 14:37:00.
                DateTime dtDateTime = DateTime.Today;
                dtDateTime = dtDateTime.AddHours(DateTime.Now.Hour);
                dtDateTime = dtDateTime.AddMinutes(DateTime.Now.Minute);

                // Guards against the fetch returning no data set, in which case no header table is
                // built and the grid stays unbound.
                if (dsShutoffDetails != null)
                {
                    // The header row gets the current time as its issue time only when the built
                    // table has that column and at least one row.
                    DataTable dtbWorkOrder = FWK.UI.DataBindingManager.BuildDataSource(this, "WorkOrder");
                    if (dtbWorkOrder.Columns.Contains("IssueDateTime"))
                    {
                        if(dtbWorkOrder.Rows.Count > 0)
                            dtbWorkOrder.Rows[0]["IssueDateTime"] = dtDateTime;
                    }

                    // Each added column carries a default, so these values reach the XML sent by
                    // Process without being set anywhere else.
                    DataColumn dcCompanyID = new DataColumn("CompanyID", typeof(Int32));
                    dcCompanyID.DefaultValue = NORDABEXInit.CompanyID;
                    dtbWorkOrder.Columns.Add(dcCompanyID);

                    DataColumn dcAssignedByID = new DataColumn("AssignedByID", typeof(Int32));
                    dcAssignedByID.DefaultValue = NORDABEXInit.UserIDNo;
                    dtbWorkOrder.Columns.Add(dcAssignedByID);

                    DataColumn dcTimeIssued = new DataColumn("TimeIssued", typeof(string));
                    dcTimeIssued.DefaultValue = "";
                    dtbWorkOrder.Columns.Add(dcTimeIssued);

                    DataColumn dcDateIssued = new DataColumn("DateIssued", typeof(DateTime));
                    dcDateIssued.DefaultValue = dtDateTime;
                    dtbWorkOrder.Columns.Add(dcDateIssued);

                    DataColumn dcSessionID = new DataColumn("SessionID", typeof(Int32));
                    dcSessionID.DefaultValue = NORDABEXInit.SessionID;
                    dtbWorkOrder.Columns.Add(dcSessionID);

                    // The header table must sit in the same data set as the shutoff rows because
                    // Process serialises the whole data source in one XML string.
                    dsShutoffDetails.Tables.Add(dtbWorkOrder);
                    dsShutoffDetails.AcceptChanges();
                    this.SetDataSource(dsShutoffDetails);
                    // The grid can only edit existing shutoff rows; users cannot add or delete
                    // services.
                    dtbShutoffDetails.DefaultView.AllowNew = false;
                    dtbShutoffDetails.DefaultView.AllowDelete = false;
                    dtbShutoffDetails.DefaultView.RowStateFilter = DataViewRowState.CurrentRows;
                    grdWorkorderDetails.DataSource = dtbShutoffDetails.DefaultView;

                }
                dtpIssueDateTime.DatePickerEnabled = false;
                // With no action chosen yet, validation stays on for processing until the action
                // handler changes it.
                if (lcgAction.ComboBoxSelectedIndex == -1)
                {
                    WillValidateOnProcess = true;
                }

                // From and Through both start at TranDate, which passes the Through >= From check.
                dtpFrom.DatePickerValue = TranDate;
                dtpThrough.DatePickerValue = TranDate;
                ldpDateScheduled.DatePickerValue = dtDateTime;
                ldpTimeScheduled.DatePickerValue = dtDateTime;
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.System), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        #region data source
        /// <summary>
        /// load the combo box
        /// </summary>
        private void PopulateCombo()
        {
            try
            {
                // The active work order provider decides which actions are offered below.
                WorkOrderProvider<object> provider = RemoteObjects.Invoke<IWorkOrderService, WorkOrderProvider<object>>(obj => (WorkOrderProvider<object>)obj.GetActiveProviderForCompany(AccessManager.CompanyID));
                dsPrePopulateCombo = RemoteObjects.Invoke<IBillingUtils, DataSet>(objIBillingUtils => objIBillingUtils.WorkOrderShutOffPrePopulate(NORDABEXInit.CompanyID));

                DataTable dt = dsPrePopulateCombo.Tables[0];

                this.lcgItemInclude.NordabexCombo.DisplayMember = "CONST_NAME";
                this.lcgItemInclude.NordabexCombo.ValueMember = "CONST_VAL";
                this.lcgItemInclude.NordabexCombo.DataSource = dt;

                DataTable dtCombo = dsPrePopulateCombo.Tables[3];
                this.lcgCategory.NordabexCombo.DisplayMember = "WorkOrderType";
                this.lcgCategory.NordabexCombo.ValueMember = "WorkOrderTypeID";
                this.lcgCategory.NordabexCombo.DataSource = dtCombo;
                DataTable dtActionOption = dsPrePopulateCombo.Tables[1];
                if (provider.IsManagedExternally)
                {
                    // When the provider is managed externally, only actions whose const_val is
                    // below 2 are listed, which removes the print preview choice handled by value
                    // 2 in Process.
                    dtActionOption.DefaultView.RowFilter = string.Format("{0} < '{1}'", "const_val", "2");
                }
                this.lcgAction.NordabexCombo.DisplayMember = "CONST_NAME";
                this.lcgAction.NordabexCombo.ValueMember = "CONST_VAL";
                this.lcgAction.NordabexCombo.DataSource = dtActionOption;

                // Reloads the prepopulate data to fill the Assigned to combo; see
                // PopulateAssignedTo.
                this.PopulateAssignedTo();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Also runs whenever the inactive users box is toggled, so it fetches the lookup data
        /// again each time.
        /// </summary>
        private void PopulateAssignedTo()
        {
            try
            {
                dsPrePopulateCombo = RemoteObjects.Invoke<IBillingUtils, DataSet>(objIBillingUtils => objIBillingUtils.WorkOrderShutOffPrePopulate(NORDABEXInit.CompanyID));
                DataTable dtb;
                if (chkIncludeInactiveUsers.Checked)
                {
                    // Checked box: every user in table 2, active or not.
                    dtb = dsPrePopulateCombo.Tables[2];
                }
                else
                {
                    // Unchecked: ToTable copies only the rows that pass the IsActive = 1 filter,
                    // so inactive users are left out of the combo.
                    dsPrePopulateCombo.Tables[2].DefaultView.RowFilter = "IsActive = 1";
                    dtb = dsPrePopulateCombo.Tables[2].DefaultView.ToTable();
                }
                this.lcgWorkOrderAssignmentID.NordabexCombo.DisplayMember = "FullName";
                this.lcgWorkOrderAssignmentID.NordabexCombo.ValueMember = "UserIdNo";
                this.lcgWorkOrderAssignmentID.NordabexCombo.DataSource = dtb;
                // Clears the selection so no user is preselected after each reload.
                this.lcgWorkOrderAssignmentID.NordabexCombo.SelectedItem = null;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// populate the grid
        /// </summary>
        private void PopulateGrid()
        {
            // Table 0 holds the work order codes and table 1 the shutoff services for the current
            // company and LimitOption.
            dsShutoffDetails = RemoteObjects.Invoke<IBilling, DataSet>(ObjBilling => ObjBilling.FetchWorkOrderShutoffDetails(NORDABEXInit.CompanyID, LimitOption));

            dtbWorkorderCode = dsShutoffDetails.Tables[0];
            // The grid's code combo shows only active codes; the blank row added below is marked
            // active so it stays visible.
            dsShutoffDetails.Tables[0].DefaultView.RowFilter = "IsActive = 1";
            if (dtbWorkorderCode.Columns.Contains("WorkOrder"))
            {
                dtbWorkorderCode.Columns.Remove("WorkOrder");
            }
            // Row with ID 0 and an empty code lets a service be left without a work order;
            // IsValidData counts only IDs above 0.
            DataRow dr = dtbWorkorderCode.NewRow();
            dr["WorkOrderCodeID"] = 0;
            dr["WorkOrderCode"] = string.Empty;
            dr["IsActive"] = 1;

            dtbWorkorderCode.Rows.InsertAt(dr, 0);
            // Accepting here keeps the blank row out of any change tracking on the code table.
            dtbWorkorderCode.AcceptChanges();

            dtbShutoffDetails = dsShutoffDetails.Tables[1];
            // Every service starts with code ID 0, which is the blank choice.
            DataColumn dcol = new DataColumn("WorkOrderCodeID", typeof(int));
            dcol.DefaultValue = 0;
            dtbShutoffDetails.Columns.Add(dcol);

            // Cost and tax start empty and are filled by WorkOrderCodeColumn when a code is
            // picked.
            DataColumn dcol1 = new DataColumn("WorkOrderCost", typeof(decimal));
            dtbShutoffDetails.Columns.Add(dcol1);

            DataColumn dcol2 = new DataColumn("Tax", typeof(decimal));
            dtbShutoffDetails.Columns.Add(dcol2);

            DataColumn dcol3 = new DataColumn("SessionID", typeof(Int32));
            dcol3.DefaultValue = NORDABEXInit.SessionID;
            dtbShutoffDetails.Columns.Add(dcol3);

            dtbShutoffDetails.AcceptChanges();
            // ServiceID becomes the key, so the fetched rows must have unique ServiceIDs or
            // setting the key throws.
            dtbShutoffDetails.PrimaryKey = new DataColumn[] { dtbShutoffDetails.Columns["ServiceID"] };
        }

        /// <summary>
        /// set the DataGrid Style
        /// </summary>
        private void SetDatagridStyle()
        {
            DataGridTableStyle dgtbWorkori = new DataGridTableStyle();
            dgtbWorkori.RowHeadersVisible = false;
            // The grid uses this style only when the bound table's name is ServiceList.
            dgtbWorkori.MappingName = "ServiceList";

            FWK.UI.DataGridColumnStyles.DataGridStringColumn dgstrServiceCode = new FWK.UI.DataGridColumnStyles.DataGridStringColumn();
            dgstrServiceCode.MappingName = "Service";
            dgstrServiceCode.HeaderText = string.Empty;
            dgstrServiceCode.Width = 125;
            dgstrServiceCode.ReadOnly = true;
            dgtbWorkori.GridColumnStyles.Add(dgstrServiceCode);

            // Editable combo column that writes the chosen code ID into the row and, through
            // GetTaxAmount, fills in the cost and tax.
            WorkOrderCodeColumn dgclWorkOrderCode = new WorkOrderCodeColumn(this);
            dgclWorkOrderCode.MappingName = "WorkOrderCodeID";
            dgclWorkOrderCode.DisplayMember = "WorkOrderCode";
            dgclWorkOrderCode.ValueMember = "WorkOrderCodeID";
            // Uses the filtered view, so only active codes and the blank row can be chosen.
            dgclWorkOrderCode.DataSource = dtbWorkorderCode.DefaultView;
            dgclWorkOrderCode.HeaderText = string.Empty;
            dgclWorkOrderCode.NullText = string.Empty;
            dgclWorkOrderCode.Width = 70;
            dgtbWorkori.GridColumnStyles.Add(dgclWorkOrderCode);

            FWK.UI.DataGridColumnStyles.DataGridCurrencyColumn dgstrAmount = new FWK.UI.DataGridColumnStyles.DataGridCurrencyColumn();
            dgstrAmount.MappingName = "WorkOrderCost";
            dgstrAmount.HeaderText = string.Empty;
            dgstrAmount.Width = 67;
            dgstrAmount.ReadOnly = true;
            dgtbWorkori.GridColumnStyles.Add(dgstrAmount);

            FWK.UI.DataGridColumnStyles.DataGridCurrencyColumn dgstrTaxAmount = new FWK.UI.DataGridColumnStyles.DataGridCurrencyColumn();
            dgstrTaxAmount.MappingName = "Tax";
            dgstrTaxAmount.HeaderText = string.Empty;
            dgstrTaxAmount.Width = 67;
            dgstrTaxAmount.ReadOnly = true;
            dgtbWorkori.GridColumnStyles.Add(dgstrTaxAmount);

            this.grdWorkorderDetails.TableStyles.Add(dgtbWorkori);
            // Row selection with every column read-only except the code combo, so the code is the
            // only value the user edits.
            grdWorkorderDetails.SelectionMode = FWK.UI.GridSelectionMode.Row;
        }
        #endregion

        /// <summary>
        /// method which gets the values for the given code id
        /// </summary>
        /// <param name="value">the code id for which the value is to found</param>
        /// <returns>the matching work order code row, or null</returns>
        protected DataRow GetTaxAmount(object value)
        {
            // Used by WorkOrderCodeColumn after a code is set in a grid cell.
            if (dtbWorkorderCode != null && value != null && value != DBNull.Value || value.ToString().Trim() != string.Empty)
            {
                // Matches on the WorkOrderCode text, not the ID, and the value goes straight into
                // the filter string; only the first match is returned.
                DataRow[] rows = dtbWorkorderCode.Select(" WorkOrderCode = '" + value.ToString() + "'");
                if (rows.Length > 0)
                    return rows[0];
            }
            return null;
        }
  
        /// <summary>
        /// Returns a process handle only for the Process action; review and preview both return 0.
        /// </summary>
        public override int Process()
        {

            // Action index 0 is Process; the header fields are copied into the WorkOrder row
            // before Commit so they are part of the XML.
            if (lcgAction.ComboBoxSelectedIndex == 0)
            {
                // Action is Process
                this.GetSelectedValues();
                base.Commit();

                string strDataSource = base.DataSource.GetXml();

                // The handle returned here is the process ID later passed to GetTotalRecords,
                // QueryStatus and OnProcessComplete.
                int intHandle = RemoteObjects.Invoke<IProcess, int>(objProcess => objProcess.ProcessWorkOrdersFromShutoffs(strLimitOption, strDataSource));

                return intHandle;
            }
            else if (lcgAction.ComboBoxSelectedIndex == 1)
            {
                // Index 1 is Review; the dialog gets the limit XML with the issue-date range added
                // by GetWorkOrderDates.
                using (ReviewWorkOrdersFromShutoffs objReview = new ReviewWorkOrdersFromShutoffs())
                {
                    this.GetWorkOrderDates();
                    Limit = LimitOptionFromDelinquency.GetXml();

                    objReview.LimitOption = Limit;
                    objReview.ShowDialog();
                }
            }
            else if (lcgAction.ComboBoxSelectedValue != null && lcgAction.ComboBoxSelectedValue.ToString() == "2")
            {
                // Print Preview
                this.GetWorkOrderDates();
                this.Limit = this.LimitOptionFromDelinquency.GetXml();

                this.PrepareReport();
                return 0;
            }
            return 0;
        }

        /// <summary>
        /// Method will print the report if the previre option is selected 
        /// </summary>
        protected void PrepareReport()
        {
            try
            {
                // Turns off base processing so the preview does not start a batch run.
                base.WillProcess = false;
                NordabexReportBaseForm objReportForm;
                objReportForm = new NordabexReportBaseForm(true);

                // Report 100 is used for the query list, the report document and the report data
                // alike.
                DataTable dtbReports = RemoteObjects.Invoke<IReport, DataTable>(objReport => objReport.GetReportListDetail(100));

                long lngReportQueryId;
                if (dtbReports.Rows.Count > 0)
                {
                    lngReportQueryId = (int)dtbReports.Rows[0]["ReportQueryID"];
                }
                objReportForm.Text = string.Empty;

                CrystalDecisions.CrystalReports.Engine.ReportDocument reportDocument = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                reportDocument = Utilities.GetReportDocument(100, NORDABEXInit.CompanyID, 0);
                // The report data is filtered by the Limit XML built just before this call.
                DataSet dataset = RemoteObjects.Invoke<IReport, DataSet>(objReport => objReport.GetReportData(100, NORDABEXInit.CompanyID, Limit, Utilities.ReportQueryID));

                // The shutoff data set is passed along with the report data.
                objReportForm.GenerateReport(ReportAction.None, dataset, reportDocument, dsShutoffDetails);
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Skips the grid and schedule checks unless processing is on, which happens only when the
        /// Process action is chosen.
        /// </summary>
        public override bool IsValidData()
        {
            bool booSucess = base.IsValidData();
            if (!base.WillProcess)
            {
                return booSucess;
            }

            //validate that atleast one code has been selected in the Grid

            DataRow[] dr = dtbShutoffDetails.Select("WorkOrderCodeID > 0");
            // At least one service must have a real code; rows left on the blank ID 0 do not
            // count.
            if (dr.Length == 0)
            {
                base.SetError(grdWorkorderDetails, NORDABEX.UMS.Client.Utils.Globalization.GetMessage(ClientExceptionName.ZERO_CODE_SELECTED));
                base.SetStatusBarMessage(NORDABEX.UMS.Client.Utils.Globalization.GetMessage(ClientExceptionName.ZERO_CODE_SELECTED));
            }
            else
            {
                base.ClearError(grdWorkorderDetails);
            }
            booSucess = (dr.Length <= 0 ? false : true) && booSucess;

            // Joins the date picker's date with the time picker's time; 3/4 from one and 09:15
            // from the other gives 3/4 09:15.
            DateTime dtPlannedStartDate = ldpDateScheduled.DatePickerValue.Date;
            DateTime dtPlannedStartTime = ldpTimeScheduled.DatePickerValue;
            dtPlannedStartDate = dtPlannedStartDate.Add(dtPlannedStartTime.TimeOfDay);

            DateTime dtIssueDateTime = this.dtpIssueDateTime.DatePickerValue.Date;
            dtIssueDateTime = dtIssueDateTime.Add(this.dtpIssueDateTime.DatePickerValue.TimeOfDay);

            // Only a scheduled time strictly before the issue time fails; an equal time passes.
            // With issue 3/4 09:30 and schedule 3/4 09:15, both pickers get error 406.
            if (DateTime.Compare(dtPlannedStartDate, dtIssueDateTime) == -1)
            {
                base.ClearError(ldpDateScheduled);
                base.ClearError(ldpTimeScheduled);
                base.SetError(ldpDateScheduled, NORDABEX.UMS.Client.Utils.Globalization.GetMessage("406"));
                base.SetError(ldpTimeScheduled, NORDABEX.UMS.Client.Utils.Globalization.GetMessage("406"));
                booSucess = false;
            }
            
            return booSucess;
        }

        /// <summary>
        /// will return the total number of records that will be processed
        /// </summary>
        /// <param name="processID">the id of the proceess being exectuted</param>
        /// <returns>the total number of records</returns>
        protected override int GetTotalRecords(int processID)
        {
            return RemoteObjects.Invoke<IProcess, int>(objProcess => objProcess.TotalRecords(NORDABEXInit.SessionID, processID));
        }

        /// <summary>
        /// will return the number of records that are processed so far
        /// </summary>
        /// <param name="processID">the id of the proceess being exectuted</param>
        /// <returns>the number of records processed so far</returns>
        protected override int QueryStatus(int processID)
        {
            return RemoteObjects.Invoke<IProcess, int>(objProcess => objProcess.QueryStatus(NORDABEXInit.SessionID, processID));
        }

        /// <summary>
        /// will be called when the process is completed
        /// </summary>
        /// <param name="processID">the id of the proceess being exectuted</param>
        protected override void OnProcessComplete(int processID)
        {
            dtpIssueDateTime.DatePickerEnabled = false;
            // Error rows for the finished run; a report is shown only when at least one exists.
            DataTable dtb = RemoteObjects.Invoke<IProcess, DataTable>(objProcess => objProcess.GetProcessErrorRecords(NORDABEXInit.SessionID, processID));

            if (dtb != null && dtb.Rows.Count > 0)
            {

                DataSet dsReport = new DataSet();
                objReportBase = new NordabexReportBaseForm(true);

                // Adds a copy, because a DataTable that already belongs to another DataSet cannot
                // be added to this one.
                dsReport.Tables.Add(dtb.Copy());

                // Report 79 lists the failed records for the run.
                CrystalDecisions.CrystalReports.Engine.ReportDocument rptdocument = RemoteObjects.Invoke<IReport, CrystalDecisions.CrystalReports.Engine.ReportDocument>(obj => Utilities.GetReportDocument(79, NORDABEXInit.CompanyID, 0));

                objReportBase.GenerateReport(ReportAction.None, dsReport, rptdocument, dsReport);
            }
        }
        #endregion

        #region Event Handlers
        private void chkIncludeInactiveUsers_CheckedChanged(object sender, EventArgs e)
        {
            // Rebuilds the Assigned to list with or without inactive users.
            PopulateAssignedTo();
        }
        
        /// <summary>
        /// The Process action turns on processing and every validation step; any other action turns
        /// all three off, so review and preview run without the grid and schedule checks.
        /// </summary>
        private void lcgAction_ComboBoxSelectedIndexChanged()
        {
            
            if (this.lcgAction.ComboBoxSelectedIndex == 0)
            {
                base.WillProcess = true;
                base.WillValidate = true;
                base.WillValidateOnProcess = true;

            }
            else
            {
                base.WillProcess = false;
                base.WillValidate = false;
                base.WillValidateOnProcess = false;

            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// sets the user selected values on the data source
        /// </summary>
        private void GetSelectedValues()
        {

            try
            {
                int intValue;
                // Kept so the action selection can be restored at the end.
                intValue = Convert.ToInt32(this.lcgAction.ComboBoxSelectedValue);

                base.DataSource.Tables["WorkOrder"].Rows[0].BeginEdit();

                if (!base.DataSource.Tables["WorkOrder"].Columns.Contains("WorkOrderAssignmentID"))
                {
                    DataColumn dc = new DataColumn("WorkOrderAssignmentID", typeof(int));
                    base.DataSource.Tables["WorkOrder"].Columns.Add(dc);
                }
                base.DataSource.Tables["WorkOrder"].Rows[0]["WorkOrderAssignmentID"] = this.lcgWorkOrderAssignmentID.ComboBoxSelectedValue;

                if (!base.DataSource.Tables["WorkOrder"].Columns.Contains("Category"))
                {
                    DataColumn dc = new DataColumn("Category", typeof(int));
                    base.DataSource.Tables["WorkOrder"].Columns.Add(dc);
                }

                base.DataSource.Tables["WorkOrder"].Rows[0]["Category"] = this.lcgCategory.ComboBoxSelectedValue;

                if (!base.DataSource.Tables["WorkOrder"].Columns.Contains("OpenComment"))
                {
                    DataColumn dc = new DataColumn("OpenComment", typeof(string));
                    base.DataSource.Tables["WorkOrder"].Columns.Add(dc);
                }

                base.DataSource.Tables["WorkOrder"].Rows[0]["OpenComment"] = this.txtOpenComment.Text;

                if (!base.DataSource.Tables["WorkOrder"].Columns.Contains("ItemInclude"))
                {
                    DataColumn dc = new DataColumn("ItemInclude", typeof(int));
                    base.DataSource.Tables["WorkOrder"].Columns.Add(dc);

                }
                base.DataSource.Tables["WorkOrder"].Rows[0]["ItemInclude"] = this.lcgItemInclude.ComboBoxSelectedValue;


                if (!base.DataSource.Tables["WorkOrder"].Columns.Contains("From"))
                {
                    DataColumn dc = new DataColumn("From", typeof(DateTime));
                    base.DataSource.Tables["WorkOrder"].Columns.Add(dc);
                }

                base.DataSource.Tables["WorkOrder"].Rows[0]["From"] = this.dtpFrom.DatePickerValue;

                if (!base.DataSource.Tables["WorkOrder"].Columns.Contains("Through"))
                {
                    DataColumn dc = new DataColumn("Through", typeof(DateTime));
                    base.DataSource.Tables["WorkOrder"].Columns.Add(dc);
                }
                if (!base.DataSource.Tables["WorkOrder"].Columns.Contains("ScheduledTime"))
                {
                    DataColumn dc = new DataColumn("ScheduledTime", typeof(string));
                    base.DataSource.Tables["WorkOrder"].Columns.Add(dc);
                }
                if (!base.DataSource.Tables["WorkOrder"].Columns.Contains("ScheduledDate"))
                {
                    DataColumn dc = new DataColumn("ScheduledDate", typeof(DateTime));
                    base.DataSource.Tables["WorkOrder"].Columns.Add(dc);
                }
                base.DataSource.Tables["WorkOrder"].Rows[0]["Through"] = this.dtpThrough.DatePickerValue; 
                // ScheduledTime is left empty; the scheduled time is stored inside ScheduledDate
                // instead.
                base.DataSource.Tables["WorkOrder"].Rows[0]["ScheduledTime"] = string.Empty;

                // Same date and time joining as in IsValidData.
                DateTime dtPlannedStartDate = ldpDateScheduled.DatePickerValue.Date;
                DateTime dtPlannedStartTime = ldpTimeScheduled.DatePickerValue;
                dtPlannedStartDate = dtPlannedStartDate.Add(dtPlannedStartTime.TimeOfDay);

                base.DataSource.Tables["WorkOrder"].Rows[0]["ScheduledDate"] = dtPlannedStartDate;

                if (!base.DataSource.Tables["WorkOrder"].Columns.Contains("Description"))
                {
                    DataColumn dc = new DataColumn("Description", typeof(string));
                    base.DataSource.Tables["WorkOrder"].Columns.Add(dc);
                }

                base.DataSource.Tables["WorkOrder"].Rows[0].EndEdit();

                // Commits the edits so the header row is unchanged before base.Commit and
                // serialisation.
                base.DataSource.AcceptChanges();

                // Writes the stored values back into the controls, which keeps the combos and text
                // box in line with the header row.
                this.lcgWorkOrderAssignmentID.ComboBoxSelectedValue = Convert.ToInt32(base.DataSource.Tables["WorkOrder"].Rows[0]["WorkOrderAssignmentID"]);
                this.lcgCategory.ComboBoxSelectedValue = Convert.ToInt32(base.DataSource.Tables["WorkOrder"].Rows[0]["Category"]);
                this.txtOpenComment.Text = Convert.ToString(base.DataSource.Tables["WorkOrder"].Rows[0]["OpenComment"]);
                this.lcgAction.ComboBoxSelectedValue = intValue;
            }
            catch (Exception ex)
            {
                // Any failure here only shows a message; Process still goes on to commit and send
                // the data.
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.System), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }
        
        /// <summary>
        /// Replaces any earlier tblWorkOrder table, so repeated previews or reviews do not add
        /// duplicates to the data set.
        /// </summary>
        private void GetWorkOrderDates()
        {
            if (dsLimitOptionFromDelinquency.Tables.Contains("tblWorkOrder"))
            {
                dsLimitOptionFromDelinquency.Tables.Remove("tblWorkOrder");
            }
            dtbWorkOderDate = new DataTable("tblWorkOrder");
            dtbWorkOderDate.Columns.Add("DateIssuedFrom", typeof(System.DateTime));
            dtbWorkOderDate.Columns.Add("DateIssuedThrough", typeof(System.DateTime));
            dtbWorkOderDate.Clear();

            DataRow dr = dtbWorkOderDate.NewRow();
            // The range covers the whole issue day; an issue time of 3/4 14:37 gives 3/4 00:00
            // through 3/5 00:00.
            dr["DateIssuedFrom"] = dtpIssueDateTime.DatePickerValue.Date;

            dr["DateIssuedThrough"] = dtpIssueDateTime.DatePickerValue.Date.AddDays(1);
            dtbWorkOderDate.Rows.Add(dr);
            dsLimitOptionFromDelinquency.Tables.Add(dtbWorkOderDate);
        }

        #endregion

        /// <summary>
        /// Combo column that fills in cost and tax from the code table whenever the user picks a
        /// code.
        /// </summary>
        internal class WorkOrderCodeColumn : FWK.UI.DataGridColumnStyles.DataGridComboBoxColumn
        {
            /// <summary>
            /// Owning form, kept so the column can call GetTaxAmount.
            /// </summary>
            CreateWorkOrdersFromShutoffs objShutoff;

            internal WorkOrderCodeColumn(CreateWorkOrdersFromShutoffs shutoff)
            {
                objShutoff = shutoff;
                // Writable, so the combo edit reaches the underlying row.
                base.ReadOnly = false;                
            }

            protected override void SetColumnValueAtRow(System.Windows.Forms.CurrencyManager source, int rowNum, object value)
            {
                base.SetColumnValueAtRow(source, rowNum, value);
                // Reads back what the base stored, so the lookup uses the value actually in the
                // row.
                value = this.GetColumnValueAtRow(source, rowNum);

                DataRow dr = objShutoff.GetTaxAmount(value);
                // No matching code row leaves the current cost and tax unchanged; a match copies
                // its WorkOrderCost and TaxAmount into the current row's WorkOrderCost and Tax.
                if (dr != null)
                {
                    ((DataRowView)source.Current).Row["WorkOrderCost"] = dr["WorkOrderCost"];
                    ((DataRowView)source.Current).Row["Tax"] = dr["TaxAmount"];
                }

            }


        }
    }
}
