/*
 * Builds a collection-notice report from the base form's limit options plus this form's sort
 * order, transaction date range, disconnect date and minimum amount, sent to the report service as
 * one DataSet serialized to XML. The Export collections box switches between two paths: a plain
 * notice report keyed by ReportID, or a collection export keyed by report 167 that also runs a
 * server-side delinquency process and saves the returned text to a user-chosen file. When Certify
 * addresses is checked, every print, preview, export or process first runs an address export
 * dialog and then an import dialog, and stops unless both report success. FormLoad must run
 * CreateTables before any path that calls GetLimits, because GetLimits refills and reuses those
 * two tables.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq.Expressions;
using System.Windows.Forms;

using CrystalDecisions.Shared;

using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Forms.ExternalInterfaces;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.DataGridView;
using NORDABEX.UMS.FWK.UI.DateTimePicker;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.LinkLabel;
using NORDABEX.UMS.FWK.UI.RadioButton;
using NORDABEX.UMS.Interfaces;

namespace NORDABEX.UMS.Client.Forms.Reports {
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    public class CollectionNotice : NordabexReportBaseForm {
        private NordabexGroupBox grpDisconnectDate;
        private NordabexGroupBox grpPreferences;
        private NordabexCheckBox chkExport;
        private NordabexCheckBox chkPrintAddress;
        private NordabexLblTxtGrp txtMinAmount;
        private NordabexGroupBox grpSortOrder;
        private FWK.UI.ComboBox.NordabexCombo cboSortOrder;
        private NordabexDatePicker dtpdueDate;
        private DataTable dtbSortOrder;
        private DataTable dtbStatement;
        private NordabexGroupBox grpTransactionDates;
        private NordabexLblDatePickerControl ldpDateRangeTo;
        private NordabexLblDatePickerControl ldpDateRangeFrom;
        private IContainer components = null;
        private ParameterDiscreteValue objDiscerete;
        private string strExportFilePath = "";
        /// <summary>
        /// Set by the export dialog's Closed handler and read by CertifyAddresses to decide whether
        /// the import step runs.
        /// </summary>
        private bool blnAddressExported = false;
        /// <summary>
        /// Set by the import dialog's Closing handler; CertifyAddresses cancels the action when it
        /// is false after an export.
        /// </summary>
        private bool blnAddressImported = false;
        private Utils.Enumerations.CASSApplicationType strApplicationType;
        public Utils.Enumerations.CASSApplicationType ApplicationType { get { return strApplicationType; } set { strApplicationType = value; } }
        private DataTable dtbProcessedRecords;

        /// <summary>
        /// Records returned by the address export dialog, passed unchanged to the import dialog.
        /// </summary>
        public DataTable ProcessedCassRecords { get { return dtbProcessedRecords; } set { dtbProcessedRecords = value; } }

        public CollectionNotice() {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            components = new Container();
            grpDisconnectDate = new NordabexGroupBox(components);
            dtpdueDate = new NordabexDatePicker(components);
            ldpDateRangeTo = new NordabexLblDatePickerControl();
            grpPreferences = new NordabexGroupBox(components);
            chkExport = new NordabexCheckBox(components);
            chkPrintAddress = new NordabexCheckBox(components);
            txtMinAmount = new NordabexLblTxtGrp();
            grpSortOrder = new NordabexGroupBox(components);
            cboSortOrder = new FWK.UI.ComboBox.NordabexCombo(components);
            grpTransactionDates = new NordabexGroupBox(components);
            ldpDateRangeFrom = new NordabexLblDatePickerControl();
            grpLimitDetails.SuspendLayout();
            grpSearchLocationCustomer.SuspendLayout();
            grpCodeFilters.SuspendLayout();
            grpSearchRoutes.SuspendLayout();
            grpSearchCycles.SuspendLayout();
            grpSearchCommunities.SuspendLayout();
            grpSearchBillGroup.SuspendLayout();
            ((ISupportInitialize)(eprValidate)).BeginInit();
            grpDisconnectDate.SuspendLayout();
            grpPreferences.SuspendLayout();
            grpSortOrder.SuspendLayout();
            grpTransactionDates.SuspendLayout();
            SuspendLayout();

            rbgReportBar.CloseBtnVisible = true;
            rbgReportBar.ExportBtnVisible = true;
            rbgReportBar.PreviewBtnVisible = true;
            rbgReportBar.PrintBtnVisible = true;
            // 
            // btnSearchLocation
            // 
            btnSearchLocation.BackColor = Color.Blue;
            btnSearchLocation.UseVisualStyleBackColor = false;
            // 
            // btnSearchCustomer
            // 
            btnSearchCustomer.BackColor = Color.Blue;
            btnSearchCustomer.UseVisualStyleBackColor = false;
            // 
            // btnSelectCycles
            // 
            btnSelectCycles.BackColor = Color.Blue;
            btnSelectCycles.UseVisualStyleBackColor = false;
            // 
            // btnSearchBillGroup
            // 
            btnSearchBillGroup.BackColor = Color.Blue;
            btnSearchBillGroup.UseVisualStyleBackColor = false;
            // 
            // btnSelectRoutes
            // 
            btnSelectRoutes.BackColor = Color.Blue;
            btnSelectRoutes.UseVisualStyleBackColor = false;
            // 
            // pbrProcess
            // 
            pbrProcess.Location = new Point(10, 428);
            pbrProcess.Size = new Size(338, 23);
            // 
            // btnClose
            // 
            btnClose.BackColor = Color.Blue;
            btnClose.UseVisualStyleBackColor = false;
            // 
            // grpDisconnectDate
            // 
            grpDisconnectDate.BackgroundImageLayout = ImageLayout.None;
            grpDisconnectDate.Controls.Add(dtpdueDate);
            grpDisconnectDate.FlatStyle = FlatStyle.System;
            grpDisconnectDate.Location = new Point(368, 10);
            grpDisconnectDate.Name = "grpDisconnectDate";
            grpDisconnectDate.Size = new Size(298, 50);
            grpDisconnectDate.TabIndex = 200;
            grpDisconnectDate.TabStop = false;
            grpDisconnectDate.Tag = "grpDisconnectDate";
            grpDisconnectDate.Text = "Disconnect date";
            // 
            // dtpdueDate
            // 
            dtpdueDate.CompareWith = ldpDateRangeTo;
            dtpdueDate.Format = DateTimePickerFormat.Short;
            dtpdueDate.IsMandatory = false;
            dtpdueDate.IsValid = true;
            dtpdueDate.Location = new Point(10, 20);
            dtpdueDate.MaxDate = new DateTime(2079, 12, 31, 0, 0, 0, 0);
            dtpdueDate.MessageKey = null;
            dtpdueDate.MinDate = new DateTime(1900, 1, 1, 0, 0, 0, 0);
            dtpdueDate.Name = "dtpdueDate";
            dtpdueDate.Operator = ValidationCompareOperator.GreaterThanEqual;
            dtpdueDate.Size = new Size(110, 20);
            dtpdueDate.TabIndex = 210;
            dtpdueDate.ValueToCompare = null;
            // 
            // ldpDateRangeTo
            // 
            ldpDateRangeTo.CompareWith = null;
            ldpDateRangeTo.DatePickerCausesValidation = true;
            ldpDateRangeTo.DatePickerEnabled = true;
            ldpDateRangeTo.DatePickerFormat = DateTimePickerFormat.Short;
            ldpDateRangeTo.DatePickerMaxDate = new DateTime(2079, 1, 1, 0, 0, 0, 0);
            ldpDateRangeTo.DatePickerMinDate = new DateTime(1900, 1, 1, 0, 0, 0, 0);
            ldpDateRangeTo.DatePickerValue = new DateTime(2010, 12, 9, 0, 0, 0, 0);
            ldpDateRangeTo.DatePickerWidth = 110;
            ldpDateRangeTo.IsMandatory = false;
            ldpDateRangeTo.IsRequired = false;
            ldpDateRangeTo.LabelText = "To:";
            ldpDateRangeTo.LabelWidth = 23;
            ldpDateRangeTo.Location = new Point(130, 20);
            ldpDateRangeTo.Name = "ldpDateRangeTo";
            ldpDateRangeTo.Operator = ValidationCompareOperator.LessThanEqual;
            ldpDateRangeTo.ShowUpDown = false;
            ldpDateRangeTo.Size = new Size(110, 36);
            ldpDateRangeTo.TabIndex = 240;
            ldpDateRangeTo.Tag = "ldpDateRangeTo";
            ldpDateRangeTo.ValueToCompare = null;
            // 
            // grpPreferences
            // 
            grpPreferences.BackgroundImageLayout = ImageLayout.None;
            grpPreferences.Controls.Add(chkExport);
            grpPreferences.Controls.Add(chkPrintAddress);
            grpPreferences.FlatStyle = FlatStyle.System;
            grpPreferences.Controls.Add(txtMinAmount);
            grpPreferences.Location = new Point(368, 146);
            grpPreferences.Name = "grpPreferences";
            grpPreferences.Size = new Size(298, 99);
            grpPreferences.TabIndex = 250;
            grpPreferences.TabStop = false;
            grpPreferences.Tag = "grpPreferences";
            grpPreferences.Text = "Preferences";
            // 
            // chkExport
            // 
            chkExport.AutoSize = true;
            chkExport.FlatStyle = FlatStyle.System;
            chkExport.Location = new Point(129, 20);
            chkExport.Name = "chkExport";
            chkExport.Size = new Size(115, 18);
            chkExport.TabIndex = 261;
            chkExport.Tag = "chkExportCollections";
            chkExport.Text = "Export collections";
            chkExport.UseVisualStyleBackColor = true;
            // 
            // chkPrintAddress
            // 
            chkPrintAddress.AutoSize = true;
            chkPrintAddress.FlatStyle = FlatStyle.System;
            chkPrintAddress.Location = new Point(10, 20);
            chkPrintAddress.Name = "chkPrintAddress";
            chkPrintAddress.Size = new Size(112, 18);
            chkPrintAddress.TabIndex = 260;
            chkPrintAddress.Tag = "chkPrintAddress";
            chkPrintAddress.Text = "Certify addresses";
            chkPrintAddress.UseVisualStyleBackColor = false;
            // 
            // txtMinAmount
            // 
            txtMinAmount.CurrencyDecimalDigits = 2;
            txtMinAmount.IsMandatory = false;
            txtMinAmount.IsRequired = false;
            txtMinAmount.LabelTabIndex = 0;
            txtMinAmount.LabelText = "Minimum amount:";
            txtMinAmount.LabelWidth = 90;
            txtMinAmount.Location = new Point(10, 44);
            txtMinAmount.Name = "txtMinAmount";
            txtMinAmount.Precision = 12;
            txtMinAmount.Scale = 2;
            txtMinAmount.Size = new Size(88, 50);
            txtMinAmount.TabIndex = 262;
            txtMinAmount.Tag = "txtMinAmout";
            txtMinAmount.TextBoxBackColor = SystemColors.Window;
            txtMinAmount.TextBoxCausesValidation = true;
            txtMinAmount.TextBoxCharacterCasing = CharacterCasing.Normal;
            txtMinAmount.TextBoxEnabled = true;
            txtMinAmount.TextBoxForeColor = SystemColors.WindowText;
            txtMinAmount.TextBoxHeight = 20;
            txtMinAmount.TextBoxMaxLength = 13;
            txtMinAmount.TextBoxMultiline = false;
            txtMinAmount.TextBoxPasswordChar = '\0';
            txtMinAmount.TextBoxReadOnly = false;
            txtMinAmount.TextBoxScrollBar = ScrollBars.None;
            txtMinAmount.TextBoxTabIndex = 2;
            txtMinAmount.TextBoxText = decimal.Zero.ToString("c");
            txtMinAmount.TextBoxTextAlign = HorizontalAlignment.Right;
            txtMinAmount.TextBoxWidth = 80;
            txtMinAmount.ValueType = DataType.Double;
            txtMinAmount.ViewEnabled = false;
            // 
            // grpSortOrder
            // 
            grpSortOrder.BackgroundImageLayout = ImageLayout.None;
            grpSortOrder.Controls.Add(cboSortOrder);
            grpSortOrder.FlatStyle = FlatStyle.System;
            grpSortOrder.Location = new Point(368, 255);
            grpSortOrder.Name = "grpSortOrder";
            grpSortOrder.Size = new Size(298, 51);
            grpSortOrder.TabIndex = 270;
            grpSortOrder.TabStop = false;
            grpSortOrder.Tag = "grpSortOrder";
            grpSortOrder.Text = "Sort order";
            // 
            // cboSortOrder
            // 
            cboSortOrder.AddBlankRow = false;
            cboSortOrder.DescriptionMember = "";
            cboSortOrder.DropDownStyle = ComboBoxStyle.DropDownList;
            cboSortOrder.IsMandatory = false;
            cboSortOrder.IsValid = true;
            cboSortOrder.Items.AddRange(new object[]{"Account #", "Customer Name", "Location #", "Reading Sequence",
                                                        "Zip Code"});
            cboSortOrder.Location = new Point(10, 20);
            cboSortOrder.MessageKey = null;
            cboSortOrder.Name = "cboSortOrder";
            cboSortOrder.ShowDescription = false;
            cboSortOrder.Size = new Size(278, 21);
            cboSortOrder.TabIndex = 280;
            cboSortOrder.ViewEnabled = false;
            // 
            // grpTransactionDates
            // 
            grpTransactionDates.BackgroundImageLayout = ImageLayout.None;
            grpTransactionDates.Controls.Add(ldpDateRangeTo);
            grpTransactionDates.Controls.Add(ldpDateRangeFrom);
            grpTransactionDates.FlatStyle = FlatStyle.System;
            grpTransactionDates.Location = new Point(368, 70);
            grpTransactionDates.Name = "grpTransactionDates";
            grpTransactionDates.Size = new Size(298, 66);
            grpTransactionDates.TabIndex = 220;
            grpTransactionDates.TabStop = false;
            grpTransactionDates.Tag = "grpTransactionDates";
            grpTransactionDates.Text = "Transaction dates";
            // 
            // ldpDateRangeFrom
            // 
            ldpDateRangeFrom.CompareWith = ldpDateRangeTo;
            ldpDateRangeFrom.DatePickerCausesValidation = true;
            ldpDateRangeFrom.DatePickerEnabled = true;
            ldpDateRangeFrom.DatePickerFormat = DateTimePickerFormat.Short;
            ldpDateRangeFrom.DatePickerMaxDate = new DateTime(2079, 1, 1, 0, 0, 0, 0);
            ldpDateRangeFrom.DatePickerMinDate = new DateTime(1900, 1, 1, 0, 0, 0, 0);
            ldpDateRangeFrom.DatePickerValue = new DateTime(1900, 1, 1, 0, 0, 0, 0);
            ldpDateRangeFrom.DatePickerWidth = 110;
            ldpDateRangeFrom.IsMandatory = false;
            ldpDateRangeFrom.IsRequired = false;
            ldpDateRangeFrom.LabelText = "From:";
            ldpDateRangeFrom.LabelWidth = 33;
            ldpDateRangeFrom.Location = new Point(10, 20);
            ldpDateRangeFrom.Name = "ldpDateRangeFrom";
            ldpDateRangeFrom.Operator = ValidationCompareOperator.GreaterThanEqual;
            ldpDateRangeFrom.ShowUpDown = false;
            ldpDateRangeFrom.Size = new Size(110, 36);
            ldpDateRangeFrom.TabIndex = 230;
            ldpDateRangeFrom.Tag = "ldpDateRangeInitial";
            ldpDateRangeFrom.ValueToCompare = null;
            // 
            // CollectionNotice
            // 
            AutoScaleBaseSize = new Size(5, 13);
            ClientSize = new Size(676, 458);
            Controls.Add(grpTransactionDates);
            Controls.Add(grpSortOrder);
            Controls.Add(grpPreferences);
            Controls.Add(grpDisconnectDate);
            Name = "CollectionNotice";
            Tag = "CollectionNotice";
            Text = "Collection Notice";
            Controls.SetChildIndex(btnClear, 0);
            Controls.SetChildIndex(btnClose, 0);
            Controls.SetChildIndex(rbgReportBar, 0);
            Controls.SetChildIndex(grpDisconnectDate, 0);
            Controls.SetChildIndex(grpPreferences, 0);
            Controls.SetChildIndex(grpLimitDetails, 0);
            Controls.SetChildIndex(grpCodeFilters, 0);
            Controls.SetChildIndex(grpSortOrder, 0);
            Controls.SetChildIndex(grpTransactionDates, 0);
            Controls.SetChildIndex(pbrProcess, 0);
            grpLimitDetails.ResumeLayout(false);
            grpSearchLocationCustomer.ResumeLayout(false);
            grpCodeFilters.ResumeLayout(false);
            grpSearchRoutes.ResumeLayout(false);
            grpSearchCycles.ResumeLayout(false);
            grpSearchCommunities.ResumeLayout(false);
            grpSearchBillGroup.ResumeLayout(false);
            ((ISupportInitialize)(eprValidate)).EndInit();
            grpDisconnectDate.ResumeLayout(false);
            grpPreferences.ResumeLayout(false);
            grpPreferences.PerformLayout();
            grpSortOrder.ResumeLayout(false);
            grpTransactionDates.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// The CheckedChanged handler is attached here rather than in the designer code. A
        /// FacadeException shows its own message; any other exception goes through CustomMessage.
        /// Either one makes the method return false.
        /// </summary>
        public override bool PreLoadData() {
            bool blnRetVal = true;
            chkExport.CheckedChanged += chkExport_CheckedChanged;
            try {
                PreloadBaseLimitData(RemoteObjects.Invoke<ICommonUtils, DataSet>(objCommonUtils => objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID)));

                var dtsPrepopulate = RemoteObjects.Invoke<IReport, DataSet>(objReportUtils => objReportUtils.CollectionNoticePrepopulate());

                cboSortOrder.DataSource = dtsPrepopulate.Tables["SortOrder"];
                // The prepopulate table's column names are matched in upper case, CONST_VAL for
                // the value and CONST_NAME for the display text.
                cboSortOrder.ValueMember = "const_val".ToUpper();
                cboSortOrder.DisplayMember = "const_name".ToUpper();
            }
            catch (FacadeException FE) {
                MessageBox.Show(this, FE.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                blnRetVal = false;
            }
            catch (Exception ex) {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                blnRetVal = false;
            }
            return blnRetVal;
        }

        /// <summary>
        /// Checking Export collections marks the run as an external call, asks for confirmation of
        /// the active company, and makes the export button the process trigger. Unchecking clears
        /// the process button and makes Preview the accept button.
        /// </summary>
        private void chkExport_CheckedChanged(object sender, EventArgs e)
        {
            ExternalCall = chkExport.Checked;
            ConfirmProcessActiveCompany = chkExport.Checked;
            if (chkExport.Checked)
            {
                ProcessButton = rbgReportBar.NordabexExportBtn;
            }
            else
            {
                ProcessButton = null;
                AcceptButton = rbgReportBar.NordabexPreviewBtn;
            }
        }

        /// <summary>
        /// Each table holds a single row of user choices. GetDates and GetOrderBy rebuild that row
        /// before GetLimits appends the tables to the limits DataSet.
        /// </summary>
        private void CreateTables() {
            dtbStatement = new DataTable("tblTranMaster");
            dtbStatement.Columns.Add("TranDateFrom", typeof(DateTime));
            dtbStatement.Columns.Add("TranDateThrough", typeof(DateTime));

            dtbSortOrder = new DataTable("SortBy");
            dtbSortOrder.Columns.Add("OrderBy", typeof(string));
            dtbSortOrder.Columns.Add("OrderByDisplay", typeof(string));
        }

        private void GetDates()
        {
            // Clearing first keeps exactly one row, so the server never sees an older date range.
            dtbStatement.Clear();
            DataRow dRow = dtbStatement.NewRow();
            dRow["TranDateFrom"] = ldpDateRangeFrom.DatePickerValue;
            dRow["TranDateThrough"] = ldpDateRangeTo.DatePickerValue;
            dtbStatement.Rows.Add(dRow);
        }

        private void GetOrderBy() {
            dtbSortOrder.Clear();
            DataRow dRow = dtbSortOrder.NewRow();
            // SelectedValue comes from the CONST_VAL column bound in PreLoadData; Text holds the
            // display name for the report heading.
            dRow["OrderBy"] = cboSortOrder.SelectedValue;
            dRow["OrderByDisplay"] = cboSortOrder.Text;
            dtbSortOrder.Rows.Add(dRow);
        }

        /// <summary>
        /// Parsing uses the current culture with currency symbols allowed, so "$1,250.00" yields
        /// 1250.00 under en-US. An empty or non-numeric box makes decimal.Parse throw
        /// FormatException.
        /// </summary>
        private decimal GetMinAmount()
        {
            return decimal.Parse(txtMinAmount.TextBoxText,
                                 System.Globalization.NumberStyles.Currency,
                                 System.Globalization.CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// In export-collections mode this override does nothing, because output then comes from
        /// Process. Otherwise, address certification must succeed before the base export runs.
        /// </summary>
        protected override void Export()
        {
            if (chkExport.Checked) return;
            if (!CertifyAddresses()) return;
            base.Export();
        }

        protected override void Print() {
            if (!CertifyAddresses()) return;
            base.Print();
        }

        protected override void PreviewReport() {
            if (!CertifyAddresses()) return;
            base.PreviewReport();
        }

        /// <summary>
        /// Runs SetBaseSource once, and both delegates reuse its XML. Export mode fixes report 167
        /// and adds the disconnect date. Notice mode parses ReportID as an int, so a non-numeric
        /// ReportID throws FormatException.
        /// </summary>
        protected override bool PrepareReport() {
            UserID = NORDABEXInit.UserIDNo;
            SessionId = NORDABEXInit.SessionID;
            var stdBaseSource = SetBaseSource();
            if(chkExport.Checked)
            {
                PrepareReportDocumentName(r => r.GetReportDocumentName(167, NORDABEXInit.CompanyID, 0));
                PrepareReportData(r => r.GetReportDataForCollectionExport(167, NORDABEXInit.CompanyID, stdBaseSource.GetXml(), dtpdueDate.Value, Utilities.ReportQueryID, GetMinAmount()));
            }
            else
            {
                PrepareReportDocumentName(r => r.GetReportDocumentName(int.Parse(ReportID), NORDABEXInit.CompanyID, 0));
                PrepareReportData(r => r.GetReportDataForCollectionNotice(int.Parse(ReportID), NORDABEXInit.CompanyID, stdBaseSource.GetXml(), Utilities.ReportQueryID, GetMinAmount()));
            }
                        
            return true;
        }

        /// <summary>
        /// Hands the assembled limits to the base form as its data source and also returns them, so
        /// callers can serialize the same DataSet.
        /// </summary>
        private DataSet SetBaseSource() {
            var dtsBaseSource = GetLimits();
            SetDataSource(dtsBaseSource);

            return dtsBaseSource;
        }

        /// <summary>
        /// Mirrors PrepareReport's data calls but returns the DataSet directly. ExportAddress uses
        /// it to collect account and location numbers without rendering a report.
        /// </summary>
        private DataSet GetReportData()
        {
            var dtsBaseSource = SetBaseSource();
            if (chkExport.Checked)
            {
                return
                    RemoteObjects.Invoke<IReport, DataSet>(
                        objReport =>
                        objReport.GetReportDataForCollectionExport(167, NORDABEXInit.CompanyID, dtsBaseSource.GetXml(),
                                                                   dtpdueDate.Value, Utilities.ReportQueryID, GetMinAmount()));
            }
            else
            {
                return
                    RemoteObjects.Invoke<IReport, DataSet>(
                        objReport => objReport.GetReportDataForCollectionNotice(int.Parse(ReportID), NORDABEXInit.CompanyID,
                                                                                dtsBaseSource.GetXml(),
                                                                                Utilities.ReportQueryID, GetMinAmount()));
            }
        }

        /// <summary>
        /// Each parameter is set only if the report defines it, because Find returns null for a
        /// missing name. Current values are cleared first so only one discrete value remains.
        /// </summary>
        protected override void SetParams() {            
            ParameterField prmFromDate = Report.ParameterFields.Find("prmFromDate", null);

            if (prmFromDate != null) {
                prmFromDate.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                objDiscerete.Value = ldpDateRangeFrom.DatePickerValue;
                prmFromDate.CurrentValues.Add(objDiscerete);
            }
            prmFromDate = null;

            prmFromDate = Report.ParameterFields.Find("prmToDate", null);
            if (prmFromDate != null) {
                prmFromDate.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                objDiscerete.Value = ldpDateRangeTo.DatePickerValue;
                prmFromDate.CurrentValues.Add(objDiscerete);
            }
            prmFromDate = null;

            prmFromDate = Report.ParameterFields.Find("prmDisconnectDate", null);
            if (prmFromDate != null) {
                prmFromDate.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                objDiscerete.Value = dtpdueDate.Value;
                prmFromDate.CurrentValues.Add(objDiscerete);
            }
        }

        /// <summary>
        /// Overrides the designer's default dates so both ends of the transaction range start at
        /// today.
        /// </summary>
        public override void FormLoad() {
            CreateTables();
            ldpDateRangeFrom.DatePickerValue = DateTime.Today;
            ldpDateRangeTo.DatePickerValue = DateTime.Today;
        }

        /// <summary>
        /// GetOrderBy and GetDates must run before the tables are added, so the DataSet carries the
        /// current selections.
        /// </summary>
        private DataSet GetLimits() {
            GetOrderBy();
            GetDates();

            var dtsBaseSource = GetLimitOptions(true);
            dtsBaseSource.Tables.Add(dtbStatement);
            dtsBaseSource.Tables.Add(dtbSortOrder);
            return dtsBaseSource;
        }

        /// <summary>
        /// Builds a de-duplicated list of account and location pairs from the first table of the
        /// report data. It opens the CASS export dialog only when at least one real pair exists.
        /// </summary>
        private void ExportAddress()
        {
            DataSet dtsAddress = new DataSet();

            dtsAddress = GetReportData();

            DataTable dtbExport = new DataTable();

            if (dtsAddress.Tables.Count > 0)
            {
                if (dtbExport.Columns.Contains("AccountNo") == false) dtbExport.Columns.Add("AccountNo");
                if (dtbExport.Columns.Contains("ExportContact") == false) dtbExport.Columns.Add("ExportContact");
                if (dtbExport.Columns.Contains("LocationNo") == false) dtbExport.Columns.Add("LocationNo");

                // This seed row has ExportContact set to 0 and null account and location values.
                // As a result, Rows.Count > 1 below means at least one real customer was added.
                DataRow drow = dtbExport.NewRow();
                drow["ExportContact"] = 0;
                dtbExport.Rows.Add(drow);
                dtbExport.AcceptChanges();

                for (int i = 0; i < dtsAddress.Tables[0].Rows.Count; i++)
                {
                    // Single quotes are doubled to keep the filter expression valid. Only the
                    // first occurrence of each pair is kept. For example, rows (A1,L1), (A1,L1),
                    // (A1,L2) add two rows after the seed, three rows in total. The seed row's
                    // null values never match a quoted literal.
                    if (dtbExport.Select("AccountNo = '" + dtsAddress.Tables[0].Rows[i]["AccountNo"].ToString().Replace("'", "''") + "' AND LocationNo = '" + dtsAddress.Tables[0].Rows[i]["LocationNo"].ToString().Replace("'", "''") + "'").Length == 0)
                    {
                        DataRow dRow = dtbExport.NewRow();
                        dRow["AccountNo"] = dtsAddress.Tables[0].Rows[i]["AccountNo"];
                        dRow["LocationNo"] = dtsAddress.Tables[0].Rows[i]["LocationNo"];
                        dtbExport.Rows.Add(dRow);
                        dtbExport.AcceptChanges();
                    }
                }
            }
            if (dtbExport.Rows.Count > 1)
            {
                using (var objExpCass = new ExportCASSData())
                {
                    objExpCass.Customers = dtbExport;
                    // Closing supplies the file path and application type, and Closed supplies the
                    // export result and processed records. WinForms raises Closing before Closed,
                    // so both are set by the time ShowDialog returns.
                    objExpCass.Closing += objExpCass_Closing;

                    objExpCass.Closed += objExpCass_Closed;
                    objExpCass.commPref = Shared.Models.Notifications.CommunicationActivity.CertifyAddress;
                    objExpCass.ShowDialog(this);
                }
            }
            else
            {
                // With no customers, the export counts as failed, so CertifyAddresses returns
                // false.
                blnAddressExported = false;
                MessageBox.Show(this, ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.NoMailingRecords), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void objExpCass_Closing(object sender, CancelEventArgs e)
        {
            try
            {
                (sender as ExportCASSData).Closing -= objExpCass_Closing;
                // The path and application type are stored for ImportCertifiedAddress. The handler
                // removes itself first so the dialog keeps no reference to this form.
                strExportFilePath = (sender as ExportCASSData).FilePath;
                ApplicationType = (sender as ExportCASSData).ApplicationType;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reuses the file path, application type and processed records captured from the export
        /// dialog. The Closing handler records whether the import finished.
        /// </summary>
        private void ImportCertifiedAddress()
        {
            var objImpCass = new ImportCASSData();
            objImpCass.ImportFilePath = strExportFilePath;
            objImpCass.ApplicationType = ApplicationType;
            objImpCass.ProcessedCassRecords = ProcessedCassRecords;
            objImpCass.Closing += objImpCass_Closing;
            objImpCass.ShowDialog(this);
        }

        private void objImpCass_Closing(object sender, CancelEventArgs e)
        {
            try
            {
                (sender as ImportCASSData).Closing -= objImpCass_Closing;
                blnAddressImported = (sender as ImportCASSData).DataImported;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Runs after Closing. DataExported drives CertifyAddresses; ProcessedCassRecords is kept
        /// for the import dialog.
        /// </summary>
        private void objExpCass_Closed(object sender, EventArgs e)
        {
            (sender as ExportCASSData).Closed -= objExpCass_Closed;
            blnAddressExported = (sender as ExportCASSData).DataExported;
            ProcessedCassRecords = (sender as ExportCASSData).ProcessedCassRecords;
        }

        /// <summary>
        /// WillProcess stays false if certification fails, and the method returns 0. The
        /// delinquency export gets the limits XML, the To date as cutoff, a random file name, the
        /// disconnect date and the minimum amount.
        /// </summary>
        public override int Process() {
            WillProcess = false;
            if (!CertifyAddresses()) return 0;
            WillProcess = true;
            return RemoteObjects.Invoke<IProcess, int>(objProcess => objProcess.ProcessDelinquencyExport(GetLimits().GetXml(),
                ldpDateRangeTo.DatePickerValue, false, false, Path.GetRandomFileName(),
                NORDABEXInit.UserIDNo, NORDABEXInit.CompanyID, "DELIQUENCY1", dtpdueDate.Value, 5, GetMinAmount()));
        }

        private int TotalProcessRecords { get; set; }
        private string FileName { get; set; }

        /// <summary>
        /// Returns 0 and shows a message when the server reports no records. It also returns 0 when
        /// the user cancels the save dialog. FileName is assigned even on cancel, where it is
        /// normally empty.
        /// </summary>
        protected override int GetTotalRecords(int processID) {
            TotalProcessRecords = RemoteObjects.Invoke<IProcess, int>(objProcess => objProcess.TotalRecords(NORDABEXInit.SessionID, processID));

            if (TotalProcessRecords == 0) {
                MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.Process_NoRecords), Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return TotalProcessRecords;
            }

            using (var objDialog = new SaveFileDialog()) {
                objDialog.CheckPathExists = true;
                objDialog.AddExtension = true;
                objDialog.AutoUpgradeEnabled = true;
                objDialog.DefaultExt = "txt";
                objDialog.Filter = "Text Files (*.txt)|*.txt";

                if (objDialog.ShowDialog(this) == DialogResult.Cancel) {
                    TotalProcessRecords = 0;
                }
                FileName = objDialog.FileName;
            }

            return TotalProcessRecords;
        }

        protected override int QueryStatus(int processID) {
            return RemoteObjects.Invoke<IProcess, int>(objProcess => objProcess.QueryStatus(NORDABEXInit.SessionID, processID));
        }

        /// <summary>
        /// Error records take priority. If any exist, they are exported through report document 79
        /// and no file is written. Otherwise, non-null export text is saved to FileName from
        /// GetTotalRecords.
        /// </summary>
        protected override void OnProcessComplete(int processID) {
            var strFileContent = RemoteObjects.Invoke<IProcess, string>(objProcess => objProcess.GetEIExportData(NORDABEXInit.SessionID, processID));

            var dtbErrorRecords =
                RemoteObjects.Invoke<IProcess, DataTable>(objProcess => objProcess.GetProcessErrorRecords(NORDABEXInit.SessionID, processID));

            if (dtbErrorRecords != null && dtbErrorRecords.Rows.Count > 0) {
                var dtsReport = new DataSet();
                dtsReport.Tables.Add(dtbErrorRecords.Copy());

                new NordabexReportBaseForm().GenerateReport(ControlEnumerations.ReportAction.Export, dtsReport, Utilities.GetReportDocument(79, NORDABEXInit.CompanyID, 0), dtsReport);
                return;
            }

            if (strFileContent != null) {
                var objFileInfo = new FileInfo(FileName);
                // Deleting first means AppendText creates a new file, so the content replaces the
                // old file instead of being added to it.
                if (objFileInfo.Exists) {
                    objFileInfo.Delete();
                }

                using (var objStreamWriter = objFileInfo.AppendText())
                    objStreamWriter.Write(strFileContent);

                MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.Process_CompleteSaveTo), Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
                MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.ProcessComplete), Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Returns true at once when certification is off. Otherwise, it needs the export dialog to
        /// report data exported and then the import dialog to report data imported; either failure
        /// returns false and stops the calling action.
        /// </summary>
        private bool CertifyAddresses()
        {
            if (chkPrintAddress.Checked)
            {
                ExportAddress();
                if (blnAddressExported)
                {
                    ImportCertifiedAddress();
                    if (!blnAddressImported) return false;
                }
                else
                    return false;
            }
            return true;
        }
    }
}
