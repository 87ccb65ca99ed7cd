/*
 * Dialog that collects the options for the billing exceptions report by wrapping a
 * BillingExceptionsOptionsControl in the standard edit form. PreLoadData fills the control and
 * IsValidData checks it. The read-only properties then hand the user's choices to the caller
 * straight from the control, with no copy kept on the form. A caller can fix the date range with
 * SetBillDate and read the sort order with GetOrderBy. SetParams writes the choices into the
 * ReportDocument held in Report, so Report has to be assigned first.
 */
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using CrystalDecisions.CrystalReports.Engine;
using System;
using System.Windows.Forms;
using System.ComponentModel;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Controls.Reports;
using System.Data;

namespace NORDABEX.UMS.Client.Forms.Billing
{
    public class BillingExceptionsOptions : NordabexBaseEditForm
    {
        #region Designer

        private CrystalDecisions.CrystalReports.Engine.ReportDocument objReport;
        private System.ComponentModel.IContainer components;
        private BillingExceptionsOptionsControl ctlBillingExceptionOptions;

        private void InitializeComponent()
        {
            this.ctlBillingExceptionOptions = new NORDABEX.UMS.Client.Controls.Reports.BillingExceptionsOptionsControl();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.SuspendLayout();
            this.ocgOKCancel.CancelBtnVisible = true;
            this.ocgOKCancel.Location = new System.Drawing.Point(181, 450);
            // 
            // ctlBillingExceptionOptions
            // 
            this.ctlBillingExceptionOptions.Location = new System.Drawing.Point(10, 20);
            this.ctlBillingExceptionOptions.Name = "ctlBillingExceptionOptions";
            this.ctlBillingExceptionOptions.Size = new System.Drawing.Size(315, 411);
            this.ctlBillingExceptionOptions.TabIndex = 0;
            // 
            // BillingExceptionsOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(336, 470);
            this.Controls.Add(this.ctlBillingExceptionOptions);
            this.Name = "BillingExceptionsOptions";
            this.Tag = "BillingExceptionsOptions";
            this.Text = "Billing Exceptions Report Options";
            this.Controls.SetChildIndex(this.ctlBillingExceptionOptions, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.ResumeLayout(false);

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion Designer

        public BillingExceptionsOptions()
            : base()
        {
            InitializeComponent();
        }


        /// <summary>
        /// All loading is passed to the control. Facade errors show their own message, and any
        /// other exception is turned into an "unexpected" message by CustomMessage. Either kind of
        /// error returns false instead of being rethrown, so the caller can tell that loading
        /// failed.
        /// </summary>
        public override bool PreLoadData()
        {
            bool success = true;
            try
            {
                ctlBillingExceptionOptions.PreLoadData();
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                success = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, NORDABEX.UMS.Client.Common.CustomMessage.Get(ex, global::NORDABEX.UMS.Client.Utils.Enumerations.ErrorType.UnExpected), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                success = false;
            }
            return success;
        }

        /// <summary>
        /// The report is only stored here and is never created by the form. SetParams is the only
        /// member that reads it.
        /// </summary>
        [Browsable(false)]
        public ReportDocument Report
        {
            get { return objReport; }
            set { objReport = value; }
        }

        /// <summary>
        /// FromDate, ToDate and the flags below read the control's current value on every access,
        /// so they reflect edits up to the moment they are read.
        /// </summary>
        [Browsable(false)]
        public DateTime FromDate
        {
            get { return ctlBillingExceptionOptions.FromDate; }
        }

        [Browsable(false)]
        public DateTime ToDate
        {
            get { return ctlBillingExceptionOptions.ToDate; }
        }

        /// <summary>
        /// This and EvaluateOption cast the control's option value to int for the caller.
        /// </summary>
        [Browsable(false)]
        public int PostedOption
        {
            get { return (int)ctlBillingExceptionOptions.PostedOption; }
        }

        [Browsable(false)]
        public int EvaluateOption
        {
            get { return (int)ctlBillingExceptionOptions.EvaluateOption; }
        }



        [Browsable(false)]
        public bool NoCurrentChargesSelected
        {
            get { return ctlBillingExceptionOptions.NoCurrentChargesSelected; }
        }

        [Browsable(false)]
        public bool NoStatementsSelected
        {
            get { return ctlBillingExceptionOptions.NoStatementsSelected; }
        }

        [Browsable(false)]
        public bool NegativeChargesSelected
        {
            get { return ctlBillingExceptionOptions.NegativeChargesSelected; }
        }

        [Browsable(false)]
        public bool ZeroChargesSelected
        {
            get { return ctlBillingExceptionOptions.ZeroChargesSelected; }
        }

        [Browsable(false)]
        public bool MinDaysExceededSelected
        {
            get { return ctlBillingExceptionOptions.MinDaysExceededSelected; }
        }

        [Browsable(false)]
        public bool MaxDaysExceededSelected
        {
            get { return ctlBillingExceptionOptions.MaxDaysExceededSelected; }
        }

        [Browsable(false)]
        public bool HighBillsSelected
        {
            get { return ctlBillingExceptionOptions.HighBillsSelected; }
        }

        /// <summary>
        /// Passed through unchanged from the control. The form does not relate it to
        /// HighBillsSelected. LowBillAmount behaves the same way.
        /// </summary>
        [Browsable(false)]
        public double HighBillAmount
        {
            get { return ctlBillingExceptionOptions.HighBillAmount; }
        }

        [Browsable(false)]
        public bool LowBillsSelected
        {
            get { return ctlBillingExceptionOptions.LowBillsSelected; }
        }

        [Browsable(false)]
        public double LowBillAmount
        {
            get { return ctlBillingExceptionOptions.LowBillAmount; }
        }

        [Browsable(false)]
        public bool SpecialConditionsSelected
        {
            get { return ctlBillingExceptionOptions.SpecialConditionsSelected; }
        }

        [Browsable(false)]
        public bool SuppressedStatementsSelected
        {
            get { return ctlBillingExceptionOptions.SuppressedStatementsSelected; }
        }


        /// <summary>
        /// The base checks run first, and if they fail the method returns at once without asking
        /// the control. Any exception shows a message and yields false, so an error is never
        /// treated as valid input.
        /// </summary>
        public override bool IsValidData()
        {
            bool isValid = true;

            try
            {
                if (!base.IsValidData())
                {
                    isValid = false;
                    return isValid;
                }

                // Reached only when the base validation passed. The control's own IsValid decides
                // the final result.
                if (!ctlBillingExceptionOptions.IsValid)
                {
                    isValid = false;
                }

                return isValid;
            }

            catch (Exception ex)
            {
                MessageBox.Show(this, NORDABEX.UMS.Client.Common.CustomMessage.Get(ex, global::NORDABEX.UMS.Client.Utils.Enumerations.ErrorType.UnExpected), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Passes the date to the control's SetAndDisableDateControls. The form itself keeps no
        /// copy of the date.
        /// </summary>
        public void SetBillDate(DateTime billDate)
        {
            ctlBillingExceptionOptions.SetAndDisableDateControls(billDate);

        }

        /// <summary>
        /// Returns the table produced by the control as is, with nothing added by the form.
        /// </summary>
        public DataTable GetOrderBy()
        {
          return  ctlBillingExceptionOptions.GetOrderBy();
        }

        public void SetParams()
        {
            // With no report assigned, this call does nothing and raises no error.
            if (Report == null)
                return;

            // The control writes its selections into the report's parameters.
            ctlBillingExceptionOptions.SetReportParams(Report);
        }
    }
}
