/*
 * Runs the leak detection report's filter screen: it collects filter choices from the user, hands
 * them to a remote report-data call and fills the report's parameters. PreLoadData binds the AMR,
 * status, include and sort-order combos from a single remote dataset. The Add dialog fills the
 * shared codes table, which the list box displays. PrepareReport copies the sort choice and
 * reading dates into single-row tables, packs them with the limit options and the codes into one
 * DataSet, and sends its XML to the report. SetParams then fills the Crystal parameters from the
 * same controls and tables.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Forms.Reports;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.ComboBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.ListBox;
using NORDABEX.UMS.Interfaces;
using CrystalDecisions.Shared;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    /// <summary>
    /// Ecoder Report Form
    /// </summary>
    public class EcoderStatus : NordabexReportBaseForm
    {
        ///<summary>
        /// Grouping Box for Status Type
        ///</summary>
        private NordabexGroupBox grpStatusType;
        ///<summary>
        /// Grouping Box for AMR
        ///</summary>
        private NordabexGroupBox grpAMR;
        ///<summary>
        /// Combo Box for AMR
        ///</summary>
        private NordabexCombo cmbAmr;
        ///<summary>
        /// Defines the grouping box for Codes and Values
        ///</summary>
        private NordabexGroupBox grpCodesAndValues;
        /// <summary>
        /// EnableButtons switches the two delete buttons on only while the list has a selection;
        /// nothing in this class changes the Add button's state.
        /// </summary>
        private NordabexButtonBase btnDeleteAllCode;
        private NordabexButtonBase btnDeleteCode;
        private NordabexButtonBase btnAddCode;
        /// <summary>
        /// List box for codes and values
        /// </summary>
        private NordabexListBox lstCodesNValues;
        /// <summary>
        /// Grouping box for Include
        /// </summary>
        private NordabexGroupBox grpInclude;
        /// <summary>
        /// Combo Box for Include
        /// </summary>
        private NordabexCombo cmbInclude;
        /// <summary>
        /// Grouping box for sortOrder
        /// </summary>
        private NordabexGroupBox grpSortOrder;
        /// <summary>
        /// Combo for Sort Order
        /// </summary>
        private NordabexCombo cmbSortOrder;
        /// <summary>
        /// Grouping box for Meter Readings
        /// </summary>
        private NordabexGroupBox grpMeterReadings;
        /// <summary>
        /// ldpTo is validated as greater than or equal to ldpFrom. The pair's group is enabled only
        /// while the second status entry is selected.
        /// </summary>
        private NordabexLblDatePickerControl ldpTo;
        private NordabexLblDatePickerControl ldpFrom;
        ///<summary>
        /// Combo Box for Status
        ///</summary>
        private NordabexCombo cmbStatus;
        ///<summary>
        /// Required variable for designer support.
        ///</summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Created fresh in PreLoadData with no columns. The Add dialog receives this same
        /// instance, so rows it adds appear here. It is bound to the list, added to the report
        /// DataSet, and joined into prmCodesAndValues.
        /// </summary>
        private DataTable dtbEcodeTypeAndValue;
        /// <summary>
        /// Holds one row per report run, holding the sort value and its display text, and is
        /// rebuilt by GetOrderBy.
        /// </summary>
        private DataTable dtbSortOrder;
        /// <summary>
        /// Holds one row of reading dates, rebuilt by GetDates. PrepareReport sends it only when
        /// the status value is 2.
        /// </summary>
        private DataTable dtbEcode;
        /// <summary>
        /// Reused as the value holder for each Crystal parameter in SetParams, with a new instance
        /// created per parameter.
        /// </summary>
        private CrystalDecisions.Shared.ParameterDiscreteValue objDiscerete = null;

        ///<summary>
        /// Constructor
        ///</summary>
        public EcoderStatus()
        {
            // Required designer support.
            InitializeComponent();
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        ///<summary>
        /// Required method for Designer support - do not modify the contents of this method with the code editor.
        ///</summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpAMR = new FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.cmbAmr = new FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpCodesAndValues = new FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.btnDeleteAllCode = new FWK.UI.Button.NordabexButtonBase();
            this.btnDeleteCode = new FWK.UI.Button.NordabexButtonBase();
            this.btnAddCode = new FWK.UI.Button.NordabexButtonBase();
            this.lstCodesNValues = new FWK.UI.ListBox.NordabexListBox(this.components);
            this.grpInclude = new FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.cmbInclude = new FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpSortOrder = new FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.cmbSortOrder = new FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpStatusType = new FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.grpMeterReadings = new FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ldpTo = new FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.ldpFrom = new FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.cmbStatus = new FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpAMR.SuspendLayout();
            this.grpCodesAndValues.SuspendLayout();
            this.grpInclude.SuspendLayout();
            this.grpSortOrder.SuspendLayout();
            this.grpStatusType.SuspendLayout();
            this.grpMeterReadings.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbgReportBar
            // 
            this.rbgReportBar.CloseBtnVisible = true;
            this.rbgReportBar.ExportBtnVisible = true;
            this.rbgReportBar.Location = new System.Drawing.Point(349, 569);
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
            this.btnSelectRoutes.BackColor = System.Drawing.Color.Blue;
            this.btnSelectRoutes.Name = "btnSelectRoutes";
            // 
            // pbrProcess
            // 
            this.pbrProcess.Location = new System.Drawing.Point(20, 560);
            this.pbrProcess.Name = "pbrProcess";
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Name = "ocgOKCancel";
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.Blue;
            this.btnClose.Location = new System.Drawing.Point(30, 560);
            this.btnClose.Name = "btnClose";
            // 
            // grpAMR
            // 
            this.grpAMR.Controls.Add(this.cmbAmr);
            this.grpAMR.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpAMR.Location = new System.Drawing.Point(368, 10);
            this.grpAMR.Name = "grpAMR";
            this.grpAMR.Size = new System.Drawing.Size(296, 51);
            this.grpAMR.TabIndex = 172;
            this.grpAMR.TabStop = false;
            this.grpAMR.Tag = "grpAMR";
            this.grpAMR.Text = "AMR";
            // 
            // cmbAmr
            // 
            this.cmbAmr.AddBlankRow = false;
            this.cmbAmr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAmr.IsMandatory = false;
            this.cmbAmr.IsValid = true;
            this.cmbAmr.Location = new System.Drawing.Point(10, 20);
            this.cmbAmr.MessageKey = null;
            this.cmbAmr.Name = "cmbAmr";
            this.cmbAmr.Size = new System.Drawing.Size(276, 21);
            this.cmbAmr.TabIndex = 0;
            this.cmbAmr.ViewEnabled = false;
            // 
            // grpCodesAndValues
            // 
            this.grpCodesAndValues.Controls.Add(this.btnDeleteAllCode);
            this.grpCodesAndValues.Controls.Add(this.btnDeleteCode);
            this.grpCodesAndValues.Controls.Add(this.btnAddCode);
            this.grpCodesAndValues.Controls.Add(this.lstCodesNValues);
            this.grpCodesAndValues.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpCodesAndValues.Location = new System.Drawing.Point(368, 71);
            this.grpCodesAndValues.Name = "grpCodesAndValues";
            this.grpCodesAndValues.Size = new System.Drawing.Size(296, 281);
            this.grpCodesAndValues.TabIndex = 173;
            this.grpCodesAndValues.TabStop = false;
            this.grpCodesAndValues.Tag = "grpCodesAndValues";
            this.grpCodesAndValues.Text = "Codes && Values";
            // 
            // btnDeleteAllCode
            // 
            this.btnDeleteAllCode.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnDeleteAllCode.Image = null;
            this.btnDeleteAllCode.Location = new System.Drawing.Point(211, 243);
            this.btnDeleteAllCode.Name = "btnDeleteAllCode";
            this.btnDeleteAllCode.Size = new System.Drawing.Size(75, 23);
            this.btnDeleteAllCode.TabIndex = 3;
            this.btnDeleteAllCode.Tag = "btnDeleteAll";
            this.btnDeleteAllCode.Text = "Delete All";
            this.btnDeleteAllCode.Click += new System.EventHandler(this.btnDeleteAllCode_Click);
            // 
            // btnDeleteCode
            // 
            this.btnDeleteCode.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnDeleteCode.Image = null;
            this.btnDeleteCode.Location = new System.Drawing.Point(131, 243);
            this.btnDeleteCode.Name = "btnDeleteCode";
            this.btnDeleteCode.Size = new System.Drawing.Size(75, 23);
            this.btnDeleteCode.TabIndex = 2;
            this.btnDeleteCode.Tag = "btnDelete";
            this.btnDeleteCode.Text = "Delete";
            this.btnDeleteCode.Click += new System.EventHandler(this.btnDeleteCode_Click);
            // 
            // btnAddCode
            // 
            this.btnAddCode.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnAddCode.Image = null;
            this.btnAddCode.Location = new System.Drawing.Point(51, 243);
            this.btnAddCode.Name = "btnAddCode";
            this.btnAddCode.Size = new System.Drawing.Size(75, 23);
            this.btnAddCode.TabIndex = 1;
            this.btnAddCode.Tag = "NordabexAddBtn";
            this.btnAddCode.Text = "Add...";
            this.btnAddCode.Click += new System.EventHandler(this.btnAddCode_Click);
            // 
            // lstCodesNValues
            // 
            this.lstCodesNValues.Location = new System.Drawing.Point(10, 20);
            this.lstCodesNValues.Name = "lstCodesNValues";
            this.lstCodesNValues.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstCodesNValues.Size = new System.Drawing.Size(276, 212);
            this.lstCodesNValues.TabIndex = 0;
            this.lstCodesNValues.Tag = "lstCodesNValues";
            this.lstCodesNValues.SelectedIndexChanged += new System.EventHandler(this.lstCodesNValues_SelectedIndexChanged);
            // 
            // grpInclude
            // 
            this.grpInclude.Controls.Add(this.cmbInclude);
            this.grpInclude.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpInclude.Location = new System.Drawing.Point(368, 362);
            this.grpInclude.Name = "grpInclude";
            this.grpInclude.Size = new System.Drawing.Size(296, 51);
            this.grpInclude.TabIndex = 174;
            this.grpInclude.TabStop = false;
            this.grpInclude.Tag = "grpInclude";
            this.grpInclude.Text = "Include";
            // 
            // cmbInclude
            // 
            this.cmbInclude.AddBlankRow = false;
            this.cmbInclude.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbInclude.IsMandatory = false;
            this.cmbInclude.IsValid = true;
            this.cmbInclude.Location = new System.Drawing.Point(10, 20);
            this.cmbInclude.MessageKey = null;
            this.cmbInclude.Name = "cmbInclude";
            this.cmbInclude.Size = new System.Drawing.Size(276, 21);
            this.cmbInclude.TabIndex = 0;
            this.cmbInclude.Tag = "cmbInclude";
            this.cmbInclude.ViewEnabled = false;
            // 
            // grpSortOrder
            // 
            this.grpSortOrder.Controls.Add(this.cmbSortOrder);
            this.grpSortOrder.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpSortOrder.Location = new System.Drawing.Point(368, 423);
            this.grpSortOrder.Name = "grpSortOrder";
            this.grpSortOrder.Size = new System.Drawing.Size(296, 130);
            this.grpSortOrder.TabIndex = 175;
            this.grpSortOrder.TabStop = false;
            this.grpSortOrder.Tag = "grpSortOrder";
            this.grpSortOrder.Text = "Sort Order";
            // 
            // cmbSortOrder
            // 
            this.cmbSortOrder.AddBlankRow = false;
            this.cmbSortOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSortOrder.IsMandatory = false;
            this.cmbSortOrder.IsValid = true;
            this.cmbSortOrder.Location = new System.Drawing.Point(10, 20);
            this.cmbSortOrder.MessageKey = null;
            this.cmbSortOrder.Name = "cmbSortOrder";
            this.cmbSortOrder.Size = new System.Drawing.Size(276, 21);
            this.cmbSortOrder.TabIndex = 0;
            this.cmbSortOrder.Tag = "cmbSortOrder";
            this.cmbSortOrder.ViewEnabled = false;
            // 
            // grpStatusType
            // 
            this.grpStatusType.Controls.Add(this.grpMeterReadings);
            this.grpStatusType.Controls.Add(this.cmbStatus);
            this.grpStatusType.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpStatusType.Location = new System.Drawing.Point(10, 423);
            this.grpStatusType.Name = "grpStatusType";
            this.grpStatusType.Size = new System.Drawing.Size(348, 131);
            this.grpStatusType.TabIndex = 171;
            this.grpStatusType.TabStop = false;
            this.grpStatusType.Tag = "grpStatusType";
            this.grpStatusType.Text = "Status Type";
            // 
            // grpMeterReadings
            // 
            this.grpMeterReadings.Controls.Add(this.ldpTo);
            this.grpMeterReadings.Controls.Add(this.ldpFrom);
            this.grpMeterReadings.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpMeterReadings.Location = new System.Drawing.Point(10, 51);
            this.grpMeterReadings.Name = "grpMeterReadings";
            this.grpMeterReadings.Size = new System.Drawing.Size(328, 70);
            this.grpMeterReadings.TabIndex = 1;
            this.grpMeterReadings.TabStop = false;
            this.grpMeterReadings.Tag = "grpMeterReadings";
            this.grpMeterReadings.Text = "Reading Date";
            // 
            // ldpTo
            // 
            this.ldpTo.CompareWith = null;
            this.ldpTo.DatePickerCausesValidation = true;
            this.ldpTo.DatePickerEnabled = true;
            this.ldpTo.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpTo.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.ldpTo.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpTo.DatePickerWidth = 90;
            this.ldpTo.IsMandatory = false;
            this.ldpTo.IsRequired = false;
            this.ldpTo.LabelText = "To:";
            this.ldpTo.LabelWidth = 20;
            this.ldpTo.Location = new System.Drawing.Point(110, 20);
            this.ldpTo.Name = "ldpTo";
            this.ldpTo.CompareWith = this.ldpFrom;
            this.ldpTo.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.VldGreaterThanOrEqualTo;
            this.ldpTo.ShowUpDown = false;
            this.ldpTo.Size = new System.Drawing.Size(90, 40);
            this.ldpTo.TabIndex = 1;
            this.ldpTo.Tag = "ldpDateRangeTo";
            this.ldpTo.ValueToCompare = null;
            // 
            // ldpFrom
            // 
            this.ldpFrom.CompareWith = null;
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
            this.ldpFrom.Location = new System.Drawing.Point(10, 20);
            this.ldpFrom.Name = "ldpFrom";
            this.ldpFrom.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.VldLessThanOrEqualTo;
            this.ldpFrom.ShowUpDown = false;
            this.ldpFrom.Size = new System.Drawing.Size(90, 42);
            this.ldpFrom.TabIndex = 0;
            this.ldpFrom.Tag = "ldpDateRangeInitial";
            this.ldpFrom.ValueToCompare = null;
            // 
            // cmbStatus
            // 
            this.cmbStatus.AddBlankRow = false;
            this.cmbStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStatus.IsMandatory = false;
            this.cmbStatus.IsValid = true;
            this.cmbStatus.Location = new System.Drawing.Point(10, 20);
            this.cmbStatus.MessageKey = null;
            this.cmbStatus.Name = "cmbStatus";
            this.cmbStatus.Size = new System.Drawing.Size(328, 21);
            this.cmbStatus.TabIndex = 0;
            this.cmbStatus.ViewEnabled = false;
            this.cmbStatus.SelectedIndexChanged += new System.EventHandler(this.cmbStatus_SelectedIndexChanged);
            // 
            // EcoderStatus
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(674, 599);
            this.Controls.Add(this.grpStatusType);
            this.Controls.Add(this.grpSortOrder);
            this.Controls.Add(this.grpInclude);
            this.Controls.Add(this.grpCodesAndValues);
            this.Controls.Add(this.grpAMR);
            this.Name = "EcoderStatus";
            this.Tag = "EcoderStatus";
            this.Text = "Leak Detection";
            this.Controls.SetChildIndex(this.grpAMR, 0);
            this.Controls.SetChildIndex(this.grpCodesAndValues, 0);
            this.Controls.SetChildIndex(this.grpInclude, 0);
            this.Controls.SetChildIndex(this.grpSortOrder, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.rbgReportBar, 0);
            this.Controls.SetChildIndex(this.grpStatusType, 0);
            this.grpAMR.ResumeLayout(false);
            this.grpCodesAndValues.ResumeLayout(false);
            this.grpInclude.ResumeLayout(false);
            this.grpSortOrder.ResumeLayout(false);
            this.grpStatusType.ResumeLayout(false);
            this.grpMeterReadings.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Loads the limit options and the four lookup tables before the form is shown. A
        /// FacadeException shows its message and returns false. Any other exception also returns
        /// false.
        /// </summary>
        public override bool PreLoadData()
        {
            bool blnValid = true;
            try
            {
                // Recreating the table on each preload discards any codes chosen before.
                dtbEcodeTypeAndValue = new DataTable("EcodeTypeValue");
                PreloadBaseLimitData(Utils.RemoteObjects.Invoke((ICommonUtils objCommonUtils) =>
                                    {
                                        return objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID);
                                    }));
                // One remote call returns all four lookup tables, each read below by its table
                // name.
                DataSet ds = Utils.RemoteObjects.Invoke((IReport objReportUtils) =>
                {
                    return objReportUtils.PrePopulateEcoderStatus();
                });
                cmbAmr.Bind(ds.Tables["ECodeAmrTypes"], "AMRType", "AMRTypeID");
                // The column names are bound in upper case. SetParams later reads
                // Row["const_name"], which still resolves because DataTable column lookup falls
                // back to a case-insensitive match.
                cmbStatus.Bind(ds.Tables["ECoderStatusType"], "const_name".ToUpper(), "const_val".ToUpper());
                cmbInclude.Bind(ds.Tables["ECoderIncludes"], "const_name".ToUpper(), "const_val".ToUpper());
                cmbSortOrder.Bind(ds.Tables["ECoderSortOrder"], "const_name".ToUpper(), "const_val".ToUpper());
                // The list has no items yet, so both delete buttons start disabled.
                EnableButtons();
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                blnValid = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                blnValid = false;
            }
            return blnValid;
        }
        /// <summary>
        /// Builds the schemas of the two single-row tables that GetDates and GetOrderBy fill later.
        /// It also replaces the designer's From date with today.
        /// </summary>
        public override void FormLoad()
        {
            base.FormLoad();
            this.dtbEcode = new DataTable("tblRegisterRead");
            this.dtbEcode.Columns.Add("ReadDateFrom", typeof(System.DateTime));
            this.dtbEcode.Columns.Add("ReadDateThrough", typeof(System.DateTime));
            this.dtbSortOrder = new DataTable("SortBy");
            this.dtbSortOrder.Columns.Add("OrderBy", typeof(string));
            this.dtbSortOrder.Columns.Add("OrderByDisplay", typeof(string));
            this.ldpFrom.DatePickerValue = DateTime.Today;

        }
        /// <summary>
        /// Print and PreviewReport follow the same pattern: after the base action, they re-run the
        /// status handler so the reading-date group's enabled state matches the current status
        /// selection again.
        /// </summary>
        protected override void Export()
        {
            base.Export();
            cmbStatus_SelectedIndexChanged(cmbStatus, EventArgs.Empty);
        }
        protected override void Print()
        {
            base.Print();
            cmbStatus_SelectedIndexChanged(cmbStatus, EventArgs.Empty);
        }
        protected override void PreviewReport()
        {
            base.PreviewReport();
            cmbStatus_SelectedIndexChanged(cmbStatus, EventArgs.Empty);
        }
        /// <summary>
        /// Opens the code dialog modally with the selected AMR type, passing the shared codes
        /// table. Convert.ToInt32 turns a null SelectedValue into 0. Any error from the dialog is
        /// shown, not rethrown.
        /// </summary>
        private void btnAddCode_Click(object sender, System.EventArgs e)
        {
            try
            {
                EnterSelectionsForEcodesandValues frmEnterSelections = new EnterSelectionsForEcodesandValues();
                frmEnterSelections.AMRType = Convert.ToInt32(cmbAmr.SelectedValue);
                frmEnterSelections.EcodeTypeAndValue = this.dtbEcodeTypeAndValue;
                frmEnterSelections.ShowDialog();
                // Rebinding after the dialog closes makes the list show the rows the dialog added,
                // using their ECodeTypeAndValue column.
                lstCodesNValues.DataSource = this.dtbEcodeTypeAndValue;
                lstCodesNValues.DisplayMember = "ECodeTypeAndValue";
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void btnDeleteCode_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Only the single row behind SelectedItem is removed, even when several items are
                // selected. The button is enabled only while something is selected.
                DataRowView dr = (DataRowView)this.lstCodesNValues.SelectedItem;
                this.dtbEcodeTypeAndValue.Rows.Remove(dr.Row);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void btnDeleteAllCode_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Clear removes every row but keeps the columns, so the list empties and later
                // adds still work.
                this.dtbEcodeTypeAndValue.Clear();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void lstCodesNValues_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Any change of selection re-evaluates whether the delete buttons may be used.
                EnableButtons();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void EnableButtons()
        {
            // Delete All is tied to the selection too, so it stays disabled on a non-empty list
            // until an item is selected.
            if (this.lstCodesNValues.SelectedItems.Count > 0)
            {
                this.btnDeleteCode.Enabled = true;
                this.btnDeleteAllCode.Enabled = true;
            }
            else
            {
                this.btnDeleteCode.Enabled = false;
                this.btnDeleteAllCode.Enabled = false;
            }

        }
        protected override bool PrepareReport()
        {
            // The report document name comes from ReportID parsed as an integer, with 0 as the
            // last argument.
            PrepareReportDocumentName(r => r.GetReportDocumentName(Int32.Parse(ReportID), NORDABEXInit.CompanyID, 0));

            // Both single-row tables must be refreshed from the controls before they are added to
            // the DataSet below, or stale values would be sent.
            GetOrderBy();
            GetDates();
            int intStatusType = Convert.ToInt32(cmbStatus.SelectedValue.ToString());
            int intAMRType = Convert.ToInt32(cmbAmr.SelectedValue.ToString());
            int intInclude = Convert.ToInt32(cmbInclude.SelectedValue.ToString());
            DataSet dtsSource = GetLimitOptions(true);
            // The date table is included only for status value 2. For any other status, the XML
            // carries no reading dates.
            if (intStatusType == 2)
            {
                dtsSource.Tables.Add(this.dtbEcode);
            }
            dtsSource.Tables.Add(this.dtbSortOrder);
            dtsSource.Tables.Add(this.dtbEcodeTypeAndValue);
            SetDataSource(dtsSource);
            dtsSource.GetXml();
            // The whole DataSet goes across as XML: limit options, optional dates, sort order and
            // codes. The three combo ids and the query id are passed separately.
            PrepareReportData(r => r.GetReportDataForEcode(Int32.Parse(ReportID), NORDABEXInit.CompanyID,
            dtsSource.GetXml(), intStatusType, intAMRType, intInclude, Utilities.ReportQueryID));

            return true;
        }
        private void cmbStatus_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                // The check uses the position in the list, not the value. The second entry, index
                // 1, enables the reading-date group, and every other entry disables it.
                if (cmbStatus.SelectedIndex == 1)
                {
                    grpMeterReadings.EnableControl(true);
                }
                else
                {
                    grpMeterReadings.EnableControl(false);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }
        private void GetDates()
        {
            // Clearing first keeps the table at exactly one row across repeated report runs. The
            // pickers are read even when their group is disabled.
            this.dtbEcode.Clear();
            DataRow dr = this.dtbEcode.NewRow();
            dr["ReadDateFrom"] = this.ldpFrom.DatePickerValue;
            dr["ReadDateThrough"] = this.ldpTo.DatePickerValue;
            this.dtbEcode.Rows.Add(dr);
        }
        private void GetOrderBy()
        {
            // Both the sort value and its displayed text are stored, giving the report the key and
            // the label.
            this.dtbSortOrder.Clear();
            DataRow dr = this.dtbSortOrder.NewRow();
            dr["OrderBy"] = this.cmbSortOrder.SelectedValue;
            dr["OrderByDisplay"] = this.cmbSortOrder.Text;
            this.dtbSortOrder.Rows.Add(dr);
        }
        protected override void SetParams()
        {
            // Each parameter is looked up by name and skipped when the report does not define it.
            // Every filled parameter has its old values cleared and gets one discrete value.
            CrystalDecisions.Shared.ParameterField field = base.Report.ParameterFields.Find("prmFromDate", null);
            if (field != null)
            {
                field.CurrentValues.Clear();
                this.objDiscerete = null;
                this.objDiscerete = new ParameterDiscreteValue();
                // The status value is tested here, not the list index. For value 2 the From picker
                // date is used; otherwise the fixed DateTime below, equal to the picker minimum,
                // is sent.
                if (Convert.ToInt32(this.cmbStatus.SelectedValue.ToString()) == 2)
                {
                    this.objDiscerete.Value = this.ldpFrom.DatePickerValue;
                }
                else
                {
                    this.objDiscerete.Value = new System.DateTime(1900, 1, 1);
                }
                field.CurrentValues.Add(this.objDiscerete);
            }
            field = null;
            field = base.Report.ParameterFields.Find("prmToDate", null);
            if (field != null)
            {
                field.CurrentValues.Clear();
                this.objDiscerete = null;
                this.objDiscerete = new ParameterDiscreteValue();
                if (Convert.ToInt32(this.cmbStatus.SelectedValue.ToString()) == 2)
                {
                    this.objDiscerete.Value = this.ldpTo.DatePickerValue;
                }
                else
                {
                    this.objDiscerete.Value = new System.DateTime(1900, 1, 1);
                }
                field.CurrentValues.Add(this.objDiscerete);
            }
            field = null;
            field = base.Report.ParameterFields.Find("prmStatusType", null);
            if (field != null)
            {
                field.CurrentValues.Clear();
                this.objDiscerete = null;
                this.objDiscerete = new ParameterDiscreteValue();
                // The status, AMR and include parameters receive display names from the selected
                // rows, not their ids.
                this.objDiscerete.Value = ((DataRowView)this.cmbStatus.SelectedItem).Row["const_name"];
                field.CurrentValues.Add(this.objDiscerete);
            }
            field = null;
            field = base.Report.ParameterFields.Find("prmAMRType", null);
            if (field != null)
            {
                field.CurrentValues.Clear();
                this.objDiscerete = null;
                this.objDiscerete = new ParameterDiscreteValue();
                this.objDiscerete.Value = ((DataRowView)this.cmbAmr.SelectedItem).Row["AMRType"];
                field.CurrentValues.Add(this.objDiscerete);
            }
            field = null;
            field = base.Report.ParameterFields.Find("prmInclude", null);
            if (field != null)
            {
                field.CurrentValues.Clear();
                this.objDiscerete = null;
                this.objDiscerete = new ParameterDiscreteValue();
                this.objDiscerete.Value = ((DataRowView)this.cmbInclude.SelectedItem).Row["const_name"];
                field.CurrentValues.Add(this.objDiscerete);
            }
            field = null;
            field = base.Report.ParameterFields.Find("prmCodesAndValues", null);
            if (field != null)
            {
                field.CurrentValues.Clear();
                this.objDiscerete = null;
                this.objDiscerete = new ParameterDiscreteValue();
                string val = "";
                // Wraps each code row in parentheses and joins the rows with OR. For example, rows
                // X and Y give "( X ) OR ( Y )", and an empty table gives an empty string.
                for (int i = 0; i < dtbEcodeTypeAndValue.Rows.Count; i++)
                {
                    val += "( " + dtbEcodeTypeAndValue.Rows[i]["ECodeTypeAndValue"].ToString() + " )";
                    if (i < dtbEcodeTypeAndValue.Rows.Count - 1)
                    {
                        val += " OR ";
                    }
                }
                this.objDiscerete.Value = val;
                field.CurrentValues.Add(this.objDiscerete);
            }
        }
    }
}
