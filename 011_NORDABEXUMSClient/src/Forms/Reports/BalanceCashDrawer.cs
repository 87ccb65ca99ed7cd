/*
 * Builds a cash-drawer balancing report from a date-and-time range, optional checked batches and
 * users, a payment status, a deposit-payment flag, the starting cash, a counted register total and
 * a list of deductions. PreLoadData fills the pickers, lists and combo from two remote calls and
 * loads the deductions grid. PrepareReport then puts the checked batches and users into
 * dtsBaseSource, sends that dataset as XML with the composed range, and subscribes SetParams so
 * the typed-in values reach the report's parameter fields. OnRetrievedReportData renames the
 * returned table and places a copy of the grid's deductions in front of it. Deductions are added,
 * edited or deleted through a dialog or a remote call, and the grid is reloaded after each change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using CrystalDecisions.Shared;

using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;

using NORDABEX.UMS.Interfaces;

using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Shared.Models;
using System.Text.RegularExpressions;
using System.Globalization;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    /// <summary>
    /// Represents the BalanceCashDrawer report class.
    /// </summary>
    public partial class BalanceCashDrawer : NORDABEX.UMS.FWK.UI.NordabexReportBaseForm
    {
        #region Public methods

        /// <summary>
        /// Constructor
        /// </summary>
        public BalanceCashDrawer()
        {
            // InitializeComponent has to run first because it creates the controls used below. The
            // inherited limit-detail and code-filter groups are hidden, and this form's own
            // grpLimits collects the filters instead.
            InitializeComponent();
            this.grpLimitDetails.Visible = false;
            this.grpCodeFilters.Visible = false;
            this.grpReportType.Visible = true;
            this.grpSortOrder.Visible = true;
        }


        /// <summary>
        /// Set limit options and do other pre load actions.
        /// </summary>
        public override bool PreLoadData()
        {
            // Every loading step is inside this try. The first failure shows a message box and
            // returns false, so the steps after it do not run.
            try
            {
                this.ClearCodeFilter();
                this.ClearLimitOption();
                this.lcgLimitOptions.Enabled = false;
                // Both dates default to today, so the first report covers the current day unless
                // the user changes them.
                this.ldpFrom.DatePickerValue = System.DateTime.Today;
                this.ldpToDate.DatePickerValue = System.DateTime.Today;
                // Zero is formatted as currency in the current culture, for example "$0.00" under
                // en-US. The Leave handlers and SetParams expect this format and parse it back
                // with NumberStyles.Currency.
                this.ltgStartingCash.TextBoxText = decimal.Parse("0.00").ToString("c");
                this.ltgCashRegisterCount.TextBoxText = decimal.Parse("0.00").ToString("c");

                // The company-wide limit options come back as a DataSet. PreloadBaseLimitData uses
                // it to fill the inherited limit controls.
                DataSet dstLimits = RemoteObjects.Invoke((ICommonUtils objCommonUtils) =>
                {
                    return objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID);
                });

                //Prepopulate general limits
                this.PreloadBaseLimitData(dstLimits);

                // ApplyGridStyles runs before PopulateGrid, so the "Deduction" table style is
                // already in place when the grid is bound. ReadOnly is false so that the Amount
                // column can be typed into.
                this.grdDeductions.ReadOnly = false;
                this.ApplyGridStyles();
                this.PopulateGrid();

                // A single call returns the three tables read below: tblBatch, tblUser and
                // PaymentStatus.
                DataSet ds = RemoteObjects.Invoke((IReport objReportUtils) =>
                {
                    return objReportUtils.PrePopulateCashDrawerDtls(NORDABEXInit.CompanyID,
                                                                NORDABEXInit.UserIDNo);
                });
                this.lstBatch.DataSource = ds.Tables["tblBatch"];
                this.lstBatch.DisplayMember = "Batch";
                this.lstBatch.ValueMember = "BatchID";

                // The "No Batch" row (BatchID 0) is inserted at position 0 of the table the list
                // is bound to, so it is the first entry shown. GetBatch reads rows by checked
                // index from this same table, so checking the first entry sends BatchID 0.
                DataRow newRowToAdd = ds.Tables["tblBatch"].NewRow();
                newRowToAdd["BatchID"] = 0;
                newRowToAdd["Batch"] = "No Batch";
                ds.Tables["tblBatch"].Rows.InsertAt(newRowToAdd, 0);

                this.lstUsers.DataSource = ds.Tables["tblUser"];
                this.lstUsers.DisplayMember = "UserID";
                this.lstUsers.ValueMember = "UserIDNo";

                // The combo shows const_name and holds const_val. PrepareReport sends the value as
                // a string, while SetParams sends the shown text.
                this.lcgPaymentStatus.Bind(ds.Tables["PaymentStatus"], "const_name", "const_val");

                // The end time starts at 23:59:59 today so a same-day range covers the whole day.
                this.ldpToTime.Value = DateTime.Today;
                // Starting from midnight and adding 23 hours, 59 minutes and 59 seconds sets the
                // end picker to 23:59:59.
                this.ldpToTime.Value = this.ldpToTime.Value.AddHours(23);
                this.ldpToTime.Value = this.ldpToTime.Value.AddMinutes(59);
                this.ldpToTime.Value = this.ldpToTime.Value.AddSeconds(59);

                // The start time is midnight, so together with the end time a same-day range spans
                // the whole day.
                this.ldpFromTime.Value = DateTime.Today;

                return true;
            }
            catch (FacadeException fexp)
            {
                // Service-layer errors already carry a message the user can read, so it is shown
                // as it is.
                MessageBox.Show(this, fexp.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);

                return false;
            }
            catch (Exception exp)
            {
                // Any other exception is turned into a message by CustomMessage before it is
                // shown.
                MessageBox.Show(this, CustomMessage.Get(exp), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

        }

        #endregion

        #region Non-public methods

        /// <summary>
        /// Method to populate the Deduction grid.
        /// </summary>
        private void PopulateGrid()
        {
            // Fetches the deductions from the server again and rebinds the grid to the new table's
            // default view. It is called at load time and after every add, edit or delete.
            try
            {
                DataTable dtbDeduct = RemoteObjects.Invoke((IReport objReport) =>
                {
                    return objReport.FetchDeduction();
                });
                // The table name has to be "Deduction" to match the MappingName set in
                // ApplyGridStyles. With any other name the grid would not use the custom columns.
                dtbDeduct.TableName = "Deduction";
                // AllowNew is off, so the grid shows no blank new-row line. New deductions are
                // added only through the AddDeductions dialog.
                dtbDeduct.DefaultView.AllowNew = false;
                this.grdDeductions.DataSource = dtbDeduct.DefaultView;
            }
            catch (FacadeException fexp)
            {
                MessageBox.Show(this, fexp.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            catch (Exception exp)
            {
                MessageBox.Show(this, CustomMessage.Get(exp), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Method to format the data grids columns for data entry.
        /// </summary>
        private void ApplyGridStyles()
        {
            try
            {
                // Builds a table style with two columns: the deduction name, which is read-only,
                // and an editable currency Amount. Amount uses precision 12 and scale 2, the same
                // as the two cash text boxes.
                System.Windows.Forms.DataGridTableStyle GridStyle = new System.Windows.Forms.DataGridTableStyle();
                GridStyle.MappingName = "Deduction";
                GridStyle.RowHeadersVisible = false;
                GridStyle.ReadOnly = false;

                DataGridStringColumn dgTxtCategory = new DataGridStringColumn();
                dgTxtCategory.MappingName = "Deductions";
                dgTxtCategory.HeaderText = "Deduction";
                dgTxtCategory.DataAlignment = System.Windows.Forms.HorizontalAlignment.Left;
                dgTxtCategory.NullText = "";
                dgTxtCategory.Width = 150;
                dgTxtCategory.ReadOnly = true;
                GridStyle.GridColumnStyles.Add(dgTxtCategory);

                DataGridCurrencyColumn dgTxtAmount = new DataGridCurrencyColumn();
                dgTxtAmount.MappingName = "Amount";
                dgTxtAmount.HeaderText = "Amount";
                dgTxtAmount.DataAlignment = System.Windows.Forms.HorizontalAlignment.Right;
                dgTxtAmount.Precision = 12;
                dgTxtAmount.Scale = 2;
                dgTxtAmount.NullText = "";
                dgTxtAmount.Width = 110;
                dgTxtAmount.ReadOnly = false;
                GridStyle.GridColumnStyles.Add(dgTxtAmount);

                // Any existing style is cleared before adding, because the table-style collection
                // rejects a second style with the same MappingName when this runs again.
                if (this.grdDeductions.TableStyles.Count > 0)
                {
                    this.grdDeductions.TableStyles.Clear();
                }
                this.grdDeductions.TableStyles.Add(GridStyle);
            }
            catch (FacadeException fexp)
            {
                MessageBox.Show(this, fexp.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            catch (Exception exp)
            {
                MessageBox.Show(this, CustomMessage.Get(exp), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Method to populate the param tables
        /// </summary>
        protected override bool PrepareReport()
        {
            // Both tables start empty. Each is replaced only if its list has checked items.
            DataTable dtbBatch = new DataTable("tblBatch");
            DataTable dtbUser = new DataTable("tblTran");

            // Looks up the report document name for this report ID and the current company.
            base.PrepareReportDocumentName(
                r => r.GetReportDocumentName(int.Parse(this.ReportID), NORDABEXInit.CompanyID, 0));

            // GetDates refills dtbTranMaster with one row holding the chosen from and to dates.
            this.GetDates();

            if ((this.lstBatch.CheckedItems != null) && (this.lstBatch.CheckedItems.Count > 0))
            {
                dtbBatch = this.GetBatch();
            }
            if ((this.lstUsers.CheckedItems != null) && (this.lstUsers.CheckedItems.Count > 0))
            {
                dtbUser = this.GetUser();
            }

            // For location users, any earlier tblLocation is removed and a copy of
            // AccessManager.AdditionalInfo is added. Copy gives a table that belongs to no
            // DataSet, which Tables.Add requires.
            if (AccessManager.UserType == UserTypeType.Location)
            {
                if (this.dtsBaseSource.Tables.Contains("tblLocation"))
                {
                    this.dtsBaseSource.Tables.Remove("tblLocation");
                }
                this.dtsBaseSource.Tables.Add(AccessManager.AdditionalInfo.Copy());
            }

            // Filter tables left over from the previous run are removed first. That way a list
            // with nothing checked sends no filter table at all.
            if (this.dtsBaseSource.Tables.Contains("tblBatch"))
            {
                this.dtsBaseSource.Tables.Remove("tblBatch");
            }
            if (this.dtsBaseSource.Tables.Contains("tblUser"))
            {
                this.dtsBaseSource.Tables.Remove("tblUser");
            }

            if ((this.lstBatch.CheckedItems != null) && (this.lstBatch.CheckedItems.Count > 0))
            {
                this.dtsBaseSource.Tables.Add(dtbBatch);
            }
            if ((this.lstUsers.CheckedItems != null) && (this.lstUsers.CheckedItems.Count > 0))
            {
                this.dtsBaseSource.Tables.Add(dtbUser);
            }
            // The dataset is bound here, and GetXml below serializes it, filter tables included,
            // for the server call.
            this.SetDataSource(this.dtsBaseSource);

            // The date's own hours, minutes and seconds are subtracted and then the start picker's
            // hour and minute are added. Seconds from the start picker are ignored, and any
            // milliseconds on the date are kept. For example, a date at 15:55:20 with a start time
            // of 08:30 gives 08:30:00 on that date.
            DateTime fromDate = ldpFrom.DatePickerValue;
            fromDate = fromDate.AddHours(-fromDate.Hour);
            fromDate = fromDate.AddMinutes(-fromDate.Minute);
            fromDate = fromDate.AddSeconds(-fromDate.Second);
            fromDate = fromDate.AddHours(ldpFromTime.Value.Hour);
            fromDate = fromDate.AddMinutes(ldpFromTime.Value.Minute);

            DateTime toDate = ldpToDate.DatePickerValue;
            // Same composition for the end of the range, plus the seconds of ldpToTime, so a
            // 23:59:59 picker gives 23:59:59 on the chosen date, plus any milliseconds left over
            // from ldpToDate.
            toDate = toDate.AddHours(-toDate.Hour);
            toDate = toDate.AddMinutes(-toDate.Minute);
            toDate = toDate.AddSeconds(-toDate.Second);
            toDate = toDate.AddHours(ldpToTime.Value.Hour);
            toDate = toDate.AddMinutes(ldpToTime.Value.Minute);
            toDate = toDate.AddSeconds(ldpToTime.Value.Second);

            // Besides the XML filters and the range, the server receives the deposit-payment flag
            // and the payment status value as a string.
            base.PrepareReportData(r => r.GetReportBalCashDrawerData(int.Parse(this.ReportID),
                                                        Utilities.ReportQueryID,
                                                        NORDABEXInit.CompanyID, 
                                                        this.dtsBaseSource.GetXml(),
                                                        fromDate,
                                                        toDate,
                                                        chkIncludeDepPay.Checked,
                                                        this.lcgPaymentStatus.ComboBoxSelectedValue.ToString()));

            // Bind to "SetParameters" event.
            this.SetParameters -= new SetObjectParams(SetParams);
            // The handler is removed before it is added, so it stays subscribed exactly once
            // however many times PrepareReport runs.
            this.SetParameters += new SetObjectParams(SetParams);

            // Report is ready to show, so return true.
            return true;
        }

        /// <summary>
        /// Returns false when base processing fails or no table comes back. Otherwise it reshapes
        /// the result and returns true.
        /// </summary>
        protected override bool OnRetrievedReportData(DataSet reportData)
        {
            // Do base processing first.
            if (!base.OnRetrievedReportData(reportData)) return false;

            // if no tables, jut return false.
            if (reportData.Tables.Count == 0) return false;

            // Work with the first table.
            DataTable table = reportData.Tables[0];
            // Rename this table because Crystal reports uses the table_name as a default field prefix.
            table.TableName = "BalanceCashDrawer";

            // Company ID and name are written only into the first row. An empty result set is left
            // without them.
            if (table.Rows.Count > 0)
            {
                // Set service info columns.
                table.Rows[0]["CompanyID"] = NORDABEXInit.CompanyID;
                table.Rows[0]["Company"] = NORDABEXInit.Company;
            }

            //Add Deductions to Report
            this.dtbDeductions = this.GetDeductions();

            // Removing the main table and adding it back moves it to the end, behind a copy of the
            // deductions. With one returned table the order becomes Deduction, then
            // BalanceCashDrawer. The copy keeps dtbDeductions itself out of reportData.
            reportData.Tables.Remove(table);             
            reportData.Tables.Add(this.dtbDeductions.Copy());
            reportData.Tables.Add(table);
            //End added to Report


            return true;
        }

        /// <summary>
        /// Get the company specified.
        /// </summary>
        private void GetCompany()
        {
            // Clear removes the rows but keeps the columns, so the CompanyID column is added only
            // on the first call. Each call leaves exactly one row.
            this.dtbCompany.Clear();

            if (this.dtbCompany.Columns.Contains("CompanyID") == false)
            {
                this.dtbCompany.Columns.Add("CompanyID", typeof(int));
            }

            // Populate table.
            DataRow newRow = this.dtbCompany.NewRow();
            newRow["CompanyID"] = NORDABEXInit.CompanyID;
            this.dtbCompany.Rows.Add(newRow);
        }

        /// <summary>
        /// Get the Batch specified.
        /// </summary>
        private DataTable GetBatch()
        {
            // Produces one BatchID row for each checked item, in CheckedIndices order. Each
            // checked index is used directly as a row index into the bound tblBatch table. The
            // column is added without a type, so it holds strings.
            DataTable dtbBatch = new DataTable("tblBatch");
            if (this.lstBatch.CheckedItems.Count > 0)
            {
                if (dtbBatch.Columns.Contains("BatchID") == false)
                {
                    dtbBatch.Columns.Add("BatchID");
                }
                for (int i = 0; i < this.lstBatch.CheckedIndices.Count; i++)
                {
                    DataRow dtrSourceRow = ((DataTable)this.lstBatch.DataSource).Rows[this.lstBatch.CheckedIndices[i]];
                    DataRow newRow = dtbBatch.NewRow();
                    newRow["BatchID"] = dtrSourceRow["BatchID"];
                    dtbBatch.Rows.Add(newRow);
                }
            }

            return dtbBatch;
        }


        /// <summary>
        /// Gets the deductions.
        /// </summary>
        private DataTable GetDeductions()
        {
            // Copy followed by Clear keeps the grid table's full schema with no rows. Every row of
            // the underlying table is then copied with its name, ID and current Amount, including
            // amounts typed into the grid.
            this.dtbDeductions = ((DataView)this.grdDeductions.DataSource).Table.Copy();
            this.dtbDeductions.Clear();
            foreach (DataRow dtr in ((DataView)this.grdDeductions.DataSource).Table.Rows)
            {
                DataRow newRow = this.dtbDeductions.NewRow();
                newRow["Deductions"] = dtr["Deductions"];
                newRow["DeductionID"] = dtr["DeductionID"];
                newRow["Amount"] = dtr["Amount"];
                this.dtbDeductions.Rows.Add(newRow);
            }

            return this.dtbDeductions;
        }


        /// <summary>
        /// Get the user specified.
        /// </summary>
        private DataTable GetUser()
        {
            // Works like GetBatch: one untyped UserIDNo row for each checked user, looked up by
            // checked index in the bound tblUser table.
            DataTable dtbUser = new DataTable("tblUser");
            if (dtbUser.Columns.Contains("UserIDNo") == false)
            {
                dtbUser.Columns.Add("UserIDNo");
            }
            for (int i = 0; i < this.lstUsers.CheckedIndices.Count; i++)
            {
                DataRow dtrSourceRow = ((DataTable)this.lstUsers.DataSource).Rows[this.lstUsers.CheckedIndices[i]];
                DataRow newRow = dtbUser.NewRow();
                newRow["UserIDNo"] = dtrSourceRow["UserIDNo"];
                dtbUser.Rows.Add(newRow);
            }

            return dtbUser;
        }

        /// <summary>
        /// Gets the dates.
        /// </summary>
        private void GetDates()
        {
            // Clears the rows and adds the two columns only if they are missing, so repeated calls
            // leave one row. TranDateThrough is added without a type, so the to-date is stored as
            // text while TranDateFrom stays a DateTime.
            this.dtbTranMaster.Clear();

            if (this.dtbTranMaster.Columns.Contains("TranDateFrom") == false)
            {
                this.dtbTranMaster.Columns.Add("TranDateFrom", typeof(DateTime));
            }
            if (this.dtbTranMaster.Columns.Contains("TranDateThrough") == false)
            {
                this.dtbTranMaster.Columns.Add("TranDateThrough");
            }

            // Populate table.
            DataRow newRow = this.dtbTranMaster.NewRow();

            newRow["TranDateFrom"] = this.ldpFrom.DatePickerValue;
            newRow["TranDateThrough"] = this.ldpToDate.DatePickerValue;
            this.dtbTranMaster.Rows.Add(newRow);
        }

        /// <summary>
        /// Sets report  parameters
        /// </summary>
        private void SetParams()
        {
            // Each parameter is looked up by name and skipped if the report does not define it.
            // CurrentValues is cleared before adding so that repeated runs do not pile up values.
            // The dates passed here are the picker dates without the time composition done in
            // PrepareReport.
            ParameterDiscreteValue crtParameterDiscreteValue = null;
            NumberFormatInfo formatProvider = CultureInfo.CurrentCulture.NumberFormat;

            ParameterField crtParameterField = this.Report.ParameterFields.Find("prmFromDate", null);
            if (crtParameterField != null)
            {
                crtParameterField.CurrentValues.Clear();
                crtParameterDiscreteValue = null;

                crtParameterDiscreteValue = new ParameterDiscreteValue();
                crtParameterDiscreteValue.Value = this.ldpFrom.DatePickerValue;
                crtParameterField.CurrentValues.Add(crtParameterDiscreteValue);
            }

            //To Date
            crtParameterField = null;
            crtParameterField = this.Report.ParameterFields.Find("prmToDate", null);
            if (crtParameterField != null)
            {
                crtParameterField.CurrentValues.Clear();
                crtParameterDiscreteValue = null;

                crtParameterDiscreteValue = new ParameterDiscreteValue();
                crtParameterDiscreteValue.Value = this.ldpToDate.DatePickerValue;
                crtParameterField.CurrentValues.Add(crtParameterDiscreteValue);
            }

            //Payment status
            crtParameterField = null;
            crtParameterField = this.Report.ParameterFields.Find("prmPaymentStatus", null);
            if (crtParameterField != null)
            {
                crtParameterField.CurrentValues.Clear();
                crtParameterDiscreteValue = null;

                crtParameterDiscreteValue = new ParameterDiscreteValue();
                // The report parameter gets the shown status text, whereas the data call in
                // PrepareReport received the status value.
                crtParameterDiscreteValue.Value = this.lcgPaymentStatus.ComboBoxText;
                crtParameterField.CurrentValues.Add(crtParameterDiscreteValue);
            }

            //Starting cash
            crtParameterField = null;
            crtParameterField = this.Report.ParameterFields.Find("prmStartingCash", null);
            if (crtParameterField != null)
            {
                crtParameterField.CurrentValues.Clear();
                crtParameterDiscreteValue = null;

                crtParameterDiscreteValue = new ParameterDiscreteValue();
                // Parses the formatted text back to a decimal; under en-US "$1,234.50" gives
                // 1234.50. This relies on the Leave handler having left the text in
                // current-culture currency format.
                crtParameterDiscreteValue.Value = 
                    decimal.Parse(this.ltgStartingCash.TextBoxText, NumberStyles.Currency, formatProvider);

                crtParameterField.CurrentValues.Add(crtParameterDiscreteValue);
            }

            //Cash register count
            crtParameterField = null;
            crtParameterField = this.Report.ParameterFields.Find("prmCashRegCount", null);
            if (crtParameterField != null)
            {
                crtParameterField.CurrentValues.Clear();
                crtParameterDiscreteValue = null;

                crtParameterDiscreteValue = new ParameterDiscreteValue();
                crtParameterDiscreteValue.Value = 
                    decimal.Parse(this.ltgCashRegisterCount.TextBoxText, NumberStyles.Currency, formatProvider);

                crtParameterField.CurrentValues.Add(crtParameterDiscreteValue);
            }

            //Company
            crtParameterField = null;
            crtParameterField = this.Report.ParameterFields.Find("prmCompany", null);
            if (crtParameterField != null)
            {
                crtParameterField.CurrentValues.Clear();
                crtParameterDiscreteValue = null;

                crtParameterDiscreteValue = new ParameterDiscreteValue();
                // The company name is passed as a parameter as well as being written into the
                // first data row.
                crtParameterDiscreteValue.Value = NORDABEXInit.Company;
                crtParameterField.CurrentValues.Add(crtParameterDiscreteValue);
            }
        }

        private void ltgCashRegisterCount_Leave(object sender, EventArgs e)
        {
            // Text is accepted as plain digits with an optional fractional part, such as 12
            // or 12.50, or as text already in currency format. Anything else, including empty
            // text, is replaced with zero formatted as currency.
            if ((this.ltgCashRegisterCount.TextBoxText.Length > 0) &&
                    (Regex.IsMatch(this.ltgCashRegisterCount.TextBoxText.Trim(), @"^\d+(\.\d+)?$") ||
                     IsFormattedCurrency(this.ltgCashRegisterCount.TextBoxText.Trim())))
            {
                // Accepted text is normalized; under en-US, typing "12.5" gives 12.50 and the box
                // shows "$12.50".
                NumberFormatInfo formatProvider = CultureInfo.CurrentCulture.NumberFormat;
                decimal money = decimal.Parse(this.ltgCashRegisterCount.TextBoxText, NumberStyles.Currency, formatProvider);
                this.ltgCashRegisterCount.TextBoxText = money.ToString("c");
            }
            else
            {
                this.ltgCashRegisterCount.TextBoxText = decimal.Parse("0.00").ToString("c");
            }
        }

        private void ltgStartingCash_Leave(object sender, EventArgs e)
        {
            // Same rule as the cash register count: plain digits with an optional fraction, or
            // text already in currency format, are formatted as currency, and anything else
            // becomes zero.
            if ((this.ltgStartingCash.TextBoxText.Length > 0) &&
                    (Regex.IsMatch(this.ltgStartingCash.TextBoxText.Trim(), @"^\d+(\.\d+)?$") ||
                     IsFormattedCurrency(this.ltgStartingCash.TextBoxText.Trim())))
            {
                // Like the register count, "7" becomes 7 and is shown as "$7.00" under en-US.
                // Rejected text is reset to zero so SetParams can always parse it.
                NumberFormatInfo formatProvider = CultureInfo.CurrentCulture.NumberFormat;
                decimal money = decimal.Parse(this.ltgStartingCash.TextBoxText, NumberStyles.Currency, formatProvider);
                this.ltgStartingCash.TextBoxText = money.ToString("c");
            }
            else
            {
                this.ltgStartingCash.TextBoxText = decimal.Parse("0.00").ToString("c");
            }
        }

        /// <summary>
        /// Returns true only when the text parses as currency and formatting the value back gives
        /// exactly the same text. Under en-US "$1,234.50" passes, but "$12.5" fails because the
        /// round trip produces "$12.50".
        /// </summary>
        private static bool IsFormattedCurrency(string text)
        {
            decimal value;
            return decimal.TryParse(text, NumberStyles.Currency, CultureInfo.CurrentCulture.NumberFormat, out value)
                && value.ToString("c") == text;
        }

        #region Data Entry events

        /// <summary>
        /// Opens the deduction dialog modally in New mode and reloads the grid after it closes,
        /// whatever the dialog result. The using block disposes the dialog.
        /// </summary>
        private void btnAddDeductions_Click(object sender, EventArgs e)
        {
            using (AddDeductions objFormAdd = new AddDeductions())
            {
                objFormAdd.FormParent = this;
                objFormAdd.FormID = this.FormID;
                objFormAdd.FormMode = NordabexBaseSetupForm.FormModes.New;

                objFormAdd.ShowDialog(this);
                this.PopulateGrid();
                btnAddDeductions.Focus();
            }
        }

        private void btnEditDeductions_Click(object sender, EventArgs e)
        {
            using (AddDeductions objFormAdd = new AddDeductions())
            {
                // Only the first selected row is used. Its ID and name are passed to the dialog,
                // which opens in Edit mode, and the grid is reloaded after it closes.
                DataRow dRow = this.grdDeductions.GetSelectedRows().Rows[0];

                objFormAdd.FormParent = this;
                objFormAdd.FormID = this.FormID;
                objFormAdd.FormMode = NordabexBaseSetupForm.FormModes.Edit;
                objFormAdd.DeductionID = (int)dRow["DeductionID"];
                objFormAdd.Deductions = (string)dRow["Deductions"];

                objFormAdd.ShowDialog(this);
                this.PopulateGrid();
                btnEditDeductions.Focus();
            }
        }

        private void btnDeleteDeductions_Click(object sender, EventArgs e)
        {
            // The delete goes ahead only when exactly one row is selected and the user confirms.
            // More than one row shows a warning, and no selection does nothing.
            System.Data.DataTable dtbDeductionSelected = this.grdDeductions.GetSelectedRows();
            if (dtbDeductionSelected != null)
            {
                if (dtbDeductionSelected.Rows.Count == 1)
                {
                    if (MessageBox.Show(this, "This action will delete the selected deduction. Continue?",
                            this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
                    {
                        int DeductionID = (int)dtbDeductionSelected.Rows[0]["DeductionID"];

                        // The server deletes the deduction by ID, and the grid is then reloaded
                        // from the server.
                        RemoteObjects.Invoke((ICReports objRep) =>
                        {
                            objRep.DeleteDeductions(DeductionID);
                        });

                        this.PopulateGrid();
                        btnDeleteDeductions.Focus();
                    }
                }
                else if (dtbDeductionSelected.Rows.Count > 1)
                {
                    MessageBox.Show(this,
                                    "Multiple deductions were selected. Please choose only one.",
                                    this.Text,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Edit and delete are enabled or disabled based on the first selected row. The button
        /// state is unchanged when nothing is selected.
        /// </summary>
        private void grdDeductions_SelectedRowChange()
        {
            System.Data.DataTable dtbDeductionSelected = this.grdDeductions.GetSelectedRows();
            if (dtbDeductionSelected != null)
            {
                if (dtbDeductionSelected.Rows.Count > 0)
                {
                    int deductionID = (int)dtbDeductionSelected.Rows[0]["DeductionID"];

                    // Deductions with IDs 1 to 4 cannot be edited or deleted here. Every other ID
                    // turns both buttons back on.
                    if ((deductionID == 1) ||
                        (deductionID == 2) ||
                        (deductionID == 3) ||
                        (deductionID == 4))
                    {
                        btnEditDeductions.Enabled = false;
                        btnDeleteDeductions.Enabled = false;
                    }
                    else
                    {
                        btnEditDeductions.Enabled = true;
                        btnDeleteDeductions.Enabled = true;
                    }
                }
            }
        }
        #endregion

        #endregion

        #region Dispose.

        /// <summary>
        /// Disposes the designer components and detaches SetParams from SetParameters before the
        /// base dispose. The handler is removed only when disposing and components is not null.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
                if (disposing)
                {
                    this.SetParameters -= new SetObjectParams(SetParams);
                }
            }
            //Calling base method
            base.Dispose(disposing);

        }

        #endregion
    }
}
