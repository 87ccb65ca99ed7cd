/*
 * Prints, previews or exports a mobile messaging report for a date range picked on the form. The
 * constructor builds the controls and sets both pickers to today. PreLoadData fills the inherited
 * limit options from a remote call. PrepareReport sets the title data source, loads the report
 * document, widens the chosen dates to whole days, fetches the report data remotely and passes
 * both document and data to the base class. SetParams then copies the picker values into the
 * report's prmFromDate and prmToDate parameters when those exist.
 */
using System;
using System.Data;
using System.Windows.Forms;

using NORDABEX.UMS.AMS.UMSTwilio.SMS.Shared;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace NORDABEX.UMS.AMS.UMSTwilio.SMS.Client.Forms
{
    /// <summary>
    /// Twilio Messaging Report For .Net Client
    /// </summary>
    public class TwilioSMSMessagingReport : NordabexReportBaseForm
    {
        #region Fields

        #region Form Controls Declaration
        /// <summary>
        /// Designer component container, released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpMessagingReportDateRange;
        /// <summary>
        /// Start-of-range picker; the designer sets it to compare less-than-or-equal against ldpTo.
        /// </summary>
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpFrom;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpTo;
        #endregion
        #endregion

        #region Cotr & Init Controls Methods

        /// <summary>
        /// Initializes a new instance of the <see cref="Forms.TwilioSMSMessagingReport"/> class.
        /// </summary>
        public TwilioSMSMessagingReport()
        {
            InitializeComponent();

            // Both pickers start on the current date and time, so the default range is a single
            // day.
            ldpFrom.DatePickerValue = DateTime.Now;
            ldpTo.DatePickerValue = DateTime.Now;
        }
        #endregion

        #region Override Report Base Methods
        /// <summary>
        /// Pres the load data.
        /// </summary>
        /// <returns></returns>
        public override bool PreLoadData()
        {
            // Stays true when a FacadeException occurs: that message is shown but loading goes on.
            // Any other exception shows a message and returns false.
            bool blnRetVal = true;

            try
            {
                //Calling BaseForm's PreLoadBaseLimitData
                base.PreloadBaseLimitData(RemoteObjects.Invoke<ICommonUtils, DataSet>(objCommonUtils => objCommonUtils.PrePopulateLimitOptions(AccessManager.CompanyID)));
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Show), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                blnRetVal = false;
            }

            return blnRetVal;
        }

        /// <summary>
        /// Overridden method PrepareReport. Validate
        /// the form. Get report document and data and prepare
        /// the report for preview, export and print.
        /// </summary>
        /// <returns></returns>
        protected override bool PrepareReport()
        {
            try
            {
                //Set Datasource for Rpt title params
                SetDataSource(GetLimitOptions(true));

                //Get Messaging Report Document Name
                DataTable dtInvoiceDetailReportDocumentName = ReportingUtils.GetReportDocumentNameDataTable(247, AccessManager.CompanyID, 0, AccessManager.UserIDNo);

                //Get Messaging Report
                ReportDocument objTwilioSMSMessagingReportDoc = AccessManager.ReportManager.GetReportDocument(dtInvoiceDetailReportDocumentName);

                //DateTime Range
                DateTime fromDate = this.ldpFrom.DatePickerValue.Date;
                // Covers the whole To day: a To date of day D becomes D 23:59:59.999, so messages
                // sent late on D fall inside the range.
                DateTime toDate = this.ldpTo.DatePickerValue.Date.AddDays(1).AddMilliseconds(-1);

                //Get Messaging Report Dataset
                DataSet messagingReportDataSet = RemoteObjects.Invoke<ITwilioSMSService, DataSet>(o => o.GetMessagingReportData(AccessManager.CompanyID, fromDate, toDate));

                //Pass Up to base class
                PrepareLocalReport(() => objTwilioSMSMessagingReportDoc);
                // Both are passed as lambdas returning values already fetched above, so every
                // remote call has finished before the base class receives them.
                PrepareLocalReportData(() => messagingReportDataSet);
                    
                return true;
            }
            catch (Exception ex)
            {
                // Any failure while loading the document or the data is shown here, and returning
                // false reports that preparation failed.
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Show), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Overrideen method SetParams. Sets the parameters
        /// for the report.
        /// </summary>
        protected override void SetParams()
        {
            // The base parameters are set first, then the two date parameters.
            base.SetParams();

            //FromDate
            ParameterField prmFromName = Report.ParameterFields.Find("prmFromDate", null);

            // Find returns null when the report document has no parameter of that name, and the
            // parameter is then skipped.
            if (prmFromName != null)
            {
                // Clearing first leaves exactly one current value after the Add.
                prmFromName.CurrentValues.Clear();

                ParameterDiscreteValue targVal = new ParameterDiscreteValue();

                // Passes the raw picker value, not the whole-day range that PrepareReport sent to
                // the data query.
                targVal.Value = this.ldpFrom.DatePickerValue;
                prmFromName.CurrentValues.Add(targVal);
            }

            //ToDate
            ParameterField prmToName = Report.ParameterFields.Find("prmToDate", null);

            if (prmToName != null)
            {
                prmToName.CurrentValues.Clear();

                ParameterDiscreteValue targVal = new ParameterDiscreteValue();

                // Passes the picker's own To value, not the end-of-day value used for the data
                // query.
                targVal.Value = this.ldpTo.DatePickerValue;
                prmToName.CurrentValues.Add(targVal);
            }
        }
        #endregion

        #region Component Dispose & InitializeComponents Methods
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only a managed dispose releases the container, and the base form is disposed in
            // every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            grpMessagingReportDateRange = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
            ldpFrom = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            ldpTo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            grpLimitDetails.SuspendLayout();
            grpSearchLocationCustomer.SuspendLayout();
            grpCodeFilters.SuspendLayout();
            grpSearchRoutes.SuspendLayout();
            grpSearchCycles.SuspendLayout();
            grpSearchCommunities.SuspendLayout();
            grpSearchBillGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)eprValidate).BeginInit();
            grpMessagingReportDateRange.SuspendLayout();
            SuspendLayout();
            // 
            // rbgReportBar
            // 
            rbgReportBar.CloseBtnVisible = true;
            rbgReportBar.ExportBtnVisible = true;
            rbgReportBar.Location = new System.Drawing.Point(10, 111);
            rbgReportBar.PreviewBtnVisible = true;
            rbgReportBar.PrintBtnVisible = true;
            // 
            // grpLimitDetails
            // 
            grpLimitDetails.Size = new System.Drawing.Size(1, 1);
            grpLimitDetails.Visible = false;
            // 
            // lcgLimitOptions
            // 
            lcgLimitOptions.Location = new System.Drawing.Point(10, 30);
            // 
            // grpCodeFilters
            // 
            grpCodeFilters.Visible = false;
            // 
            // ocgOKCancel
            // 
            ocgOKCancel.CancelBtnVisible = true;
            // 
            // grpMessagingReportDateRange
            // 
            grpMessagingReportDateRange.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            grpMessagingReportDateRange.Controls.Add(this.ldpFrom);
            grpMessagingReportDateRange.Controls.Add(this.ldpTo);
            grpMessagingReportDateRange.Location = new System.Drawing.Point(10, 20);
            grpMessagingReportDateRange.Name = "grpMessagingReportDateRange";
            grpMessagingReportDateRange.Size = new System.Drawing.Size(315, 75);
            grpMessagingReportDateRange.TabIndex = 161;
            grpMessagingReportDateRange.TabStop = false;
            grpMessagingReportDateRange.Tag = "grpMessagingReportDateRange";
            grpMessagingReportDateRange.Text = "Date range:";
            // 
            // ldpFrom
            // 
            this.ldpFrom.CompareWith = this.ldpTo;
            this.ldpFrom.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpFrom.LabelText = "From:";
            this.ldpFrom.Location = new System.Drawing.Point(6, 21);
            this.ldpFrom.Name = "ldpFrom";
            this.ldpFrom.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThanOrEqual;
            this.ldpFrom.Size = new System.Drawing.Size(140, 36);
            this.ldpFrom.TabIndex = 310;
            this.ldpFrom.Tag = "ldpDateRangeInitial";
            // 
            // ldpTo
            // 
            this.ldpTo.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpTo.LabelText = "To:";
            this.ldpTo.Location = new System.Drawing.Point(169, 21);
            this.ldpTo.Name = "ldpTo";
            this.ldpTo.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterThanOrEqual;
            this.ldpTo.Size = new System.Drawing.Size(140, 36);
            this.ldpTo.TabIndex = 320;
            this.ldpTo.Tag = "ldpDateRangeTo";
            // 
            // TwilioSMSMessagingReport
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(334, 141);
            Controls.Add(grpMessagingReportDateRange);
            Name = "TwilioSMSMessagingReport";
            Text = "Mobile Messaging Report";
            Controls.SetChildIndex(pbrProcess, 0);
            Controls.SetChildIndex(rbgReportBar, 0);
            Controls.SetChildIndex(btnClear, 0);
            Controls.SetChildIndex(btnClose, 0);
            Controls.SetChildIndex(grpLimitDetails, 0);
            Controls.SetChildIndex(grpCodeFilters, 0);
            Controls.SetChildIndex(grpMessagingReportDateRange, 0);
            grpLimitDetails.ResumeLayout(false);
            grpSearchLocationCustomer.ResumeLayout(false);
            grpCodeFilters.ResumeLayout(false);
            grpSearchRoutes.ResumeLayout(false);
            grpSearchCycles.ResumeLayout(false);
            grpSearchCommunities.ResumeLayout(false);
            grpSearchBillGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)eprValidate).EndInit();
            grpMessagingReportDateRange.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion
    }
}
