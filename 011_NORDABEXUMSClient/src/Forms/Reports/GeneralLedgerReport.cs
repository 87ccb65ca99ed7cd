/*
 * Collects the filters for a general ledger report: a report type, a date-and-time range or a
 * session number, whether to include exported or not-exported transactions, and a sort order. It
 * then turns them into report input. PreLoadData fills the combos from two remote calls and sets
 * default times. PrepareReport fills the tables built by CreateTables from the controls, adds them
 * to the limit-options DataSet passed to SetDataSource, and fetches data through the typed options
 * from GetLimits. SetParams copies the same choices into Crystal Reports parameter fields. The
 * Limit-by combo's selected index, 0 for dates and 1 for session, picks the path throughout.
 */
using CrystalDecisions.Shared;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models.Common.Limits;
using System;
using System.Data;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    public class GeneralLedgerReport : NordabexReportBaseForm
    {
        #region Private Variables

        /// <summary>
        /// One-row table named SortBy holding the chosen sort value and its display text;
        /// GetOrderBy refills it on each PrepareReport.
        /// </summary>
        private DataTable dtbSortOrder;
        /// <summary>
        /// One-row table holding the session number typed by the user; it is added to the report
        /// data only on the session path.
        /// </summary>
        private DataTable dtbSessionID;
        /// <summary>
        /// One-row table holding the combined from and through date-times built by FromDate and
        /// ToDate; it is added only on the date path.
        /// </summary>
        private DataTable dtbTranMaster;
        /// <summary>
        /// Holds at most one IsExport row describing which export state to include; GetInclude
        /// leaves it empty when both states are wanted.
        /// </summary>
        private DataTable dtbLedger;

        #endregion Private Variables


        public GeneralLedgerReport()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Export, Print and PreviewReport each run IsValidData first, so a bad include choice
        /// stops the base action and only flags grpInclude.
        /// </summary>
        protected override void Export()
        {
            if (IsValidData())
                base.Export();
        }

        protected override void Print()
        {
            if (IsValidData())
                base.Print();
        }

        protected override void PreviewReport()
        {
            if (IsValidData())
                base.PreviewReport();
        }

        #region Bas Override Methods

        public override void FormLoad()
        {
            // CreateTables builds the tables that the Get helpers clear and refill, so
            // PrepareReport relies on it having run.
            CreateTables();
            // Starting with this box checked means the include rule in IsValidData is already met
            // when the form opens.
            chkTransactionsNotExported.Checked = true;
        }

        /// <summary>
        /// A FacadeException shows its message and returns false. Any other exception also returns
        /// false.
        /// </summary>
        public override bool PreLoadData()
        {
            bool retStatus = true;
            try
            {
                IsExcludeEnabled = false;

                // The first call loads limit options for the current company and hands them to the
                // base form; the second loads the ReportView, LimitOption and SortOrder lookup
                // tables.
                var objLimitOptions = RemoteObjects.Invoke<ICommonUtils, DataSet>(objCommonUtils =>
                {
                    return objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID);
                });

                PreloadBaseLimitData(objLimitOptions);

                var objReportView = RemoteObjects.Invoke<IReport, DataSet>(objReport =>
                {
                    return objReport.GeneralLedgerPrepopulate();
                });

                lcgReportType.DataSource = objReportView.Tables["ReportView"];
                // The bindings use upper-case member names, so the returned tables must expose
                // CONST_VAL and CONST_NAME columns.
                lcgReportType.ValueMember = "const_val".ToUpper();
                lcgReportType.DisplayMember = "const_name".ToUpper();

                lcgLimitBy.Bind(objReportView.Tables["LimitOption"], "const_name".ToUpper(), "const_val".ToUpper());

                lcgSortOrder.DataSource = objReportView.Tables["SortOrder"];
                lcgSortOrder.DisplayMember = "const_name".ToUpper();
                lcgSortOrder.ValueMember = "const_val".ToUpper();

                // Today plus 23 hours, 59 minutes and 59 seconds gives 23:59:59, while the From
                // time stays at 00:00, so the default range covers the whole current day.
                ldpToTime.Value = DateTime.Today;
                ldpToTime.Value = ldpToTime.Value.AddHours(23);
                ldpToTime.Value = ldpToTime.Value.AddMinutes(59);
                ldpToTime.Value = ldpToTime.Value.AddSeconds(59);

                ldpFromTime.Value = DateTime.Today;

                ldpToDate.DatePickerValue = DateTime.Today;
                ldpFromDate.DatePickerValue = DateTime.Today;
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                retStatus = false;
            }
            catch (Exception ex)
            {
                // Exceptions other than FacadeException are turned into text by CustomMessage.Get
                // instead of showing their raw message.
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Message), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                retStatus = false;
            }

            return retStatus;
        }

        #endregion Bas Override Methods

        #region Private Methods

        private void GetOrderBy()
        {
            // Each Get helper clears its table before adding a row, so repeated previews still
            // leave exactly one row instead of piling up rows.
            dtbSortOrder.Clear();
            DataRow objRw = dtbSortOrder.NewRow();
            // SelectedValue is the CONST_VAL of the chosen SortOrder row and Text shows its
            // CONST_NAME.
            objRw["OrderBy"] = lcgSortOrder.SelectedValue;
            objRw["OrderByDisplay"] = lcgSortOrder.Text;
            dtbSortOrder.Rows.Add(objRw);
        }

        private void GetSessionID()
        {
            dtbSessionID.Clear();
            DataRow objRw = dtbSessionID.NewRow();
            objRw["SessionID"] = ltgSession.TextBoxText;
            dtbSessionID.Rows.Add(objRw);
        }

        private void GetDates()
        {
            dtbTranMaster.Clear();
            DataRow objRw = dtbTranMaster.NewRow();
            // FromDate and ToDate merge the day from the date pickers with the time of day from
            // the time pickers.
            objRw["TranDateFrom"] = FromDate;
            objRw["TranDateThrough"] = ToDate;
            dtbTranMaster.Rows.Add(objRw);
        }

        #endregion Private Methods

        #region Validation Methods

        public override bool IsValidData()
        {
            bool IsValid = true;

            // At least one of the two check boxes in the 'Include' group must be checked
            if ((!chkTransactionsExported.Checked) && (!chkTransactionsNotExported.Checked))
            {
                string message = Globalization.GetMessage(ClientExceptionName.GLRequired);
                SetError(grpInclude, message);
                IsValid = false;
            }

            return IsValid;
        }

        private void GetInclude()
        {
            // The row is created up front but added only when exactly one box is checked: IsExport
            // 1 for exported only, 0 for not exported only. With both boxes checked, or neither,
            // the table stays empty; IsValidData reports the neither case as an error.
            dtbLedger.Clear();
            DataRow objRw = dtbLedger.NewRow();

            if (chkTransactionsExported.Checked && chkTransactionsNotExported.Checked)
            {
                dtbLedger.Clear();
                return;
            }

            if (chkTransactionsExported.Checked)
            {
                objRw["IsExport"] = 1;
                dtbLedger.Rows.Add(objRw);
                return;
            }

            if (chkTransactionsNotExported.Checked)
            {
                objRw["IsExport"] = 0;
                dtbLedger.Rows.Add(objRw);
                return;
            }
        }

        #endregion Validation Methods

        #region CreateTables

        private void CreateTables()
        {
            // These table and column names are what the report sees through SetDataSource.
            // dtbSessionID and dtbTranMaster share the name tblTranMaster, and PrepareReport adds
            // only one of them per run, which a DataSet requires of table names.
            dtbSortOrder = new DataTable("SortBy");
            dtbSortOrder.Columns.Add("OrderBy", typeof(string));
            dtbSortOrder.Columns.Add("OrderByDisplay", typeof(string));

            dtbSessionID = new DataTable("tblTranMaster");
            dtbSessionID.Columns.Add("SessionID", typeof(string));

            dtbTranMaster = new DataTable("tblTranMaster").Clone();
            dtbTranMaster.Columns.Add("TranDateFrom", typeof(DateTime));
            dtbTranMaster.Columns.Add("TranDateThrough", typeof(DateTime));

            dtbLedger = new DataTable("tblLedger");
            dtbLedger.Columns.Add("IsExport", typeof(int));
        }

        #endregion CreateTables

        #region Prepare Report - Create Parameters - Prepare PreLoad Data

        protected override bool PrepareReport()
        {
            // The document name depends on ReportID, the company and the selected report type
            // value, so changing Report type selects a different document.
            PrepareReportDocumentName(r => r.GetReportDocumentName(Int32.Parse(ReportID), NORDABEXInit.CompanyID, Int32.Parse(lcgReportType.SelectedValue.ToString())));

            DataSet objLimitOptions;
            objLimitOptions = GetLimitOptions(true);

            GetOrderBy();
            GetInclude();

            // Index 0 adds the date table and index 1 the session table, matching
            // lcgLimitBy_ComboBoxSelectedIndexChanged; any other index adds neither.
            if (lcgLimitBy.ComboBoxSelectedIndex == 0)
            {
                GetDates();
                objLimitOptions.Tables.Add(dtbTranMaster);
            }
            if (lcgLimitBy.ComboBoxSelectedIndex == 1)
            {
                GetSessionID();
                objLimitOptions.Tables.Add(dtbSessionID);
            }

            // The include and sort tables are added on every path, even when dtbLedger has no
            // rows.
            objLimitOptions.Tables.Add(dtbLedger);
            objLimitOptions.Tables.Add(dtbSortOrder);

            SetDataSource(objLimitOptions);

            // The data itself is requested with the typed options from GetLimits, built from the
            // same controls as the tables above.
            PrepareReportData(r => r.GetReportDataForGeneralLedger(GetLimits()));

            return true;
        }

        protected override void SetParams()
        {
            // One variable is reused for each parameter lookup; when Find returns null that
            // parameter is skipped.
            ParameterField objPrmFromDate = Report.ParameterFields.Find("prmFromDate", null);
            ParameterDiscreteValue objPrmDiscVal;

            if (lcgLimitBy.ComboBoxSelectedIndex == 0)
            {
                if (objPrmFromDate != null)
                {
                    objPrmFromDate.CurrentValues.Clear();
                    objPrmDiscVal = null;
                    objPrmDiscVal = new ParameterDiscreteValue();
                    // The date parameters receive the picker dates as they are, not the combined
                    // date-times from FromDate and ToDate.
                    objPrmDiscVal.Value = ldpFromDate.DatePickerValue;
                    objPrmFromDate.CurrentValues.Add(objPrmDiscVal);
                }

                objPrmFromDate = null;
                objPrmFromDate = Report.ParameterFields.Find("prmToDate", null);

                if (objPrmFromDate != null)
                {
                    objPrmFromDate.CurrentValues.Clear();
                    objPrmDiscVal = null;
                    objPrmDiscVal = new ParameterDiscreteValue();
                    objPrmDiscVal.Value = ldpToDate.DatePickerValue;
                    objPrmFromDate.CurrentValues.Add(objPrmDiscVal);
                }
            }
            else
            {
                // Any index other than 0, including -1, takes this session branch, unlike
                // PrepareReport, which tests for index 1.
                objPrmFromDate = null;
                objPrmFromDate = Report.ParameterFields.Find("prmSession", null);
                if (objPrmFromDate != null)
                {
                    objPrmFromDate.CurrentValues.Clear();
                    objPrmDiscVal = null;
                    objPrmDiscVal = new ParameterDiscreteValue();
                    objPrmDiscVal.Value = ltgSession.TextBoxText.Trim();
                    objPrmFromDate.CurrentValues.Add(objPrmDiscVal);
                }
            }

            objPrmFromDate = null;
            objPrmFromDate = Report.ParameterFields.Find("prmInclude", null);
            if (objPrmFromDate != null)
            {
                objPrmFromDate.CurrentValues.Clear();
                objPrmDiscVal = null;
                objPrmDiscVal = new ParameterDiscreteValue();

                // The include code is "3" for both boxes, "1" for exported only and "2" for not
                // exported only; with neither box checked Value is never set.
                if (chkTransactionsExported.Checked && chkTransactionsNotExported.Checked)
                {
                    objPrmDiscVal.Value = "3";
                }
                else if (chkTransactionsExported.Checked)
                {
                    objPrmDiscVal.Value = "1";
                }
                else if (chkTransactionsNotExported.Checked)
                {
                    objPrmDiscVal.Value = "2";
                }

                objPrmFromDate.CurrentValues.Add(objPrmDiscVal);
            }
        }
        #endregion Prepare Report - Create Parameters - Prepare PreLoad Data

        #region Control Events

        private void lcgLimitBy_ComboBoxSelectedIndexChanged()
        {
            // Index 0 shows the date and time pickers and hides the session box; index 1 does the
            // reverse and makes the session mandatory; any other index changes nothing.
            if (lcgLimitBy.ComboBoxSelectedIndex == 0)
            {
                ltgSession.EnableControl(false);
                ltgSession.Visible = false;

                ldpFromDate.Visible = true;
                ldpToDate.Visible = true;

                ldpFromDate.EnableControl(true);
                ldpToDate.EnableControl(true);

                ldpToTime.Visible = true;
                ldpFromTime.Visible = true;
            }
            if (lcgLimitBy.ComboBoxSelectedIndex == 1)
            {
                ltgSession.EnableControl(true);
                ltgSession.IsMandatory = true;
                ltgSession.Visible = true;

                ldpFromDate.Visible = false;
                ldpToDate.Visible = false;

                ldpFromDate.EnableControl(false);
                ldpToDate.EnableControl(false);

                ldpToTime.Visible = false;
                ldpFromTime.Visible = false;
            }
        }

        #endregion Control Events

        #region Get Limits

        /// <summary>
        /// Removes the picker date's hours, minutes and seconds, then adds the From time's hour and
        /// minute, so seconds are always zero; day D with a From time of 08:30 gives D 08:30:00.
        /// </summary>
        private DateTime FromDate
        {
            get
            {
                DateTime fromDate = ldpFromDate.DatePickerValue;
                fromDate = fromDate.AddHours(-fromDate.Hour);
                fromDate = fromDate.AddMinutes(-fromDate.Minute);
                fromDate = fromDate.AddSeconds(-fromDate.Second);

                fromDate = fromDate.AddHours(ldpFromTime.Value.Hour);
                fromDate = fromDate.AddMinutes(ldpFromTime.Value.Minute);

                return fromDate;
            }
        }

        /// <summary>
        /// Works the same way as FromDate, and the seconds of ldpToTime are added too. The default
        /// To time of 23:59:59 gives 23:59:59 on the To date.
        /// </summary>
        private DateTime ToDate
        {
            get
            {
                DateTime toDate = ldpToDate.DatePickerValue;
                toDate = toDate.AddHours(-toDate.Hour);
                toDate = toDate.AddMinutes(-toDate.Minute);
                toDate = toDate.AddSeconds(-toDate.Second);

                toDate = toDate.AddHours(ldpToTime.Value.Hour);
                toDate = toDate.AddMinutes(ldpToTime.Value.Minute);
                toDate = toDate.AddSeconds(ldpToTime.Value.Second);

                return toDate;
            }
        }

        private GeneralLedgerReportLimitOption GetLimits()
        {
            // Starts from the base form's option object and adds this report's fields to it.
            GeneralLedgerReportLimitOption limitOpts = GetLimitOptions<GeneralLedgerReportLimitOption>();
            limitOpts.ReportTypeID = Convert.ToInt32(ReportID);
            limitOpts.ReportQueryID = Utilities.ReportQueryID;
            // The Limit-by value is converted to a byte and cast to the enum; the Date option uses
            // FromDate and ToDate, and every other option parses the session text, where empty or
            // non-numeric text throws FormatException.
            limitOpts.ReportOption = (GeneralLedgerReportOption)Convert.ToByte(lcgLimitBy.ComboBoxSelectedValue);
            if (limitOpts.ReportOption == GeneralLedgerReportOption.Date)
            {
                limitOpts.FromDate = FromDate;
                limitOpts.ToDate = ToDate;
            }
            else
            {
                limitOpts.SessionID = int.Parse(ltgSession.TextBoxText);
            }

            // Include options are combined as flags, so both boxes checked set both bits and no
            // box adds neither.
            if (chkTransactionsNotExported.Checked)
            {
                limitOpts.IncludeOptions |= GeneralLedgerIncludeOptions.TransactionsNotExported;
            }

            if (chkTransactionsExported.Checked)
            {
                limitOpts.IncludeOptions |= GeneralLedgerIncludeOptions.TransactionsExported;
            }
            limitOpts.SortOrder = lcgSortOrder.SelectedValue.ToString();
            return limitOpts;
        }

        #endregion Get Limits

        #region Dispose and Initialize - Auto Generated by VS

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container, and with it the components it holds, before the
            // base form disposes.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpLimitOptions = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ldpToTime = new NORDABEX.UMS.FWK.UI.DateTimePicker.NordabexDateTimePicker(this.components);
            this.ldpFromTime = new NORDABEX.UMS.FWK.UI.DateTimePicker.NordabexDateTimePicker(this.components);
            this.lcgLimitBy = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.ldpToDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.ldpFromDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.ltgSession = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp();
            this.grpInclude = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.chkTransactionsExported = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkTransactionsNotExported = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.grpSortOrder = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lcgSortOrder = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpReportType = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lcgReportType = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpLimitDetails.SuspendLayout();
            this.grpSearchLocationCustomer.SuspendLayout();
            this.grpCodeFilters.SuspendLayout();
            this.grpSearchRoutes.SuspendLayout();
            this.grpSearchCycles.SuspendLayout();
            this.grpSearchCommunities.SuspendLayout();
            this.grpSearchBillGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpLimitOptions.SuspendLayout();
            this.grpInclude.SuspendLayout();
            this.grpSortOrder.SuspendLayout();
            this.grpReportType.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbgReportBar
            // 
            this.rbgReportBar.CloseBtnVisible = true;
            this.rbgReportBar.ExportBtnVisible = true;
            this.rbgReportBar.PreviewBtnVisible = true;
            this.rbgReportBar.PrintBtnVisible = true;
            this.rbgReportBar.TabIndex = 280;
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnVisible = true;
            // 
            // grpLimitOptions
            // 
            this.grpLimitOptions.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpLimitOptions.Controls.Add(this.ldpToTime);
            this.grpLimitOptions.Controls.Add(this.ldpFromTime);
            this.grpLimitOptions.Controls.Add(this.lcgLimitBy);
            this.grpLimitOptions.Controls.Add(this.ldpToDate);
            this.grpLimitOptions.Controls.Add(this.ldpFromDate);
            this.grpLimitOptions.Controls.Add(this.ltgSession);
            this.grpLimitOptions.Location = new System.Drawing.Point(368, 10);
            this.grpLimitOptions.Name = "grpLimitOptions";
            this.grpLimitOptions.Size = new System.Drawing.Size(298, 152);
            this.grpLimitOptions.TabIndex = 210;
            this.grpLimitOptions.TabStop = false;
            this.grpLimitOptions.Tag = "grpFilterOptions";
            this.grpLimitOptions.Text = "Limit options";
            // 
            // ldpToTime
            // 
            this.ldpToTime.CustomFormat = "hh:mm tt";
            this.ldpToTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ldpToTime.IsStateChangeRegisterRequired = true;
            this.ldpToTime.Location = new System.Drawing.Point(149, 109);
            this.ldpToTime.Name = "ldpToTime";
            this.ldpToTime.ShowUpDown = true;
            this.ldpToTime.Size = new System.Drawing.Size(129, 20);
            this.ldpToTime.TabIndex = 324;
            this.ldpToTime.Value = new System.DateTime(2013, 6, 17, 10, 41, 23, 98);
            // 
            // ldpFromTime
            // 
            this.ldpFromTime.CustomFormat = "hh:mm tt";
            this.ldpFromTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ldpFromTime.IsStateChangeRegisterRequired = true;
            this.ldpFromTime.Location = new System.Drawing.Point(10, 109);
            this.ldpFromTime.Name = "ldpFromTime";
            this.ldpFromTime.ShowUpDown = true;
            this.ldpFromTime.Size = new System.Drawing.Size(129, 20);
            this.ldpFromTime.TabIndex = 323;
            this.ldpFromTime.Value = new System.DateTime(2013, 6, 17, 10, 41, 23, 99);
            // 
            // lcgLimitBy
            // 
            this.lcgLimitBy.AddBlankRow = false;
            this.lcgLimitBy.ComboBoxCausesValidation = true;
            this.lcgLimitBy.ComboBoxDataSource = null;
            this.lcgLimitBy.ComboBoxDescriptionMember = "";
            this.lcgLimitBy.ComboBoxDisplayMember = "";
            this.lcgLimitBy.ComboBoxEnabled = true;
            this.lcgLimitBy.ComboBoxItemHeight = 13;
            this.lcgLimitBy.ComboBoxMaxDropDownItems = 8;
            this.lcgLimitBy.ComboBoxMaxLength = 0;
            this.lcgLimitBy.ComboBoxSelectedIndex = -1;
            this.lcgLimitBy.ComboBoxSelectedItem = null;
            this.lcgLimitBy.ComboBoxSelectedText = "";
            this.lcgLimitBy.ComboBoxSelectedValue = null;
            this.lcgLimitBy.ComboBoxShowDescription = false;
            this.lcgLimitBy.ComboBoxSorted = false;
            this.lcgLimitBy.ComboBoxTabIndex = 2;
            this.lcgLimitBy.ComboBoxText = "";
            this.lcgLimitBy.ComboBoxValueMember = "";
            this.lcgLimitBy.ComboBoxWidth = 268;
            this.lcgLimitBy.IsRequired = false;
            this.lcgLimitBy.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgLimitBy.LabelTabIndex = 0;
            this.lcgLimitBy.LabelText = "Filter by:";
            this.lcgLimitBy.LabelWidth = 46;
            this.lcgLimitBy.Location = new System.Drawing.Point(10, 20);
            this.lcgLimitBy.Name = "lcgLimitBy";
            this.lcgLimitBy.SelectedValue = null;
            this.lcgLimitBy.Size = new System.Drawing.Size(268, 37);
            this.lcgLimitBy.TabIndex = 210;
            this.lcgLimitBy.Tag = "lcgFilterBy";
            this.lcgLimitBy.ViewEnabled = false;
            this.lcgLimitBy.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgLimitBy_ComboBoxSelectedIndexChanged);
            // 
            // ldpToDate
            // 
            this.ldpToDate.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpToDate.DatePickerValue = new System.DateTime(2013, 6, 17, 0, 0, 0, 0);
            this.ldpToDate.LabelText = "To:";
            this.ldpToDate.Location = new System.Drawing.Point(149, 67);
            this.ldpToDate.Name = "ldpToDate";
            this.ldpToDate.Size = new System.Drawing.Size(129, 36);
            this.ldpToDate.TabIndex = 230;
            this.ldpToDate.Tag = "ldpDateRangeTo";
            this.ldpToDate.Visible = false;
            // 
            // ldpFromDate
            // 
            this.ldpFromDate.CompareWith = this.ldpToDate;
            this.ldpFromDate.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpFromDate.DatePickerValue = new System.DateTime(2013, 6, 17, 0, 0, 0, 0);
            this.ldpFromDate.LabelText = "From:";
            this.ldpFromDate.Location = new System.Drawing.Point(10, 67);
            this.ldpFromDate.Name = "ldpFromDate";
            this.ldpFromDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.IsLessThanOrEqualTo;
            this.ldpFromDate.Size = new System.Drawing.Size(129, 36);
            this.ldpFromDate.TabIndex = 220;
            this.ldpFromDate.Tag = "ldpDateRangeInitial";
            this.ldpFromDate.Visible = false;
            // 
            // ltgSession
            // 
            this.ltgSession.AllowLeadingZero = false;
            this.ltgSession.AllowNegative = false;
            this.ltgSession.compareValidation = false;
            this.ltgSession.ControlToCompare = null;
            this.ltgSession.IsMandatory = true;
            this.ltgSession.IsRequired = false;
            this.ltgSession.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp.LabelAlignment.Left;
            this.ltgSession.LabelTabIndex = 0;
            this.ltgSession.LabelText = "Session #:";
            this.ltgSession.LabelWidth = 57;
            this.ltgSession.Location = new System.Drawing.Point(10, 67);
            this.ltgSession.MaximumValue = ((long)(2147483647));
            this.ltgSession.MinimumValue = ((long)(0));
            this.ltgSession.Name = "ltgSession";
            this.ltgSession.Size = new System.Drawing.Size(268, 36);
            this.ltgSession.TabIndex = 220;
            this.ltgSession.Tag = "lblSessionNo";
            this.ltgSession.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgSession.TextBoxCausesValidation = true;
            this.ltgSession.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgSession.TextBoxEnabled = true;
            this.ltgSession.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgSession.TextBoxHeight = 20;
            this.ltgSession.TextBoxMaxLength = 32767;
            this.ltgSession.TextBoxMultiline = false;
            this.ltgSession.TextBoxPasswordChar = '\0';
            this.ltgSession.TextBoxReadOnly = false;
            this.ltgSession.TextBoxTabIndex = 2;
            this.ltgSession.TextBoxText = "";
            this.ltgSession.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgSession.TextBoxWidth = 268;
            this.ltgSession.ValueToCompare = null;
            this.ltgSession.ViewEnabled = false;
            // 
            // grpInclude
            // 
            this.grpInclude.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpInclude.Controls.Add(this.chkTransactionsExported);
            this.grpInclude.Controls.Add(this.chkTransactionsNotExported);
            this.grpInclude.Location = new System.Drawing.Point(368, 168);
            this.grpInclude.Name = "grpInclude";
            this.grpInclude.Size = new System.Drawing.Size(298, 80);
            this.grpInclude.TabIndex = 240;
            this.grpInclude.TabStop = false;
            this.grpInclude.Tag = "grpInclude";
            this.grpInclude.Text = "Include";
            // 
            // chkTransactionsExported
            // 
            this.chkTransactionsExported.AutoSize = true;
            this.chkTransactionsExported.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkTransactionsExported.Location = new System.Drawing.Point(10, 45);
            this.chkTransactionsExported.Name = "chkTransactionsExported";
            this.chkTransactionsExported.Size = new System.Drawing.Size(262, 18);
            this.chkTransactionsExported.TabIndex = 250;
            this.chkTransactionsExported.Tag = "chkTransactionsExported";
            this.chkTransactionsExported.Text = "Transactions that have been previously exported";
            this.chkTransactionsExported.UseVisualStyleBackColor = false;
            // 
            // chkTransactionsNotExported
            // 
            this.chkTransactionsNotExported.AutoSize = true;
            this.chkTransactionsNotExported.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkTransactionsNotExported.Location = new System.Drawing.Point(10, 20);
            this.chkTransactionsNotExported.Name = "chkTransactionsNotExported";
            this.chkTransactionsNotExported.Size = new System.Drawing.Size(230, 18);
            this.chkTransactionsNotExported.TabIndex = 240;
            this.chkTransactionsNotExported.Tag = "chkTransactionsNotExported";
            this.chkTransactionsNotExported.Text = "Transactions that have not been exported";
            this.chkTransactionsNotExported.UseVisualStyleBackColor = false;
            // 
            // grpSortOrder
            // 
            this.grpSortOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpSortOrder.Controls.Add(this.lcgSortOrder);
            this.grpSortOrder.Location = new System.Drawing.Point(368, 255);
            this.grpSortOrder.Name = "grpSortOrder";
            this.grpSortOrder.Size = new System.Drawing.Size(298, 61);
            this.grpSortOrder.TabIndex = 260;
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
            this.lcgSortOrder.TabIndex = 260;
            this.lcgSortOrder.ViewEnabled = false;
            // 
            // grpReportType
            // 
            this.grpReportType.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpReportType.Controls.Add(this.lcgReportType);
            this.grpReportType.Location = new System.Drawing.Point(368, 326);
            this.grpReportType.Name = "grpReportType";
            this.grpReportType.Size = new System.Drawing.Size(298, 61);
            this.grpReportType.TabIndex = 270;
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
            this.lcgReportType.TabIndex = 270;
            this.lcgReportType.ViewEnabled = false;
            // 
            // GeneralLedgerReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(676, 458);
            this.Controls.Add(this.grpReportType);
            this.Controls.Add(this.grpSortOrder);
            this.Controls.Add(this.grpInclude);
            this.Controls.Add(this.grpLimitOptions);
            this.Name = "GeneralLedgerReport";
            this.Text = "General Ledger Report";
            this.Controls.SetChildIndex(this.grpLimitOptions, 0);
            this.Controls.SetChildIndex(this.grpInclude, 0);
            this.Controls.SetChildIndex(this.grpSortOrder, 0);
            this.Controls.SetChildIndex(this.grpReportType, 0);
            this.Controls.SetChildIndex(this.btnClear, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.rbgReportBar, 0);
            this.grpLimitDetails.ResumeLayout(false);
            this.grpSearchLocationCustomer.ResumeLayout(false);
            this.grpCodeFilters.ResumeLayout(false);
            this.grpSearchRoutes.ResumeLayout(false);
            this.grpSearchCycles.ResumeLayout(false);
            this.grpSearchCommunities.ResumeLayout(false);
            this.grpSearchBillGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpLimitOptions.ResumeLayout(false);
            this.grpInclude.ResumeLayout(false);
            this.grpInclude.PerformLayout();
            this.grpSortOrder.ResumeLayout(false);
            this.grpReportType.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpLimitOptions;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpInclude;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpSortOrder;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpReportType;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpToDate;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpFromDate;
        /// <summary>
        /// The designer limits this integer box to 0 through 2147483647, the largest int, so a
        /// value in range fits the int.Parse in GetLimits.
        /// </summary>
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp ltgSession;
        /// <summary>
        /// Its selected index drives the date-or-session choice; the designer starts it at -1 and
        /// hooks lcgLimitBy_ComboBoxSelectedIndexChanged.
        /// </summary>
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgLimitBy;
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo lcgSortOrder;
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo lcgReportType;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkTransactionsExported;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkTransactionsNotExported;
        /// <summary>
        /// Both time pickers display hh:mm tt, so users edit only hours and minutes; the seconds
        /// ToDate reads come from the 59 set in PreLoadData.
        /// </summary>
        private NORDABEX.UMS.FWK.UI.DateTimePicker.NordabexDateTimePicker ldpToTime;
        private NORDABEX.UMS.FWK.UI.DateTimePicker.NordabexDateTimePicker ldpFromTime;

        #endregion  Windows Form Designer generated code

        #endregion Dispose and Initialize - Auto Generated by VS
    }
}
