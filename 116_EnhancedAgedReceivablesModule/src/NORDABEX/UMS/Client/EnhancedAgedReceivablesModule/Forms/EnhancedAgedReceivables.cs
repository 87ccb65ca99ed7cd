/*
 * Builds an aged-receivables report form that collects filter choices and writes the report into a
 * copy of an Excel template. The choices are a balance sign, customer statuses, an aging date
 * base, beginning and as-of dates, and a Standard or Custom table of day/year aging periods.
 * Export checks the inputs with IsValidData, turns the checkboxes into filter rows with
 * GetIncludes and copies the period table with type names via PrepareGridData. It then packs
 * everything into a ServerArgs, disables the form's controls and queues ExportDataAsync. That
 * worker calls the report service, fills the workbook through Excel interop, and ends with
 * BreakdownAsync, which restores cursor and controls on the UI thread. The UI thread and the
 * worker share strExportFileName, dsDayRangeDetails, BeforeCursor and the Excel fields. FormLoad's
 * CreateTables must run before GetIncludes, and PreLoadData builds the grid columns and default
 * periods.
 */
namespace NORDABEX.UMS.Client.EnhancedAgedReceivablesModule.Forms
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    using NORDABEX.UMS.Client.Common;
    using NORDABEX.UMS.ExceptionManager;
    using NORDABEX.UMS.FWK.UI;
    using NORDABEX.UMS.FWK.UI.ComboBox;
    using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
    using NORDABEX.UMS.Interfaces;
    using NORDABEX.UMS.SDK.Common.Utils.Extensions;
    using NORDABEX.UMS.SDK.Common.Utils.Taskbar;

    using DataGridViewAutoSizeColumnMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode;
    using DataGridViewColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode;
    using DataGridViewSelectionMode = System.Windows.Forms.DataGridViewSelectionMode;
    using ErrorType = NORDABEX.UMS.Client.Utils.Enumerations.ErrorType;

    /// <summary>
    /// Print, PreviewReport and PrepareReport all throw NotSupportedException, so Export is the
    /// only output path this form offers.
    /// </summary>
    public class EnhancedAgedReceivables : NordabexReportBaseForm
    {
        private System.ComponentModel.IContainer components;

        #region Private Data Table Variables

        /// <summary>
        /// Two-row list (Standard = 1, Custom = 2) bound to cboDayRangeStruct; selected index 0
        /// loads the default periods read-only, index 1 empties the grid for user entry.
        /// </summary>
        private DataTable dtbDayRangeGrouping;
        /// <summary>
        /// Period table bound to grdDayRange, with columns in the order DayRangeID, DayRangeTier,
        /// DayRangeMin, DayRangeMax, DayRangeTypeMin, DayRangeTypeMax. Much of the code reads rows
        /// by index 2 to 5, so reordering these columns changes what those reads return.
        /// </summary>
        private DataTable dtbDayRangeGroupDetails;
        /// <summary>
        /// Rebuilt on each Export as a copy of the period table whose type columns hold the names
        /// "Days"/"Years" instead of 1/2.
        /// </summary>
        private DataTable dtbForExport;
        /// <summary>
        /// Single TranTypeID column; GetIncludes clears it at the start of each export.
        /// </summary>
        private DataTable dtbTranType;
        /// <summary>
        /// Saved under the name tblUtility; GetIncludes fills one row per checked customer-status
        /// box and Export merges it into the filter data.
        /// </summary>
        private DataTable dtbUtilityStatus;
        /// <summary>
        /// GetIncludes fills this with "-1" when negative balances are checked and "1" when
        /// positive balances are checked.
        /// </summary>
        private DataTable dtbTran;
        /// <summary>
        /// Empty table with a single TranDate column, created once in CreateTables and added to the
        /// filter data set on export.
        /// </summary>
        private DataTable dtbTranMaster;
        /// <summary>
        /// Holds dtbForExport; its XML becomes args.agingPeriodsXML, and the worker reads its rows
        /// again to write the aging range descriptions.
        /// </summary>
        private DataSet dsDayRangeDetails;
        /// <summary>
        /// Cursor in effect before a wait cursor is shown; BreakdownAsync puts it back after the
        /// worker finishes.
        /// </summary>
        private Cursor BeforeCursor;

        #endregion

        #region Private Data Variables

        /// <summary>
        /// Set from the save dialog on the UI thread, then used by the worker as the copy target
        /// for the template and in the success message.
        /// </summary>
        private string strExportFileName = string.Empty;

        #endregion

        // Excel interop options
        private Microsoft.Office.Interop.Excel.Application excelApp;
        /// <summary>
        /// Kept in fields rather than locals so the finally block of ExportDataAsync can save,
        /// close and quit whatever was opened, even when writing fails partway.
        /// </summary>
        private Microsoft.Office.Interop.Excel.Workbook excelWorkbook;
        private Microsoft.Office.Interop.Excel.Worksheet excelWorksheet;

        // Spreadsheet data pointers
        private string templatePath = @"Addins\bia-tror.xls";
        /// <summary>
        /// 1-based row and column positions in the template's "SCIP Worksheet". Summary categories
        /// sit on rows 6 to 16, with counts in column 4 and amounts in column 5. The aging block
        /// starts at row 24, with counts in column 3, descriptions in column 4, totals in column 5
        /// and statement counts in column 6.
        /// </summary>
        private int xlARSummaryCountCol = 4;
        private int xlARSummaryAmountCol = 5;
        private int xlBeginningFYBalanceRow = 2;
        private int xlAdjustmentRow = 6;
        private int xlSalesRow = 7;
        private int xlShutoffRow = 8;
        private int xlLienRow = 9;
        private int xlInterestRow = 10;
        private int xlPenaltyRow = 11;
        private int xlMiscellaneousRow = 12;
        private int xlReturnCheckRow = 13;
        private int xlDepositAppliedRow = 14;
        private int xlRefundRow = 15;
        private int xlOtherRow = 16;
        /// <summary>
        /// Payments share row 8 with the shutoff line but use columns 11 and 12, so the two never
        /// write the same cell.
        /// </summary>
        private int xlPaymentRow = 8;
        private int xlPaymentCountCol = 11;
        private int xlPaymentAmountCol = 12;
        private int xlFirstAgingRow = 24;
        private int xlAgingCountsCol = 3;
        private int xlAgingDescCol = 4;
        private int xlAgingTotalsCol = 5;
        private int xlAgingStmtCol = 6;

        /// <summary>
        /// One entry per top-level control, pushed by SetupAsyncControlState and popped by
        /// DestroyAsyncControlState. Weak references let a control be collected while the export
        /// runs; entries whose target comes back null are skipped.
        /// </summary>
        private readonly Stack<ControlState> AsyncControlState = new Stack<ControlState>();

        #region Constructors

        public EnhancedAgedReceivables()
        {
            InitializeComponent();
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Runs on the UI thread and does nothing when IsValidData fails or the save dialog is
        /// cancelled. Otherwise it snapshots every input into ServerArgs and hands the long work to
        /// a background job, so the form stays responsive.
        /// </summary>
        protected override void Export()
        {
            var args = new ServerArgs();

            if (IsValidData())
            {
                // ReportID is parsed back with int.Parse into args.reportID, so it must stay a
                // numeric string.
                ReportID = "245";
                ReportQueryID = 245;

                // Get the includes from checkboxes.
                GetIncludes();

                try
                {

                    // Populate the export data table.
                    dtbForExport = new DataTable();
                    // Converts the bound period table so type columns carry names, e.g. a row (1,
                    // 1, 1, 30, 1, 1) becomes (1, 1, 1, 30, "Days", "Days"); the worker builds
                    // descriptions from these names.
                    dtbForExport = PrepareGridData(this.dtbDayRangeGroupDetails);

                    using (var objExcel = new SaveFileDialog())
                    {
                        objExcel.Filter = @"Excel|*.xls";
                        objExcel.Title = @"Choose an export destination";
                        objExcel.OverwritePrompt = true;
                        objExcel.CheckPathExists = true;
                        objExcel.DefaultExt = ".xls";
                        objExcel.AddExtension = true;
                        // An OK with an empty file name is treated like a cancel, so nothing is
                        // queued and no controls are disabled.
                        if (objExcel.ShowDialog() == DialogResult.OK && objExcel.FileName != @"")
                        {
                            strExportFileName = objExcel.FileName;

                            // The filter XML sent to the server is the base form's limit options
                            // plus the checked customer statuses and the TranDate table.
                            var oDSFilterData = GetLimitOptions(true);
                            oDSFilterData.Merge(dtbUtilityStatus);
                            oDSFilterData.Tables.Add(this.dtbTranMaster);

                            SetDataSource(oDSFilterData);
                            // A new DataSet on every export, so the freshly built dtbForExport is
                            // added to a set that holds nothing from a previous run.
                            this.dsDayRangeDetails = new DataSet();
                            this.dsDayRangeDetails.Tables.Add(this.dtbForExport);

                            args.reportID = int.Parse(this.ReportID);
                            args.companyID = NORDABEX.UMS.FWK.UI.AccessManager.CompanyID;
                            args.filterData = oDSFilterData.GetXml();
                            args.beginningDate = dtpBeginningDate.DatePickerValue;
                            args.asOfDate = dtpAsof.DatePickerValue;
                            args.includeTax = false;
                            args.includePositive = this.chkPositiveBalances.Checked;
                            args.includeNegative = this.chkNegativeBalances.Checked;
                            args.includeZero = false;
                            // Throws when nothing is selected in cboAgingBasedOf; the exception is
                            // caught below and shown as a message before any work is queued.
                            args.agingdatebase = Convert.ToInt32(this.cboAgingBasedOf.SelectedValue.ToString());
                            args.agingPeriodsXML = this.dsDayRangeDetails.GetXml();
                            args.ReportQueryID = this.ReportQueryID;

                            // The wait cursor is not reset here; BreakdownAsync restores
                            // BeforeCursor once the worker is done, whether it succeeded or
                            // failed.
                            BeforeCursor = Cursor;
                            Cursor = Cursors.WaitCursor;

                            // Controls are disabled before queueing so the user cannot change
                            // inputs, such as the period grid behind dsDayRangeDetails, while the
                            // worker reads them.
                            SetupAsyncControlState();
                            // ExportDataAsync does its UI work through ThreadingHelper.SyncInvoke,
                            // so its errors are reported there and do not reach the catch blocks
                            // below.
                            ThreadingHelper.QueueWork(() => this.ExportDataAsync(args));
                        }
                    }
                }
                catch (FacadeException fe)
                {
                    // Only failures in the synchronous setup above reach these handlers.
                    MessageBox.Show(this, fe.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// The report bar's Print button is hidden in FormLoad, so this override is not reachable
        /// through it.
        /// </summary>
        protected override void Print()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Hidden from the report bar in FormLoad, like Print.
        /// </summary>
        protected override void PreviewReport()
        {
            throw new NotSupportedException();
        }

        protected override bool PrepareReport()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Clears earlier error marks, then runs every check without stopping at the first failure,
        /// so each invalid area shows its own error. Returns false when any check fails.
        /// </summary>
        public override bool IsValidData()
        {
            var valid = true;

            this.ClearError(this.chkPositiveBalances);
            this.ClearError(this.chkCurrentCustomers);
            this.ClearError(this.grdDayRange);
            this.ClearError(this.grpDateAsOf);

            #region Check if user has checked at least one balance type.

            // At least one balance sign must be chosen; the error is attached to the
            // positive-balances box.
            if ((!this.chkNegativeBalances.Checked) && (!this.chkPositiveBalances.Checked))
            {
                var errorMessage = Client.Utils.Globalization.GetMessage(Client.Utils.Enumerations.ClientExceptionName.AR_BalanceIncludeCheck);
                this.SetError(this.chkPositiveBalances, errorMessage);
                valid = false;
            }

            #endregion

            #region Check if user has checked at least one customer status type.

            // At least one of the three customer statuses must be chosen.
            if ((!this.chkWaitingCust.Checked) && (!this.chkCurrentCustomers.Checked) && (!this.chkFinalCustomers.Checked))
            {
                var errorMessage = Client.Utils.Globalization.GetMessage(Client.Utils.Enumerations.ClientExceptionName.USR_SearchCriteriaEmpty);
                this.SetError(this.chkFinalCustomers, errorMessage);
                valid = false;
            }

            #endregion

            #region Check day range group.

            // Only the Custom grouping (index 1) is checked here; the Standard periods come from
            // GetDefaultDayRangeGroupDetails and are not tested.
            if (this.cboDayRangeStruct.ComboBoxSelectedIndex == 1)
            {
                if (this.grdDayRange.RowCount < 1)
                {
                    var errorMessage = Client.Utils.Globalization.GetMessage(Client.Utils.Enumerations.ClientExceptionName.BAS_NoPeriodDefined);
                    this.SetError(this.grdDayRange, errorMessage);
                    valid = false;
                }
                else
                {
                    // Fails when some complete row has equal Min and Max with the same type, e.g.
                    // 30 Days to 30 Days.
                    if (ValidSameStartEnd() == false)
                    {
                        var errorMessage = Client.Utils.Globalization.GetMessage(Client.Utils.Enumerations.ClientExceptionName.BAS_StartAndEndPeriodCantBeTheSame);
                        this.SetError(this.grpDayRangeGroup, errorMessage);
                        valid = false;
                    }
                    // Fails when a row has a blank Min, Max or type, or when its Min does not
                    // reach further back in time than its Max.
                    if (ValidMinPeriodGTEMax() == false)
                    {
                        var errorMessage = Client.Utils.Globalization.GetMessage(Client.Utils.Enumerations.ClientExceptionName.BAS_InvalidMinAndMaxPeriod);
                        this.SetError(this.grpDayRangeGroup, errorMessage);
                        valid = false;
                    }
                }
            }

            #endregion

            #region Check date as of.

            // The as-of date may not precede the beginning balance date; equal dates pass.
            if (this.dtpAsof.DatePickerValue < this.dtpBeginningDate.DatePickerValue)
            {
                var errorMessage = Client.Utils.Globalization.GetMessage(Client.Utils.Enumerations.ClientExceptionName.EAR_AsOfDateNotInFiscalYear);
                this.SetError(this.grpDateAsOf, errorMessage);
                valid = false;
            }

            #endregion

            return valid;
        }

        /// <summary>
        /// CreateTables must run here because GetIncludes clears and fills those tables on every
        /// export.
        /// </summary>
        public override void FormLoad()
        {
            CreateTables();
            this.dtpAsof.DatePickerValue = DateTime.Today;
            // Chooses month 10 day 1 of the previous year when today is on or before that date
            // this year, otherwise of this year. Both sides are at midnight, so on month 10 day 1
            // itself the comparison is equal and the previous year is used.
            var year = DateTime.Compare(DateTime.Today, new DateTime(DateTime.Today.Year, 10, 01)) <= 0 ? DateTime.Today.Year - 1 : DateTime.Today.Year;
            this.dtpBeginningDate.DatePickerValue = new DateTime(year, 10, 01);

            // Edit has no handler here; Add and Delete drive all changes to a Custom period table.
            this.tbgDayRangeGroupBtns.NordabexAddBtn.Click += this.btnAdd_Click;
            this.tbgDayRangeGroupBtns.NordabexDeleteBtn.Click += this.btnDelete_Click;

            //Let's hide the Report Bar Buttons for the moment until we implement the preview and printing.
            this.rbgReportBar.PrintBtnVisible = false;
            // Print and PreviewReport throw NotSupportedException, so their buttons are hidden.
            this.rbgReportBar.PreviewBtnVisible = false;
        }

        /// <summary>
        /// Returns false only for non-facade exceptions; a FacadeException shows its message and
        /// still reports success. The finally block sets the arrow cursor on every path.
        /// </summary>
        public override bool PreLoadData()
        {
            var isSuccessful = true;

            try
            {
                // Service call for the base limit options, which PreloadBaseLimitData uses to fill
                // the inherited filter controls.
                var dsLimitBase = Nordabex.Ums.Wcf.Infrastructure.Shared.WcfFactoryController.Invoke<ICommonUtils, System.Data.DataSet>(svc =>
                {
                    return svc.PrePopulateLimitOptions(NORDABEX.UMS.FWK.UI.AccessManager.CompanyID);
                });
                PreloadBaseLimitData(dsLimitBase);

                var dsAR = Nordabex.Ums.Wcf.Infrastructure.Shared.WcfFactoryController.Invoke<IReport, System.Data.DataSet>(r =>
                {
                    return r.AgedReceivablesPrepopulate();
                });

                // The DateBase table's first column is shown and its second is the value; Export
                // converts that value to int for args.agingdatebase.
                this.cboAgingBasedOf.DataSource = dsAR.Tables["DateBase"];
                this.cboAgingBasedOf.DisplayMember = dsAR.Tables["DateBase"].Columns[0].ColumnName;
                this.cboAgingBasedOf.ValueMember = dsAR.Tables["DateBase"].Columns[1].ColumnName;

                this.dtbDayRangeGrouping = GetDayRangeGroupings();
                this.cboDayRangeStruct.ComboBoxDataSource = this.dtbDayRangeGrouping;
                this.cboDayRangeStruct.ComboBoxDisplayMember = @"DayRangeName";
                this.cboDayRangeStruct.ComboBoxValueMember = @"DayRangeID";

                this.BeforeCursor = Cursor;
                Cursor = Cursors.WaitCursor;

                // Hooked only after the data source is assigned, so binding the list above does
                // not run the Standard/Custom switch logic.
                this.cboDayRangeStruct.ComboBoxSelectedIndexChanged += this.cboDayRangeStruct_ComboBoxSelectedValueChanged;
                // Adds the grid columns and grid event handlers first; LoadDayRangeGrid then binds
                // the default Standard periods.
                this.ApplyGridStyles();
                this.LoadDayRangeGrid();
                Cursor = this.BeforeCursor;
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                isSuccessful = false;
            }
            finally
            {
                // Arrow rather than BeforeCursor, so the cursor ends as an arrow even if it was
                // different before loading.
                Cursor = Cursors.Arrow;
            }

            return isSuccessful;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Replaces the period table with a new default one each call, so any Custom rows are
        /// discarded when Standard is chosen again.
        /// </summary>
        private void LoadDayRangeGrid()
        {
            this.dtbDayRangeGroupDetails = GetDefaultDayRangeGroupDetails();
            // PrepareGridData's Clone keeps this name, so it is the element name of each period
            // row in args.agingPeriodsXML.
            this.dtbDayRangeGroupDetails.TableName = "dtbDayRangeGroupDetails";

            this.grdDayRange.DataSource = this.dtbDayRangeGroupDetails;
        }

        /// <summary>
        /// Stored as ints 1 and 2 in the DayRangeTypeMin/Max columns; the grid's combo columns show
        /// the names, and PrepareGridData writes the names for export.
        /// </summary>
        private enum DayRangeTypes
        {
            Days = 1,
            Years = 2,
        }

        /// <summary>
        /// Adds five bound columns in the order Period, Min, min Type, Max, max Type. Period, Min
        /// and min Type are read-only at column level, so only Max and its type are ever typed by
        /// the user. Min follows from the previous row's Max through SetUpNewRowValues.
        /// </summary>
        private void ApplyGridStyles()
        {
            this.grdDayRange.DataError += this.grdDayRange_DataError;
            this.grdDayRange.CellClick += this.grdDayRange_CellClick;

            // The grid stays read-only until Custom is chosen; EditOnEnter then opens a cell for
            // editing as soon as it is entered.
            this.grdDayRange.EditMode = DataGridViewEditMode.EditOnEnter;
            this.grdDayRange.ReadOnly = true;

            #region Columns

            var textColumn = new DataGridViewTextBoxColumn();

            textColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            textColumn.HeaderText = @"Period";
            textColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            textColumn.DataPropertyName = @"DayRangeTier";
            textColumn.ReadOnly = true;

            this.grdDayRange.Columns.Add(textColumn);

            textColumn = new DataGridViewTextBoxColumn();
            textColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            textColumn.HeaderText = @"Min";
            textColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            textColumn.DataPropertyName = @"DayRangeMin";
            textColumn.ReadOnly = true;

            this.grdDayRange.Columns.Add(textColumn);

            var cboColumn = new DataGridViewComboBoxColumn();
            cboColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            cboColumn.HeaderText = @"Type";
            cboColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            cboColumn.DataPropertyName = @"DayRangeTypeMin";
            cboColumn.ValueType = typeof(DayRangeTypes);
            cboColumn.ValueMember = @"Value";
            cboColumn.DisplayMember = @"Display";
            // Items pair each enum name with its int value, e.g. {Display "Days", Value 1}, so the
            // int stored in the table maps to the shown text.
            cboColumn.DataSource = new List<DayRangeTypes>((DayRangeTypes[])Enum.GetValues(typeof(DayRangeTypes))).Select(value => new { Display = value.ToString(), Value = (int)value }).ToList();
            cboColumn.ReadOnly = true;
            // Nothing hides the drop-down button so the type cells look like plain text.
            cboColumn.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;

            this.grdDayRange.Columns.Add(cboColumn);

            textColumn = new DataGridViewTextBoxColumn();
            textColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            textColumn.HeaderText = @"Max";
            textColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            textColumn.DataPropertyName = @"DayRangeMax";

            // Left editable so the user sets each period's upper bound when the grid and row allow
            // it.
            this.grdDayRange.Columns.Add(textColumn);

            cboColumn = new DataGridViewComboBoxColumn();
            cboColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            cboColumn.HeaderText = @"Type";
            cboColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            cboColumn.DataPropertyName = @"DayRangeTypeMax";
            cboColumn.ValueType = typeof(DayRangeTypes);
            cboColumn.ValueMember = @"Value";
            cboColumn.DisplayMember = @"Display";
            cboColumn.DataSource = new List<DayRangeTypes>((DayRangeTypes[])Enum.GetValues(typeof(DayRangeTypes))).Select(value => new { Display = value.ToString(), Value = (int)value }).ToList();
            cboColumn.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;

            this.grdDayRange.Columns.Add(cboColumn);

            #endregion
        }

        /// <summary>
        /// Stops the grid from throwing or showing its own error box when a cell value cannot be
        /// converted, e.g. letters typed into the int Max column.
        /// </summary>
        private void grdDayRange_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.ThrowException = false;
            e.Cancel = true;
        }

        /// <summary>
        /// All three buttons start disabled; choosing Custom in the combo enables Add and Delete.
        /// </summary>
        private void cboDayRangeStruct_Load(object sender, EventArgs e)
        {
            this.tbgDayRangeGroupBtns.AddBtnEnabled = false;
            this.tbgDayRangeGroupBtns.EditBtnEnabled = false;
            this.tbgDayRangeGroupBtns.DeleteBtnEnabled = false;
        }

        /// <summary>
        /// Index 0 (Standard) reloads the eight default periods and locks the grid. Any other index
        /// (Custom) empties the current table and unlocks it, so the first Add then starts from the
        /// first-row defaults 1 to 30 Days.
        /// </summary>
        private void cboDayRangeStruct_ComboBoxSelectedValueChanged()
        {
            try
            {
                if (this.cboDayRangeStruct.ComboBoxSelectedIndex == 0)
                {
                    this.tbgDayRangeGroupBtns.AddBtnEnabled = false;
                    this.tbgDayRangeGroupBtns.DeleteBtnEnabled = false;

                    this.BeforeCursor = Cursor;
                    Cursor = Cursors.WaitCursor;

                    LoadDayRangeGrid();

                    this.grdDayRange.ReadOnly = true;

                    Cursor = this.BeforeCursor;
                }
                else
                {
                    this.dtbDayRangeGroupDetails.Clear();
                    this.tbgDayRangeGroupBtns.AddBtnEnabled = true;
                    this.tbgDayRangeGroupBtns.DeleteBtnEnabled = true;

                    this.grdDayRange.ReadOnly = false;
                }
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Adds at most 20 rows, and only when the table is empty or the last row has a Max,
        /// because the new row's Min is parsed from that Max.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            //checking if max row is more than 20
            const int maxRowToAdd = 20;
            // A new row starts at the last row's max, so a cleared max must be filled in first.
            if (this.dtbDayRangeGroupDetails.Rows.Count < maxRowToAdd && (this.dtbDayRangeGroupDetails.Rows.Count == 0 || this.dtbDayRangeGroupDetails.Rows[this.dtbDayRangeGroupDetails.Rows.Count - 1][3] != DBNull.Value))
            {
                // Must come before NewRow: it sets the columns' DefaultValue, which NewRow copies
                // into the new row.
                SetUpNewRowValues();

                // Adding through the bound table makes the grid show the new row at its end.
                var newRow = this.dtbDayRangeGroupDetails.NewRow();
                this.dtbDayRangeGroupDetails.Rows.Add(newRow);

                //if the year is last added, making the max type read only to prevent error
                if ((DayRangeTypes)this.dtbDayRangeGroupDetails.Rows[this.dtbDayRangeGroupDetails.Rows.Count - 1].ItemArray[4] == DayRangeTypes.Years)
                    this.grdDayRange.Rows[this.grdDayRange.Rows.Count - 1].Cells[4].ReadOnly = true;

                // Delete stays off after an add; grdDayRange_CellClick turns it on again only when
                // the last row is clicked.
                this.tbgDayRangeGroupBtns.DeleteBtnEnabled = false;
            }

            //disable add button if max rows is 20
            if (this.dtbDayRangeGroupDetails.Rows.Count >= maxRowToAdd)
                this.tbgDayRangeGroupBtns.AddBtnEnabled = false;

            //disable editing of second to the last
            if (this.grdDayRange.Rows.Count > 1)
            {
                // Freezes the previous row so only the newest one is editable; the new row's Min
                // was copied from that row's Max.
                this.grdDayRange.Rows[this.grdDayRange.RowCount - 2].ReadOnly = true;
                this.grdDayRange.Rows[this.grdDayRange.RowCount - 2].ReadOnly = true;
            }
        }

        /// <summary>
        /// Deletes the selected row from the grid.
        /// </summary>
        /// <param name="sender">The object sending the message.</param>
        /// <param name="e">The event arguments</param>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Delete is enabled only for the last row by grdDayRange_CellClick, so normally the
            // removed row is the end of the chain and earlier rows stay contiguous.
            if (this.grdDayRange.CurrentRowIndex >= 0)
            {
                this.dtbDayRangeGroupDetails.Rows.RemoveAt(this.grdDayRange.CurrentRowIndex);
                this.tbgDayRangeGroupBtns.AddBtnEnabled = true;

                if (this.grdDayRange.Rows.Count > 0)
                {
                    //when add button is disabled, enable only the editing and addition of data on the last row after deletion of the last row 
                    this.grdDayRange.Rows[this.grdDayRange.RowCount - 1].ReadOnly = false;

                    if ((DayRangeTypes)this.dtbDayRangeGroupDetails.Rows[this.dtbDayRangeGroupDetails.Rows.Count - 1].ItemArray[4] == DayRangeTypes.Years)
                        return;
                    else
                        this.grdDayRange.Rows[this.grdDayRange.RowCount - 1].ReadOnly = false;
                }
            }
            else
                this.dtbDayRangeGroupDetails.Clear();
        }

        /// <summary>
        /// Ignored for Standard. For Custom, Delete is enabled only while the current row is the
        /// last one, so periods can only be removed from the end.
        /// </summary>
        private void grdDayRange_CellClick(Object sender, DataGridViewCellEventArgs e)
        {
            if (this.cboDayRangeStruct.ComboBoxSelectedIndex == 0)
                return;

            var senderGrid = sender as DataGridView;

            if (senderGrid == null)
                return;

            if (senderGrid.CurrentRow.Index == senderGrid.RowCount - 1)
                this.tbgDayRangeGroupBtns.DeleteBtnEnabled = true;
            else
                this.tbgDayRangeGroupBtns.DeleteBtnEnabled = false;
        }

        /// <summary>
        /// Sets the default values for the new row.
        /// </summary>
        public void SetUpNewRowValues()
        {
            //if this is the first row to add then
            //Tier is 1, min is 1, type is day, max is 30, type is day
            if (this.dtbDayRangeGroupDetails.Rows.Count == 0)
            {
                // The first custom row matches the first default period: tier 1, 1 Days to 30
                // Days.
                this.dtbDayRangeGroupDetails.Columns[@"DayRangeTier"].DefaultValue = 1;
                this.dtbDayRangeGroupDetails.Columns[@"DayRangeMin"].DefaultValue = 1;
                this.dtbDayRangeGroupDetails.Columns[@"DayRangeTypeMin"].DefaultValue = DayRangeTypes.Days;
                this.dtbDayRangeGroupDetails.Columns[@"DayRangeMax"].DefaultValue = 30;
                this.dtbDayRangeGroupDetails.Columns[@"DayRangeTypeMax"].DefaultValue = DayRangeTypes.Days;
            }
            else
            {
                // Each following row continues the chain: tier is MAX(DayRangeTier) + 1, Min and
                // its type are the last row's Max and max type, and Max is Min + 1. For example,
                // after 180 Days to 1 Years the new row is 1 Years to 2 Years. int.Parse throws on
                // a blank Max, which btnAdd_Click guards against.
                this.dtbDayRangeGroupDetails.Columns[@"DayRangeTier"].DefaultValue =
                    int.Parse(this.dtbDayRangeGroupDetails.Compute(@"MAX(DayRangeTier)", "").ToString()) + 1;
                this.dtbDayRangeGroupDetails.Columns[@"DayRangeMin"].DefaultValue =
                    int.Parse(this.dtbDayRangeGroupDetails.Rows[this.dtbDayRangeGroupDetails.Rows.Count - 1].ItemArray[3].ToString());
                this.dtbDayRangeGroupDetails.Columns[@"DayRangeTypeMin"].DefaultValue = this.dtbDayRangeGroupDetails.Rows[this.dtbDayRangeGroupDetails.Rows.Count - 1].ItemArray[5];
                this.dtbDayRangeGroupDetails.Columns[@"DayRangeMax"].DefaultValue = int.Parse(this.dtbDayRangeGroupDetails.Columns[@"DayRangeMin"].DefaultValue.ToString()) + 1;
                this.dtbDayRangeGroupDetails.Columns[@"DayRangeTypeMax"].DefaultValue = this.dtbDayRangeGroupDetails.Rows[this.dtbDayRangeGroupDetails.Rows.Count - 1].ItemArray[5];
            }
        }

        /// <summary>
        /// These table names are the names under which the tables appear in the filter data set and
        /// its XML, e.g. tblUtility and tblTranMaster.
        /// </summary>
        private void CreateTables()
        {
            this.dtbTranType = new DataTable(@"tblTranType");
            this.dtbTranType.Columns.Add(@"TranTypeID", typeof(string));

            this.dtbUtilityStatus = new DataTable(@"tblUtility");
            this.dtbUtilityStatus.Columns.Add(@"UtilityStatusID", typeof(int));
            this.dtbUtilityStatus.Columns.Add(@"UtilityStatus", typeof(string));

            this.dtbTran = new DataTable(@"Tran");
            this.dtbTran.Columns.Add(@"Amount", typeof(string));

            this.dtbTranMaster = new DataTable(@"tblTranMaster");
            this.dtbTranMaster.Columns.Add(@"TranDate", typeof(DateTime));

        }

        /// <summary>
        /// Gets the inclusions based on what checkboxes are checked.
        /// </summary>
        private void GetIncludes()
        {
            // Clears the previous export's rows so repeated exports do not pile up duplicate
            // include rows.
            this.dtbTran.Clear();
            this.dtbUtilityStatus.Clear();
            this.dtbTranType.Clear();

            // Amount is a string column, so the sign markers are stored as the text "-1" and "1".
            if (this.chkNegativeBalances.Checked)
            {
                var rowNegBal = this.dtbTran.NewRow();
                rowNegBal["Amount"] = "-1";
                this.dtbTran.Rows.Add(rowNegBal);
            }

            if (this.chkPositiveBalances.Checked)
            {
                var rowPosBal = this.dtbTran.NewRow();
                rowPosBal["Amount"] = "1";
                this.dtbTran.Rows.Add(rowPosBal);
            }

            if (this.chkCurrentCustomers.Checked)
            {
                var rowCurrent = this.dtbUtilityStatus.NewRow();
                // The string IDs are converted to the int column type when assigned; each checked
                // status adds exactly one row.
                rowCurrent["UtilityStatusID"] = "1";
                rowCurrent["UtilityStatus"] = "Current";
                this.dtbUtilityStatus.Rows.Add(rowCurrent);
            }

            if (this.chkFinalCustomers.Checked)
            {
                var rowFinal = this.dtbUtilityStatus.NewRow();
                rowFinal["UtilityStatusID"] = "3";
                rowFinal["UtilityStatus"] = "Final";
                this.dtbUtilityStatus.Rows.Add(rowFinal);
            }

            if (this.chkWaitingCust.Checked)
            {
                var rowWaiting = this.dtbUtilityStatus.NewRow();
                rowWaiting["UtilityStatusID"] = "2";
                rowWaiting["UtilityStatus"] = "Waiting";
                this.dtbUtilityStatus.Rows.Add(rowWaiting);
            }
        }

        /// <summary>
        /// Pairs a weak reference to a control with its Enabled value before the export disabled
        /// it.
        /// </summary>
        private struct ControlState
        {
            public WeakReference ControlReference;
            public bool WasEnabled;
        }

        /// <summary>
        /// Parameters captured on the UI thread before queueing; ExportDataAsync passes them in
        /// this same order to GetReportDataForEnhancedAgedReceivables, so the worker does not read
        /// form controls for them.
        /// </summary>
        class ServerArgs
        {
            public int reportID;
            public int companyID;
            public string filterData;
            public DateTime beginningDate;
            public DateTime asOfDate;
            public bool includeTax;
            public bool includePositive;
            public bool includeNegative;
            public bool includeZero;
            public int agingdatebase;
            public string agingPeriodsXML;
            public int ReportQueryID;
        }

        /// <summary>
        /// Clears any leftover entries, shows an indeterminate taskbar progress, then records and
        /// disables each direct child of the form; nested controls are covered through their
        /// disabled parents.
        /// </summary>
        private void SetupAsyncControlState()
        {
            TaskbarUtils.SetProgressBarState(GetMainWindowHandle(), ProgressBarState.Indeterminate);
            AsyncControlState.Clear();

            foreach (Control control in this.Controls)
            {
                this.AsyncControlState.Push(new ControlState { ControlReference = new WeakReference(control), WasEnabled = control.Enabled });
                control.Enabled = false;
            }
        }

        /// <summary>
        /// Resets taskbar progress first. If the form is already closed or disposed, it only
        /// discards the saved states. Otherwise it gives each surviving control back its recorded
        /// Enabled value; each entry restores its own flag, so pop order does not matter.
        /// </summary>
        private void DestroyAsyncControlState()
        {
            TaskbarUtils.SetProgressBarState(GetMainWindowHandle(), ProgressBarState.NoProgress);

            if (IsFormClosed || IsDisposed)
            {
                AsyncControlState.Clear();
                return;
            }

            while (AsyncControlState.Count > 0)
            {
                var state = AsyncControlState.Pop();

                var control = state.ControlReference.GetTarget<Control>();
                if (control != null)
                {
                    control.Enabled = state.WasEnabled;
                }
            }
        }

        /// <summary>
        /// Runs off the UI thread. It fetches one summary row, copies the template to the chosen
        /// file and writes summary counts and amounts, one line per aging period and a SUM total.
        /// Success or failure is reported through SyncInvoke, and the finally block restores the
        /// form and shuts down the Excel instance.
        /// </summary>
        private void ExportDataAsync(ServerArgs args)
        {
            try
            {
                var result = new DataSet();
                // The service call assigns result inside the callback; anything other than exactly
                // one returned table is rejected just below.
                Nordabex.Ums.Wcf.Infrastructure.Shared.WcfFactoryController.Invoke<IReport>(r =>
                {
                    result = r.GetReportDataForEnhancedAgedReceivables(
                        args.reportID,
                        args.companyID,
                        args.filterData,
                        args.beginningDate,
                        args.asOfDate,
                        args.includeTax,
                        args.includePositive,
                        args.includeNegative,
                        args.includeZero,
                        args.agingdatebase,
                        args.agingPeriodsXML,
                        args.ReportQueryID);
                });

                // Expecting report data...
                if (result.Tables.Count != 1)
                    throw new Exception(@"Unexpected data in the result");

                // Prepare the workbook
                var TemplatePath = Path.GetFullPath(templatePath);
                // The template path is relative, so Path.GetFullPath resolves it against the
                // process's current directory; a missing file raises an error that the catch below
                // shows.
                if (!File.Exists(TemplatePath))
                    throw new Exception(@"Unable to load source workbook");
                // Overwrites the chosen file, which the save dialog already confirmed; Excel then
                // works on this copy and the template itself is not changed.
                File.Copy(TemplatePath, strExportFileName, true);

                // Open a new instance of Excel
                excelApp = (Microsoft.Office.Interop.Excel.Application)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("00024500-0000-0000-C000-000000000046")));
                // Opens the copy in the new Excel instance, so later Save writes straight to the
                // user's chosen file.
                excelWorkbook = excelApp.Workbooks.Open(strExportFileName);
                // The template must contain a sheet with exactly this name, or the lookup fails
                // and the export ends in an error message.
                excelWorksheet = excelWorkbook.Sheets["SCIP Worksheet"];
                excelWorksheet.Activate();

                // Only the first row of the single result table is used. Each column name read
                // below must exist in it, or the row indexer throws and the export stops with an
                // error message.
                var record = result.Tables[0].Rows[0];

                // Write the medium data
                excelWorksheet.Cells[this.xlBeginningFYBalanceRow, this.xlARSummaryAmountCol].Value = record["BeginningFYBalance"];
                // Each category writes its amount to column 5 and its count to column 4 on its own
                // row; the beginning balance row gets an amount only.
                excelWorksheet.Cells[this.xlAdjustmentRow, this.xlARSummaryAmountCol].Value = record["AdjustmentAmount"];
                excelWorksheet.Cells[this.xlAdjustmentRow, this.xlARSummaryCountCol].Value = record["AdjustmentCount"];
                excelWorksheet.Cells[this.xlSalesRow, this.xlARSummaryAmountCol].Value = record["SalesAmount"];
                excelWorksheet.Cells[this.xlSalesRow, this.xlARSummaryCountCol].Value = record["SalesCount"];
                excelWorksheet.Cells[this.xlShutoffRow, this.xlARSummaryAmountCol].Value = record["ShutoffAmount"];
                excelWorksheet.Cells[this.xlShutoffRow, this.xlARSummaryCountCol].Value = record["ShutoffCount"];
                excelWorksheet.Cells[this.xlLienRow, this.xlARSummaryAmountCol].Value = record["LienAmount"];
                excelWorksheet.Cells[this.xlLienRow, this.xlARSummaryCountCol].Value = record["LienCount"];
                excelWorksheet.Cells[this.xlInterestRow, this.xlARSummaryAmountCol].Value = record["InterestAmount"];
                excelWorksheet.Cells[this.xlInterestRow, this.xlARSummaryCountCol].Value = record["InterestCount"];
                excelWorksheet.Cells[this.xlPenaltyRow, this.xlARSummaryAmountCol].Value = record["PenaltyAmount"];
                excelWorksheet.Cells[this.xlPenaltyRow, this.xlARSummaryCountCol].Value = record["PenaltyCount"];
                excelWorksheet.Cells[this.xlMiscellaneousRow, this.xlARSummaryAmountCol].Value = record["MiscellaneousAmount"];
                excelWorksheet.Cells[this.xlMiscellaneousRow, this.xlARSummaryCountCol].Value = record["MiscellaneousCount"];
                excelWorksheet.Cells[this.xlReturnCheckRow, this.xlARSummaryAmountCol].Value = record["ReturnCheckAmount"];
                excelWorksheet.Cells[this.xlReturnCheckRow, this.xlARSummaryCountCol].Value = record["ReturnCheckCount"];
                excelWorksheet.Cells[this.xlDepositAppliedRow, this.xlARSummaryAmountCol].Value = record["DepositAppliedAmount"];
                excelWorksheet.Cells[this.xlDepositAppliedRow, this.xlARSummaryCountCol].Value = record["DepositAppliedCount"];
                excelWorksheet.Cells[this.xlRefundRow, this.xlARSummaryAmountCol].Value = record["RefundAmount"];
                excelWorksheet.Cells[this.xlRefundRow, this.xlARSummaryCountCol].Value = record["RefundCount"];
                excelWorksheet.Cells[this.xlOtherRow, this.xlARSummaryAmountCol].Value = record["OtherAmount"];
                excelWorksheet.Cells[this.xlOtherRow, this.xlARSummaryCountCol].Value = record["OtherCount"];
                // Payments go to the same row as shutoff but in columns 12 and 11.
                excelWorksheet.Cells[this.xlPaymentRow, this.xlPaymentAmountCol].Value = record["PaymentAmount"];
                excelWorksheet.Cells[this.xlPaymentRow, this.xlPaymentCountCol].Value = record["PaymentCount"];

                // Write details of the ranges
                var numAgingData = this.dsDayRangeDetails.Tables[0].Rows.Count + 1;
                string totalFirstRange = ((Microsoft.Office.Interop.Excel.Range)excelWorksheet.Cells[this.xlFirstAgingRow, this.xlAgingTotalsCol]).get_Address(
                    Type.Missing,
                    Type.Missing,
                    Microsoft.Office.Interop.Excel.XlReferenceStyle.xlA1,
                    Type.Missing,
                    Type.Missing);
                string range, startPeriod, endPeriod, startPeriodType, endPeriodType;

                // Line i takes AgingPeriod(i+1)Amount, AgingPeriod(i+1)Count and
                // AgingStmt(i+1)Count from the result row.
                for (var i = 0; i < numAgingData; i++)
                {
                    excelWorksheet.Cells[this.xlFirstAgingRow + i, this.xlAgingTotalsCol] = record[@"AgingPeriod" + (i + 1) + @"Amount"];
                    excelWorksheet.Cells[this.xlFirstAgingRow + i, this.xlAgingCountsCol] = record[@"AgingPeriod" + (i + 1) + @"Count"];
                    excelWorksheet.Cells[this.xlFirstAgingRow + i, this.xlAgingStmtCol] = record[@"AgingStmt" + (i + 1) + @"Count"];

                    // Construct range description
                    if (i < numAgingData - 1)
                    {
                        // Builds "min type-max type" from the exported period row, with type names
                        // from dtbForExport. For example, 30 Days to 60 Days gives "30-60 Days", 1
                        // Days to 30 Days gives "1-30 Days" and 1 Years to 2 Years gives "1-2
                        // Years". 180 Days to 1 Years gives "180 Days-1 Year", because a bound of
                        // 1 drops the final letter of its type name.
                        startPeriod = this.dsDayRangeDetails.Tables[0].Rows[i].ItemArray[2].ToString();
                        startPeriodType = @" " + this.dsDayRangeDetails.Tables[0].Rows[i].ItemArray[4].ToString();
                        endPeriod = this.dsDayRangeDetails.Tables[0].Rows[i].ItemArray[3].ToString();
                        endPeriodType = @" " + this.dsDayRangeDetails.Tables[0].Rows[i].ItemArray[5].ToString();

                        // no need to repeat day/year if start and end period are of the same type
                        if (startPeriodType == endPeriodType)
                            startPeriodType = "";

                        // no need to add 's' to day/year if start period is just 1 day/year
                        if (startPeriod == "1" && startPeriodType != "")
                            startPeriodType = startPeriodType.Substring(0, startPeriodType.Length - 1);

                        // no need to add 's' to day/year if end period is just 1 day/year
                        if (endPeriod == "1")
                            endPeriodType = endPeriodType.Substring(0, endPeriodType.Length - 1);
                    
                        // def for non final periods

                        range = startPeriod + startPeriodType + "-" + endPeriod + endPeriodType;

                    }
                    else
                    {
                        // def for last period

                        endPeriod = this.dsDayRangeDetails.Tables[0].Rows[i - 1].ItemArray[3].ToString();
                        // The open-ended bucket starts at the previous period's Max, e.g. "10
                        // Years +" for the defaults. This needs at least one period row, which
                        // IsValidData requires for Custom.
                        endPeriodType = @" " + this.dsDayRangeDetails.Tables[0].Rows[i - 1].ItemArray[5].ToString();

                        // no need to add 's' to day/year if end period is just 1 day/year
                        if (endPeriod == "1")
                            endPeriodType = endPeriodType.Substring(0, endPeriodType.Length - 1);

                        range = endPeriod + endPeriodType + " +";
                    }


                    // The description goes between the count column and the totals column on the
                    // same line.
                    excelWorksheet.Cells[this.xlFirstAgingRow + i, this.xlAgingDescCol] = range;
                }

                // Grand totals for aging periods
                string lastRange = ((Microsoft.Office.Interop.Excel.Range)excelWorksheet.Cells[this.xlFirstAgingRow + numAgingData, this.xlAgingTotalsCol]).get_Address(
                    Type.Missing,
                    Type.Missing,
                    Microsoft.Office.Interop.Excel.XlReferenceStyle.xlA1,
                    Type.Missing,
                    Type.Missing);

                excelWorksheet.Cells[this.xlFirstAgingRow + numAgingData + 1, this.xlAgingDescCol].Value = "Total";
                excelWorksheet.Cells[this.xlFirstAgingRow + numAgingData + 1, this.xlAgingTotalsCol].Value = "=SUM(" + totalFirstRange + ":" + lastRange + ")";

                // MessageBox must run on the UI thread, so it is marshalled with SyncInvoke.
                ThreadingHelper.SyncInvoke(() => MessageBox.Show(this, "Report data exported to " + this.strExportFileName, Text, MessageBoxButtons.OK, MessageBoxIcon.Information));
            }
            catch (FacadeException fe)
            {
                // Errors are shown here directly, and BreakdownAsync is then called with null, so
                // DisplayError is not used on this path.
                ThreadingHelper.SyncInvoke(() => MessageBox.Show(this, fe.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error));
            }
            catch (Exception ex)
            {
                ThreadingHelper.SyncInvoke(() => MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error));
            }
            finally
            {
                // Restores cursor and controls first, then tidies up Excel; the form can be used
                // again while the workbook is still being saved and closed.
                this.BreakdownAsync(null);
                if (this.excelApp != null)
                {
                    if (this.excelWorkbook != null)
                    {
                        // Saves the copied file even after a failed fill, so a partly written
                        // workbook can remain at the chosen path.
                        this.excelWorkbook.Save();
                        ((Microsoft.Office.Interop.Excel._Workbook)this.excelWorkbook).Close();
                    }
                    // Quits this Excel instance and clears the fields so the next export starts a
                    // fresh one.
                    excelApp.Quit();
                    this.excelWorkbook = null;
                    this.excelApp = null;
                }
                // Remove temp dtbForExport
                if (this.dsDayRangeDetails.Tables.Contains("dtbForExport"))
                {
                    // Detaches the export copy of the periods from the shared data set when the
                    // set contains a table by that name.
                    this.dsDayRangeDetails.Tables.Remove(this.dtbForExport);
                }
            }
        }

        /// <summary>
        /// Marshals to the UI thread to restore the saved cursor and the controls' Enabled states,
        /// and shows an error only when one is passed.
        /// </summary>
        private void BreakdownAsync(Exception ex)
        {
            ThreadingHelper.SyncInvoke(() =>
            {
                Cursor = this.BeforeCursor;
                DestroyAsyncControlState();
                if (ex != null)
                {
                    DisplayError(ex);
                }
            });
        }

        /// <summary>
        /// Displays the exception message in a message box.
        /// </summary>
        /// <param name="ex">The exception that occured.</param>
        private void DisplayError(Exception ex)
        {
            //error in constructor?
            if (OpenForm == null)
                OpenForm = this;

            // Publishes the exception. The user sees server message 90076 only when the exception
            // message is that same text; otherwise the general error message is shown.
            Publisher.Publish(ex);

            var message = NORDABEX.UMS.FWK.UI.ResourceHolder.GetServerMessage("90076");

            if (!ex.Message.Equals(message))
                message = NORDABEX.UMS.FWK.UI.ResourceHolder.GetMessage("ERR_GENERAL");

            MessageBox.Show(this, message, this.OpenForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Gets the pre-populated day range group details
        /// </summary>
        /// <returns>A datatable.</returns>
        public DataTable GetDefaultDayRangeGroupDetails()
        {
            // Builds the six int columns and eight contiguous default periods, where each Min
            // equals the previous Max: 1-30, 30-60, 60-90 and 90-180 Days, 180 Days-1 Year, then
            // 1-2, 2-6 and 6-10 Years. An exception is published and the table built so far is
            // returned.
            var dtbData = new DataTable();
            try
            {
                //Add columns
                DataColumn column = dtbData.Columns.Add();
                // Columns are created in the order the rest of the form indexes them by position,
                // with Min at 2, Max at 3 and the two types at 4 and 5.
                column.ColumnName = @"DayRangeID";
                column.DataType = typeof(int);

                column = dtbData.Columns.Add();
                column.ColumnName = @"DayRangeTier";
                column.DataType = typeof(int);

                column = dtbData.Columns.Add();
                column.ColumnName = @"DayRangeMin";
                column.DataType = typeof(int);

                column = dtbData.Columns.Add();
                column.ColumnName = @"DayRangeMax";
                column.DataType = typeof(int);

                column = dtbData.Columns.Add();
                column.ColumnName = @"DayRangeTypeMin";
                column.DataType = typeof(int);

                column = dtbData.Columns.Add();
                column.ColumnName = @"DayRangeTypeMax";
                column.DataType = typeof(int);

                var newRow = dtbData.NewRow();
                newRow[@"DayRangeID"] = 1;
                newRow[@"DayRangeTier"] = 1;
                newRow[@"DayRangeMin"] = 1;
                newRow[@"DayRangeTypeMin"] = DayRangeTypes.Days;
                newRow[@"DayRangeMax"] = 30;
                newRow[@"DayRangeTypeMax"] = DayRangeTypes.Days;
                dtbData.Rows.Add(newRow);

                newRow = dtbData.NewRow();
                newRow[@"DayRangeID"] = 1;
                newRow[@"DayRangeTier"] = 2;
                newRow[@"DayRangeMin"] = 30;
                newRow[@"DayRangeTypeMin"] = DayRangeTypes.Days;
                newRow[@"DayRangeMax"] = 60;
                newRow[@"DayRangeTypeMax"] = DayRangeTypes.Days;
                dtbData.Rows.Add(newRow);

                newRow = dtbData.NewRow();
                newRow[@"DayRangeID"] = 1;
                newRow[@"DayRangeTier"] = 3;
                newRow[@"DayRangeMin"] = 60;
                newRow[@"DayRangeTypeMin"] = DayRangeTypes.Days;
                newRow[@"DayRangeMax"] = 90;
                newRow[@"DayRangeTypeMax"] = DayRangeTypes.Days;
                dtbData.Rows.Add(newRow);

                newRow = dtbData.NewRow();
                newRow[@"DayRangeID"] = 1;
                newRow[@"DayRangeTier"] = 4;
                newRow[@"DayRangeMin"] = 90;
                newRow[@"DayRangeTypeMin"] = DayRangeTypes.Days;
                newRow[@"DayRangeMax"] = 180;
                newRow[@"DayRangeTypeMax"] = DayRangeTypes.Days;
                dtbData.Rows.Add(newRow);

                newRow = dtbData.NewRow();
                newRow[@"DayRangeID"] = 1;
                newRow[@"DayRangeTier"] = 5;
                newRow[@"DayRangeMin"] = 180;
                newRow[@"DayRangeTypeMin"] = DayRangeTypes.Days;
                newRow[@"DayRangeMax"] = 1;
                newRow[@"DayRangeTypeMax"] = DayRangeTypes.Years;
                dtbData.Rows.Add(newRow);

                newRow = dtbData.NewRow();
                newRow[@"DayRangeID"] = 1;
                newRow[@"DayRangeTier"] = 6;
                newRow[@"DayRangeMin"] = 1;
                newRow[@"DayRangeTypeMin"] = DayRangeTypes.Years;
                newRow[@"DayRangeMax"] = 2;
                newRow[@"DayRangeTypeMax"] = DayRangeTypes.Years;
                dtbData.Rows.Add(newRow);

                newRow = dtbData.NewRow();
                newRow[@"DayRangeID"] = 1;
                newRow[@"DayRangeTier"] = 7;
                newRow[@"DayRangeMin"] = 2;
                newRow[@"DayRangeTypeMin"] = DayRangeTypes.Years;
                newRow[@"DayRangeMax"] = 6;
                newRow[@"DayRangeTypeMax"] = DayRangeTypes.Years;
                dtbData.Rows.Add(newRow);

                newRow = dtbData.NewRow();
                newRow[@"DayRangeID"] = 1;
                newRow[@"DayRangeTier"] = 8;
                newRow[@"DayRangeMin"] = 6;
                newRow[@"DayRangeTypeMin"] = DayRangeTypes.Years;
                newRow[@"DayRangeMax"] = 10;
                newRow[@"DayRangeTypeMax"] = DayRangeTypes.Years;
                dtbData.Rows.Add(newRow);
            }
            catch (Exception ex)
            {
                Publisher.Publish(ex);
            }

            return dtbData;
        }

        /// <summary>
        /// Gets the grouping for the day ranges.
        /// </summary>
        /// <returns>DataTable that contains grouping with id number</returns>
        public DataTable GetDayRangeGroupings()
        {
            // Standard is added first and Custom second, matching the combo indexes 0 and 1 that
            // the form tests.
            var dtbData = new DataTable();
            try
            {
                //Add columns
                var column = dtbData.Columns.Add();
                column.ColumnName = @"DayRangeID";
                column.DataType = typeof(int);

                column = dtbData.Columns.Add();
                column.ColumnName = @"DayRangeName";
                column.DataType = typeof(string);

                var newRow = dtbData.NewRow();
                newRow[@"DayRangeID"] = 1;
                newRow[@"DayRangeName"] = @"Standard";
                dtbData.Rows.Add(newRow);

                newRow = dtbData.NewRow();
                newRow[@"DayRangeID"] = 2;
                newRow[@"DayRangeName"] = @"Custom";
                dtbData.Rows.Add(newRow);
            }
            catch (Exception ex)
            {
                Publisher.Publish(ex);
            }

            return dtbData;
        }

        /// <summary>
        /// Clone copies schema and table name but no rows, so the two type columns can be retyped
        /// to string before any data is added.
        /// </summary>
        private DataTable PrepareGridData(DataTable tblIn)
        {
            //Get structure
            var tblOut = tblIn.Clone();
            tblOut.Columns[4].DataType = typeof(string);
            tblOut.Columns[5].DataType = typeof(string);

            for (var i = 0; i < tblIn.Rows.Count; i++)
            {
                var newRow = tblOut.NewRow();
                newRow[0] = tblIn.Rows[i].ItemArray[0];
                newRow[1] = tblIn.Rows[i].ItemArray[1];
                newRow[2] = tblIn.Rows[i].ItemArray[2];
                newRow[3] = tblIn.Rows[i].ItemArray[3];
                // Enum.GetName maps the stored ints to names, 1 to "Days" and 2 to "Years".
                newRow[4] = Enum.GetName(typeof(DayRangeTypes), tblIn.Rows[i].ItemArray[4]);
                newRow[5] = Enum.GetName(typeof(DayRangeTypes), tblIn.Rows[i].ItemArray[5]);

                tblOut.Rows.Add(newRow);
            }

            return tblOut;
        }

        /// <summary>
        /// Skip(2) looks at Min, Max and both types; rows with any of these blank are skipped here
        /// and rejected by ValidMinPeriodGTEMax instead. Returns false on the first row where both
        /// number and type match, e.g. 30 Days to 30 Days.
        /// </summary>
        private bool ValidSameStartEnd()
        {
            bool result = false;
            foreach (DataRow d in this.dtbDayRangeGroupDetails.Rows)
            {
                if (d.ItemArray.Skip(2).Contains(DBNull.Value))
                    continue;
                if (((int)d.ItemArray[2] == (int)d.ItemArray[3]) && ((int)d.ItemArray[4] == (int)d.ItemArray[5]))
                {
                    result = true;
                    break;
                }
            }

            return !result;
        }

        /// <summary>
        /// Turns each bound into a date before the as-of date and requires Min to fall strictly
        /// later than Max. For example, Min 60 Days with Max 30 Days gives a min date 60 days back,
        /// which is earlier than the max date, so the check fails. A blank cell also fails.
        /// </summary>
        private bool ValidMinPeriodGTEMax()
        {
            var result = false;
            for (int i = 0; i < this.dtbDayRangeGroupDetails.Rows.Count; i++)
            {
                DataRow d = this.dtbDayRangeGroupDetails.Rows[i];
                if (d.ItemArray.Skip(2).Contains(DBNull.Value))
                {
                    result = true;
                    break;
                }
                DateTime dMin = (DayRangeTypes)d.ItemArray[4] == DayRangeTypes.Years ? 
                    this.dtpAsof.DatePickerValue.AddYears(-(int)d.ItemArray[2]) :
                    this.dtpAsof.DatePickerValue.AddDays(-(int)d.ItemArray[2]);
                DateTime dMax = (DayRangeTypes)d.ItemArray[5] == DayRangeTypes.Years ? 
                    this.dtpAsof.DatePickerValue.AddYears(-(int)d.ItemArray[3]) : 
                    this.dtpAsof.DatePickerValue.AddDays(-(int)d.ItemArray[3]);

                if (dMin <= dMax)
                {
                    result = true;
                    break;
                }
            }

            return !result;
        }

        #endregion

        /// <summary>
        /// Disposes the designer's component container before the base form's own cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.grpDateAsOf = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.dtpBeginningDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.nordabexLabel1 = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.nordabexLabel2 = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.dtpAsof = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.NordabexLabel = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.lblMandatory = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.cboAgingBasedOf = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.lblAgingBasedOf = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.grpDayRangeGroup = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.grdDayRange = new NORDABEX.UMS.FWK.UI.DataGridView.NordabexDataGridView(this.components);
            this.tbgDayRangeGroupBtns = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexTriBtn();
            this.cboDayRangeStruct = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.NordabexCombo = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpIncludes = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.chkWaitingCust = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkFinalCustomers = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkPositiveBalances = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkCurrentCustomers = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkNegativeBalances = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.grpLimitDetails.SuspendLayout();
            this.grpSearchLocationCustomer.SuspendLayout();
            this.grpCodeFilters.SuspendLayout();
            this.grpSearchRoutes.SuspendLayout();
            this.grpSearchCycles.SuspendLayout();
            this.grpSearchCommunities.SuspendLayout();
            this.grpSearchBillGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpDateAsOf.SuspendLayout();
            this.dtpBeginningDate.SuspendLayout();
            this.dtpAsof.SuspendLayout();
            this.grpDayRangeGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDayRange)).BeginInit();
            this.cboDayRangeStruct.SuspendLayout();
            this.grpIncludes.SuspendLayout();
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
            // grpDateAsOf
            // 
            this.grpDateAsOf.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpDateAsOf.Controls.Add(this.dtpBeginningDate);
            this.grpDateAsOf.Controls.Add(this.dtpAsof);
            this.grpDateAsOf.Controls.Add(this.cboAgingBasedOf);
            this.grpDateAsOf.Controls.Add(this.lblAgingBasedOf);
            this.grpDateAsOf.Location = new System.Drawing.Point(364, 10);
            this.grpDateAsOf.Name = "grpDateAsOf";
            this.grpDateAsOf.Size = new System.Drawing.Size(298, 99);
            this.grpDateAsOf.TabIndex = 10000;
            this.grpDateAsOf.TabStop = false;
            this.grpDateAsOf.Tag = "MSC_DATE";
            this.grpDateAsOf.Text = "Date";
            // 
            // dtpBeginningDate
            // 
            this.dtpBeginningDate.Controls.Add(this.nordabexLabel1);
            this.dtpBeginningDate.Controls.Add(this.nordabexLabel2);
            this.dtpBeginningDate.DatePickerCustomFormat = "M/d/yyyy";
            this.dtpBeginningDate.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpBeginningDate.DatePickerValue = new System.DateTime(2004, 8, 12, 18, 2, 1, 981);
            this.dtpBeginningDate.LabelText = "Beginning balance date:";
            this.dtpBeginningDate.Location = new System.Drawing.Point(10, 16);
            this.dtpBeginningDate.Name = "dtpBeginningDate";
            this.dtpBeginningDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThanEqual;
            this.dtpBeginningDate.Size = new System.Drawing.Size(122, 36);
            this.dtpBeginningDate.TabIndex = 210;
            this.dtpBeginningDate.Tag = "dtpBeginningDate";
            // 
            // nordabexLabel1
            // 
            this.nordabexLabel1.IsLabelFromResource = true;
            this.nordabexLabel1.Location = new System.Drawing.Point(0, 0);
            this.nordabexLabel1.Name = "nordabexLabel1";
            this.nordabexLabel1.Size = new System.Drawing.Size(34, 13);
            this.nordabexLabel1.TabIndex = 0;
            this.nordabexLabel1.Text = "As of:";
            // 
            // nordabexLabel2
            // 
            this.nordabexLabel2.IsLabelFromResource = true;
            this.nordabexLabel2.Location = new System.Drawing.Point(50, 0);
            this.nordabexLabel2.Name = "nordabexLabel2";
            this.nordabexLabel2.Size = new System.Drawing.Size(0, 13);
            this.nordabexLabel2.TabIndex = 1;
            this.nordabexLabel2.Visible = false;
            // 
            // dtpAsof
            // 
            this.dtpAsof.Controls.Add(this.NordabexLabel);
            this.dtpAsof.Controls.Add(this.lblMandatory);
            this.dtpAsof.DatePickerCustomFormat = "M/d/yyyy";
            this.dtpAsof.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpAsof.DatePickerValue = new System.DateTime(2004, 8, 12, 18, 2, 1, 981);
            this.dtpAsof.LabelText = "As of:";
            this.dtpAsof.Location = new System.Drawing.Point(10, 55);
            this.dtpAsof.Name = "dtpAsof";
            this.dtpAsof.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThanEqual;
            this.dtpAsof.Size = new System.Drawing.Size(122, 36);
            this.dtpAsof.TabIndex = 215;
            this.dtpAsof.Tag = "dtpEarrAsOf";
            // 
            // NordabexLabel
            // 
            this.NordabexLabel.IsLabelFromResource = true;
            this.NordabexLabel.Location = new System.Drawing.Point(0, 0);
            this.NordabexLabel.Name = "NordabexLabel";
            this.NordabexLabel.Size = new System.Drawing.Size(34, 13);
            this.NordabexLabel.TabIndex = 0;
            this.NordabexLabel.Text = "As of:";
            // 
            // lblMandatory
            // 
            this.lblMandatory.IsLabelFromResource = true;
            this.lblMandatory.Location = new System.Drawing.Point(50, 0);
            this.lblMandatory.Name = "lblMandatory";
            this.lblMandatory.Size = new System.Drawing.Size(0, 13);
            this.lblMandatory.TabIndex = 1;
            this.lblMandatory.Visible = false;
            // 
            // cboAgingBasedOf
            // 
            this.cboAgingBasedOf.AddBlankRow = false;
            this.cboAgingBasedOf.DescriptionMember = "";
            this.cboAgingBasedOf.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAgingBasedOf.IsMandatory = false;
            this.cboAgingBasedOf.IsValid = true;
            this.cboAgingBasedOf.Location = new System.Drawing.Point(149, 30);
            this.cboAgingBasedOf.MessageKey = null;
            this.cboAgingBasedOf.Name = "cboAgingBasedOf";
            this.cboAgingBasedOf.ShowDescription = false;
            this.cboAgingBasedOf.Size = new System.Drawing.Size(130, 21);
            this.cboAgingBasedOf.TabIndex = 220;
            this.cboAgingBasedOf.Tag = "cboAgingBasedOf";
            this.cboAgingBasedOf.ViewEnabled = false;
            // 
            // lblAgingBasedOf
            // 
            this.lblAgingBasedOf.IsLabelFromResource = true;
            this.lblAgingBasedOf.Location = new System.Drawing.Point(149, 15);
            this.lblAgingBasedOf.Name = "lblAgingBasedOf";
            this.lblAgingBasedOf.Size = new System.Drawing.Size(58, 13);
            this.lblAgingBasedOf.TabIndex = 250;
            this.lblAgingBasedOf.Tag = "lblAgingBasedOf";
            this.lblAgingBasedOf.Text = "Based on :";
            // 
            // grpDayRangeGroup
            // 
            this.grpDayRangeGroup.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpDayRangeGroup.Controls.Add(this.grdDayRange);
            this.grpDayRangeGroup.Controls.Add(this.tbgDayRangeGroupBtns);
            this.grpDayRangeGroup.Controls.Add(this.cboDayRangeStruct);
            this.grpDayRangeGroup.Location = new System.Drawing.Point(364, 201);
            this.grpDayRangeGroup.Name = "grpDayRangeGroup";
            this.grpDayRangeGroup.Size = new System.Drawing.Size(298, 212);
            this.grpDayRangeGroup.TabIndex = 10003;
            this.grpDayRangeGroup.TabStop = false;
            this.grpDayRangeGroup.Tag = "grpDayRangeGroup";
            this.grpDayRangeGroup.Text = "Day range group";
            // 
            // grdDayRange
            // 
            this.grdDayRange.AllowUserToAddRows = false;
            this.grdDayRange.AllowUserToDeleteRows = false;
            this.grdDayRange.AllowUserToOrderColumns = true;
            this.grdDayRange.AllowUserToResizeRows = false;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.ControlLight;
            this.grdDayRange.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle2;
            this.grdDayRange.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.grdDayRange.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.grdDayRange.CurrentDataBoundItem = null;
            this.grdDayRange.IsLabelFromResource = false;
            this.grdDayRange.Location = new System.Drawing.Point(10, 64);
            this.grdDayRange.MultiSelect = false;
            this.grdDayRange.Name = "grdDayRange";
            this.grdDayRange.ParentElement = null;
            this.grdDayRange.RowHeadersVisible = false;
            this.grdDayRange.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grdDayRange.Size = new System.Drawing.Size(278, 122);
            this.grdDayRange.StartNextRowOnEnter = false;
            this.grdDayRange.TabIndex = 2;
            this.grdDayRange.Tag = "grdDayRange";
            // 
            // tbgDayRangeGroupBtns
            // 
            this.tbgDayRangeGroupBtns.AddBtnCausesValidation = true;
            this.tbgDayRangeGroupBtns.AddBtnDialogResult = System.Windows.Forms.DialogResult.None;
            this.tbgDayRangeGroupBtns.AddBtnEnabled = false;
            this.tbgDayRangeGroupBtns.AddBtnText = "";
            this.tbgDayRangeGroupBtns.DeleteBtnCausesValidation = true;
            this.tbgDayRangeGroupBtns.DeleteBtnDialogResult = System.Windows.Forms.DialogResult.None;
            this.tbgDayRangeGroupBtns.DeleteBtnEnabled = false;
            this.tbgDayRangeGroupBtns.DeleteBtnText = "";
            this.tbgDayRangeGroupBtns.EditBtnCausesValidation = true;
            this.tbgDayRangeGroupBtns.EditBtnDialogResult = System.Windows.Forms.DialogResult.None;
            this.tbgDayRangeGroupBtns.EditBtnEnabled = false;
            this.tbgDayRangeGroupBtns.EditBtnText = "";
            this.tbgDayRangeGroupBtns.EditBtnVisible = true;
            this.tbgDayRangeGroupBtns.IsAddPermissionApplicable = true;
            this.tbgDayRangeGroupBtns.IsDeletePermissionApplicable = true;
            this.tbgDayRangeGroupBtns.IsEditPermissionApplicable = true;
            this.tbgDayRangeGroupBtns.Location = new System.Drawing.Point(53, 186);
            this.tbgDayRangeGroupBtns.Name = "tbgDayRangeGroupBtns";
            this.tbgDayRangeGroupBtns.ParentElement = null;
            this.tbgDayRangeGroupBtns.Size = new System.Drawing.Size(235, 23);
            this.tbgDayRangeGroupBtns.TabIndex = 1;
            this.tbgDayRangeGroupBtns.TriButtonAlignment = NORDABEX.UMS.FWK.UI.ButtonAlignment.Left;
            // 
            // cboDayRangeStruct
            // 
            this.cboDayRangeStruct.AddBlankRow = false;
            this.cboDayRangeStruct.ComboBoxCausesValidation = true;
            this.cboDayRangeStruct.ComboBoxDataSource = null;
            this.cboDayRangeStruct.ComboBoxDescriptionMember = "";
            this.cboDayRangeStruct.ComboBoxDisplayMember = "";
            this.cboDayRangeStruct.ComboBoxEnabled = true;
            this.cboDayRangeStruct.ComboBoxItemHeight = 13;
            this.cboDayRangeStruct.ComboBoxMaxDropDownItems = 8;
            this.cboDayRangeStruct.ComboBoxMaxLength = 0;
            this.cboDayRangeStruct.ComboBoxSelectedIndex = -1;
            this.cboDayRangeStruct.ComboBoxSelectedItem = null;
            this.cboDayRangeStruct.ComboBoxSelectedText = "";
            this.cboDayRangeStruct.ComboBoxSelectedValue = null;
            this.cboDayRangeStruct.ComboBoxShowDescription = false;
            this.cboDayRangeStruct.ComboBoxSorted = false;
            this.cboDayRangeStruct.ComboBoxTabIndex = 2;
            this.cboDayRangeStruct.ComboBoxText = "";
            this.cboDayRangeStruct.ComboBoxValueMember = "";
            this.cboDayRangeStruct.ComboBoxWidth = 278;
            this.cboDayRangeStruct.Controls.Add(this.NordabexCombo);
            this.cboDayRangeStruct.IsRequired = false;
            this.cboDayRangeStruct.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Top;
            this.cboDayRangeStruct.LabelTabIndex = 0;
            this.cboDayRangeStruct.LabelText = "Choose grouping:";
            this.cboDayRangeStruct.LabelWidth = 90;
            this.cboDayRangeStruct.Location = new System.Drawing.Point(10, 20);
            this.cboDayRangeStruct.Name = "cboDayRangeStruct";
            this.cboDayRangeStruct.SelectedValue = null;
            this.cboDayRangeStruct.Size = new System.Drawing.Size(278, 37);
            this.cboDayRangeStruct.TabIndex = 0;
            this.cboDayRangeStruct.ViewEnabled = false;
            this.cboDayRangeStruct.Load += new System.EventHandler(this.cboDayRangeStruct_Load);
            // 
            // NordabexCombo
            // 
            this.NordabexCombo.AddBlankRow = false;
            this.NordabexCombo.BackColor = System.Drawing.SystemColors.Window;
            this.NordabexCombo.DescriptionMember = "";
            this.NordabexCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.NordabexCombo.IsMandatory = false;
            this.NordabexCombo.IsValid = true;
            this.NordabexCombo.ItemHeight = 13;
            this.NordabexCombo.Location = new System.Drawing.Point(0, 16);
            this.NordabexCombo.MessageKey = null;
            this.NordabexCombo.Name = "NordabexCombo";
            this.NordabexCombo.ShowDescription = false;
            this.NordabexCombo.Size = new System.Drawing.Size(278, 21);
            this.NordabexCombo.TabIndex = 2;
            this.NordabexCombo.ViewEnabled = false;
            // 
            // grpIncludes
            // 
            this.grpIncludes.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpIncludes.Controls.Add(this.chkWaitingCust);
            this.grpIncludes.Controls.Add(this.chkFinalCustomers);
            this.grpIncludes.Controls.Add(this.chkPositiveBalances);
            this.grpIncludes.Controls.Add(this.chkCurrentCustomers);
            this.grpIncludes.Controls.Add(this.chkNegativeBalances);
            this.grpIncludes.Location = new System.Drawing.Point(364, 113);
            this.grpIncludes.Name = "grpIncludes";
            this.grpIncludes.Size = new System.Drawing.Size(298, 84);
            this.grpIncludes.TabIndex = 10002;
            this.grpIncludes.TabStop = false;
            this.grpIncludes.Tag = "grpIncludes";
            this.grpIncludes.Text = "Includes";
            // 
            // chkWaitingCust
            // 
            this.chkWaitingCust.AutoSize = true;
            this.chkWaitingCust.Checked = true;
            this.chkWaitingCust.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkWaitingCust.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkWaitingCust.Location = new System.Drawing.Point(150, 62);
            this.chkWaitingCust.Name = "chkWaitingCust";
            this.chkWaitingCust.Size = new System.Drawing.Size(119, 18);
            this.chkWaitingCust.TabIndex = 330;
            this.chkWaitingCust.Tag = "chkWaitingcustomers";
            this.chkWaitingCust.Text = "Waiting customers";
            this.chkWaitingCust.UseVisualStyleBackColor = false;
            // 
            // chkFinalCustomers
            // 
            this.chkFinalCustomers.AutoSize = true;
            this.chkFinalCustomers.Checked = true;
            this.chkFinalCustomers.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkFinalCustomers.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkFinalCustomers.Location = new System.Drawing.Point(150, 39);
            this.chkFinalCustomers.Name = "chkFinalCustomers";
            this.chkFinalCustomers.Size = new System.Drawing.Size(105, 18);
            this.chkFinalCustomers.TabIndex = 320;
            this.chkFinalCustomers.Tag = "chkFinalCustomers";
            this.chkFinalCustomers.Text = "Final customers";
            this.chkFinalCustomers.UseVisualStyleBackColor = false;
            // 
            // chkPositiveBalances
            // 
            this.chkPositiveBalances.AutoSize = true;
            this.chkPositiveBalances.Checked = true;
            this.chkPositiveBalances.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPositiveBalances.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkPositiveBalances.Location = new System.Drawing.Point(10, 39);
            this.chkPositiveBalances.Name = "chkPositiveBalances";
            this.chkPositiveBalances.Size = new System.Drawing.Size(115, 18);
            this.chkPositiveBalances.TabIndex = 280;
            this.chkPositiveBalances.Tag = "chkPositiveBalances";
            this.chkPositiveBalances.Text = "Positive balances";
            this.chkPositiveBalances.UseVisualStyleBackColor = false;
            // 
            // chkCurrentCustomers
            // 
            this.chkCurrentCustomers.AutoSize = true;
            this.chkCurrentCustomers.Checked = true;
            this.chkCurrentCustomers.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCurrentCustomers.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkCurrentCustomers.Location = new System.Drawing.Point(150, 16);
            this.chkCurrentCustomers.Name = "chkCurrentCustomers";
            this.chkCurrentCustomers.Size = new System.Drawing.Size(117, 18);
            this.chkCurrentCustomers.TabIndex = 310;
            this.chkCurrentCustomers.Tag = "chkCurrentCustomer";
            this.chkCurrentCustomers.Text = "Current customers";
            this.chkCurrentCustomers.UseVisualStyleBackColor = false;
            // 
            // chkNegativeBalances
            // 
            this.chkNegativeBalances.AutoSize = true;
            this.chkNegativeBalances.Checked = true;
            this.chkNegativeBalances.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkNegativeBalances.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkNegativeBalances.Location = new System.Drawing.Point(10, 16);
            this.chkNegativeBalances.Name = "chkNegativeBalances";
            this.chkNegativeBalances.Size = new System.Drawing.Size(121, 18);
            this.chkNegativeBalances.TabIndex = 270;
            this.chkNegativeBalances.Tag = "chkNegativeBalances";
            this.chkNegativeBalances.Text = "Negative balances";
            this.chkNegativeBalances.UseVisualStyleBackColor = false;
            // 
            // EnhancedAgedReceivables
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(676, 459);
            this.Controls.Add(this.grpDayRangeGroup);
            this.Controls.Add(this.grpIncludes);
            this.Controls.Add(this.grpDateAsOf);
            this.Name = "EnhancedAgedReceivables";
            this.Text = "Enhanced Aged Receivables Report";
            this.Controls.SetChildIndex(this.grpDateAsOf, 0);
            this.Controls.SetChildIndex(this.btnClear, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.rbgReportBar, 0);
            this.Controls.SetChildIndex(this.grpIncludes, 0);
            this.Controls.SetChildIndex(this.grpDayRangeGroup, 0);
            this.grpLimitDetails.ResumeLayout(false);
            this.grpSearchLocationCustomer.ResumeLayout(false);
            this.grpCodeFilters.ResumeLayout(false);
            this.grpSearchRoutes.ResumeLayout(false);
            this.grpSearchCycles.ResumeLayout(false);
            this.grpSearchCommunities.ResumeLayout(false);
            this.grpSearchBillGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpDateAsOf.ResumeLayout(false);
            this.grpDateAsOf.PerformLayout();
            this.dtpBeginningDate.ResumeLayout(false);
            this.dtpBeginningDate.PerformLayout();
            this.dtpAsof.ResumeLayout(false);
            this.dtpAsof.PerformLayout();
            this.grpDayRangeGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdDayRange)).EndInit();
            this.cboDayRangeStruct.ResumeLayout(false);
            this.cboDayRangeStruct.PerformLayout();
            this.grpIncludes.ResumeLayout(false);
            this.grpIncludes.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        #region Controls

        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpDateAsOf;

        /// <summary>
        /// Reference date for ValidMinPeriodGTEMax and the as-of date sent to the server.
        /// </summary>
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl dtpAsof;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel NordabexLabel;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel lblMandatory;
        private NordabexCombo cboAgingBasedOf;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel lblAgingBasedOf;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpDayRangeGroup;
        /// <summary>
        /// Filled by ApplyGridStyles and bound to dtbDayRangeGroupDetails.
        /// </summary>
        private NORDABEX.UMS.FWK.UI.DataGridView.NordabexDataGridView grdDayRange;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexTriBtn tbgDayRangeGroupBtns;
        /// <summary>
        /// Its ComboBoxSelectedIndex (0 Standard, 1 Custom) decides whether the grid is editable
        /// and whether IsValidData checks the periods.
        /// </summary>
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp cboDayRangeStruct;
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo NordabexCombo;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl dtpBeginningDate;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel nordabexLabel1;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel nordabexLabel2;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpIncludes;
        /// <summary>
        /// The designer starts all five include boxes checked, so IsValidData passes its include
        /// checks until the user clears them.
        /// </summary>
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkWaitingCust;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkFinalCustomers;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkPositiveBalances;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkCurrentCustomers;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkNegativeBalances;
        #endregion
    }
}
