/*
 * Collects the options for a billing-exceptions report: a date range, which bills to include
 * (posted, un-posted or both), which exception types to flag with optional high and low amount
 * thresholds, how to evaluate them, and a sort order. The constructor starts both dates at today
 * and syncs the enabled states that depend on the radio buttons and check boxes. PreLoadData has
 * to run before the sort combo has any entries, so GetOrderBy depends on it. Outside design mode,
 * each read of IsValid reruns ValidateData, which refreshes the error marks. SetReportParams
 * writes the dates and caption-based summaries of the choices into Crystal Reports parameters
 * looked up by name.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.TextBox;
using NORDABEX.UMS.Interfaces;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using GlobalizationArea = NORDABEX.UMS.Client.Utils.Globalization;
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Controls.Reports
{
    public partial class BillingExceptionsOptionsControl : NordabexUserControl, IValidator
    {
        /// <summary>
        /// Result of the last ValidateData run; it starts true, so the control reads as valid
        /// before any validation has happened.
        /// </summary>
        private bool _isValid = true;

        public BillingExceptionsOptionsControl()
        {
            this.InitializeComponent();
            // Replaces the fixed dates set in the designer so both ends of the range start at the
            // current day.
            ldpFromDate.DatePickerValue = DateTime.Today;
            ldpToDate.DatePickerValue = DateTime.Today;
            // Needed once here because the designer checks Un-posted before its CheckedChanged
            // handler is attached, so No Statement starts disabled only through this call;
            // likewise the low-bill amount box is disabled only by EnableDisableControls.
            SetEnabledZendeRiasToInclude();
            EnableDisableControls();
        }

        [Browsable(false)]
        public DateTime FromDate { get { return ldpFromDate.DatePickerValue; } }

        [Browsable(false)]
        public DateTime ToDate { get { return ldpToDate.DatePickerValue; } }

        [Browsable(false)]
        public Enumerations.BillingExeptionsPostedOption PostedOption
        {
            get
            {
                // Un-posted is tested first, then Posted; Both, or no button checked at all, falls
                // through to PostedOrUnPosted.
                if (rbtUnPosted.Checked) return Enumerations.BillingExeptionsPostedOption.UnPosted;
                if (rbtPosted.Checked) return Enumerations.BillingExeptionsPostedOption.Posted;
                return Enumerations.BillingExeptionsPostedOption.PostedOrUnPosted;
            }
        }

        [Browsable(false)]
        public Enumerations.BillingExceptionsEvaluateOption EvaluateOption
        {
            // Any state where Total bill is unchecked, including neither button checked, maps to
            // ByService.
            get { return rbtTotalBill.Checked ? Enumerations.BillingExceptionsEvaluateOption.TotalBill : Enumerations.BillingExceptionsEvaluateOption.ByService; }
        }

        [Browsable(false)]
        public bool NoCurrentChargesSelected { get { return chkNoCurrentCharges.Checked; } }

        [Browsable(false)]
        public bool NoStatementsSelected { get { return chkNoStatement.Checked; } }

        [Browsable(false)]
        public bool NegativeChargesSelected { get { return chkNegativeCharges.Checked; } }

        [Browsable(false)]
        public bool ZeroChargesSelected { get { return chkZeroCharges.Checked; } }

        [Browsable(false)]
        public bool MinDaysExceededSelected { get { return chkMinDaysExceeded.Checked; } }

        [Browsable(false)]
        public bool MaxDaysExceededSelected { get { return chkMaxDaysExceeded.Checked; } }

        [Browsable(false)]
        public bool HighBillsSelected { get { return chkHighBills.Checked; } }

        [Browsable(false)]
        public double HighBillAmount
        {
            get
            {
                // The decimal goes through its string form into a double, e.g. 150.25m becomes
                // "150.25" and then 150.25; an unchecked box gives 0, so only HighBillsSelected
                // tells that apart from a real zero threshold.
                if (chkHighBills.Checked)
                    return double.Parse(ctxHighBills.Value.ToString());
                return 0;
            }
        }

        [Browsable(false)]
        public bool LowBillsSelected { get { return chkLowBills.Checked; } }

        [Browsable(false)]
        public double LowBillAmount
        {
            get
            {
                // Same rule as HighBillAmount: 0 whenever the low-bill box is unchecked.
                if (chkLowBills.Checked)
                    return double.Parse(ctxLowBills.Value.ToString());
                return 0;
            }
        }

        [Browsable(false)]
        public bool SpecialConditionsSelected { get { return chkSpecialConditions.Checked; } }

        [Browsable(false)]
        public bool SuppressedStatementsSelected { get { return chkIncludeSuppressed.Checked; } }

        /// <summary>
        /// Pins the range to a single day; only the inner date pickers are disabled, and nothing in
        /// this class enables them again.
        /// </summary>
        public void SetAndDisableDateControls(DateTime date)
        {
            ldpFromDate.DatePickerValue = date;
            ldpFromDate.NordabexDatePicker.Enabled = false;

            ldpToDate.DatePickerValue = date;
            ldpToDate.NordabexDatePicker.Enabled = false;
        }

        public void PreLoadData()
        {
            // The returned DataSet must hold a table named "SortOrder"; its columns are bound
            // below by their upper-cased names.
            DataSet dtSet = RemoteObjects.Invoke<IReport, DataSet>(objReportUtils => objReportUtils.BillingExceptionsPrepopulate());

            lcgSortOrder.DataSource = dtSet.Tables["SortOrder"];
            lcgSortOrder.ValueMember = "const_val".ToUpper();
            lcgSortOrder.DisplayMember = "const_name".ToUpper();
        }

        /// <summary>
        /// Used only for report param.
        /// It returns "SortBy" data table with OrderBy and OrderByDisplay columns (even though there's always only one row).
        /// If you want to add additional rows, update the report accordingly.
        /// </summary>
        public DataTable GetOrderBy()
        {
            // Builds one row from the current combo selection and caption, so the result depends
            // on PreLoadData having filled the combo first.
            DataTable dtSortOrder = new DataTable("SortBy") { Columns = { { "OrderBy", typeof(string) }, { "OrderByDisplay", typeof(string) } } };
            DataRow drSortOrder = dtSortOrder.NewRow();
            drSortOrder["OrderBy"] = lcgSortOrder.SelectedValue;
            drSortOrder["OrderByDisplay"] = lcgSortOrder.Text;
            dtSortOrder.Rows.Add(drSortOrder);
            return dtSortOrder;
        }


        public void ValidateData()
        {
            // Resets the flag and clears old marks so errors from an earlier run do not linger.
            _isValid = true;
            eprValidate.Clear();

            try
            {
                // Only empty text fails, so a box still showing "$0.00" passes; the "~1"
                // placeholder in the message is replaced by the check box caption, e.g. "High
                // bills over".
                if (chkHighBills.Checked && ctxHighBills.Text == string.Empty)
                {
                    eprValidate.SetError(ctxHighBills, Globalization.GetMessage(((int)Enumerations.ClientExceptionName.Select_Value_For_Field_X).ToString()).Replace("~1", chkHighBills.Text));
                    _isValid = false;
                }
                else
                {
                    eprValidate.SetError(ctxHighBills, "");
                }
                if (chkLowBills.Checked && ctxLowBills.Text == string.Empty)
                {
                    eprValidate.SetError(ctxLowBills, Globalization.GetMessage(((int)Enumerations.ClientExceptionName.Select_Value_For_Field_X).ToString()).Replace("~1", chkLowBills.Text));
                    _isValid = false;
                }
                else
                {
                    eprValidate.SetError(ctxLowBills, String.Empty);
                }
                // At least one exception type has to be checked; this error is attached to the
                // whole control.
                if (!IsAnExceptionTypeChecked())
                {
                    eprValidate.SetError(this, Globalization.GetMessage(Enumerations.ClientExceptionName.eNoExceptionTypesSelected.ToString()));
                    _isValid = false;
                }
                else
                {
                    eprValidate.SetError(grpExceptionsTypesToCheck, String.Empty);
                }

            }
            catch (Exception ex)
            {
                // Any exception raised while validating marks the options invalid and is shown to
                // the user instead of being rethrown.
                _isValid = false;
                MessageBox.Show(this, CustomMessage.Get(ex, Enumerations.ErrorType.Client), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }



        public bool IsValid
        {
            get
            {
                // Reading this property has side effects: it re-runs validation and updates the
                // error marks, except in the designer, where the stored flag is returned as is.
                if (!DesignMode)
                {
                    ValidateData();
                }
                return _isValid;
            }
        }

        /// <summary>
        /// Was no longer clear if validation should look at the Crystal Report parameter field value or the control fields.
        /// Some fields control other fields so there was no longer a one to one relationship between them.
        /// </summary>
        private bool IsAnExceptionTypeChecked()
        {
            foreach (Control ctl in grpExceptionsTypesToCheck.Controls)
            {
                // This is an exact type match, so the currency text boxes in the group are
                // skipped, and so is any subclass of NordabexCheckBox. A new exception type only
                // counts here if it is a plain NordabexCheckBox placed directly in this group.
                if (ctl.GetType() == typeof(NordabexCheckBox))
                {
                    NordabexCheckBox chkCtl = (NordabexCheckBox) ctl;
                    if (chkCtl.Checked)
                        return true;
                }
            }
            // An empty group, or one with nothing checked, gives false.
            return false;
        }

        private void BillsToIncludeChanged(object sender, EventArgs e)
        {
            SetEnabledZendeRiasToInclude();
        }

        private void SetEnabledZendeRiasToInclude()
        {
            // No Statement can be changed only while Posted or Both is chosen; disabling it does
            // not clear its Checked state, so NoStatementsSelected and the report summary still
            // report it.
            chkNoStatement.Enabled = !rbtUnPosted.Checked;
        }

        /// <summary>
        /// Wired to CheckStateChanged; the high-bill box uses the same helper, so both amount boxes
        /// are re-evaluated together.
        /// </summary>
        private void chkLowBills_CheckedChanged(object sender, EventArgs e)
        {
            EnableDisableControls();
        }

        private void EnableDisableControls()
        {
            // Each amount box is editable only while its check box is ticked; the entered value is
            // kept when it is disabled.
            ctxHighBills.Enabled = chkHighBills.Checked;
            ctxLowBills.Enabled = chkLowBills.Checked;
        }


        private void chkHighBills_CheckedChanged(object sender, EventArgs e)
        {
            EnableDisableControls();
        }

        private void FormatCurrentText(object sender, EventArgs e)
        {
            // Shared Leave handler for both currency boxes; a sender of any other type is ignored.
            var ctrl = sender as CurrencyTextBox;
            if (ctrl == null)
                return;
            
            ctrl.Format();
        }

        /// <summary>
        /// Each parameter is looked up by name and skipped if the report lacks it; current values
        /// are cleared before one discrete value is added, so repeated calls do not pile up values.
        /// The sort order is not set here; it travels through GetOrderBy.
        /// </summary>
        public void SetReportParams(ReportDocument report)
        {
            ParameterDiscreteValue dParam = null;
            ParameterField parmField = report.ParameterFields.Find("prmFromDate", null);
            if (parmField != null)
            {
                parmField.CurrentValues.Clear();
                dParam = null;
                dParam = new ParameterDiscreteValue();
                dParam.Value = this.ldpFromDate.DatePickerValue;
                parmField.CurrentValues.Add(dParam);
            }

            parmField = null;
            parmField = report.ParameterFields.Find("prmToDate", null);
            if (parmField != null)
            {
                parmField.CurrentValues.Clear();
                dParam = null;
                dParam = new ParameterDiscreteValue();
                dParam.Value = this.ldpToDate.DatePickerValue;
                parmField.CurrentValues.Add(dParam);
            }

            parmField = report.ParameterFields.Find("prmExceptionTypesIncluded", null);
            if (parmField != null)
            {
                parmField.CurrentValues.Clear();

                dParam = new ParameterDiscreteValue();
                dParam.Value = this.GetExceptionTypesIncludedParamValue();
                parmField.CurrentValues.Add(dParam);
            }

            parmField = report.ParameterFields.Find("prmPostedOption", null);
            if (parmField != null)
            {
                parmField.CurrentValues.Clear();

                dParam = new ParameterDiscreteValue();
                dParam.Value = this.GetPostedOptionParamValue();
                parmField.CurrentValues.Add(dParam);
            }

            parmField = report.ParameterFields.Find("prmEvaluateOption", null);
            if (parmField != null)
            {
                parmField.CurrentValues.Clear();

                dParam = new ParameterDiscreteValue();
                dParam.Value = this.GetEvaluateForParamValue();
                parmField.CurrentValues.Add(dParam);
            }
        }

        /// <summary>
        /// Lists the captions of the checked exception types in a fixed order joined with ", ",
        /// appending the displayed amount text to the high and low entries, e.g. "High bills over
        /// $500.00"; with nothing checked the result is empty.
        /// </summary>
        private string GetExceptionTypesIncludedParamValue()
        {
            StringBuilder sbResult = new StringBuilder();
            const string delimiter = ", ";
            if (chkNoCurrentCharges.Checked)
            {
                sbResult.AppendWithDelimiter(delimiter, chkNoCurrentCharges.Text);
            }
            if (chkNoStatement.Checked)
            {
                sbResult.AppendWithDelimiter(delimiter, chkNoStatement.Text);
            }
            if (chkNegativeCharges.Checked)
            {
                sbResult.AppendWithDelimiter(delimiter, chkNegativeCharges.Text); 
            }
            if (chkZeroCharges.Checked)
            {
                sbResult.AppendWithDelimiter(delimiter, chkZeroCharges.Text);
            }
            if (chkMinDaysExceeded.Checked)
            {
                sbResult.AppendWithDelimiter(delimiter, chkMinDaysExceeded.Text);
            }
            if (chkMaxDaysExceeded.Checked)
            {
                sbResult.AppendWithDelimiter(delimiter, chkMaxDaysExceeded.Text);
            }
            if (chkHighBills.Checked)
            {
                sbResult.AppendWithDelimiter(delimiter, $"{chkHighBills.Text} {ctxHighBills.Text}");
            }
            if (chkLowBills.Checked)
            {
                sbResult.AppendWithDelimiter(delimiter, $"{chkLowBills.Text} {ctxLowBills.Text}");
            }
            if (chkSpecialConditions.Checked)
            {
                sbResult.AppendWithDelimiter(delimiter, chkSpecialConditions.Text);
            }
            if (chkIncludeSuppressed.Checked)
            {
                sbResult.AppendWithDelimiter(delimiter, chkIncludeSuppressed.Text);
            }
            return sbResult.ToString();
        }

        private string GetPostedOptionParamValue()
        {
            if (rbtPosted.Checked)
                return rbtPosted.Text;
            if (rbtUnPosted.Checked)
                return rbtUnPosted.Text;
            // With Both checked, or with no button checked, the value is built from the two
            // captions, giving "Posted & Un-posted".
            return String.Format("{0} & {1}", rbtPosted.Text, rbtUnPosted.Text);
        }

        private string GetEvaluateForParamValue()
        {
            // The report receives caption text, so renaming a button label changes the value the
            // report sees.
            if (rbtTotalBill.Checked)
                return rbtTotalBill.Text;
            return rbtEachService.Text;
        }
    }
}
