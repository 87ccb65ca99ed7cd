/*
 * Drives the penalty notice report screen. Transaction dates, the posted or un-posted choice,
 * preferences and sort order are packed into DataTables and XML alongside the base form's limit
 * options, then sent to the remote report service. Print, preview and export may first run address
 * certification through a modal export dialog and then a modal import dialog. The close handlers
 * of those dialogs fill fields that the calling action checks right afterwards. With the
 * export-penalty box ticked, export skips the Crystal path and writes a file directly. Emailing
 * needs message templates chosen in PrepareReport and clears them once the background process
 * starts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using CrystalDecisions.Shared;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.Common;
using NORDABEX.UMS.Client.Common.Controllers.MessageTemplates;
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Client.Forms.ExternalInterfaces;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.ComboBox;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.Label;
using NORDABEX.UMS.FWK.UI.RadioButton;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.AMS;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.AMS;
using NORDABEX.UMS.Shared.Models.Notifications;
using ReportAction = NORDABEX.UMS.Client.Utils.Enumerations.ReportAction;
using ClientExceptionName = NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName;
using ErrorType = NORDABEX.UMS.Client.Utils.Enumerations.ErrorType;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    /// <summary>
    /// Overrides the base report form's print, preview, export, email and process hooks, and reads
    /// its own controls at the moment each action runs.
    /// </summary>
    public class PenaltyNotice : NordabexReportBaseForm
    {
        private NordabexGroupBox grpPreferences;
        private NordabexGroupBox grpPenaltyInterestShutoff;
        private NordabexRadioButton rbtPosted;
        private NordabexRadioButton rbtUnPosted;
        private NordabexCheckBox chkPrintDuplicateForContacts;
        private NordabexGroupBox grpSortOrder;
        private NordabexCombo lcgSortOrder;
        private NordabexGroupBox grpTransactionDates;
        private NordabexLblDatePickerControl ldpDateRangeTo;
        private NordabexLabel nordabexLabel1;
        private NordabexLabel nordabexLabel2;
        private NordabexLblDatePickerControl ldpDateRangeFrom;
        private NordabexLabel nordabexLabel3;
        private NordabexLabel nordabexLabel4;
        private IContainer components;
        private DataTable dtbSortOrder;
        private DataTable dtbIsPosted;
        /// <summary>
        /// One-row table holding the From and To picker values, refilled by GetDates before each
        /// report build.
        /// </summary>
        private DataTable dtbStatement;
        private ParameterDiscreteValue objDiscerete;
        private NordabexCheckBox chkCertifyAddresses;
        private NordabexCheckBox chkExportPenalty;
        private ReportAction enmAction;
        private SaveFileDialog saveDeliquencyDialog;
        private NordabexCheckBox chkWaivedFee;
        /// <summary>
        /// Set by the export dialog's Closed handler, and set to false by CertifyAddress when no
        /// customers are found. Print, Preview and Export stop when it is false after
        /// certification.
        /// </summary>
        private bool blnAddressExported;
        /// <summary>
        /// Set by the import dialog's Closing handler and checked right after
        /// ImportCertifiedAddress returns.
        /// </summary>
        private bool blnAddressImported;
        /// <summary>
        /// Application type reported by the export dialog when it closes, then handed to the import
        /// dialog.
        /// </summary>
        private CASSApplicationType strApplicationType;
        private DataTable dtbProcessedRecords;
        private NordabexCheckBox chkIncludeSuppressed;

        public CASSApplicationType ApplicationType
        {
            get { return strApplicationType; }
            set { strApplicationType = value; }
        }

        /// <summary>
        /// Records reported back by the export dialog in its Closed handler and passed unchanged
        /// into the import dialog.
        /// </summary>
        public DataTable ProcessedCassRecords
        {
            get { return dtbProcessedRecords; }
            set { dtbProcessedRecords = value; }
        }

        private DataSet dtsBaseSource = new DataSet();
        /// <summary>
        /// File path the export dialog reports when closing; it becomes the import dialog's
        /// ImportFilePath.
        /// </summary>
        private string strExportFilePath = "";
        /// <summary>
        /// Templates for the email run. The list starts empty, becomes null when template selection
        /// returns nothing, and is emptied in place after each process start.
        /// </summary>
        private List<MessageTemplateTypeSelection> messageTemplates = new List<MessageTemplateTypeSelection>();

        public PenaltyNotice()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the extra option groups on top of the base form's controls while layout is
        /// suspended for both. The date values set here are replaced by today's date in FormLoad.
        /// Un-posted starts checked, so IsPosted defaults to 0. The From picker is tied to the To
        /// picker with a less-than-or-equal comparison.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.ldpDateRangeTo = new NordabexLblDatePickerControl();
            this.nordabexLabel1 = new NordabexLabel(this.components);
            this.nordabexLabel2 = new NordabexLabel(this.components);
            this.grpPreferences = new NordabexGroupBox(this.components);
            this.chkWaivedFee = new NordabexCheckBox(this.components);
            this.chkExportPenalty = new NordabexCheckBox(this.components);
            this.chkCertifyAddresses = new NordabexCheckBox(this.components);
            this.chkPrintDuplicateForContacts = new NordabexCheckBox(this.components);
            this.chkIncludeSuppressed = new NordabexCheckBox(this.components);
            this.grpPenaltyInterestShutoff = new NordabexGroupBox(this.components);
            this.rbtPosted = new NordabexRadioButton(this.components);
            this.rbtUnPosted = new NordabexRadioButton(this.components);
            this.grpSortOrder = new NordabexGroupBox(this.components);
            this.lcgSortOrder = new NordabexCombo(this.components);
            this.grpTransactionDates = new NordabexGroupBox(this.components);
            this.ldpDateRangeFrom = new NordabexLblDatePickerControl();
            this.nordabexLabel3 = new NordabexLabel(this.components);
            this.nordabexLabel4 = new NordabexLabel(this.components);
            this.saveDeliquencyDialog = new SaveFileDialog();
            this.grpLimitDetails.SuspendLayout();
            this.grpSearchLocationCustomer.SuspendLayout();
            this.grpCodeFilters.SuspendLayout();
            this.grpSearchRoutes.SuspendLayout();
            this.grpSearchCycles.SuspendLayout();
            this.grpSearchCommunities.SuspendLayout();
            this.grpSearchBillGroup.SuspendLayout();
            ((ISupportInitialize)this.eprValidate).BeginInit();
            this.ldpDateRangeTo.SuspendLayout();
            this.grpPreferences.SuspendLayout();
            this.grpPenaltyInterestShutoff.SuspendLayout();
            this.grpSortOrder.SuspendLayout();
            this.grpTransactionDates.SuspendLayout();
            this.ldpDateRangeFrom.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbgReportBar
            // 
            this.rbgReportBar.CloseBtnVisible = true;
            this.rbgReportBar.ExportBtnVisible = true;
            this.rbgReportBar.PreviewBtnVisible = true;
            this.rbgReportBar.PrintBtnVisible = true;
            this.rbgReportBar.EmailBtnVisible = true;
            this.rbgReportBar.EmailBtnText = "Send";
            this.rbgReportBar.NordabexEmailBtn.SetToolTip(this.rbgReportBar.NordabexEmailBtn, Globalization.GetMessage(ClientExceptionName.SendCommunicationsToolTip.ToString()));
            // 
            // btnSearchLocation
            // 
            this.btnSearchLocation.BackColor = Color.Blue;
            this.btnSearchLocation.UseVisualStyleBackColor = false;
            // 
            // btnSearchCustomer
            // 
            this.btnSearchCustomer.BackColor = Color.Blue;
            this.btnSearchCustomer.UseVisualStyleBackColor = false;
            // 
            // btnSelectCycles
            // 
            this.btnSelectCycles.BackColor = Color.Blue;
            this.btnSelectCycles.UseVisualStyleBackColor = false;
            // 
            // btnSearchBillGroup
            // 
            this.btnSearchBillGroup.BackColor = Color.Blue;
            this.btnSearchBillGroup.UseVisualStyleBackColor = false;
            // 
            // btnSelectRoutes
            // 
            this.btnSelectRoutes.BackColor = Color.Blue;
            this.btnSelectRoutes.UseVisualStyleBackColor = false;
            // 
            // pbrProcess
            // 
            this.pbrProcess.Location = new Point(10, 427);
            this.pbrProcess.Size = new Size(340, 23);
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnVisible = true;
            // 
            // btnClose
            // 
            ((NordabexBaseSetupForm)this).btnClose.BackColor = Color.Blue;
            ((NordabexBaseSetupForm)this).btnClose.UseVisualStyleBackColor = false;
            // 
            // ldpDateRangeTo
            // 
            this.ldpDateRangeTo.Controls.Add(this.nordabexLabel1);
            this.ldpDateRangeTo.Controls.Add(this.nordabexLabel2);
            this.ldpDateRangeTo.DatePickerFormat = DateTimePickerFormat.Short;
            this.ldpDateRangeTo.DatePickerValue = new DateTime(2004, 12, 23, 18, 40, 53, 883);
            this.ldpDateRangeTo.LabelText = "ldpDateRangeTo:";
            this.ldpDateRangeTo.Location = new Point(110, 20);
            this.ldpDateRangeTo.Name = "ldpDateRangeTo";
            this.ldpDateRangeTo.Operator = ValidationCompareOperator.GreaterThanEqual;
            this.ldpDateRangeTo.Size = new Size(90, 36);
            this.ldpDateRangeTo.TabIndex = 209;
            // 
            // nordabexLabel1
            // 
            this.nordabexLabel1.IsLabelFromResource = true;
            this.nordabexLabel1.Location = new Point(0, 0);
            this.nordabexLabel1.Name = "nordabexLabel1";
            this.nordabexLabel1.Size = new Size(23, 13);
            this.nordabexLabel1.TabIndex = 0;
            this.nordabexLabel1.Text = "To:";
            // 
            // nordabexLabel2
            // 
            this.nordabexLabel2.IsLabelFromResource = true;
            this.nordabexLabel2.Location = new Point(50, 0);
            this.nordabexLabel2.Name = "nordabexLabel2";
            this.nordabexLabel2.Size = new Size(0, 13);
            this.nordabexLabel2.TabIndex = 1;
            // 
            // grpPreferences
            // 
            this.grpPreferences.BackgroundImageLayout = ImageLayout.None;
            this.grpPreferences.Controls.Add(this.chkWaivedFee);
            this.grpPreferences.Controls.Add(this.chkExportPenalty);
            this.grpPreferences.Controls.Add(this.chkCertifyAddresses);
            this.grpPreferences.Controls.Add(this.chkPrintDuplicateForContacts);
            this.grpPreferences.Controls.Add(this.chkIncludeSuppressed);
            this.grpPreferences.Location = new Point(368, 136);
            this.grpPreferences.Name = "grpPreferences";
            this.grpPreferences.Size = new Size(298, 97);
            this.grpPreferences.TabIndex = 270;
            this.grpPreferences.TabStop = false;
            this.grpPreferences.Tag = "grpPreferences";
            this.grpPreferences.Text = "Preferences";
            // 
            // chkWaivedFee
            // 
            this.chkWaivedFee.AutoSize = true;
            this.chkWaivedFee.FlatStyle = FlatStyle.System;
            this.chkWaivedFee.Location = new Point(168, 45);
            this.chkWaivedFee.Name = "chkWaivedFee";
            this.chkWaivedFee.Size = new Size(127, 18);
            this.chkWaivedFee.TabIndex = 272;
            this.chkWaivedFee.Tag = "chkWaivedFee";
            this.chkWaivedFee.Text = "Include waived fees";
            this.chkWaivedFee.UseVisualStyleBackColor = false;
            // 
            // chkExportPenalty
            // 
            this.chkExportPenalty.AutoSize = true;
            this.chkExportPenalty.FlatStyle = FlatStyle.System;
            this.chkExportPenalty.Location = new Point(168, 20);
            this.chkExportPenalty.Name = "chkExportPenalty";
            this.chkExportPenalty.Size = new Size(115, 18);
            this.chkExportPenalty.TabIndex = 271;
            this.chkExportPenalty.Text = "chkExportPenalty";
            this.chkExportPenalty.UseVisualStyleBackColor = false;
            this.chkExportPenalty.CheckedChanged += new EventHandler(this.chkExportPenalty_CheckedChanged);
            // 
            // chkCertifyAddresses
            // 
            this.chkCertifyAddresses.AutoSize = true;
            this.chkCertifyAddresses.FlatStyle = FlatStyle.System;
            this.chkCertifyAddresses.Location = new Point(10, 45);
            this.chkCertifyAddresses.Name = "chkCertifyAddresses";
            this.chkCertifyAddresses.Size = new Size(112, 18);
            this.chkCertifyAddresses.TabIndex = 270;
            this.chkCertifyAddresses.Tag = "chkCertifyAddresses";
            this.chkCertifyAddresses.Text = "Certify addresses";
            this.chkCertifyAddresses.UseVisualStyleBackColor = false;
            this.chkCertifyAddresses.CheckedChanged += new EventHandler(this.chkCertifyAddresses_CheckedChanged);
            // 
            // chkPrintDuplicateForContacts
            // 
            this.chkPrintDuplicateForContacts.AutoSize = true;
            this.chkPrintDuplicateForContacts.FlatStyle = FlatStyle.System;
            this.chkPrintDuplicateForContacts.Location = new Point(10, 20);
            this.chkPrintDuplicateForContacts.Name = "chkPrintDuplicateForContacts";
            this.chkPrintDuplicateForContacts.Size = new Size(158, 18);
            this.chkPrintDuplicateForContacts.TabIndex = 260;
            this.chkPrintDuplicateForContacts.Tag = "chkPrintDuplicateForContacts";
            this.chkPrintDuplicateForContacts.Text = "Print duplicate for contacts";
            this.chkPrintDuplicateForContacts.UseVisualStyleBackColor = false;
            // 
            // chkIncludeSuppressed
            // 
            this.chkIncludeSuppressed.AutoSize = true;
            this.chkIncludeSuppressed.FlatStyle = FlatStyle.System;
            this.chkIncludeSuppressed.Location = new Point(10, 69);
            this.chkIncludeSuppressed.Name = "chkIncludeSuppressed";
            this.chkIncludeSuppressed.Size = new Size(182, 18);
            this.chkIncludeSuppressed.TabIndex = 272;
            this.chkIncludeSuppressed.Tag = "chkIncludeSuppressed";
            this.chkIncludeSuppressed.Text = "Include Suppressed Notices";
            this.chkIncludeSuppressed.UseVisualStyleBackColor = false;
            // 
            // grpPenaltyInterestShutoff
            // 
            this.grpPenaltyInterestShutoff.BackgroundImageLayout = ImageLayout.None;
            this.grpPenaltyInterestShutoff.Controls.Add(this.rbtPosted);
            this.grpPenaltyInterestShutoff.Controls.Add(this.rbtUnPosted);
            this.grpPenaltyInterestShutoff.Location = new Point(368, 80);
            this.grpPenaltyInterestShutoff.Name = "grpPenaltyInterestShutoff";
            this.grpPenaltyInterestShutoff.Size = new Size(298, 50);
            this.grpPenaltyInterestShutoff.TabIndex = 250;
            this.grpPenaltyInterestShutoff.TabStop = false;
            this.grpPenaltyInterestShutoff.Tag = "grpPenaltyInterestShutoff";
            this.grpPenaltyInterestShutoff.Text = "Penalty to include";
            // 
            // rbtPosted
            // 
            this.rbtPosted.AutoSize = true;
            this.rbtPosted.Location = new Point(115, 20);
            this.rbtPosted.Name = "rbtPosted";
            this.rbtPosted.Size = new Size(58, 17);
            this.rbtPosted.TabIndex = 251;
            this.rbtPosted.TabStop = true;
            this.rbtPosted.Tag = "rbtPosted";
            this.rbtPosted.Text = "Posted";
            this.rbtPosted.UseVisualStyleBackColor = true;
            this.rbtPosted.ViewEnabled = false;
            // 
            // rbtUnPosted
            // 
            this.rbtUnPosted.AutoSize = true;
            this.rbtUnPosted.Checked = true;
            this.rbtUnPosted.Location = new Point(10, 20);
            this.rbtUnPosted.Name = "rbtUnPosted";
            this.rbtUnPosted.Size = new Size(74, 17);
            this.rbtUnPosted.TabIndex = 252;
            this.rbtUnPosted.TabStop = true;
            this.rbtUnPosted.Tag = "rbtUnPosted";
            this.rbtUnPosted.Text = "Un-posted";
            this.rbtUnPosted.UseVisualStyleBackColor = true;
            this.rbtUnPosted.ViewEnabled = false;
            // 
            // grpSortOrder
            // 
            this.grpSortOrder.BackgroundImageLayout = ImageLayout.None;
            this.grpSortOrder.Controls.Add(this.lcgSortOrder);
            this.grpSortOrder.Location = new Point(368, 240);
            this.grpSortOrder.Name = "grpSortOrder";
            this.grpSortOrder.Size = new Size(298, 51);
            this.grpSortOrder.TabIndex = 280;
            this.grpSortOrder.TabStop = false;
            this.grpSortOrder.Tag = "grpSortOrder";
            this.grpSortOrder.Text = "Sort order";
            // 
            // lcgSortOrder
            // 
            this.lcgSortOrder.AddBlankRow = false;
            this.lcgSortOrder.DescriptionMember = "";
            this.lcgSortOrder.DropDownStyle = ComboBoxStyle.DropDownList;
            this.lcgSortOrder.IsMandatory = false;
            this.lcgSortOrder.IsValid = true;
            this.lcgSortOrder.Location = new Point(10, 20);
            this.lcgSortOrder.MessageKey = null;
            this.lcgSortOrder.Name = "lcgSortOrder";
            this.lcgSortOrder.ShowDescription = false;
            this.lcgSortOrder.Size = new Size(278, 21);
            this.lcgSortOrder.TabIndex = 290;
            this.lcgSortOrder.ViewEnabled = false;
            // 
            // grpTransactionDates
            // 
            this.grpTransactionDates.BackgroundImageLayout = ImageLayout.None;
            this.grpTransactionDates.Controls.Add(this.ldpDateRangeTo);
            this.grpTransactionDates.Controls.Add(this.ldpDateRangeFrom);
            this.grpTransactionDates.Location = new Point(368, 10);
            this.grpTransactionDates.Name = "grpTransactionDates";
            this.grpTransactionDates.Size = new Size(298, 66);
            this.grpTransactionDates.TabIndex = 220;
            this.grpTransactionDates.TabStop = false;
            this.grpTransactionDates.Tag = "grpTransactionDates";
            this.grpTransactionDates.Text = "Transaction dates";
            // 
            // ldpDateRangeFrom
            // 
            this.ldpDateRangeFrom.CompareWith = this.ldpDateRangeTo;
            this.ldpDateRangeFrom.Controls.Add(this.nordabexLabel3);
            this.ldpDateRangeFrom.Controls.Add(this.nordabexLabel4);
            this.ldpDateRangeFrom.DatePickerFormat = DateTimePickerFormat.Short;
            this.ldpDateRangeFrom.DatePickerValue = new DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpDateRangeFrom.LabelText = "From:";
            this.ldpDateRangeFrom.Location = new Point(10, 20);
            this.ldpDateRangeFrom.Name = "ldpDateRangeFrom";
            this.ldpDateRangeFrom.Operator = ValidationCompareOperator.LessThanEqual;
            this.ldpDateRangeFrom.Size = new Size(90, 36);
            this.ldpDateRangeFrom.TabIndex = 1;
            // 
            // nordabexLabel3
            // 
            this.nordabexLabel3.IsLabelFromResource = true;
            this.nordabexLabel3.Location = new Point(0, 0);
            this.nordabexLabel3.Name = "nordabexLabel3";
            this.nordabexLabel3.Size = new Size(33, 13);
            this.nordabexLabel3.TabIndex = 0;
            this.nordabexLabel3.Text = "From:";
            // 
            // nordabexLabel4
            // 
            this.nordabexLabel4.IsLabelFromResource = true;
            this.nordabexLabel4.Location = new Point(50, 0);
            this.nordabexLabel4.Name = "nordabexLabel4";
            this.nordabexLabel4.Size = new Size(0, 13);
            this.nordabexLabel4.TabIndex = 1;
            // 
            // PenaltyNotice
            // 
            this.AutoScaleBaseSize = new Size(5, 13);
            this.BackgroundImageLayout = ImageLayout.None;
            this.ClientSize = new Size(676, 458);
            this.Controls.Add(this.grpTransactionDates);
            this.Controls.Add(this.grpSortOrder);
            this.Controls.Add(this.grpPenaltyInterestShutoff);
            this.Controls.Add(this.grpPreferences);
            this.Name = "PenaltyNotice";
            this.Tag = "PenaltyNotice";
            this.Text = "Penalty Notice";
            this.Controls.SetChildIndex(this.btnClear, 0);
            this.Controls.SetChildIndex(((NordabexBaseSetupForm)this).btnClose, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.rbgReportBar, 0);
            this.Controls.SetChildIndex(this.grpPreferences, 0);
            this.Controls.SetChildIndex(this.grpPenaltyInterestShutoff, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.Controls.SetChildIndex(this.grpSortOrder, 0);
            this.Controls.SetChildIndex(this.grpTransactionDates, 0);
            this.grpLimitDetails.ResumeLayout(false);
            this.grpSearchLocationCustomer.ResumeLayout(false);
            this.grpCodeFilters.ResumeLayout(false);
            this.grpSearchRoutes.ResumeLayout(false);
            this.grpSearchCycles.ResumeLayout(false);
            this.grpSearchCommunities.ResumeLayout(false);
            this.grpSearchBillGroup.ResumeLayout(false);
            ((ISupportInitialize)this.eprValidate).EndInit();
            this.ldpDateRangeTo.ResumeLayout(false);
            this.ldpDateRangeTo.PerformLayout();
            this.grpPreferences.ResumeLayout(false);
            this.grpPreferences.PerformLayout();
            this.grpPenaltyInterestShutoff.ResumeLayout(false);
            this.grpPenaltyInterestShutoff.PerformLayout();
            this.grpSortOrder.ResumeLayout(false);
            this.grpTransactionDates.ResumeLayout(false);
            this.ldpDateRangeFrom.ResumeLayout(false);
            this.ldpDateRangeFrom.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Loads the limit options for the base form and the sort-order list before use. Any
        /// failure is shown to the user and turns the result into false.
        /// </summary>
        public override bool PreLoadData()
        {
            bool blnSuccess = true;
            try
            {
                DataSet dtsLimitOptions = RemoteObjects.Invoke<ICommonUtils, DataSet>(objCommonUtils => objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID));
                base.PreloadBaseLimitData(dtsLimitOptions);

                DataSet dtsPrepopulate = RemoteObjects.Invoke<IReport, DataSet>(objReport => objReport.PenaltyNoticePrepopulate());
                lcgSortOrder.DataSource = dtsPrepopulate.Tables["SortOrder"];
                // The column names are upper-cased, so the bound table must expose CONST_NAME and
                // CONST_VAL.
                lcgSortOrder.DisplayMember = "const_name".ToUpper();
                lcgSortOrder.ValueMember = "const_val".ToUpper();
            }
            catch (FacadeException ex)
            {
                // Facade errors show their own message; any other exception is formatted by
                // CustomMessage.
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                blnSuccess = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Error), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                blnSuccess = false;
            }
            return blnSuccess;
        }

        /// <summary>
        /// Creates the three parameter tables. FormLoad calls this, so the Get methods below depend
        /// on the form having loaded first.
        /// </summary>
        private void CreateTables()
        {
            dtbStatement = new DataTable("tblTranMaster");
            dtbStatement.Columns.Add("TranDateFrom", typeof(DateTime));
            dtbStatement.Columns.Add("TranDateThrough", typeof(DateTime));

            dtbSortOrder = new DataTable("SortBy");
            dtbSortOrder.Columns.Add("OrderBy", typeof(string));
            dtbSortOrder.Columns.Add("OrderByDisplay", typeof(string));

            dtbIsPosted = new DataTable("tblTran");
            dtbIsPosted.Columns.Add("IsPosted", typeof(int));
        }

        private void GetDates()
        {
            // Clearing first keeps the table at exactly one row however many times a report is
            // run; GetOrderBy and GetIsPosted do the same.
            dtbStatement.Clear();
            DataRow drwDates = dtbStatement.NewRow();
            drwDates["TranDateFrom"] = ldpDateRangeFrom.DatePickerValue;
            drwDates["TranDateThrough"] = ldpDateRangeTo.DatePickerValue;
            dtbStatement.Rows.Add(drwDates);
        }

        private void GetOrderBy()
        {
            dtbSortOrder.Clear();
            DataRow drwOrderBy = dtbSortOrder.NewRow();
            // SelectedValue comes from the CONST_VAL column bound in PreLoadData; Text is the
            // displayed name.
            drwOrderBy["OrderBy"] = lcgSortOrder.SelectedValue;
            drwOrderBy["OrderByDisplay"] = lcgSortOrder.Text;
            dtbSortOrder.Rows.Add(drwOrderBy);
        }

        private void GetIsPosted()
        {
            dtbIsPosted.Clear();
            DataRow drwIsPosted = dtbIsPosted.NewRow();
            // Posted selected gives 1, Un-posted selected gives 0.
            drwIsPosted["IsPosted"] = !rbtUnPosted.Checked ? 1 : 0;
            dtbIsPosted.Rows.Add(drwIsPosted);
        }

        protected override void Export()
        {
            // Certification runs first when requested. If the export dialog reports no export, or
            // the import dialog reports no import, nothing is exported.
            if (chkCertifyAddresses.Checked)
            {
                CertifyAddress();
                if (blnAddressExported)
                {
                    ImportCertifiedAddress();
                    if (!blnAddressImported)
                    {
                        return;
                    }
                }
                else
                {
                    return;
                }
            }

            if (!chkExportPenalty.Checked)
            {
                // Without the export-penalty box, the base Crystal export runs as usual.
                base.Export();
                return;
            }

            ExportFileWithoutCrystal();
        }

        protected override void Print()
        {
            // Same certification gate as Export, applied before the base print.
            if (chkCertifyAddresses.Checked)
            {
                CertifyAddress();
                if (blnAddressExported)
                {
                    ImportCertifiedAddress();
                    if (!blnAddressImported)
                    {
                        return;
                    }
                }
                else
                {
                    return;
                }
            }
            base.Print();
        }

        protected override void PreviewReport()
        {
            // Same certification gate as Export, applied before the base preview.
            if (chkCertifyAddresses.Checked)
            {
                CertifyAddress();
                if (blnAddressExported)
                {
                    ImportCertifiedAddress();
                    if (!blnAddressImported)
                    {
                        return;
                    }
                }
                else
                {
                    return;
                }
            }
            base.PreviewReport();
        }

        protected override void Email()
        {
            // IsEmailReport makes PrepareReport ask for templates and mark the data as sendable.
            // The export-penalty box is cleared for the duration, so PrepareReport picks
            // base.ReportID rather than 113. Both the box and IsEmailReport are restored
            // afterwards.
            base.IsEmailReport = true;
            bool blnExportPenalty = chkExportPenalty.Checked;
            chkExportPenalty.Checked = false;
            base.Email();
            chkExportPenalty.Checked = blnExportPenalty;
            base.IsEmailReport = false;
        }

        protected override bool PrepareReport()
        {
            // User and session are copied onto the base form before every preparation.
            base.UserID = NORDABEXInit.UserIDNo;
            base.SessionId = NORDABEXInit.SessionID;

            if (base.IsEmailReport)
            {
                GetMessageTemplates();
                // A null list means template selection returned nothing, so preparation stops and
                // returns false.
                if (messageTemplates == null)
                {
                    return false;
                }
            }

            bool isSendable = base.IsEmailReport;
            DataSet dtsBaseSource = SetBaseSource();
            // Example: with the export box ticked the ID is 113. Otherwise base.ReportID is
            // parsed, which throws if it is not a whole number.
            int reportID = chkExportPenalty.Checked ? 113 : int.Parse(base.ReportID);

            base.PrepareReportDocumentName(r => r.GetReportDocumentName(reportID, NORDABEXInit.CompanyID, 0));
            // One call sends the limit options XML with the IsPosted and SortBy tables, both
            // dates, the checkbox flags and the sendable flag.
            base.PrepareReportData(r => r.GetReportDataForNotices3(reportID, NORDABEXInit.CompanyID, dtsBaseSource.GetXml(), ldpDateRangeTo.DatePickerValue, chkPrintDuplicateForContacts.Checked, Utilities.ReportQueryID, chkWaivedFee.Checked, ldpDateRangeFrom.DatePickerValue, chkIncludeSuppressed.Checked, NORDABEXInit.WillAllowBillSuppression, isSendable));
            return true;
        }

        /// <summary>
        /// Refreshes the parameter tables, then builds the limit options DataSet. It appends the
        /// IsPosted and SortBy tables and hands the set to the base form before returning it.
        /// </summary>
        private DataSet SetBaseSource()
        {
            GetOrderBy();
            GetIsPosted();
            GetDates();
            dtsBaseSource = base.GetLimitOptions(true);
            dtsBaseSource.Tables.Add(dtbIsPosted);
            dtsBaseSource.Tables.Add(dtbSortOrder);
            base.SetDataSource(dtsBaseSource);
            return dtsBaseSource;
        }

        /// <summary>
        /// Fetches report rows directly for CertifyAddress, choosing 113 or base.ReportID the same
        /// way PrepareReport does. The sendable flag is false in both branches.
        /// </summary>
        private DataSet GetReportData()
        {
            DataSet dtsBaseSource = SetBaseSource();
            if (!chkExportPenalty.Checked)
            {
                return RemoteObjects.Invoke<IReport, DataSet>(objReport => objReport.GetReportDataForNotices3(int.Parse(base.ReportID), NORDABEXInit.CompanyID, dtsBaseSource.GetXml(), ldpDateRangeTo.DatePickerValue, chkPrintDuplicateForContacts.Checked, Utilities.ReportQueryID, chkWaivedFee.Checked, ldpDateRangeFrom.DatePickerValue, chkIncludeSuppressed.Checked, NORDABEXInit.WillAllowBillSuppression, false));
            }
            return RemoteObjects.Invoke<IReport, DataSet>(objReport => objReport.GetReportDataForNotices3(113, NORDABEXInit.CompanyID, dtsBaseSource.GetXml(), ldpDateRangeTo.DatePickerValue, chkPrintDuplicateForContacts.Checked, Utilities.ReportQueryID, chkWaivedFee.Checked, ldpDateRangeFrom.DatePickerValue, chkIncludeSuppressed.Checked, NORDABEXInit.WillAllowBillSuppression, false));
        }

        protected override void SetParams()
        {
            // Each Crystal parameter is set only when the loaded report defines it; a null from
            // Find skips that parameter.
            ParameterField prmField = base.Report.ParameterFields.Find("prmFromDate", null);
            if (prmField != null)
            {
                prmField.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                objDiscerete.Value = ldpDateRangeFrom.DatePickerValue;
                prmField.CurrentValues.Add(objDiscerete);
            }

            prmField = null;
            prmField = base.Report.ParameterFields.Find("prmToDate", null);
            if (prmField != null)
            {
                prmField.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                objDiscerete.Value = ldpDateRangeTo.DatePickerValue;
                prmField.CurrentValues.Add(objDiscerete);
            }

            prmField = null;
            prmField = base.Report.ParameterFields.Find("prmDelinquencyType", null);
            if (prmField != null)
            {
                prmField.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                // Fixed at 1, the same value GetReportParameters sends.
                objDiscerete.Value = 1;
                prmField.CurrentValues.Add(objDiscerete);
            }
        }

        private void GetMessageTemplates()
        {
            // Asks the AMS service whether templates must be picked each time. If not,
            // messageTemplates keeps its current content, which is empty after any earlier process
            // start.
            bool blnAskEachTime = RemoteObjects.Invoke<IAMSService, bool>(ams => ams.CheckAskEachTimeByActivity(2, NORDABEXInit.CompanyID, null));
            if (blnAskEachTime)
            {
                IEnumerable<MessageTemplateTypeSelection> selectedTemplates = MessageTemplateSelectionController.Show(this, 0, base.CompanyID, CommunicationActivity.PenaltyNotice);
                // A null result from the picker becomes a null list, which PrepareReport treats as
                // a stop.
                messageTemplates = selectedTemplates == null ? null : selectedTemplates.ToList();
            }
        }

        public override void FormLoad()
        {
            // Both pickers start at today, overriding the designer values.
            ldpDateRangeFrom.DatePickerValue = DateTime.Today;
            ldpDateRangeTo.DatePickerValue = DateTime.Today;

            // The suppressed box always starts unchecked and is enabled only when bill suppression
            // is allowed.
            if (!NORDABEXInit.WillAllowBillSuppression)
            {
                chkIncludeSuppressed.Checked = false;
                chkIncludeSuppressed.Enabled = false;
            }
            else
            {
                chkIncludeSuppressed.Checked = false;
                chkIncludeSuppressed.Enabled = true;
            }

            // The tables are created last, after the controls are set.
            CreateTables();
        }

        public ReportAction Action
        {
            get { return enmAction; }
            set { enmAction = value; }
        }

        private void chkCertifyAddresses_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void chkExportPenalty_CheckedChanged(object sender, EventArgs e)
        {
            // Ticking the box routes the export button through the base form's process path.
            // Unticking clears those settings again.
            if (chkExportPenalty.Checked)
            {
                base.ExternalCall = true;
                base.ProcessButton = rbgReportBar.NordabexExportBtn;
                base.WillProcess = true;
                return;
            }

            if (!chkExportPenalty.Checked)
            {
                base.ExternalCall = false;
                base.ProcessButton = null;
                base.WillProcess = false;
            }
        }

        protected override int GetTotalRecords(int processID)
        {
            try
            {
                // Any failure shows a message and reports 0 records.
                return RemoteObjects.Invoke<IProcess, int>(objProcess => objProcess.TotalRecords(0, processID));
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Error), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return 0;
        }

        protected override int QueryStatus(int processID)
        {
            try
            {
                // Returns 0 after any failure; facade errors show their own text.
                return RemoteObjects.Invoke<IProcess, int>(objProcess => objProcess.QueryStatus(0, processID));
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Error), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return 0;
        }

        /// <summary>
        /// Builds the customer list for certification from the report rows and shows the export
        /// dialog. Row 0 holds only the ExportContact flag, so a count above 1 means at least one
        /// customer was found. Example: four report rows where two share account and location give
        /// three rows, the flag row plus two customers.
        /// </summary>
        private void CertifyAddress()
        {
            Utilities.GetReportDocument(49, NORDABEXInit.CompanyID, 0);
            DataSet dtsReportData = new DataSet();
            dtsReportData = GetReportData();
            DataTable dtbCustomers = new DataTable();

            if (dtsReportData.Tables.Count > 0)
            {
                if (!dtbCustomers.Columns.Contains("AccountNo"))
                {
                    dtbCustomers.Columns.Add("AccountNo");
                }
                if (!dtbCustomers.Columns.Contains("ExportContact"))
                {
                    dtbCustomers.Columns.Add("ExportContact");
                }
                if (!dtbCustomers.Columns.Contains("LocationNo"))
                {
                    dtbCustomers.Columns.Add("LocationNo");
                }

                DataRow drwExportContact = dtbCustomers.NewRow();
                // The contacts flag sits in its own row with empty account and location.
                drwExportContact["ExportContact"] = Convert.ToInt32(chkPrintDuplicateForContacts.Checked);
                dtbCustomers.Rows.Add(drwExportContact);
                dtbCustomers.AcceptChanges();

                for (int intRow = 0; intRow < dtsReportData.Tables[0].Rows.Count; intRow++)
                {
                    DataRow drwSource = dtsReportData.Tables[0].Rows[intRow];
                    // Single quotes are doubled for the Select filter expression, so AB'1 becomes
                    // AB''1 and the lookup still parses.
                    string strAccountNo = drwSource["AccountNo"].ToString().Replace("'", "''");
                    string strLocationNo = drwSource["LocationNo"].ToString().Replace("'", "''");
                    // Each account and location pair is added once; repeats in the report data are
                    // skipped.
                    if (dtbCustomers.Select("AccountNo = '" + strAccountNo + "' AND LocationNo = '" + strLocationNo + "'").Length == 0)
                    {
                        DataRow drwCustomer = dtbCustomers.NewRow();
                        drwCustomer["AccountNo"] = drwSource["AccountNo"];
                        drwCustomer["LocationNo"] = drwSource["LocationNo"];
                        dtbCustomers.Rows.Add(drwCustomer);
                        dtbCustomers.AcceptChanges();
                    }
                }
            }

            if (dtbCustomers.Rows.Count > 1)
            {
                ExportCASSData objExpCass = new ExportCASSData { Customers = dtbCustomers };
                objExpCass.Closing += new CancelEventHandler(objExpCass_Closing);
                objExpCass.Closed += new EventHandler(objExpCass_Closed);
                objExpCass.commPref = CommunicationActivity.PenaltyNotice;
                // ShowDialog blocks until the dialog closes, so the Closing and Closed handlers
                // have already set the path, type, flag and records when this method returns.
                objExpCass.ShowDialog(this);
                return;
            }

            // With no customers, certification is marked as not exported, so the caller stops.
            blnAddressExported = false;
            MessageBox.Show(this, ResourceHolder.GetMessage(ClientExceptionName.NoRecordsFound), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// Detaches itself, then copies the chosen file path and application type from the closing
        /// dialog.
        /// </summary>
        private void objExpCass_Closing(object sender, CancelEventArgs e)
        {
            try
            {
                ((Form)sender).Closing -= new CancelEventHandler(objExpCass_Closing);
                strExportFilePath = ((ExportCASSData)sender).FilePath;
                ApplicationType = ((ExportCASSData)sender).ApplicationType;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Error), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void ImportCertifiedAddress()
        {
            // The import dialog receives the export's file path, application type and processed
            // records. Its Closing handler sets blnAddressImported before ShowDialog returns.
            ImportCASSData objImpCass = new ImportCASSData
            {
                ImportFilePath = strExportFilePath,
                ApplicationType = ApplicationType,
                ProcessedCassRecords = ProcessedCassRecords
            };
            objImpCass.Closing += new CancelEventHandler(objImpCass_Closing);
            objImpCass.ShowDialog(this);
        }

        private void objImpCass_Closing(object sender, CancelEventArgs e)
        {
            try
            {
                ((Form)sender).Closing -= new CancelEventHandler(objImpCass_Closing);
                // Records whether the import succeeded, for the check in Print, Preview and
                // Export.
                blnAddressImported = ((ImportCASSData)sender).DataImported;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Error), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void objExpCass_Closed(object sender, EventArgs e)
        {
            ((Form)sender).Closed -= new EventHandler(objExpCass_Closed);
            // Records whether the export happened and which records it processed, after detaching
            // the handler.
            blnAddressExported = ((ExportCASSData)sender).DataExported;
            ProcessedCassRecords = ((ExportCASSData)sender).ProcessedCassRecords;
        }

        public override void ReloadForms()
        {
            // Same suppression rule as FormLoad: the box is cleared and enabled only when bill
            // suppression is allowed.
            if (NORDABEXInit.WillAllowBillSuppression)
            {
                chkIncludeSuppressed.Checked = false;
                chkIncludeSuppressed.Enabled = true;
                return;
            }
            chkIncludeSuppressed.Checked = false;
            chkIncludeSuppressed.Enabled = false;
        }

        /// <summary>
        /// Export path used when the export-penalty box is ticked. Filter XML and named parameters
        /// go to CommonUtils.Export, and any error is shown rather than thrown.
        /// </summary>
        private void ExportFileWithoutCrystal()
        {
            try
            {
                string strFilterXml = GetFilterAndSortXML();
                Dictionary<string, object> extraParameters = GetExtraParameters();
                CommonUtils.Export(this, ExportContext.PenaltyNotice, strFilterXml, extraParameters);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Error), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Builds the same limit options as SetBaseSource with SortBy and IsPosted appended. The
        /// set is turned into XML here instead of being passed to the base form.
        /// </summary>
        private string GetFilterAndSortXML()
        {
            DataSet dtsFilter = base.GetLimitOptions(true);
            GetOrderBy();
            GetIsPosted();
            dtsFilter.Tables.Add(dtbSortOrder);
            dtsFilter.Tables.Add(dtbIsPosted);
            return dtsFilter.GetXml();
        }

        private Dictionary<string, object> GetExtraParameters()
        {
            // The due-before and due-after values come from the To and From pickers; the
            // disconnect date is today.
            return new Dictionary<string, object>
            {
                { "@i_ChargeDueBefore", ldpDateRangeTo.DatePickerValue },
                { "@i_PrintDuplicate", chkPrintDuplicateForContacts.Checked },
                { "@i_WaivedFee", chkWaivedFee.Checked },
                { "@i_DisconnectDate", DateTime.Today },
                { "@i_ChargeDueAfter", ldpDateRangeFrom.DatePickerValue },
                { "@i_IncludeSuppressed", chkIncludeSuppressed.Checked }
            };
        }

        protected override Dictionary<string, string> GetReportParameters()
        {
            // String report parameters; dates use the current culture's short date format.
            return new Dictionary<string, string>
            {
                { "prmFromDate", ldpDateRangeFrom.DatePickerValue.ToShortDateString() },
                { "prmToDate", ldpDateRangeTo.DatePickerValue.ToShortDateString() },
                { "prmDelinquencyType", 1.ToString() },
                { Constants.prmDUEDATE, DateTime.Today.ToShortDateString() }
            };
        }

        /// <summary>
        /// Stamps each report row with today's DisconnectDate, then either starts the communication
        /// process for emails or falls back to the base process. If an error occurs, it is shown
        /// and the base process still starts.
        /// </summary>
        protected override Guid OnProcessStart()
        {
            try
            {
                int intRowIndex = 0;
                foreach (DataRow drwReport in base.ReportData.Tables[0].Rows)
                {
                    if (!base.ReportData.Tables[0].Columns.Contains("DisconnectDate"))
                    {
                        // The column is added only on the first row; every row then gets today's
                        // date.
                        base.ReportData.Tables[0].Columns.Add(new DataColumn("DisconnectDate", typeof(DateTime)));
                    }
                    base.ReportData.Tables[0].Rows[intRowIndex]["DisconnectDate"] = DateTime.Today;
                    intRowIndex++;
                }

                // Emails send the report data, the chosen templates and the limit options XML with
                // dates and flags added.
                if (enmReportAction == NORDABEX.UMS.FWK.UI.ControlEnumerations.ReportAction.Email)
                {
                    string strFilterXml = GetFilterAndSortXML();
                    XmlDocument xmlLimitOptions = AddLimitOptionsXML(strFilterXml);
                    return ReportCommsHelper.StartDelinquencyCommunicationProcess(base.ReportListID, base.ReportData, messageTemplates, xmlLimitOptions.OuterXml, chkPrintDuplicateForContacts.Checked);
                }

                return base.OnProcessStart();
            }
            catch (Exception ex)
            {
                base.DisplayError(ex);
                return base.OnProcessStart();
            }
            finally
            {
                // Templates are emptied in place on every exit, so the next email run starts with
                // none unless the picker is shown again.
                if (messageTemplates != null && messageTemplates.Any())
                {
                    messageTemplates.RemoveAll(mt => true);
                }
            }
        }

        protected override void OnProcessCompleted(ProcessStatus status)
        {
            // For communication batches, the batch result is handled first. The base completion
            // then runs with HandleProcessComplete turned off, and the flag is restored
            // afterwards.
            if (status != null && status.Result is CommunicationBatchResult)
            {
                CommunicationBatchResult batchResult = status.Result as CommunicationBatchResult;
                BatchCommunicationHelper.HandleCommunicationBatchResult(this, batchResult);
                bool blnHandleProcessComplete = base.HandleProcessComplete;
                base.HandleProcessComplete = false;
                base.OnProcessCompleted(status);
                base.HandleProcessComplete = blnHandleProcessComplete;
                return;
            }
            base.OnProcessCompleted(status);
        }

        /// <summary>
        /// Appends the dates and flags as child elements of the filter XML's root. Dates use
        /// DateTime.ToString, so their text follows the current culture; booleans become True or
        /// False.
        /// </summary>
        private XmlDocument AddLimitOptionsXML(string strXml)
        {
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.LoadXml(strXml);

            XmlNode xmlNode = xmlDocument.CreateElement("FromDate");
            xmlNode.InnerXml = ldpDateRangeFrom.DatePickerValue.ToString();
            xmlDocument.DocumentElement.AppendChild(xmlNode);

            xmlNode = xmlDocument.CreateElement("ToDate");
            xmlNode.InnerXml = ldpDateRangeTo.DatePickerValue.ToString();
            xmlDocument.DocumentElement.AppendChild(xmlNode);

            xmlNode = xmlDocument.CreateElement("DisconnectDate");
            xmlNode.InnerXml = DateTime.Today.ToString();
            xmlDocument.DocumentElement.AppendChild(xmlNode);

            xmlNode = xmlDocument.CreateElement("IncludeSuppressed");
            xmlNode.InnerXml = chkIncludeSuppressed.Checked.ToString();
            xmlDocument.DocumentElement.AppendChild(xmlNode);

            xmlNode = xmlDocument.CreateElement("WaivedFee");
            xmlNode.InnerXml = chkWaivedFee.Checked.ToString();
            xmlDocument.DocumentElement.AppendChild(xmlNode);

            xmlNode = xmlDocument.CreateElement("PrintDuplicateForContacts");
            xmlNode.InnerXml = chkPrintDuplicateForContacts.Checked.ToString();
            xmlDocument.DocumentElement.AppendChild(xmlNode);

            return xmlDocument;
        }
    }
}
