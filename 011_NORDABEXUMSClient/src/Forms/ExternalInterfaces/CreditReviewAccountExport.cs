/*
 * Runs a credit review export on the server and saves the result to a local file. PreLoadData
 * loads the shared limit options, reads the company's configured provider and, if one is set, its
 * capabilities, then decides which process options show. Process checks the provider, builds an
 * export parameter from the limits, export type and dates, and starts the export through the
 * service, returning a process ID. QueryStatus, GetTotalRecords and OnProcessComplete all pass
 * that ID back to the service. GetTotalRecords stores the record count in TotalRecordsExported,
 * and OnProcessComplete writes, uploads or reports the file only when that count is above zero.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.Panel;
using NORDABEX.UMS.FWK.UI.RadioButton;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.CreditReview;
using NORDABEX.UMS.SDK.Client.ExternalInterfaces.CreditReview;
using Nordabex.Ums.Wcf.Infrastructure.Shared;

namespace NORDABEX.UMS.Client.Forms.ExternalInterfaces
{
    public partial class CreditReviewAccountExport : BaseLimitOptions
    {
        /// <summary>
        /// Credit Review Provider Capabilities
        /// </summary>
        public CreditReviewProviderCapabilities ProviderCapabilities { get; set; }

        /// <summary>
        /// Credit Review Export Provider
        /// </summary>
        public CreditReviewProvider Provider { get; set; }

        /// <summary>
        /// This property is to hold the actual count of the total records exported.
        /// </summary>
        public int TotalRecordsExported { get; private set; }
        
        public CreditReviewAccountExport()
        {
            InitializeComponent();
           
        }

        public override bool PreLoadData()
        {
            #region Prepopulate Limit Data
            // Fetches this company's limit option data from the service and gives it to the base
            // class, so the shared limit filters are filled in before the user picks an export.
            base.PreloadBaseLimitData(WcfFactoryController.Invoke<ICommonUtils, DataSet>(c => c.PrePopulateLimitOptions(NORDABEXInit.CompanyID)));
            #endregion

            ldpAsOfDate.DatePickerValue = DateTime.Today;

            // Capabilities are fetched only when a provider is set. With None,
            // ProviderCapabilities keeps its default value, and every HasCapability check here and
            // in Process runs against that value.
            Provider = CompanyOptions.Instance.CreditReviewProvider;
            if (Provider != CreditReviewProvider.None)
            {
                ProviderCapabilities = CreditReviewClientManager.Instance.GetProvider(Provider).GetProviderCapabilities();
            }

            // Without the new-customer capability, both radio buttons and the from-date are
            // hidden. rbgPastdueCust stays checked from the designer, so Process always requests
            // past-due accounts.
            if (!CreditReviewHelper.HasCapability(ProviderCapabilities, CreditReviewProviderCapabilities.RestrictionsByNewCustomer))
            {
                ldpDateRangeInitial.Visible = false;
                rbgPastdueCust.Visible = false;
                rbgNewCust.Visible = false;
            }
            else
            {
                // Past-due is checked by default, so the from-date starts hidden. It shows only
                // while new-customer is selected.
                ldpDateRangeInitial.Visible = false;

                // Only the past-due button's event is wired. The two buttons share a panel, so
                // switching between them changes rbgPastdueCust's state either way, and the
                // handler reads rbgNewCust to tell which was chosen.
                rbgPastdueCust.CheckedChanged += (s, e) => {
                    var isNewCust =  rbgNewCust.Checked; 
                    ldpDateRangeInitial.Visible = isNewCust;
                    // In new-customer mode the as-of picker becomes the end of a date range, so
                    // its label changes to the "to" text.
                    ldpAsOfDate.LabelText = isNewCust ? ResourceHolder.GetString("ldpDateRangeTo") : ResourceHolder.GetString("ldpAsOf");
                };
            }

            return base.PreLoadData();
        }

        /// <summary>
        /// This method will validate and call the process to initiate the export for Credit Review.
        /// </summary>
        public override int Process()
        {
            // Reset so a count from an earlier run cannot make OnProcessComplete write a file for
            // this run.
            TotalRecordsExported = 0;
            // With no provider configured, it shows a message, sets WillProcess to false and
            // returns 0 instead of a process ID.
            if (Provider == CreditReviewProvider.None)
            {
                MessageBox.Show(this, ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.ELDATO_No_Credit_review_provider), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                WillProcess = false;
                return 0;
            }
            // Either export capability is enough. The export stops only when the provider has
            // neither.
            if (!CreditReviewHelper.HasCapability(ProviderCapabilities, CreditReviewProviderCapabilities.Exports) &&
                !CreditReviewHelper.HasCapability(ProviderCapabilities, CreditReviewProviderCapabilities.ExportFile))
            {
                MessageBox.Show(this, ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.ELDATO_No_Credit_review_Export), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                WillProcess = false;
                return 0;
            }
            WillProcess = true;
            // The selected limits travel to the service as the DataSet's XML text.
            var dataSet = GetLimitOptions(true);

            // FromDate is sent even in past-due mode, where its picker is hidden. Both dates drop
            // their time part through .Date.
            CreditReviewExportParameter param = new CreditReviewExportParameter()
            {
                Provider = Provider,
                CompanyID = AccessManager.CompanyID,
                LimitXml = dataSet.GetXml(),
                ExportType = rbgPastdueCust.Checked ? CreditReviewExport.PastDueAccounts : CreditReviewExport.InitialCreditReport,
                AsOfDate = ldpAsOfDate.DatePickerValue.Date,
                FromDate = ldpDateRangeInitial.DatePickerValue.Date
            };

            // The export runs in the service. The returned ID is the only link that the status,
            // count, error and file calls use afterwards.
            var processID = WcfFactoryController.Invoke<ICreditReviewService, int>(c => c.ProcessExport(param));

            return processID;
        }

        /// <summary>
        /// Returns the Status of the given processID
        /// </summary>
        /// <param name="processID"></param>
        /// <returns></returns>
        protected override int QueryStatus(int processID)
        {
            return WcfFactoryController.Invoke<ICreditReviewService, int>(c => c.QueryStatus(processID));
        }

        /// <summary>
        /// This method will check if Total records is equal to zero then retrieves no records message from resource file.
        /// </summary>
        /// <param name="processID"></param>
        /// <returns>Total Records found</returns>
        protected override int GetTotalRecords(int processID)
        {
            // The count is saved before the message check, because OnProcessComplete relies on it
            // to decide whether any file is written.
            TotalRecordsExported = WcfFactoryController.Invoke<ICreditReviewService, int>(c => c.GetTotalRecords(processID));

            // Invoke runs the block on the form's UI thread and waits for it to finish, so the
            // message box has this form as its owner whatever thread calls this method.
            this.Invoke(new System.Action(() =>
            {
                if (TotalRecordsExported == 0)
                {
                    MessageBox.Show(this, ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.NoMatchingRecords),
                                this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // With zero records the server process is shut down here. OnProcessComplete
                    // also ends with a ShutDownProcess call for the same ID.
                    WcfFactoryController.Invoke<ICreditReviewService>(c => c.ShutDownProcess(processID));
                }
            }));

            return TotalRecordsExported;
        }

        /// <summary>
        /// This method will show the Message box after process is completed
        /// Reason for overriding the base method is show success or failure Message based on total records being exported.
        /// </summary>
        protected override void OnProcessComplete(int processID)
        {
            var errors = WcfFactoryController.Invoke<ICreditReviewService, DataTable>(c => c.GetProcessErrorRecords(processID));

            // Output is written only when records exist and no error rows came back. A null error
            // table counts the same as an empty one.
            if (TotalRecordsExported > 0 && (errors == null || errors.Rows.Count == 0))
            {
                var fileContent = WcfFactoryController.Invoke<ICreditReviewService, string>(c => c.GetFileText(processID));

                // Writes to the path chosen in the export-path control. StreamWriter replaces any
                // existing file there and uses its default UTF-8 encoding.
                StreamWriter sw = new StreamWriter(ofdExportPath.FileName);
                sw.Write(fileContent);
                sw.Close();
                sw.Dispose();

                if (CreditReviewHelper.HasCapability(ProviderCapabilities, CreditReviewProviderCapabilities.FileUpload))
                {
                    // Starting at Retry enters the loop once. OK after a successful upload ends
                    // it, and after a failure, Cancel ends it while Retry uploads again.
                    var result = DialogResult.Retry;
                    while (result == DialogResult.Retry)
                    {
                        try
                        {
                            WcfFactoryController.Invoke<ICreditReviewService, object>(c => c.UploadFile(NORDABEXInit.CompanyID, processID, "ACCT"));
                            result = MessageBox.Show(this, "The file successfully uploaded.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        catch (Exception ex)
                        {
                            string msg = $"The file did not upload. Try again?{Environment.NewLine}{ex.Message}";
                            result = MessageBox.Show(this, msg, Text, MessageBoxButtons.RetryCancel,
                                MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                        }
                    }
                }
                else
                {
                    // Providers without file upload get a message with the number of records
                    // exported.
                    MessageBox.Show(this, $"{TotalRecordsExported} customer records exported successfully.",
                    Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            // Runs whether or not a file was written, so the server process is released after
            // success, after errors and when no records were found.
            WcfFactoryController.Invoke<ICreditReviewService>(c => c.ShutDownProcess(processID));
        }

        #region Form Generated code that shouldn't be modified.

        /// <summary>
        /// A required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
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
            components = new System.ComponentModel.Container();
            grpProcessOptions = new NordabexGroupBox(components);
            pnlWrapper = new NordabexFlowLayoutPanel();
            rbgPastdueCust = new NordabexRadioButton(components);
            rbgNewCust = new NordabexRadioButton(components);
            ldpDateRangeInitial = new NordabexLblDatePickerControl();
            ldpAsOfDate = new NordabexLblDatePickerControl();
            ofdExportPath = new NordabexOpenFileDialog();
            btnExport = new NordabexButtonBase();
            grpLimitDetails.SuspendLayout();
            grpSearchLocationCustomer.SuspendLayout();
            grpCodeFilters.SuspendLayout();
            grpSearchRoutes.SuspendLayout();
            grpSearchCycles.SuspendLayout();
            grpSearchCommunities.SuspendLayout();
            grpSearchBillGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(eprValidate)).BeginInit();
            grpProcessOptions.SuspendLayout();
            pnlWrapper.SuspendLayout();
            SuspendLayout();
            // 
            // btnSearchLocation
            // 
            btnSearchLocation.BackColor = System.Drawing.Color.Blue;
            btnSearchLocation.UseVisualStyleBackColor = false;
            // 
            // btnSearchCustomer
            // 
            btnSearchCustomer.BackColor = System.Drawing.Color.Blue;
            btnSearchCustomer.UseVisualStyleBackColor = false;
            // 
            // btnSelectCycles
            // 
            btnSelectCycles.BackColor = System.Drawing.Color.Blue;
            btnSelectCycles.UseVisualStyleBackColor = false;
            // 
            // btnSearchBillGroup
            // 
            btnSearchBillGroup.BackColor = System.Drawing.Color.Blue;
            btnSearchBillGroup.UseVisualStyleBackColor = false;
            // 
            // btnSelectRoutes
            // 
            btnSelectRoutes.BackColor = System.Drawing.Color.Blue;
            btnSelectRoutes.UseVisualStyleBackColor = false;
            // 
            // btnClear
            // 
            btnClear.BackColor = System.Drawing.Color.Blue;
            btnClear.UseVisualStyleBackColor = false;
            // 
            // ocgOKCancel
            // 
            ocgOKCancel.CancelBtnVisible = true;
            // 
            // btnClose
            // 
            btnClose.BackColor = System.Drawing.Color.Blue;
            btnClose.TabIndex = 230;
            btnClose.UseVisualStyleBackColor = false;
            // 
            // grpProcessOptions
            // 
            grpProcessOptions.BackgroundImageLayout = ImageLayout.None;
            grpProcessOptions.Controls.Add(pnlWrapper);
            grpProcessOptions.Location = new System.Drawing.Point(368, 10);
            grpProcessOptions.Name = "grpProcessOptions";
            grpProcessOptions.Size = new System.Drawing.Size(318, 149);
            grpProcessOptions.TabIndex = 190;
            grpProcessOptions.TabStop = false;
            grpProcessOptions.Text = "Process options";
            // 
            // pnlWrapper
            // 
            pnlWrapper.Controls.Add(rbgPastdueCust);
            pnlWrapper.Controls.Add(rbgNewCust);
            pnlWrapper.Controls.Add(ldpDateRangeInitial);
            pnlWrapper.Controls.Add(ldpAsOfDate);
            pnlWrapper.Controls.Add(ofdExportPath);
            pnlWrapper.Dock = DockStyle.Fill;
            pnlWrapper.Location = new System.Drawing.Point(3, 16);
            pnlWrapper.Margin = new Padding(0);
            pnlWrapper.Name = "pnlWrapper";
            pnlWrapper.Padding = new Padding(5);
            pnlWrapper.Size = new System.Drawing.Size(312, 130);
            pnlWrapper.TabIndex = 211;
            // 
            // rbgPastdueCust
            // 
            rbgPastdueCust.AutoSize = true;
            rbgPastdueCust.Checked = true;
            rbgPastdueCust.Location = new System.Drawing.Point(10, 10);
            rbgPastdueCust.Margin = new Padding(5);
            rbgPastdueCust.Name = "rbgPastdueCust";
            rbgPastdueCust.Size = new System.Drawing.Size(109, 17);
            rbgPastdueCust.TabIndex = 211;
            rbgPastdueCust.TabStop = true;
            rbgPastdueCust.Text = "nordabexRadioButton1";
            rbgPastdueCust.UseVisualStyleBackColor = true;
            rbgPastdueCust.ViewEnabled = false;
            // 
            // rbgNewCust
            // 
            rbgNewCust.AutoSize = true;
            rbgNewCust.Location = new System.Drawing.Point(129, 10);
            rbgNewCust.Margin = new Padding(5);
            rbgNewCust.Name = "rbgNewCust";
            rbgNewCust.Size = new System.Drawing.Size(109, 17);
            rbgNewCust.TabIndex = 212;
            rbgNewCust.Text = "nordabexRadioButton2";
            rbgNewCust.UseVisualStyleBackColor = true;
            rbgNewCust.ViewEnabled = false;
            // 
            // ldpDateRangeInitial
            // 
            ldpDateRangeInitial.DatePickerCustomFormat = "M/d/yyyy";
            ldpDateRangeInitial.Location = new System.Drawing.Point(10, 37);
            ldpDateRangeInitial.Margin = new Padding(5);
            ldpDateRangeInitial.Name = "ldpDateRangeInitial";
            ldpDateRangeInitial.Size = new System.Drawing.Size(90, 36);
            ldpDateRangeInitial.TabIndex = 213;
            // 
            // ldpAsOfDate
            // 
            ldpAsOfDate.DatePickerCustomFormat = "M/d/yyyy";
            ldpAsOfDate.DatePickerValue = new DateTime(2008, 12, 12, 12, 2, 3, 525);
            ldpAsOfDate.IsMandatory = true;
            ldpAsOfDate.LabelText = "As of date:";
            ldpAsOfDate.Location = new System.Drawing.Point(110, 37);
            ldpAsOfDate.Margin = new Padding(5);
            ldpAsOfDate.Name = "ldpAsOfDate";
            ldpAsOfDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.DataTypeCheck;
            ldpAsOfDate.Size = new System.Drawing.Size(90, 36);
            ldpAsOfDate.TabIndex = 200;
            ldpAsOfDate.Tag = "ldpAsOf";
            // 
            // ofdExportPath
            // 
            ofdExportPath.BrowseButtonHeight = 23;
            ofdExportPath.BrowseButtonLocationX = 218;
            ofdExportPath.BrowseButtonLocationY = 16;
            ofdExportPath.BrowseButtonSize = new System.Drawing.Size(75, 23);
            ofdExportPath.BrowseButtonTag = "btnBrowse";
            ofdExportPath.BrowseButtonText = "Browse";
            ofdExportPath.FileMode = NORDABEX.UMS.FWK.UI.FileMode.Save;
            ofdExportPath.HeaderLabelText = "Export path & file name:";
            ofdExportPath.HeaderLabelWidth = 112;
            ofdExportPath.IsMandatory = true;
            ofdExportPath.Location = new System.Drawing.Point(10, 83);
            ofdExportPath.Margin = new Padding(5);
            ofdExportPath.MessageKey = "";
            ofdExportPath.Name = "ofdExportPath";
            ofdExportPath.Size = new System.Drawing.Size(298, 43);
            ofdExportPath.TabIndex = 210;
            ofdExportPath.TextBoxHeight = 20;
            ofdExportPath.TextBoxWidth = 208;
            // 
            // btnExport
            // 
            btnExport.ForeColor = System.Drawing.Color.Yellow;
            btnExport.Location = new System.Drawing.Point(526, 427);
            btnExport.Name = "btnExport";
            btnExport.ParentElement = null;
            btnExport.SelectNextWhenDisabled = true;
            btnExport.Size = new System.Drawing.Size(75, 23);
            btnExport.TabIndex = 220;
            btnExport.Text = "&Export";
            // 
            // CreditReviewAccountExport
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(696, 457);
            Controls.Add(grpProcessOptions);
            Controls.Add(btnExport);
            Name = "CreditReviewAccountExport";
            ProcessButton = btnExport;
            Text = "Credit Review Account Export";
            Controls.SetChildIndex(btnExport, 0);
            Controls.SetChildIndex(grpProcessOptions, 0);
            Controls.SetChildIndex(btnClear, 0);
            Controls.SetChildIndex(btnClose, 0);
            Controls.SetChildIndex(grpLimitDetails, 0);
            Controls.SetChildIndex(grpCodeFilters, 0);
            Controls.SetChildIndex(pbrProcess, 0);
            grpLimitDetails.ResumeLayout(false);
            grpSearchLocationCustomer.ResumeLayout(false);
            grpCodeFilters.ResumeLayout(false);
            grpSearchRoutes.ResumeLayout(false);
            grpSearchCycles.ResumeLayout(false);
            grpSearchCommunities.ResumeLayout(false);
            grpSearchBillGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(eprValidate)).EndInit();
            grpProcessOptions.ResumeLayout(false);
            pnlWrapper.ResumeLayout(false);
            pnlWrapper.PerformLayout();
            ResumeLayout(false);

        }

        #endregion

        private NordabexGroupBox grpProcessOptions;
        private NordabexLblDatePickerControl ldpAsOfDate;
        /// <summary>
        /// Holds the destination path that OnProcessComplete reads when saving the exported text.
        /// </summary>
        private NordabexOpenFileDialog ofdExportPath;
        private NordabexButtonBase btnExport;
        private NordabexFlowLayoutPanel pnlWrapper;
        /// <summary>
        /// Checked state picks the export type in Process: checked means past-due accounts,
        /// otherwise the initial credit report.
        /// </summary>
        private NordabexRadioButton rbgPastdueCust;
        private NordabexRadioButton rbgNewCust;
        private NordabexLblDatePickerControl ldpDateRangeInitial;

        #endregion
    }
}
