/*
 * Builds the billing exceptions report form by adding an options control beside the limit and
 * filter groups inherited from the base report form. PreLoadData fills the base limit lists from a
 * remote call, then loads the options control. Export, Print and PreviewReport run only after
 * IsValidData checks both the base limits and the options control. PrepareReport puts the limit
 * options and the control's sort-order table into one DataSet. It uses that DataSet as the report
 * data source and also sends it as XML, with every exception flag and amount, in the report data
 * request.
 */
using NORDABEX.UMS.Client.Controls.Reports;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using System;
using System.Linq.Expressions;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    /// <summary>
    /// Report of billing exceptions for the selected limits and period:
    ///                 accounts without current charges,
    ///                 accounts without statements,
    ///                 accounts with negative or zero charges,
    ///                 accounts outside the minimum or maximum billing days,
    ///                 accounts with high or low bill amounts,
    ///                 accounts with special conditions or suppressed statements.
    /// </summary>
    public class BillingExceptions : NordabexReportBaseForm
    {
        private IContainer components = null;

        /// <summary>
        /// Reassigned on each PrepareReport call from the options control, then added to the limits
        /// DataSet so the sort order goes out with the limit XML.
        /// </summary>
        private DataTable dtbSortOrder;

        private BillingExceptionsOptionsControl ctlBillingExceptionsOptions;

        public BillingExceptions()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: layout of the inherited group boxes is suspended while the report bar
        /// buttons are set and the options control is placed to the right of them. Each
        /// SetChildIndex call with 0 moves a control to the front, so the last one moved ends up
        /// frontmost.
        /// </summary>
        private void InitializeComponent()
        {
            this.ctlBillingExceptionsOptions = new NORDABEX.UMS.Client.Controls.Reports.BillingExceptionsOptionsControl();
            this.grpLimitDetails.SuspendLayout();
            this.grpSearchLocationCustomer.SuspendLayout();
            this.grpCodeFilters.SuspendLayout();
            this.grpSearchRoutes.SuspendLayout();
            this.grpSearchCycles.SuspendLayout();
            this.grpSearchCommunities.SuspendLayout();
            this.grpSearchBillGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.SuspendLayout();
            // 
            // rbgReportBar
            // 
            this.rbgReportBar.CloseBtnVisible = true;
            this.rbgReportBar.ExportBtnVisible = true;
            this.rbgReportBar.Location = new System.Drawing.Point(368, 428);
            this.rbgReportBar.PreviewBtnVisible = true;
            this.rbgReportBar.PrintBtnVisible = true;
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnVisible = true;
            // 
            // ctlBillingExceptionsOptions
            // 
            this.ctlBillingExceptionsOptions.Location = new System.Drawing.Point(364, 10);
            this.ctlBillingExceptionsOptions.Name = "ctlBillingExceptionsOptions";
            this.ctlBillingExceptionsOptions.Size = new System.Drawing.Size(315, 412);
            this.ctlBillingExceptionsOptions.TabIndex = 200;
            // 
            // BillingExceptions
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(693, 458);
            this.Controls.Add(this.ctlBillingExceptionsOptions);
            this.Name = "BillingExceptions";
            this.Tag = "BillingExceptions";
            this.Text = "Billing Exceptions";
            this.Controls.SetChildIndex(this.ctlBillingExceptionsOptions, 0);
            this.Controls.SetChildIndex(this.btnClear, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.rbgReportBar, 0);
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
            this.ResumeLayout(false);

        }

        #region IReport Members
        public override bool PreLoadData()
        {
            bool result = true;

            try
            {
                // Base limit lists load before the options control's own preload, and a failure in
                // either step drops to the handlers below.
                this.PreloadBaseLimitData(RemoteObjects.Invoke<ICommonUtils, DataSet>(objCommonUtils => objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID)));
                this.ctlBillingExceptionsOptions.PreLoadData();
            }
            catch (FacadeException e)
            {

                // Facade errors show their own message, while other exceptions are formatted
                // through CustomMessage; in both cases preload reports false.
                MessageBox.Show(this, e.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                result = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                result = false;
            }
            return result;
        }

        #endregion

        #region Vitual Methods

        protected override void Export()
        {
            // Output is skipped entirely when validation fails; IsValidData has already shown its
            // own messages.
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

        protected override bool PrepareReport()
        {
            // int.Parse throws if ReportID is not numeric; the document name is looked up for the
            // default view.
            PrepareReportDocumentName(r =>
                r.GetReportDocumentName(int.Parse(this.ReportID), NORDABEXInit.CompanyID, (int)NORDABEX.UMS.Shared.Models.Reports.ReportView.Default));

            dtbSortOrder = this.ctlBillingExceptionsOptions.GetOrderBy();
            DataSet dtsBaseSource = GetLimitOptions(true);
            // The sort-order table is added after GetLimitOptions, so both the data source and the
            // XML passed below include it.
            dtsBaseSource.Tables.Add(dtbSortOrder);

            SetDataSource(dtsBaseSource);

            // Options are passed by position, so the order of the flags and amounts must match the
            // parameter order of the remote method.
            PrepareReportData(r =>
                r.GetReportDataZendeRiaingExceptions(int.Parse(this.ReportID), NORDABEXInit.CompanyID,
                    dtsBaseSource.GetXml(), this.ctlBillingExceptionsOptions.FromDate,
                    this.ctlBillingExceptionsOptions.ToDate, (int)this.ctlBillingExceptionsOptions.PostedOption,
                    (int)this.ctlBillingExceptionsOptions.EvaluateOption, this.ctlBillingExceptionsOptions.NoCurrentChargesSelected,
                    this.ctlBillingExceptionsOptions.NoStatementsSelected, this.ctlBillingExceptionsOptions.NegativeChargesSelected,
                    this.ctlBillingExceptionsOptions.ZeroChargesSelected, this.ctlBillingExceptionsOptions.MinDaysExceededSelected,
                    this.ctlBillingExceptionsOptions.MaxDaysExceededSelected, this.ctlBillingExceptionsOptions.HighBillsSelected,
                    this.ctlBillingExceptionsOptions.HighBillAmount, this.ctlBillingExceptionsOptions.LowBillsSelected,
                    this.ctlBillingExceptionsOptions.LowBillAmount, this.ctlBillingExceptionsOptions.SpecialConditionsSelected,
                    this.ctlBillingExceptionsOptions.SuppressedStatementsSelected, NORDABEXInit.WillAllowBillSuppression, Client.Common.Utilities.ReportQueryID));

            return true;
        }

        protected override void SetParams()
        {
            // Report parameters come only from the options control.
            this.ctlBillingExceptionsOptions.SetReportParams(this.Report);
        }

        public override bool IsValidData()
        {
            bool valid = true;

            try
            {
                // Base limit validation runs first; when it fails, the options control is not
                // checked.
                if (!base.IsValidData())
                {
                    valid = false;
                    return valid;
                }

                if (!ctlBillingExceptionsOptions.IsValid)
                {
                    valid = false;
                }

                return valid;
            }
            catch (Exception ex)
            {
                // An exception during validation is shown to the user and counted as invalid data
                // rather than passed on to the caller.
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
        #endregion
    }
}
