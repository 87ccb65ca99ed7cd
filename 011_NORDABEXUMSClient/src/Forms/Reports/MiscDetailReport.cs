/*
 * Collects filters for a miscellaneous detail report (a transaction date range, a sort order, a
 * report type and a set of checked misc codes) and hands them to an inherited report form.
 * FormLoad builds three local tables and sets the dates to the last 30 days, and PreLoadData fills
 * the combos and the checked list from a remote prepopulate call. When a report runs,
 * PrepareReport asks for the document name for the chosen report type and copies the control
 * values into the local tables. It then adds those tables to the limit-options data set and sends
 * that set's XML to the remote report data call. SetParams then fills the report parameters that
 * exist under the expected names.
 */
using System;
using System.Data;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using CrystalDecisions.Shared;
using System.Windows.Forms;
using NORDABEX.UMS.Interfaces;

namespace NORDABEX.UMS.Client.Forms.Reports {
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    /// <summary>
    /// Report, ReportID, GetLimitOptions, the limit group boxes and the report bar are not declared
    /// in this class, so they come from the base report form.
    /// </summary>
    public class MiscDetailReport : NORDABEX.UMS.FWK.UI.NordabexReportBaseForm {
        private System.ComponentModel.IContainer components = null;

        #region Form Intialization

        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpSortOrder;
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo lcgSortOrder;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpReportType;
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo lcgReportType;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpTranDateRange;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpTranFromDate;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpTranToDate;

        /// <summary>
        /// These tables keep their names when added to the data set in PrepareReport, so the names
        /// appear as elements in the XML sent for report data.
        /// </summary>
        private DataTable dtbSortOrder;
        private DataTable dtbTranDates;
        private DataTable dtbMiscCode;

        /// <summary>
        /// Shared scratch field that SetParams replaces with a fresh instance for each parameter it
        /// fills.
        /// </summary>
        private ParameterDiscreteValue objDiscrete;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkAllMiscCodes;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkMiscCode;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpMiscCodesToInclude;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnDeSelectAll;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnSelectAll;
        private System.Windows.Forms.CheckedListBox lstMiscCodes;

        #endregion

        public MiscDetailReport() {
            //'Required for Windows Form Designer support
            InitializeComponent();
        }

        /// <summary>
        /// CreateTables must run before PrepareReport, because the Get methods call Clear on tables
        /// that only CreateTables assigns.
        /// </summary>
        public override void FormLoad() {
            //'we need to initiate all val tables
            CreateTables();

            ldpTranToDate.DatePickerValue = DateTime.Today;
            // The from date is 30 days before today. For example, if today is March 31 it becomes
            // March 1. Both lines replace the fixed dates set in the designer.
            ldpTranFromDate.DatePickerValue = DateTime.Today.Subtract(new TimeSpan(30, 0, 0, 0));
        }

        /// <summary>
        /// '// Summary:
        /// '//     This method overrides the preload system to load a complex object of
        /// '//     data tables
        /// '// Parameters:
        /// '//     None
        /// '// Returns:
        /// '//     True if preload completed successfully
        /// '//     False if preload was unsuccessful
        /// </summary>
        public override bool PreLoadData() {
            //'get all defaults
            PreloadBaseLimitData(RemoteObjects.Invoke((ICommonUtils objCommonUtils) => objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID)));

            // The result is read by position for the two combos (tables 0 and 1) and by name for
            // the misc-code table.
            var dtsPreloadValues = RemoteObjects.Invoke((IReport objReportUtils) => objReportUtils.MiscDetailReportPrepopulate(NORDABEXInit.CompanyID));

            //'Set the values in the combos for each category of data
            lcgReportType.DataSource = dtsPreloadValues.Tables[0];
            // The members are bound under the upper-case names CONST_NAME and CONST_VAL.
            lcgReportType.DisplayMember = "const_name".ToUpper();
            lcgReportType.ValueMember = "const_val".ToUpper();
            lcgSortOrder.DataSource = dtsPreloadValues.Tables[1];
            lcgSortOrder.DisplayMember = "const_name".ToUpper();
            lcgSortOrder.ValueMember = "const_val".ToUpper();

            bool blnResult = true;
            // Only failures inside this block return false with a message box. The remote calls
            // above the try send their exceptions out of PreLoadData.
            try {
                var dtsBaseLimitInfo = RemoteObjects.Invoke((ICommonUtils objCommonUtils) => objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID));

                //'preload values
                PreloadBaseLimitData(dtsBaseLimitInfo);
                // Column 1 supplies the display text and column 0 the value. GetMiscCodesToInclude
                // later copies the same two columns by the same positions.
                lstMiscCodes.DataSource = dtsPreloadValues.Tables["MiscCode"];
                lstMiscCodes.DisplayMember = dtsPreloadValues.Tables["MiscCode"].Columns[1].ColumnName;
                lstMiscCodes.ValueMember = dtsPreloadValues.Tables["MiscCode"].Columns[0].ColumnName; 

            } catch (FacadeException exc) {
                MessageBox.Show(this, exc.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                blnResult = false;
            } catch (Exception exc) {
                MessageBox.Show(this, CustomMessage.Get(exc, NORDABEX.UMS.Client.Utils.Enumerations.ErrorType.Critical), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                blnResult = false;
            }
            return blnResult;
        }

        private void CreateTables() {
            dtbSortOrder = new DataTable("SortBy");
            dtbSortOrder.Columns.Add("OrderBy", typeof(string));
            dtbSortOrder.Columns.Add("OrderByDisplay", typeof(string));

            dtbTranDates = new DataTable("tblTranMaster");
            dtbTranDates.Columns.Add("TranDateFrom", typeof(DateTime));
            dtbTranDates.Columns.Add("TranDateThrough", typeof(DateTime));

            dtbMiscCode = new DataTable("tblMiscCode");
            dtbMiscCode.Columns.Add("MiscCodeID", typeof(int));
            dtbMiscCode.Columns.Add("MiscCode", typeof(string));
        }

        private void GetOrderBy() {
            // Clearing first keeps exactly one row when the report is run more than once.
            dtbSortOrder.Clear();

            DataRow drwOrderBy = dtbSortOrder.NewRow();
            drwOrderBy["OrderBy"] = lcgSortOrder.SelectedValue;
            drwOrderBy["OrderByDisplay"] = lcgSortOrder.Text;
            dtbSortOrder.Rows.Add(drwOrderBy);
        }

        private void GetTranDates() {
            dtbTranDates.Clear();

            DataRow drwTranDates = dtbTranDates.NewRow();
            // Reads the inner picker's Value, while SetParams reads DatePickerValue for the same
            // controls.
            drwTranDates["TranDateFrom"] = ldpTranFromDate.NordabexDatePicker.Value;
            drwTranDates["TranDateThrough"] = ldpTranToDate.NordabexDatePicker.Value;
            dtbTranDates.Rows.Add(drwTranDates);
        }
        private void GetMiscCodesToInclude() {
            dtbMiscCode.Clear();

            //'get total items in the list
            if (lstMiscCodes.CheckedItems.Count > 0) {
                DataRow lDr = null;

                //' iterate through the checked items of the misc code list box, and send them
                for (int intItems = 0; intItems < lstMiscCodes.CheckedItems.Count; intItems++) {
                    // A checked index is a position in the list, and it is used as a row index in
                    // the bound table. For example, checked positions 2 and 5 copy rows 2 and 5,
                    // which assumes the list shows rows in table order.
                    lDr = ((DataTable)(lstMiscCodes.DataSource)).Rows[lstMiscCodes.CheckedIndices[intItems]];

                    DataRow drwMiscCode = dtbMiscCode.NewRow();
                    drwMiscCode["MiscCodeID"] = lDr[0];
                    drwMiscCode["MiscCode"] = lDr[1];
                    dtbMiscCode.Rows.Add(drwMiscCode);
                }
            }
        }

        /// <summary>
        /// ReportID and the report type value are parsed with Int32.Parse, so a non-numeric value
        /// throws instead of returning false. A selected value of "3" passes 3.
        /// </summary>
        protected override bool PrepareReport() {
            //'This function takes care of the Report name.
            //'***** Prepare Report DOCUMENT *****
            base.PrepareReportDocumentName((IReport r) => r.GetReportDocumentName(Int32.Parse(ReportID), NORDABEXInit.CompanyID, Int32.Parse(lcgReportType.SelectedValue.ToString())));

            //'***** Gather Common Data *****
            GetOrderBy();
            // The tables are filled before they are added below, so the XML carries the current
            // control values.
            GetTranDates();
            GetMiscCodesToInclude();

            // The base limit-options data set gets the three local tables added beside its own
            // tables.
            var dtsBaseSource = GetLimitOptions(true);
            //'add local tables
            dtsBaseSource.Tables.Add(dtbSortOrder);
            dtsBaseSource.Tables.Add(dtbTranDates);
            dtsBaseSource.Tables.Add(dtbMiscCode);

            // The data source is set before the data request, and the same data set's XML is what
            // goes to GetReportData.
            SetDataSource(dtsBaseSource);

            //'***** Prepare Report Data *****
            PrepareReportData((IReport r) => r.GetReportData(Int32.Parse(ReportID), NORDABEXInit.CompanyID, dtsBaseSource.GetXml(), Utilities.ReportQueryID));

            // Returns true on every path that completes. Failures come out as exceptions.
            return true;
        }

        /// <summary>
        /// 'This method takes care of all the Report parameters
        /// </summary>
        protected override void SetParams() {

            // Each parameter is filled only if the report defines it, since a missing name gives
            // null and is skipped.
            var objField = Report.ParameterFields.Find("prmFromDate", null);
            if (objField != null) {
                objField.CurrentValues.Clear();
                objDiscrete = null;
                objDiscrete = new ParameterDiscreteValue();
                objDiscrete.Value = Convert.ToDateTime(ldpTranFromDate.DatePickerValue);
                objField.CurrentValues.Add(objDiscrete);
            }
            
            objField = Report.ParameterFields.Find("prmToDate", null);
            if (objField != null) {
                objField.CurrentValues.Clear();
                objDiscrete = null;
                objDiscrete = new ParameterDiscreteValue();
                objDiscrete.Value = Convert.ToDateTime(ldpTranToDate.DatePickerValue);
                objField.CurrentValues.Add(objDiscrete);
            }

            objField = null;
            objField = Report.ParameterFields.Find("prmNo", null);
            if (objField != null) {
                objField.CurrentValues.Clear();
                objDiscrete = null;
                objDiscrete = new ParameterDiscreteValue();
                // prmNo and prmYes receive the fixed strings "No" and "Yes".
                objDiscrete.Value = "No";
                objField.CurrentValues.Add(objDiscrete);
            }

            objField = null;
            objField = Report.ParameterFields.Find("prmYes", null);
            if (objField != null) {
                objField.CurrentValues.Clear();
                objDiscrete = null;
                objDiscrete = new ParameterDiscreteValue();
                objDiscrete.Value = "Yes";
                objField.CurrentValues.Add(objDiscrete);
            }

            //'Clear Parameter for limbox
            if (chkAllMiscCodes.Checked) {
                objField = null;
                objField = Report.ParameterFields.Find("prmAllMeters", null);
                if (objField != null) {
                    objField.CurrentValues.Clear();
                }
            }

        }

        /// <summary>
        /// Disposes the designer container and its components before the base form disposes itself.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Suspends the inherited group boxes along with the new ones while laying out.
        /// SetChildIndex(x, 0) brings each control to the front in turn, so the last control set
        /// ends up frontmost.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.grpSortOrder = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lcgSortOrder = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpReportType = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lcgReportType = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpTranDateRange = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ldpTranToDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.ldpTranFromDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.grpLimitDetails.SuspendLayout();
            this.grpSearchLocationCustomer.SuspendLayout();
            this.grpCodeFilters.SuspendLayout();
            this.grpSearchRoutes.SuspendLayout();
            this.grpSearchCycles.SuspendLayout();
            this.grpSearchCommunities.SuspendLayout();
            this.eprValidate.BeginInit();
            this.grpSortOrder.SuspendLayout();
            this.grpReportType.SuspendLayout();
            this.grpTranDateRange.SuspendLayout();
            this.grpMiscCodesToInclude = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lstMiscCodes = new System.Windows.Forms.CheckedListBox();
            this.chkAllMiscCodes = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.btnSelectAll = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.btnDeSelectAll = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.SuspendLayout();
            // 
            // rbgReportBar
            // 
            this.rbgReportBar.CloseBtnVisible = true;
            this.rbgReportBar.ExportBtnVisible = true;
            this.rbgReportBar.PreviewBtnVisible = true;
            this.rbgReportBar.PrintBtnVisible = true;
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnVisible = true;
            // 
            // grpSortOrder
            // 
            this.grpSortOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpSortOrder.Controls.Add(this.lcgSortOrder);
            this.grpSortOrder.Location = new System.Drawing.Point(368, 291);
            this.grpSortOrder.Name = "grpSortOrder";
            this.grpSortOrder.Size = new System.Drawing.Size(298, 51);
            this.grpSortOrder.TabIndex = 290;
            this.grpSortOrder.TabStop = false;
            this.grpSortOrder.Tag = "grpSortOrder";
            this.grpSortOrder.Text = "Sort order";
            // 
            // lcgSortOrder
            // 
            this.lcgSortOrder.AddBlankRow = false;
            this.lcgSortOrder.DescriptionMember = "";
            this.lcgSortOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgSortOrder.IsMandatory = false;
            this.lcgSortOrder.IsValid = true;
            this.lcgSortOrder.Location = new System.Drawing.Point(10, 20);
            this.lcgSortOrder.MessageKey = null;
            this.lcgSortOrder.Name = "lcgSortOrder";
            this.lcgSortOrder.ShowDescription = false;
            this.lcgSortOrder.Size = new System.Drawing.Size(278, 21);
            this.lcgSortOrder.TabIndex = 300;
            this.lcgSortOrder.ViewEnabled = false;
            // 
            // grpReportType
            // 
            this.grpReportType.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpReportType.Controls.Add(this.lcgReportType);
            this.grpReportType.Location = new System.Drawing.Point(368, 352);
            this.grpReportType.Name = "grpReportType";
            this.grpReportType.Size = new System.Drawing.Size(298, 61);
            this.grpReportType.TabIndex = 310;
            this.grpReportType.TabStop = false;
            this.grpReportType.Tag = "cboReportType";
            this.grpReportType.Text = "Report type";
            // 
            // lcgReportType
            // 
            this.lcgReportType.AddBlankRow = false;
            this.lcgReportType.DescriptionMember = "";
            this.lcgReportType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgReportType.IsMandatory = false;
            this.lcgReportType.IsValid = true;
            this.lcgReportType.Location = new System.Drawing.Point(10, 20);
            this.lcgReportType.MessageKey = null;
            this.lcgReportType.Name = "lcgReportType";
            this.lcgReportType.ShowDescription = false;
            this.lcgReportType.Size = new System.Drawing.Size(278, 21);
            this.lcgReportType.TabIndex = 320;
            this.lcgReportType.ViewEnabled = false;
            // 
            // grpTranDateRange
            // 
            this.grpTranDateRange.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpTranDateRange.Controls.Add(this.ldpTranToDate);
            this.grpTranDateRange.Controls.Add(this.ldpTranFromDate);
            this.grpTranDateRange.Location = new System.Drawing.Point(368, 10);
            this.grpTranDateRange.Name = "grpTranDateRange";
            this.grpTranDateRange.Size = new System.Drawing.Size(298, 66);
            this.grpTranDateRange.TabIndex = 260;
            this.grpTranDateRange.TabStop = false;
            this.grpTranDateRange.Tag = "grpTranDateRange";
            this.grpTranDateRange.Text = "Transaction date";
            // 
            // ldpTranToDate
            // 
            this.ldpTranToDate.DatePickerCustomFormat = "M/d/yyyy";
            this.ldpTranToDate.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpTranToDate.DatePickerValue = new System.DateTime(2016, 12, 7, 0, 0, 0, 0);
            this.ldpTranToDate.LabelText = "To:";
            this.ldpTranToDate.Location = new System.Drawing.Point(110, 20);
            this.ldpTranToDate.Name = "ldpTranToDate";
            this.ldpTranToDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.Equal;
            this.ldpTranToDate.Size = new System.Drawing.Size(90, 36);
            this.ldpTranToDate.TabIndex = 280;
            this.ldpTranToDate.Tag = "ldpTranToDate";
            // 
            // ldpTranFromDate
            // 
            this.ldpTranFromDate.CompareWith = this.ldpTranToDate;
            this.ldpTranFromDate.DatePickerCustomFormat = "M/d/yyyy";
            this.ldpTranFromDate.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpTranFromDate.DatePickerValue = new System.DateTime(2016, 12, 7, 0, 0, 0, 0);
            this.ldpTranFromDate.LabelText = "From:";
            this.ldpTranFromDate.Location = new System.Drawing.Point(10, 20);
            this.ldpTranFromDate.Name = "ldpTranFromDate";
            this.ldpTranFromDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThanEqual;
            this.ldpTranFromDate.Size = new System.Drawing.Size(90, 36);
            this.ldpTranFromDate.TabIndex = 270;
            this.ldpTranFromDate.Tag = "ldpTranFromDate";
            // 
            // MiscDetailReport
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(676, 458);
            this.Controls.Add(this.grpReportType);
            this.Controls.Add(this.grpSortOrder);
            this.Controls.Add(this.grpTranDateRange);
            this.Name = "MiscDetailReport";
            this.Tag = "mnuMiscDetail";
            this.Text = "Miscellaneous Detail Report";
            this.Controls.SetChildIndex(this.grpTranDateRange, 0);
            this.Controls.SetChildIndex(this.btnClear, 0);
            this.Controls.SetChildIndex(((NordabexBaseSetupForm)this).btnClose, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.rbgReportBar, 0);
            this.Controls.SetChildIndex(this.grpSortOrder, 0);
            this.Controls.SetChildIndex(this.grpReportType, 0);
            this.grpLimitDetails.ResumeLayout(false);
            this.grpSearchLocationCustomer.ResumeLayout(false);
            this.grpCodeFilters.ResumeLayout(false);
            this.grpSearchRoutes.ResumeLayout(false);
            this.grpSearchCycles.ResumeLayout(false);
            this.grpSearchCommunities.ResumeLayout(false);
            this.grpSearchBillGroup.ResumeLayout(false);
            this.eprValidate.EndInit();
            this.grpSortOrder.ResumeLayout(false);
            this.grpReportType.ResumeLayout(false);
            this.grpTranDateRange.ResumeLayout(false);
            this.ResumeLayout(false);
            // 
            // grpMiscCodesToInclude
            // 
            this.grpMiscCodesToInclude = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.chkMiscCode = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.grpMiscCodesToInclude.SuspendLayout();
            this.grpReportType.SuspendLayout();
            this.SuspendLayout();
            this.grpMiscCodesToInclude.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpMiscCodesToInclude.Controls.Add(this.lstMiscCodes);
            this.grpMiscCodesToInclude.Location = new System.Drawing.Point(368, 76);
            this.grpMiscCodesToInclude.Name = "grpMiscCodetoInclude";
            this.grpMiscCodesToInclude.Size = new System.Drawing.Size(340, 200);
            this.grpMiscCodesToInclude.TabIndex = 30;
            this.grpMiscCodesToInclude.TabStop = false;
            this.grpMiscCodesToInclude.Tag = "grpMiscCodetoInclude";
            this.grpMiscCodesToInclude.Text = "Misc Code to include";
            // 
            // lstMiscCodes
            // 
            this.lstMiscCodes.CheckOnClick = true;
            this.lstMiscCodes.Enabled = true;
            this.lstMiscCodes.Location = new System.Drawing.Point(10, 25);
            this.lstMiscCodes.Name = "lstMeterSizes";
            this.lstMiscCodes.ScrollAlwaysVisible = true;
            this.lstMiscCodes.Size = new System.Drawing.Size(278, 124);
            this.lstMiscCodes.TabIndex = 170;
            // 
            // chkAllMiscCodes
            // 
            this.chkAllMiscCodes.AutoSize = true;
            this.chkAllMiscCodes.Checked = true;
            this.chkAllMiscCodes.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAllMiscCodes.Location = new System.Drawing.Point(110, 44);
            this.chkAllMiscCodes.Name = "chkAllMiscCodes";
            this.chkAllMiscCodes.Size = new System.Drawing.Size(77, 18);
            this.chkAllMiscCodes.TabIndex = 300;
            this.chkAllMiscCodes.Tag = "chkAllMiscCodes";
            this.chkAllMiscCodes.Text = "All misccodes";
            this.btnSelectAll.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.btnSelectAll.Enabled = true;
            this.grpMiscCodesToInclude.Controls.Add(this.btnSelectAll);
            this.btnSelectAll.Location = new System.Drawing.Point(64, 165);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.ParentElement = null;
            this.btnSelectAll.Size = new System.Drawing.Size(75, 23);
            this.btnSelectAll.TabIndex = 250;
            this.btnSelectAll.Tag = "ocgSelect";
            this.btnSelectAll.Text = "Select All";
            this.btnSelectAll.UseVisualStyleBackColor = false;
            this.btnSelectAll.Click += btnSelectAll_Click;
            // 
            // btnDeSelectAll
            // 
            this.btnDeSelectAll.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.btnDeSelectAll.Enabled = true;
            this.grpMiscCodesToInclude.Controls.Add(this.btnDeSelectAll);
            this.btnDeSelectAll.Location = new System.Drawing.Point(145, 165);
            this.btnDeSelectAll.Name = "btnDeSelectAll";
            this.btnDeSelectAll.ParentElement = null;
            this.btnDeSelectAll.Size = new System.Drawing.Size(75, 23);
            this.btnDeSelectAll.TabIndex = 260;
            this.btnDeSelectAll.Tag = "ocgDeselect";
            this.btnDeSelectAll.Text = "Deselect All";
            this.btnDeSelectAll.UseVisualStyleBackColor = false;
            this.btnDeSelectAll.Click += btnDeSelectAll_Click;
            // 
            // chkMiscCode
            // 
            this.chkMiscCode.AutoSize = true;
            this.chkMiscCode.FlatStyle = FlatStyle.System;
            this.chkMiscCode.Location = new System.Drawing.Point(10, 44);
            this.chkMiscCode.Name = "chkMiscCode";
            this.chkMiscCode.Size = new System.Drawing.Size(80, 18);
            this.chkMiscCode.TabIndex = 260;
            this.chkMiscCode.Tag = "chkMiscCode";
            this.chkMiscCode.Text = "Misccellaneous Code";
            this.chkMiscCode.UseVisualStyleBackColor = false;

            this.Controls.Add(this.grpMiscCodesToInclude);

            this.grpMiscCodesToInclude.PerformLayout();
            this.grpReportType.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Checks every item in the list. An empty list runs no iterations.
        /// </summary>
        private void btnSelectAll_Click(System.Object sender, System.EventArgs e) {
            for (int i = 0; i <= lstMiscCodes.Items.Count - 1; i++) {
                lstMiscCodes.SetItemChecked(i, true);
            }
        }

        /// <summary>
        /// Unchecks every item, which leaves GetMiscCodesToInclude with an empty table unless items
        /// are checked again.
        /// </summary>
        private void btnDeSelectAll_Click(System.Object sender, System.EventArgs e) {
            for (int i = 0; i <= lstMiscCodes.Items.Count - 1; i++) {
                lstMiscCodes.SetItemChecked(i, false);
            }
        }
        #endregion
    }
}
