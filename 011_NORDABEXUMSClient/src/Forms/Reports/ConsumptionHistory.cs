/*
 * Drives a consumption history report form. PreLoadData fills the sort-order, report-type and
 * service lists from one remote prepopulate call, along with the shared limit options. FormLoad
 * creates private one-row tables and sets both dates to today. PrepareReport chooses the report
 * document by report type, copies the current selections into those tables and appends them to the
 * base limit DataSet. It then sends that DataSet's XML, with the top-N count, the top option and
 * the consumption/charges choice, to the remote report-data call. SetParams copies the same
 * selections into the report's Crystal parameters, and FormLoad must run before PrepareReport
 * because the Get methods fill tables that CreateTables builds.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using CrystalDecisions.Shared;

using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models.Reports;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    public class ConsumptionHistory : NordabexReportBaseForm
    {
        #region Generated code..

        /// <summary>
        /// After the designer layout, the top-N box is enabled and Consumption is set as the
        /// ranking basis, so a fresh form ranks by consumption.
        /// </summary>
        public ConsumptionHistory()
            : base()
        {
            InitializeComponent();
            ltgTopN.TextBoxEnabled = true;
            rbtConsumption.Checked = true;
            rbtCharges.Checked = false;
        }

        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpDateRange;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpFrom;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpTo;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpSortOrder;
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo cboSortOrder;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpReportType;
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo cboReportType;
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo cboTopOption;
        /// <summary>
        /// Owns the designer-created components and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// These four tables are built in CreateTables and refilled with the current selections on
        /// each PrepareReport.
        /// </summary>
        private DataTable dtbSortOrder;
        private DataTable dtbTranMaster;
        private DataTable dtbReportView;
        private DataTable dtbService;
        private DataSet dtsTemp;
        /// <summary>
        /// A new value object is created for each parameter in SetParams, so no two parameters
        /// share one instance.
        /// </summary>
        private ParameterDiscreteValue objDiscerete;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpServices;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkSelectAll;
        private NORDABEX.UMS.FWK.UI.CheckedListBox.NordabexCheckedListBox chkServices;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpTop;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpBasedOn;
        private NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton rbtCharges;
        private NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton rbtConsumption;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp ltgTopN;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpDateRange = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ldpTo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.ldpFrom = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.grpSortOrder = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.cboSortOrder = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpReportType = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.grpTop = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.grpBasedOn = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.rbtCharges = new NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton(this.components);
            this.rbtConsumption = new NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton(this.components);
            this.ltgTopN = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp();
            this.cboReportType = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.cboTopOption = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpServices = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.chkServices = new NORDABEX.UMS.FWK.UI.CheckedListBox.NordabexCheckedListBox(this.components);
            this.chkSelectAll = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.grpLimitDetails.SuspendLayout();
            this.grpSearchLocationCustomer.SuspendLayout();
            this.grpCodeFilters.SuspendLayout();
            this.grpSearchRoutes.SuspendLayout();
            this.grpSearchCycles.SuspendLayout();
            this.grpSearchCommunities.SuspendLayout();
            this.grpSearchBillGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpDateRange.SuspendLayout();
            this.grpSortOrder.SuspendLayout();
            this.grpReportType.SuspendLayout();
            this.grpTop.SuspendLayout();
            this.grpBasedOn.SuspendLayout();
            this.grpServices.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbgReportBar
            // 
            this.rbgReportBar.CloseBtnVisible = true;
            this.rbgReportBar.ExportBtnVisible = true;
            this.rbgReportBar.PreviewBtnVisible = true;
            this.rbgReportBar.PrintBtnVisible = true;
            this.rbgReportBar.Location = new System.Drawing.Point(355, 478);
            // 
            // btnSearchLocation
            // 
            this.btnSearchLocation.BackColor = System.Drawing.Color.Blue;
            this.btnSearchLocation.UseVisualStyleBackColor = false;
            // 
            // btnSearchCustomer
            // 
            this.btnSearchCustomer.BackColor = System.Drawing.Color.Blue;
            this.btnSearchCustomer.UseVisualStyleBackColor = false;
            // 
            // btnSelectCycles
            // 
            this.btnSelectCycles.BackColor = System.Drawing.Color.Blue;
            this.btnSelectCycles.UseVisualStyleBackColor = false;
            // 
            // btnSearchBillGroup
            // 
            this.btnSearchBillGroup.BackColor = System.Drawing.Color.Blue;
            this.btnSearchBillGroup.UseVisualStyleBackColor = false;
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnVisible = true;
            // 
            // grpDateRange
            // 
            this.grpDateRange.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpDateRange.Controls.Add(this.ldpTo);
            this.grpDateRange.Controls.Add(this.ldpFrom);
            this.grpDateRange.Location = new System.Drawing.Point(368, 10);
            this.grpDateRange.Name = "grpDateRange";
            this.grpDateRange.Size = new System.Drawing.Size(298, 66);
            this.grpDateRange.TabIndex = 200;
            this.grpDateRange.TabStop = false;
            this.grpDateRange.Tag = "grpDateRange";
            this.grpDateRange.Text = "Date range";
            // 
            // ldpTo
            // 
            this.ldpTo.DatePickerValue = new System.DateTime(2011, 5, 12, 7, 25, 35, 268);
            this.ldpTo.LabelText = "To:";
            this.ldpTo.Location = new System.Drawing.Point(110, 20);
            this.ldpTo.Name = "ldpTo";
            this.ldpTo.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThanEqual;
            this.ldpTo.Size = new System.Drawing.Size(90, 36);
            this.ldpTo.TabIndex = 220;
            this.ldpTo.Tag = "ldpDateRangeTo";
            // 
            // ldpFrom
            // 
            this.ldpFrom.CompareWith = this.ldpTo;
            this.ldpFrom.DatePickerValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpFrom.LabelText = "From:";
            this.ldpFrom.Location = new System.Drawing.Point(10, 20);
            this.ldpFrom.Name = "ldpFrom";
            this.ldpFrom.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreatherThanEqual;
            this.ldpFrom.Size = new System.Drawing.Size(90, 36);
            this.ldpFrom.TabIndex = 210;
            this.ldpFrom.Tag = "ldpDateRangeInitial";
            // 
            // grpSortOrder
            // 
            this.grpSortOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpSortOrder.Controls.Add(this.cboSortOrder);
            this.grpSortOrder.Location = new System.Drawing.Point(368, 255);
            this.grpSortOrder.Name = "grpSortOrder";
            this.grpSortOrder.Size = new System.Drawing.Size(298, 51);
            this.grpSortOrder.TabIndex = 260;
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
            this.cboSortOrder.Size = new System.Drawing.Size(278, 21);
            this.cboSortOrder.TabIndex = 270;
            this.cboSortOrder.ViewEnabled = false;
            // 
            // grpReportType
            // 
            this.grpReportType.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpReportType.Controls.Add(this.grpTop);
            this.grpReportType.Controls.Add(this.grpBasedOn);
            this.grpReportType.Controls.Add(this.ltgTopN);
            this.grpReportType.Controls.Add(this.cboReportType);
            this.grpReportType.Location = new System.Drawing.Point(368, 316);
            this.grpReportType.Name = "grpReportType";
            this.grpReportType.Size = new System.Drawing.Size(298, 156);
            this.grpReportType.TabIndex = 280;
            this.grpReportType.TabStop = false;
            this.grpReportType.Tag = "cboReportType";
            this.grpReportType.Text = "Report type";
            // 
            // grpTop
            // 
            this.grpTop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpTop.Controls.Add(this.cboTopOption);
            this.grpTop.Location = new System.Drawing.Point(116, 51);
            this.grpTop.Name = "grpTop";
            this.grpTop.Size = new System.Drawing.Size(172, 53);
            this.grpTop.TabIndex = 301;
            this.grpTop.TabStop = false;
            this.grpTop.Tag = "grpTop";
            this.grpTop.Text = "Top";
            // 
            // grpBasedOn
            // 
            this.grpBasedOn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpBasedOn.Controls.Add(this.rbtCharges);
            this.grpBasedOn.Controls.Add(this.rbtConsumption);
            this.grpBasedOn.Location = new System.Drawing.Point(116, 110);
            this.grpBasedOn.Name = "grpBasedOn";
            this.grpBasedOn.Size = new System.Drawing.Size(172, 39);
            this.grpBasedOn.TabIndex = 302;
            this.grpBasedOn.TabStop = false;
            this.grpBasedOn.Tag = "grpBasedOn";
            this.grpBasedOn.Text = "Top Based On";
            // 
            // rbtCharges
            // 
            this.rbtCharges.AutoSize = true;
            this.rbtCharges.Location = new System.Drawing.Point(95, 16);
            this.rbtCharges.Name = "rbtCharges";
            this.rbtCharges.Size = new System.Drawing.Size(64, 17);
            this.rbtCharges.TabIndex = 1;
            this.rbtCharges.TabStop = true;
            this.rbtCharges.Tag = "rbCharges";
            this.rbtCharges.Text = "Charges";
            this.rbtCharges.UseVisualStyleBackColor = true;
            this.rbtCharges.ViewEnabled = false;
            // 
            // rbtConsumption
            // 
            this.rbtConsumption.AutoSize = true;
            this.rbtConsumption.Checked = true;
            this.rbtConsumption.Location = new System.Drawing.Point(6, 16);
            this.rbtConsumption.Name = "rbtConsumption";
            this.rbtConsumption.Size = new System.Drawing.Size(86, 17);
            this.rbtConsumption.TabIndex = 0;
            this.rbtConsumption.TabStop = true;
            this.rbtConsumption.Tag = "rbConsumption";
            this.rbtConsumption.Text = "Consumption";
            this.rbtConsumption.UseVisualStyleBackColor = true;
            this.rbtConsumption.ViewEnabled = false;
            // 
            // ltgTopN
            // 
            this.ltgTopN.AllowLeadingZero = false;
            this.ltgTopN.AllowNegative = true;
            this.ltgTopN.compareValidation = false;
            this.ltgTopN.ControlToCompare = null;
            this.ltgTopN.IsMandatory = false;
            this.ltgTopN.IsRequired = false;
            this.ltgTopN.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp.LabelAlignment.LARight;
            this.ltgTopN.LabelTabIndex = 0;
            this.ltgTopN.LabelText = "Top #";
            this.ltgTopN.LabelWidth = 36;
            this.ltgTopN.Location = new System.Drawing.Point(10, 51);
            this.ltgTopN.MaximumValue = ((long)(100000));
            this.ltgTopN.MinimumValue = ((long)(1));
            this.ltgTopN.Name = "ltgTopN";
            this.ltgTopN.Size = new System.Drawing.Size(100, 36);
            this.ltgTopN.TabIndex = 300;
            this.ltgTopN.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgTopN.TextBoxCausesValidation = true;
            this.ltgTopN.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgTopN.TextBoxEnabled = true;
            this.ltgTopN.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgTopN.TextBoxHeight = 20;
            this.ltgTopN.TextBoxMaxLength = 32767;
            this.ltgTopN.TextBoxMultiline = false;
            this.ltgTopN.TextBoxPasswordChar = '\0';
            this.ltgTopN.TextBoxReadOnly = false;
            this.ltgTopN.TextBoxTabIndex = 2;
            this.ltgTopN.TextBoxText = "";
            this.ltgTopN.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgTopN.TextBoxWidth = 100;
            this.ltgTopN.ValueToCompare = null;
            this.ltgTopN.ViewEnabled = false;
            // 
            // cboReportType
            // 
            this.cboReportType.AddBlankRow = false;
            this.cboReportType.DescriptionMember = "";
            this.cboReportType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboReportType.IsMandatory = false;
            this.cboReportType.IsValid = true;
            this.cboReportType.Location = new System.Drawing.Point(10, 20);
            this.cboReportType.MessageKey = null;
            this.cboReportType.Name = "cboReportType";
            this.cboReportType.ShowDescription = false;
            this.cboReportType.Size = new System.Drawing.Size(278, 21);
            this.cboReportType.TabIndex = 290;
            this.cboReportType.ViewEnabled = false;
            this.cboReportType.SelectedIndexChanged += new System.EventHandler(this.cboReportType_SelectedIndexChanged);
            // 
            // cboTopOption
            // 
            this.cboTopOption.AddBlankRow = false;
            this.cboTopOption.DescriptionMember = "";
            this.cboTopOption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTopOption.IsMandatory = false;
            this.cboTopOption.IsValid = true;
            this.cboTopOption.Location = new System.Drawing.Point(10, 19);
            this.cboTopOption.MessageKey = null;
            this.cboTopOption.Name = "cboTopOption";
            this.cboTopOption.ShowDescription = false;
            this.cboTopOption.Size = new System.Drawing.Size(150, 21);
            this.cboTopOption.TabIndex = 291;
            this.cboTopOption.ViewEnabled = false;
            // 
            // grpServices
            // 
            this.grpServices.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpServices.Controls.Add(this.chkServices);
            this.grpServices.Controls.Add(this.chkSelectAll);
            this.grpServices.Location = new System.Drawing.Point(368, 83);
            this.grpServices.Name = "grpServices";
            this.grpServices.Size = new System.Drawing.Size(298, 162);
            this.grpServices.TabIndex = 230;
            this.grpServices.TabStop = false;
            this.grpServices.Tag = "grpServices";
            this.grpServices.Text = "Services";
            // 
            // chkServices
            // 
            this.chkServices.CheckMember = null;
            this.chkServices.CheckOnClick = true;
            this.chkServices.FormattingEnabled = true;
            this.chkServices.Location = new System.Drawing.Point(10, 42);
            this.chkServices.Name = "chkServices";
            this.chkServices.Size = new System.Drawing.Size(278, 109);
            this.chkServices.TabIndex = 250;
            // 
            // chkSelectAll
            // 
            this.chkSelectAll.AutoSize = true;
            this.chkSelectAll.Checked = true;
            this.chkSelectAll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSelectAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkSelectAll.Location = new System.Drawing.Point(10, 20);
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Size = new System.Drawing.Size(75, 18);
            this.chkSelectAll.TabIndex = 240;
            this.chkSelectAll.Tag = "chkSelectAll";
            this.chkSelectAll.Text = "Select all";
            this.chkSelectAll.UseVisualStyleBackColor = true;
            this.chkSelectAll.CheckedChanged += new System.EventHandler(this.chkSelectAll_CheckedChanged);
            // 
            // ConsumptionHistory
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(676, 510);
            this.Controls.Add(this.grpServices);
            this.Controls.Add(this.grpDateRange);
            this.Controls.Add(this.grpReportType);
            this.Controls.Add(this.grpSortOrder);
            this.Name = "ConsumptionHistory";
            this.Tag = "ConsumptionHistory";
            this.Text = "Consumption History";
            this.Controls.SetChildIndex(this.btnClear, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.grpSortOrder, 0);
            this.Controls.SetChildIndex(this.grpReportType, 0);
            this.Controls.SetChildIndex(this.rbgReportBar, 0);
            this.Controls.SetChildIndex(this.grpDateRange, 0);
            this.Controls.SetChildIndex(this.grpServices, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.grpLimitDetails.ResumeLayout(false);
            this.grpSearchLocationCustomer.ResumeLayout(false);
            this.grpCodeFilters.ResumeLayout(false);
            this.grpSearchRoutes.ResumeLayout(false);
            this.grpSearchCycles.ResumeLayout(false);
            this.grpSearchCommunities.ResumeLayout(false);
            this.grpSearchBillGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpDateRange.ResumeLayout(false);
            this.grpSortOrder.ResumeLayout(false);
            this.grpReportType.ResumeLayout(false);
            this.grpTop.ResumeLayout(false);
            this.grpTop.PerformLayout();
            this.grpBasedOn.ResumeLayout(false);
            this.grpBasedOn.PerformLayout();
            this.grpServices.ResumeLayout(false);
            this.grpServices.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #region Methods
        /// <summary>
        /// Binds the lookup lists from the remote prepopulate DataSet. Only a general exception
        /// makes it return false; a FacadeException shows its message and still returns true.
        /// </summary>
        public override bool PreLoadData()
        {
            bool Success = true;
            try
            {
                base.PreloadBaseLimitData(RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.ICommonUtils, DataSet>(
                    objCommonUtils => objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID)));
                dtsTemp =
                    RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.IReport, DataSet>(
                    objReportUtils =>
                        objReportUtils.ConsumptionHistoryPrepopulate(NORDABEXInit.CompanyID));

                cboSortOrder.DataSource = dtsTemp.Tables["SortOrder"];
                // The member names are passed upper-cased as CONST_VAL and CONST_NAME; the report
                // type combo below binds the same way.
                cboSortOrder.ValueMember = "const_val".ToUpper();
                cboSortOrder.DisplayMember = "const_name".ToUpper();

                cboReportType.DataSource = dtsTemp.Tables["ReportView"];
                cboReportType.ValueMember = "const_val".ToUpper();
                cboReportType.DisplayMember = "const_name".ToUpper();

                chkServices.DataSource = dtsTemp.Tables["Service"];
                chkServices.ValueMember = "ServiceID";
                chkServices.DisplayMember = "Service";


                // The list is bound to the enum values, so SelectedValue is an enum member.
                // PrepareReport converts it with Convert.ToInt32, and SetParams sends its Text as
                // prmTopOption.
                cboTopOption.DataSource = Enum.GetValues(typeof(ConsumptionHistoryTopOption));
                // Select all starts checked in the designer, so this starts the service list
                // disabled.
                EnableDisableServicesList();
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException DomainEx)
            {
                MessageBox.Show(this, DomainEx.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Get(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Success = false;
            }
            return Success;

        }

        /// <summary>
        /// The table and column names here become element names in limitData.GetXml() when
        /// PrepareReport adds these tables.
        /// </summary>
        private void CreateTables()
        {
            dtbTranMaster = new DataTable("tblTranMaster");
            dtbTranMaster.Columns.Add("TranDateFrom", Type.GetType("System.DateTime"));
            dtbTranMaster.Columns.Add("TranDateThrough", Type.GetType("System.DateTime"));
            dtbSortOrder = new DataTable("SortBy");
            dtbSortOrder.Columns.Add("OrderBy", Type.GetType("System.String"));
            dtbSortOrder.Columns.Add("OrderByDisplay", Type.GetType("System.String"));
            dtbReportView = new DataTable("ReportView");
            dtbReportView.Columns.Add("ReportViewID", Type.GetType("System.String"));
            dtbReportView.Columns.Add("ReportView", Type.GetType("System.String"));
            dtbService = new DataTable("tblService");
            dtbService.Columns.Add("ServiceID", Type.GetType("System.Int32"));
        }

        /// <summary>
        /// Clearing first leaves exactly one date row per run; without it, repeated previews would
        /// pile up rows.
        /// </summary>
        private void GetDates()
        {
            dtbTranMaster.Clear();
            System.Data.DataRow dr = dtbTranMaster.NewRow();
            dr["TranDateFrom"] = ldpFrom.DatePickerValue;
            dr["TranDateThrough"] = ldpTo.DatePickerValue;
            dtbTranMaster.Rows.Add(dr);
        }

        private void GetOrderBy()
        {
            dtbSortOrder.Clear();
            DataRow drOrderBy = dtbSortOrder.NewRow();
            drOrderBy["OrderBy"] = cboSortOrder.SelectedValue;
            drOrderBy["OrderByDisplay"] = cboSortOrder.Text;
            dtbSortOrder.Rows.Add(drOrderBy);
        }

        private void GetReportView()
        {
            dtbReportView.Clear();
            DataRow dr = dtbReportView.NewRow();
            dr["ReportViewID"] = cboReportType.SelectedValue;
            dr["ReportView"] = cboReportType.Text;
            dtbReportView.Rows.Add(dr);
        }

        /// <summary>
        /// With Select all checked the table stays empty, and PrepareReport does not add it at all.
        /// The checked items are DataRowView because the list is bound to the Service DataTable.
        /// </summary>
        private void GetSelectedServices()
        {
            dtbService.Clear();
            if (!chkSelectAll.Checked)
            {
                foreach (DataRowView dr in chkServices.CheckedItems)
                {
                    DataRow dt = dtbService.NewRow();
                    dt["ServiceID"] = Convert.ToInt32(dr["ServiceID"]);
                    dtbService.Rows.Add(dt);
                }
            }
        }

        #endregion
        #region IBase Members

        /// <summary>
        /// Must run before PrepareReport, since the Get methods clear and fill the tables created
        /// here.
        /// </summary>
        public override void FormLoad()
        {
            CreateTables();
            ldpFrom.DatePickerValue = DateTime.Today;
            ldpTo.DatePickerValue = DateTime.Today;
        }

        #endregion

        #region Field Declarations
        /// <summary>
        /// These bounds are read by IsInteger. They span the whole long range, so the range check
        /// accepts any value that parses.
        /// </summary>
        private long _minValue = Int64.MinValue;
        private long _maxValue = Int64.MaxValue;
        #endregion

        /// <summary>
        /// Runs when the report type changes and enables the top-N entry.
        /// </summary>
        private void cboReportType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboReportType.SelectedIndex == 2)
            {
                ltgTopN.Enabled = true;
            }
            else
                ltgTopN.Enabled = true;
        }

        /// <summary>
        /// Trims and parses the top-N text. Any parse failure, such as non-digits or a number too
        /// large for a long, is caught and gives false. For example, " 25 " gives 25 and returns
        /// true, while "abc" returns false.
        /// </summary>
        bool IsInteger()
        {
            long i;
            try
            {
                i = Int64.Parse(ltgTopN.TextBoxText.Trim());
                if (i >= _minValue && i <= _maxValue)
                    return true;
                else
                    return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// The report document is chosen from ReportID, the company and the numeric report type
        /// value. The Get methods must fill the tables before they are added to limitData.
        /// </summary>
        protected override bool PrepareReport()
        {
            PrepareReportDocumentName(r => r.GetReportDocumentName(int.Parse(this.ReportID), NORDABEXInit.CompanyID,
                          int.Parse(cboReportType.SelectedValue.ToString())));
            this.GetReportView();
            this.GetOrderBy();
            this.GetDates();
            this.GetSelectedServices();

            DataSet limitData = base.GetLimitOptions(true);
            limitData.Tables.Add(dtbSortOrder);
            limitData.Tables.Add(dtbReportView);
            limitData.Tables.Add(dtbTranMaster);

            // Specific services are sent only when Select all is off, so with Select all the XML
            // carries no tblService element.
            if (!chkSelectAll.Checked)
            {
                limitData.Tables.Add(dtbService);
            }

            // The same DataSet, with the selection tables appended, is handed to the base class
            // before the remote data call.
            base.SetDataSource(limitData);

            // TopN stays 0 when the box is empty or fails IsInteger. For example, "10" gives 10,
            // while "" or "x" gives 0; the IsValid result is kept on the form.
            int TopN = 0;
            if (this.ltgTopN.TextBoxText != "")
            {
                IsValid = IsInteger();
                if (IsValid)
                {
                    TopN = Convert.ToInt32(this.ltgTopN.TextBoxText);
                }
            }

            // Sends the XML of all limits and selections, TopN, the query ID, the report type
            // value, whether ranking is by consumption, and the top option as an int.
            base.PrepareReportData(r => r.GetReportDataForTopN(int.Parse(this.ReportID), NORDABEXInit.CompanyID,
                          limitData.GetXml(), TopN, Utilities.ReportQueryID, Convert.ToInt32(cboReportType.SelectedValue.ToString()), rbtConsumption.Checked, Convert.ToInt32(cboTopOption.SelectedValue)));
            return true;
        }

        /// <summary>
        /// Each parameter is set only if the loaded report defines it. CurrentValues is cleared
        /// first so each parameter ends up with exactly one value.
        /// </summary>
        protected override void SetParams()
        {
            ParameterField reportParamField;
            reportParamField = base.Report.ParameterFields.Find("prmFromDate", null);
            if (reportParamField != null)
            {
                reportParamField.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                objDiscerete.Value = ldpFrom.DatePickerValue;
                reportParamField.CurrentValues.Add(objDiscerete);
            }

            reportParamField = null;
            reportParamField = base.Report.ParameterFields.Find("prmToDate", null);
            if (reportParamField != null)
            {
                reportParamField.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                objDiscerete.Value = ldpTo.DatePickerValue;
                reportParamField.CurrentValues.Add(objDiscerete);
            }

            reportParamField = base.Report.ParameterFields.Find("prmTopN", null);
            if (reportParamField != null)
            {
                reportParamField.CurrentValues.Clear();
                objDiscerete = new ParameterDiscreteValue();
                // The raw text is passed, not the parsed TopN, so an empty box sends an empty
                // string here while the data call gets 0.
                objDiscerete.Value = ltgTopN.TextBoxText;
                reportParamField.CurrentValues.Add(objDiscerete);
            }


            reportParamField = base.Report.ParameterFields.Find("prmServices", null);
            if (reportParamField != null)
            {
                reportParamField.CurrentValues.Clear();
                objDiscerete = new ParameterDiscreteValue();
                // Sends the names of the checked services for display, while the data call uses
                // their IDs from tblService.
                objDiscerete.Value = this.GetSelectedServicesReportParam();
                reportParamField.CurrentValues.Add(objDiscerete);
            }


            reportParamField = base.Report.ParameterFields.Find("prmTopOption", null);
            if (reportParamField != null)
            {
                reportParamField.CurrentValues.Clear();
                objDiscerete = new ParameterDiscreteValue();
                objDiscerete.Value = cboTopOption.Text;
                reportParamField.CurrentValues.Add(objDiscerete);
            }

            reportParamField = base.Report.ParameterFields.Find("prmTopBasedOn", null);
            if (reportParamField != null)
            {
                reportParamField.CurrentValues.Clear();
                objDiscerete = new ParameterDiscreteValue();
                // Mirrors the boolean passed to GetReportDataForTopN as a readable label.
                objDiscerete.Value = rbtConsumption.Checked ? "Consumption" : "Charges";
                reportParamField.CurrentValues.Add(objDiscerete);
            }
        }

        /// <summary>
        /// Gets the selected services to pass to cr parameter
        /// </summary>
        /// <returns></returns>
        private string GetSelectedServicesReportParam()
        {
            // Joins the checked service names through AppendWithDelimiter with ", ", so checking A
            // and B yields a string of both names. With Select all checked the result is an empty
            // string.
            StringBuilder sb = new StringBuilder();
            if (!chkSelectAll.Checked)
            {

                foreach (DataRowView dr in chkServices.CheckedItems)
                {
                    sb.AppendWithDelimiter(", ", dr["Service"].ToString());
                }
            }
            return sb.ToString();
        }

        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            EnableDisableServicesList();
        }

        /// <summary>
        /// The list can be edited only when Select all is off. Its check state is kept while
        /// disabled but is ignored then.
        /// </summary>
        private void EnableDisableServicesList()
        {
            chkServices.Enabled = !chkSelectAll.Checked;
        }

        /// <summary>
        /// Base validation runs first, so its errors still appear. A service-required error is
        /// added when Select all is off and nothing is checked, and any exception shows a message
        /// and returns false.
        /// </summary>
        public override bool IsValidData()
        {
            try
            {
                var baseValid = base.IsValidData();
                if (!chkSelectAll.Checked && chkServices.CheckedItems.Count == 0)
                {
                    base.SetError(chkServices, Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.Service_Required));
                    baseValid = false;
                }

                return baseValid;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Get(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
    }
}
