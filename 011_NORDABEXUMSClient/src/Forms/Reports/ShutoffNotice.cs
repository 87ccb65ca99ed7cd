/*
 * Drives the shutoff notice report: it collects date, posting, sort and preference choices, turns
 * them into a limit-option DataSet and XML, and asks the remote report service for notice data.
 * Print, preview and export can first run an address-certification round trip. That round trip
 * shows an export dialog and then an import dialog, and the report continues only if both flag
 * success through their close handlers. With the export box checked, export writes a file through
 * the common export helper instead of the report engine. Email temporarily clears that box, may
 * ask for message templates, and hands the loaded data to a delinquency communication process
 * whose batch result is handled on completion.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using NORDABEX.UMS.Interfaces;
using CrystalDecisions.Shared;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.Common;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using System.Xml;
using NORDABEX.UMS.Shared.Models.AMS;
using NORDABEX.UMS.Client.Common.Controllers;
using NORDABEX.UMS.Client.Common.Controllers.MessageTemplates;
using NORDABEX.UMS.Shared.Models.Notifications;
using NORDABEX.UMS.Client.Common.Common;
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    /// <summary>
    /// Report form for shutoff notices, built on the shared report base form; FormLoad must run
    /// before any report action because it creates the parameter tables that the Get* helpers fill.
    /// </summary>
    public class ShutoffNotice : NORDABEX.UMS.FWK.UI.NordabexReportBaseForm
    {
        #region local variables

        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpPenaltyInterestShutoff;
        private NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton rbtPosted;
        private NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton rbtUnPosted;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpPreferences;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkPrint;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkCertify;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpSortOrder;
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo cboSortOrder;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpTranDate;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl To;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel nordabexLabel1;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel nordabexLabel2;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl From;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel nordabexLabel3;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel nordabexLabel4;
        private System.ComponentModel.IContainer components;
        private System.Data.DataTable dtbSortOrder;
        private System.Data.DataTable dtbIsPosted;
        private System.Data.DataTable dtbStatement;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkExportShutOff;
        private CrystalDecisions.Shared.ParameterDiscreteValue objDiscerete;
        private SaveFileDialog saveDeliquencyDialog;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkWaivedFee;
        /// <summary>
        /// Set by objExpCass_Closed from the CASS export dialog; Export, Print and PreviewReport go
        /// on to the import step only when it is true.
        /// </summary>
        private bool blnAddressExported = false;
        /// <summary>
        /// Set by objImpCass_Closing from the CASS import dialog; when it is false after
        /// certification, the report action stops.
        /// </summary>
        private bool blnAddressImported = false;
        /// <summary>
        /// Filled from the export dialog as it closes and passed to the import dialog as its file
        /// path, so import reads the file export just wrote.
        /// </summary>
        private String strExportFilePath = "";
        private NORDABEX.UMS.Client.Utils.Enumerations.CASSApplicationType strApplicationType;
        private DataTable dtbProcessedRecords;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIncludeSuppressed;
        #endregion
        public NORDABEX.UMS.Client.Utils.Enumerations.CASSApplicationType ApplicationType
        {
            get
            {
                return strApplicationType;
            }
            set
            {
                strApplicationType = value;
            }
        }

        public DataTable ProcessedCassRecords
        {
            get
            {
                return dtbProcessedRecords;
            }
            set
            {
                dtbProcessedRecords = value;
            }
        }
        /// <summary>
        /// Templates chosen for an email run; null means the chooser was cancelled, and
        /// OnProcessStart empties the list after every start.
        /// </summary>
        List<MessageTemplateTypeSelection> messageTemplates = new List<MessageTemplateTypeSelection>();

        #region constructor

        public ShutoffNotice()
        {
            // Layout, control defaults and event wiring all come from InitializeComponent; data
            // loading happens later in PreLoadData and FormLoad.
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
        /// Layout of this form and its inherited groups is suspended while controls are configured
        /// and resumed at the end, so children are positioned once.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.To = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.nordabexLabel1 = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.nordabexLabel2 = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.grpPenaltyInterestShutoff = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.rbtPosted = new NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton(this.components);
            this.rbtUnPosted = new NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton(this.components);
            this.grpPreferences = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.chkWaivedFee = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkExportShutOff = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkCertify = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkPrint = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.grpSortOrder = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.cboSortOrder = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpTranDate = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.From = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.nordabexLabel3 = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.nordabexLabel4 = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.saveDeliquencyDialog = new System.Windows.Forms.SaveFileDialog();
            this.chkIncludeSuppressed = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.grpLimitDetails.SuspendLayout();
            this.grpSearchLocationCustomer.SuspendLayout();
            this.grpCodeFilters.SuspendLayout();
            this.grpSearchRoutes.SuspendLayout();
            this.grpSearchCycles.SuspendLayout();
            this.grpSearchCommunities.SuspendLayout();
            this.grpSearchBillGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.To.SuspendLayout();
            this.grpPenaltyInterestShutoff.SuspendLayout();
            this.grpPreferences.SuspendLayout();
            this.grpSortOrder.SuspendLayout();
            this.grpTranDate.SuspendLayout();
            this.From.SuspendLayout();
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
            this.rbgReportBar.NordabexEmailBtn.SetToolTip(this.rbgReportBar.NordabexEmailBtn, NORDABEX.UMS.Client.Utils.Globalization.GetMessage(NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName.BTN_SEND_NOTICE.ToString()));
            // 
            // pbrProcess
            // 
            this.pbrProcess.Location = new System.Drawing.Point(10, 427);
            this.pbrProcess.Size = new System.Drawing.Size(340, 23);
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnVisible = true;
            // 
            // To
            // 
            this.To.Controls.Add(this.nordabexLabel1);
            this.To.Controls.Add(this.nordabexLabel2);
            this.To.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.To.DatePickerValue = new System.DateTime(2004, 12, 23, 18, 13, 31, 904);
            this.To.LabelText = "To:";
            this.To.Location = new System.Drawing.Point(110, 20);
            this.To.Name = "To";
            this.To.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThanEqual;
            this.To.Size = new System.Drawing.Size(90, 36);
            this.To.TabIndex = 240;
            this.To.Tag = "ldpDateRangeTo";
            // 
            // nordabexLabel1
            // 
            this.nordabexLabel1.IsLabelFromResource = true;
            this.nordabexLabel1.Location = new System.Drawing.Point(0, 0);
            this.nordabexLabel1.Name = "nordabexLabel1";
            this.nordabexLabel1.Size = new System.Drawing.Size(23, 13);
            this.nordabexLabel1.TabIndex = 0;
            this.nordabexLabel1.Text = "To:";
            // 
            // nordabexLabel2
            // 
            this.nordabexLabel2.IsLabelFromResource = true;
            this.nordabexLabel2.Location = new System.Drawing.Point(50, 0);
            this.nordabexLabel2.Name = "nordabexLabel2";
            this.nordabexLabel2.Size = new System.Drawing.Size(0, 13);
            this.nordabexLabel2.TabIndex = 1;
            // 
            // grpPenaltyInterestShutoff
            // 
            this.grpPenaltyInterestShutoff.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpPenaltyInterestShutoff.Controls.Add(this.rbtPosted);
            this.grpPenaltyInterestShutoff.Controls.Add(this.rbtUnPosted);
            this.grpPenaltyInterestShutoff.Location = new System.Drawing.Point(368, 80);
            this.grpPenaltyInterestShutoff.Name = "grpPenaltyInterestShutoff";
            this.grpPenaltyInterestShutoff.Size = new System.Drawing.Size(298, 50);
            this.grpPenaltyInterestShutoff.TabIndex = 241;
            this.grpPenaltyInterestShutoff.TabStop = false;
            this.grpPenaltyInterestShutoff.Tag = "grpPenaltyInterestShutoff";
            this.grpPenaltyInterestShutoff.Text = "Shutoff to include";
            // 
            // rbtPosted
            // 
            this.rbtPosted.AutoSize = true;
            this.rbtPosted.Location = new System.Drawing.Point(115, 20);
            this.rbtPosted.Name = "rbtPosted";
            this.rbtPosted.Size = new System.Drawing.Size(58, 17);
            this.rbtPosted.TabIndex = 243;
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
            this.rbtUnPosted.Location = new System.Drawing.Point(10, 20);
            this.rbtUnPosted.Name = "rbtUnPosted";
            this.rbtUnPosted.Size = new System.Drawing.Size(74, 17);
            this.rbtUnPosted.TabIndex = 242;
            this.rbtUnPosted.TabStop = true;
            this.rbtUnPosted.Tag = "rbtUnPosted";
            this.rbtUnPosted.Text = "Un-posted";
            this.rbtUnPosted.UseVisualStyleBackColor = true;
            this.rbtUnPosted.ViewEnabled = false;
            // 
            // grpPreferences
            // 
            this.grpPreferences.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpPreferences.Controls.Add(this.chkWaivedFee);
            this.grpPreferences.Controls.Add(this.chkExportShutOff);
            this.grpPreferences.Controls.Add(this.chkCertify);
            this.grpPreferences.Controls.Add(this.chkPrint);
            this.grpPreferences.Controls.Add(this.chkIncludeSuppressed);
            this.grpPreferences.Location = new System.Drawing.Point(368, 136);
            this.grpPreferences.Name = "grpPreferences";
            this.grpPreferences.Size = new System.Drawing.Size(298, 97);
            this.grpPreferences.TabIndex = 250;
            this.grpPreferences.TabStop = false;
            this.grpPreferences.Tag = "grpPreferences";
            this.grpPreferences.Text = "Preferences";
            // 
            // chkWaivedFee
            // 
            this.chkWaivedFee.AutoSize = true;
            this.chkWaivedFee.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkWaivedFee.Location = new System.Drawing.Point(168, 45);
            this.chkWaivedFee.Name = "chkWaivedFee";
            this.chkWaivedFee.Size = new System.Drawing.Size(127, 18);
            this.chkWaivedFee.TabIndex = 272;
            this.chkWaivedFee.Tag = "chkWaivedFee";
            this.chkWaivedFee.Text = "Include waived fees";
            this.chkWaivedFee.UseVisualStyleBackColor = false;
            // 
            // chkExportShutOff
            // 
            this.chkExportShutOff.AutoSize = true;
            this.chkExportShutOff.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkExportShutOff.Location = new System.Drawing.Point(168, 20);
            this.chkExportShutOff.Name = "chkExportShutOff";
            this.chkExportShutOff.Size = new System.Drawing.Size(98, 18);
            this.chkExportShutOff.TabIndex = 271;
            this.chkExportShutOff.Text = "ExportShutOff";
            this.chkExportShutOff.UseVisualStyleBackColor = false;
            this.chkExportShutOff.CheckedChanged += new System.EventHandler(this.chkExportShutOff_CheckedChanged);
            // 
            // chkCertify
            // 
            this.chkCertify.AutoSize = true;
            this.chkCertify.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkCertify.Location = new System.Drawing.Point(10, 45);
            this.chkCertify.Name = "chkCertify";
            this.chkCertify.Size = new System.Drawing.Size(112, 18);
            this.chkCertify.TabIndex = 270;
            this.chkCertify.Tag = "chkCertifyAddresses";
            this.chkCertify.Text = "Certify addresses";
            this.chkCertify.UseVisualStyleBackColor = false;
            this.chkCertify.CheckedChanged += new System.EventHandler(this.chkCertify_CheckedChanged);
            // 
            // chkPrint
            // 
            this.chkPrint.AutoSize = true;
            this.chkPrint.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkPrint.Location = new System.Drawing.Point(10, 20);
            this.chkPrint.Name = "chkPrint";
            this.chkPrint.Size = new System.Drawing.Size(158, 18);
            this.chkPrint.TabIndex = 260;
            this.chkPrint.Tag = "chkPrintDuplicateForContacts";
            this.chkPrint.Text = "Print duplicate for contacts";
            this.chkPrint.UseVisualStyleBackColor = false;
            // 
            // chkIncludeSuppressed
            // 
            this.chkIncludeSuppressed.AutoSize = true;
            this.chkIncludeSuppressed.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIncludeSuppressed.Location = new System.Drawing.Point(10, 69);
            this.chkIncludeSuppressed.Name = "chkIncludeSuppressed";
            this.chkIncludeSuppressed.Size = new System.Drawing.Size(165, 18);
            this.chkIncludeSuppressed.TabIndex = 282;
            this.chkIncludeSuppressed.Tag = "chkIncludeSuppressed";
            this.chkIncludeSuppressed.Text = "Include Suppressed Notices";
            this.chkIncludeSuppressed.UseVisualStyleBackColor = false;
            // 
            // grpSortOrder
            // 
            this.grpSortOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpSortOrder.Controls.Add(this.cboSortOrder);
            this.grpSortOrder.Location = new System.Drawing.Point(368, 240);
            this.grpSortOrder.Name = "grpSortOrder";
            this.grpSortOrder.Size = new System.Drawing.Size(298, 51);
            this.grpSortOrder.TabIndex = 280;
            this.grpSortOrder.TabStop = false;
            this.grpSortOrder.Tag = "grpSortOrder";
            this.grpSortOrder.Text = "Sort order";
            // 
            // cboSortOrder
            // 
            this.cboSortOrder.AddBlankRow = false;
            this.cboSortOrder.DescriptionMember = "";
            this.cboSortOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSortOrder.IsMandatory = false;
            this.cboSortOrder.IsValid = true;
            this.cboSortOrder.Items.AddRange(new object[] {
            "Account #",
            "Customer Name",
            "Location #",
            "Reading Sequence",
            "Zip Code"});
            this.cboSortOrder.Location = new System.Drawing.Point(10, 20);
            this.cboSortOrder.MessageKey = null;
            this.cboSortOrder.Name = "cboSortOrder";
            this.cboSortOrder.ShowDescription = false;
            this.cboSortOrder.Size = new System.Drawing.Size(278, 21);
            this.cboSortOrder.TabIndex = 290;
            this.cboSortOrder.ViewEnabled = false;
            // 
            // grpTranDate
            // 
            this.grpTranDate.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpTranDate.Controls.Add(this.To);
            this.grpTranDate.Controls.Add(this.From);
            this.grpTranDate.Location = new System.Drawing.Point(368, 10);
            this.grpTranDate.Name = "grpTranDate";
            this.grpTranDate.Size = new System.Drawing.Size(298, 66);
            this.grpTranDate.TabIndex = 220;
            this.grpTranDate.TabStop = false;
            this.grpTranDate.Tag = "grpTransactionDates";
            this.grpTranDate.Text = "Transaction dates";
            // 
            // From
            // 
            this.From.CompareWith = this.To;
            this.From.Controls.Add(this.nordabexLabel3);
            this.From.Controls.Add(this.nordabexLabel4);
            this.From.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.From.DatePickerValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.From.LabelText = "From:";
            this.From.Location = new System.Drawing.Point(10, 20);
            this.From.Name = "From";
            this.From.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterThanEqual;
            this.From.Size = new System.Drawing.Size(90, 36);
            this.From.TabIndex = 230;
            this.From.Tag = "ldpDateRangeInitial";
            // 
            // nordabexLabel3
            // 
            this.nordabexLabel3.IsLabelFromResource = true;
            this.nordabexLabel3.Location = new System.Drawing.Point(0, 0);
            this.nordabexLabel3.Name = "nordabexLabel3";
            this.nordabexLabel3.Size = new System.Drawing.Size(33, 13);
            this.nordabexLabel3.TabIndex = 0;
            this.nordabexLabel3.Text = "From:";
            // 
            // nordabexLabel4
            // 
            this.nordabexLabel4.IsLabelFromResource = true;
            this.nordabexLabel4.Location = new System.Drawing.Point(50, 0);
            this.nordabexLabel4.Name = "nordabexLabel4";
            this.nordabexLabel4.Size = new System.Drawing.Size(0, 13);
            this.nordabexLabel4.TabIndex = 1;
            // 
            // saveDeliquencyDialog
            // 
            this.saveDeliquencyDialog.DefaultExt = "txt";
            // 
            // ShutoffNotice
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(676, 458);
            this.Controls.Add(this.grpTranDate);
            this.Controls.Add(this.grpSortOrder);
            this.Controls.Add(this.grpPreferences);
            this.Controls.Add(this.grpPenaltyInterestShutoff);
            this.Name = "ShutoffNotice";
            this.Tag = "ShutoffNotice";
            this.Text = "Shutoff Notice";
            this.Controls.SetChildIndex(this.btnClear, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.rbgReportBar, 0);
            this.Controls.SetChildIndex(this.grpPenaltyInterestShutoff, 0);
            this.Controls.SetChildIndex(this.grpPreferences, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.Controls.SetChildIndex(this.grpSortOrder, 0);
            this.Controls.SetChildIndex(this.grpTranDate, 0);
            this.grpLimitDetails.ResumeLayout(false);
            this.grpSearchLocationCustomer.ResumeLayout(false);
            this.grpCodeFilters.ResumeLayout(false);
            this.grpSearchRoutes.ResumeLayout(false);
            this.grpSearchCycles.ResumeLayout(false);
            this.grpSearchCommunities.ResumeLayout(false);
            this.grpSearchBillGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.To.ResumeLayout(false);
            this.To.PerformLayout();
            this.grpPenaltyInterestShutoff.ResumeLayout(false);
            this.grpPenaltyInterestShutoff.PerformLayout();
            this.grpPreferences.ResumeLayout(false);
            this.grpPreferences.PerformLayout();
            this.grpSortOrder.ResumeLayout(false);
            this.grpTranDate.ResumeLayout(false);
            this.From.ResumeLayout(false);
            this.From.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        #region member methods and functions

        /// <summary>
        /// A FacadeException only shows its message and still returns true; any other exception
        /// shows a message and returns false.
        /// </summary>
        public override bool PreLoadData()
        {
            bool result = true;

            try
            {
                // Prepopulate Limit by Details

                PreloadBaseLimitData(RemoteObjects.Invoke<ICommonUtils, DataSet>(objCommonUtils => objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID)));

                // Limit Details ends 

                // Prepopulate Sort options 
                DataSet dsSortOrder = RemoteObjects.Invoke<IReport, DataSet>(objReportUtils => objReportUtils.InterestNoticePrepopulate());
                // The sort combo is bound to the SortOrder table from the interest-notice
                // prepopulate call, which replaces the fixed items set at design time.
                cboSortOrder.DataSource = dsSortOrder.Tables["SortOrder"];
                // Column names are upper-cased, so the table must expose CONST_NAME and CONST_VAL
                // exactly.
                cboSortOrder.DisplayMember = "const_name".ToUpper();
                cboSortOrder.ValueMember = "const_val".ToUpper();
                // Prepopulate Sort options ends
                
            }
            catch(NORDABEX.UMS.ExceptionManager.FacadeException objFac)
            {
                MessageBox.Show(this, objFac.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception e)
            {
                MessageBox.Show(this, CustomMessage.Get(e), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Creates the three single-row parameter tables; their table names become element names
        /// when the DataSet holding them is written with GetXml.
        /// </summary>
        private void CreateTables()
        {
            dtbStatement = new DataTable("tns");
            dtbStatement.Columns.Add("TranDateFrom", typeof(DateTime));
            dtbStatement.Columns.Add("TranDateThrough", typeof(DateTime));
            dtbSortOrder = new DataTable("SortBy");
            dtbSortOrder.Columns.Add("OrderBy", typeof(string));
            dtbSortOrder.Columns.Add("OrderByDisplay", typeof(string));
            dtbIsPosted = new DataTable("tblTran");
            dtbIsPosted.Columns.Add("IsPosted", typeof(int));
        }

        /// <summary>
        /// Clear keeps the table at one row, so repeated runs replace the date range rather than
        /// adding to it.
        /// </summary>
        private void GetDates()
        {
            dtbStatement.Clear();
            System.Data.DataRow dr = dtbStatement.NewRow();
            dr["TranDateFrom"] = From.DatePickerValue;
            dr["TranDateThrough"] = To.DatePickerValue;
            dtbStatement.Rows.Add(dr);
        }

        /// <summary>
        /// Stores both the selected value and the visible text, so later steps can use the sort key
        /// and show its label.
        /// </summary>
        private void GetOrderBy()
        {
            dtbSortOrder.Clear();
            System.Data.DataRow dr = dtbSortOrder.NewRow();
            dr["OrderBy"] = cboSortOrder.SelectedValue;
            dr["OrderByDisplay"] = cboSortOrder.Text;
            dtbSortOrder.Rows.Add(dr);
        }

        /// <summary>
        /// Encodes the radio pair as an int: Un-posted checked gives 0, Posted gives 1.
        /// </summary>
        private void GetIsPosted()
        {
            dtbIsPosted.Clear();
            System.Data.DataRow dr = dtbIsPosted.NewRow();
            dr["IsPosted"] = rbtUnPosted.Checked ? 0 : 1;
            dtbIsPosted.Rows.Add(dr);
        }

        /// <summary>
        /// With Certify checked, certification runs first, and the export goes ahead only if both
        /// the export and the import dialogs report success; the export box then picks between the
        /// file export and the report engine export.
        /// </summary>
        protected override void Export()
        {
            if (chkCertify.Checked)
            {
                CertifyAddress();
                if (blnAddressExported)
                {
                    ImportCertifiedAddress();
                    if (!blnAddressImported)
                        return;
                }
                else
                    return;
            }
            if (chkExportShutOff.Checked)
            {
                ExportFileWithoutCrystal();
            }
            else
            { 
            base.Export();
            }
           
        }

        /// <summary>
        /// Same certification gate as Export, but always prints through the base report path.
        /// </summary>
        protected override void Print()
        {
            if (chkCertify.Checked)
            {
                CertifyAddress();
                if (blnAddressExported)
                {
                    ImportCertifiedAddress();
                    if (!blnAddressImported)
                        return;
                }
                else
                    return;
            }
            base.Print();
        }

        /// <summary>
        /// Same certification gate as Export before the base preview runs.
        /// </summary>
        protected override void PreviewReport()
        {
            if (chkCertify.Checked)
            {
                CertifyAddress();
                if (blnAddressExported)
                {
                    ImportCertifiedAddress();
                    if (!blnAddressImported)
                        return;
                }
                else
                    return;
            }
            base.PreviewReport();
        }

        /// <summary>
        /// IsEmailReport is read by PrepareReport to ask for message templates and to mark the data
        /// as sendable, so it is true only while base.Email runs.
        /// </summary>
        protected override void Email()
        {
            IsEmailReport = true;

            //////disable exporting shut off
            var previousExportStatus = chkExportShutOff.Checked;
            // Unchecking raises chkExportShutOff_CheckedChanged, which clears the external-process
            // settings, and PrepareReport then uses the form's own report ID instead of the export
            // report.
            if (previousExportStatus)
            {
                chkExportShutOff.Checked = false;
            }
            //////

            base.Email();

            //////reset to previous
            chkExportShutOff.Checked = previousExportStatus;
            //////

            IsEmailReport = false;
        }

        /// <summary>
        /// Returning false stops the base flow; that happens only when an email run's template
        /// chooser was cancelled.
        /// </summary>
        protected override bool PrepareReport()
        {
            UserID = NORDABEXInit.UserIDNo;
            SessionId = NORDABEXInit.SessionID;

            //////prepare message templates (if any)
            if (IsEmailReport)
            {
                GetMessageTemplates();

                //////return on cancel of resend
                if (messageTemplates == null)
                {
                    // The null from a cancelled chooser is replaced by an empty list, so the next
                    // run and OnProcessStart's Any() call see a usable list.
                    messageTemplates = new List<MessageTemplateTypeSelection>();
                    return false;
                }
            }
            //////

            bool isSendable = IsEmailReport;
            DataSet dtsBaseSource = SetBaseSource();
            // Checked export box selects the DelinquencyExportShutoff report; otherwise the base
            // ReportID string is parsed, so it must hold an integer.
            int intReportID = chkExportShutOff.Checked ? (int)NORDABEX.UMS.Shared.Models.Reports.ReportTypeEnum.DelinquencyExportShutoff : int.Parse(base.ReportID);
            PrepareReportDocumentName(r => r.GetReportDocumentName(intReportID, NORDABEX.UMS.Client.Common.NORDABEXInit.CompanyID, 0));
            // Both dates, the preference boxes and the suppression setting travel as separate
            // arguments beside the limit XML; the last argument is true only for email runs.
            PrepareReportData(r =>
                r.GetReportDataForNotices3(
                    intReportID,
                    NORDABEX.UMS.Client.Common.NORDABEXInit.CompanyID,
                    dtsBaseSource.GetXml(),
                    To.DatePickerValue,
                    chkPrint.Checked,
                    NORDABEX.UMS.Client.Common.Utilities.ReportQueryID,
                    chkWaivedFee.Checked,
                    From.DatePickerValue,
                    chkIncludeSuppressed.Checked,
                    NORDABEXInit.WillAllowBillSuppression,
                    isSendable)); //// Extra Parameter that will determine mark if the report would only be valid for print or be sendable
            return true;
        }

        /// <summary>
        /// Fills the sort, posting and date tables, then adds the sort and posting tables to the
        /// limit options and registers that set as the report's data source; the date table is not
        /// added, and dates travel as separate arguments instead.
        /// </summary>
        private DataSet SetBaseSource()
        {
            GetOrderBy();
            GetIsPosted();
            GetDates();

            DataSet inputs = GetLimitOptions(true);
            inputs.Tables.Add(dtbIsPosted);
            inputs.Tables.Add(dtbSortOrder);

            SetDataSource(inputs);
            return inputs;
        }

        /// <summary>
        /// Sets Report to the document matching the export box and fetches data with the sendable
        /// flag false; CertifyAddress uses this to get the accounts that need addresses certified.
        /// </summary>
        private DataSet GetReportData()
        {
            DataSet dtsBaseSource = SetBaseSource();

            if (!chkExportShutOff.Checked)
            {
                Report = NORDABEX.UMS.Client.Common.Utilities.GetReportDocument(int.Parse(base.ReportID), NORDABEX.UMS.Client.Common.NORDABEXInit.CompanyID, 0);
                return NORDABEX.UMS.Client.Utils.RemoteObjects.Invoke<IReport, DataSet>(objReport => objReport.GetReportDataForNotices3(int.Parse(base.ReportID), NORDABEX.UMS.Client.Common.NORDABEXInit.CompanyID, dtsBaseSource.GetXml(), To.DatePickerValue, chkPrint.Checked, NORDABEX.UMS.Client.Common.Utilities.ReportQueryID, chkWaivedFee.Checked, From.DatePickerValue, chkIncludeSuppressed.Checked, NORDABEX.UMS.Client.Common.NORDABEXInit.WillAllowBillSuppression, false));
            }
            else
            {
                Report = NORDABEX.UMS.Client.Common.Utilities.GetReportDocument((int)NORDABEX.UMS.Shared.Models.Reports.ReportTypeEnum.DelinquencyExportShutoff, NORDABEX.UMS.Client.Common.NORDABEXInit.CompanyID, 0);
                return NORDABEX.UMS.Client.Utils.RemoteObjects.Invoke<IReport, DataSet>(objReport => objReport.GetReportDataForNotices3((int)NORDABEX.UMS.Shared.Models.Reports.ReportTypeEnum.DelinquencyExportShutoff, NORDABEX.UMS.Client.Common.NORDABEXInit.CompanyID, dtsBaseSource.GetXml(), To.DatePickerValue, chkPrint.Checked, NORDABEX.UMS.Client.Common.Utilities.ReportQueryID, chkWaivedFee.Checked, From.DatePickerValue, chkIncludeSuppressed.Checked, NORDABEXInit.WillAllowBillSuppression, false));
            }
        }

        /// <summary>
        /// Each lookup can return null when the report has no such parameter, and that parameter is
        /// then skipped; one variable is reused for all three lookups.
        /// </summary>
        protected override void SetParams()
        {
            ParameterField prmFromDate = Report.ParameterFields.Find("prmFromDate", null);
            if (prmFromDate != null)
            {
                prmFromDate.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new CrystalDecisions.Shared.ParameterDiscreteValue();
                objDiscerete.Value = From.DatePickerValue;
                prmFromDate.CurrentValues.Add(objDiscerete);
            }
            prmFromDate = null;
            prmFromDate = Report.ParameterFields.Find("prmToDate", null);
            if (prmFromDate != null)
            {
                prmFromDate.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new CrystalDecisions.Shared.ParameterDiscreteValue();
                objDiscerete.Value = To.DatePickerValue;
                prmFromDate.CurrentValues.Add(objDiscerete);
            }
            prmFromDate = null;
            prmFromDate = Report.ParameterFields.Find("prmDelinquencyType", null);
            if (prmFromDate != null)
            {
                prmFromDate.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new CrystalDecisions.Shared.ParameterDiscreteValue();
                // Fixed delinquency type, the same value GetReportParameters sends.
                objDiscerete.Value = 4;
                prmFromDate.CurrentValues.Add(objDiscerete);
            }
        }

        /// <summary>
        /// Both dates start at today, replacing the designer defaults; the suppressed-notices box
        /// starts unchecked and is enabled only when bill suppression is allowed.
        /// </summary>
        public override void FormLoad()
        {
            From.DatePickerValue = DateTime.Today;
            To.DatePickerValue = DateTime.Today;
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
            CreateTables();
        }
        /// <summary>
        /// Shows the template chooser only when the AMS service says to ask each time; otherwise
        /// messageTemplates keeps its current contents.
        /// </summary>
        private void GetMessageTemplates()
        {
            bool shouldAskAlways = RemoteObjects.Invoke<SDK.Common.ExternalInterfaces.AMS.IAMSService, bool>(ams => ams.CheckAskEachTimeByActivity(2, NORDABEXInit.CompanyID));

            if (shouldAskAlways)
            {
                // The null-conditional turns a cancelled chooser into a null list, which
                // PrepareReport treats as a cancel.
                messageTemplates = MessageTemplateSelectionController.Show(this, 0, base.CompanyID, CommunicationActivity.DisconnectionNotice)?.ToList();
            }
        }

        #endregion

        private void chkCertify_CheckedChanged(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Checking the box routes processing through the export button as an external process
        /// call; unchecking clears those settings, which Email relies on when it toggles the box.
        /// </summary>
        private void chkExportShutOff_CheckedChanged(object sender, System.EventArgs e)
        {
            if (chkExportShutOff.Checked)
            {
                ExternalCall = true;
                ProcessButton = rbgReportBar.NordabexExportBtn;
                WillProcess = true;
            }
            else if (!chkExportShutOff.Checked)
            {
                ExternalCall = false;
                ProcessButton = null;
                WillProcess = false;
            }
        }

        /// <summary>
        /// Process record count from the remote process service; an error shows a message and
        /// returns 0.
        /// </summary>
        protected override Int32 GetTotalRecords(Int32 processID)
        {
            try
            {
                return NORDABEX.UMS.Client.Utils.RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.IProcess, int>(objProcess => objProcess.TotalRecords(0, processID));
            }
            catch (Exception e)
            {
                MessageBox.Show(this, CustomMessage.Get(e), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return 0;
        }

        /// <summary>
        /// Remote process status; either exception type shows a message and the method returns 0.
        /// </summary>
        protected override Int32 QueryStatus(Int32 processID)
        {
            try
            {
                return NORDABEX.UMS.Client.Utils.RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.IProcess, int>(objProcess => objProcess.QueryStatus(0, processID));
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException objFacade)
            {
                MessageBox.Show(this, objFacade.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception e)
            {
                MessageBox.Show(this, CustomMessage.Get(e), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return 0;
        }

        /// <summary>
        /// Builds a fresh one-row date table named tblTranMaster; AcceptChanges leaves the row
        /// Unchanged rather than Added.
        /// </summary>
        private System.Data.DataTable GetTranDates()
        {
            System.Data.DataTable dtbStatement = new System.Data.DataTable("tblTranMaster");
            dtbStatement.Columns.Add("TranDateFrom", typeof(System.DateTime));
            dtbStatement.Columns.Add("TranDateThrough", typeof(System.DateTime));

            System.Data.DataRow dr = dtbStatement.NewRow();
            dr["TranDateFrom"] = From.DatePickerValue;
            dr["TranDateThrough"] = To.DatePickerValue;
            dtbStatement.Rows.Add(dr);

            dtbStatement.AcceptChanges();

            return dtbStatement;
        }
        /// <summary>
        /// Builds a list of distinct account and location pairs from the report data and opens the
        /// CASS export dialog with them; ShowDialog blocks, so the close handlers have set the
        /// flags before this returns.
        /// </summary>
        private void CertifyAddress()
        {
            NORDABEX.UMS.Client.Common.Utilities.GetReportDocument(56, NORDABEX.UMS.Client.Common.NORDABEXInit.CompanyID, 0);
            DataSet dsReportTable = new DataSet();
            dsReportTable = GetReportData();

            DataTable dtbAccount = new DataTable();
            // With no result tables the account table stays empty, which leads to the no-address
            // warning below.
            if (dsReportTable.Tables.Count > 0)
            {
                if (!dtbAccount.Columns.Contains("AccountNo"))
                    dtbAccount.Columns.Add("AccountNo");
                if (!dtbAccount.Columns.Contains("ExportContact"))
                    dtbAccount.Columns.Add("ExportContact");
                if (!dtbAccount.Columns.Contains("LocationNo"))
                    dtbAccount.Columns.Add("LocationNo");

                // The first row holds only the export-contact flag as 0 or 1, with no account,
                // which is why the check below needs more than one row.
                var drNew = dtbAccount.NewRow();
                drNew["ExportContact"] = Convert.ToInt32(chkPrint.Checked);
                dtbAccount.Rows.Add(drNew);
                dtbAccount.AcceptChanges();

                for (int intCtr = 0; intCtr < dsReportTable.Tables[0].Rows.Count; intCtr++)
                {
                    // Single quotes are doubled for the Select filter, so a value O'Neil becomes
                    // 'O''Neil'; rows whose account and location pair is already present are
                    // skipped.
                    if (dtbAccount.Select("AccountNo = '" + dsReportTable.Tables[0].Rows[intCtr]["AccountNo"].ToString().Replace("'", "''") + "'" + " AND LocationNo = '" + dsReportTable.Tables[0].Rows[intCtr]["LocationNo"].ToString().Replace("'", "''") + "'").Length == 0)
                    {
                        System.Data.DataRow dr = dtbAccount.NewRow();
                        dr["AccountNo"] = dsReportTable.Tables[0].Rows[intCtr]["AccountNo"];
                        dr["LocationNo"] = dsReportTable.Tables[0].Rows[intCtr]["LocationNo"];
                        dtbAccount.Rows.Add(dr);
                        dtbAccount.AcceptChanges();
                    }
                }
            }

            // Greater than one means at least one account beyond the flag row; for example three
            // report rows with two sharing an account and location give 1 + 2 = 3 rows.
            if (dtbAccount.Rows.Count > 1)
            {
                ExternalInterfaces.ExportCASSData frmExpCass = new ExternalInterfaces.ExportCASSData { Customers = dtbAccount };
                frmExpCass.Closing += objExpCass_Closing;
                frmExpCass.Closed += objExpCass_Closed;
                // Tags the export with the disconnection notice activity for communication
                // preferences.
                frmExpCass.commPref = NORDABEX.UMS.Shared.Models.Notifications.CommunicationActivity.DisconnectionNotice;
                frmExpCass.ShowDialog(this);
            }
            else
            {
                blnAddressExported = false;
                MessageBox.Show(this, NORDABEX.UMS.FWK.UI.ResourceHolder.GetMessage(ClientExceptionName.EXPCASS_NO_ADDRESS_TO_EXPORT), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Runs before Closed; it removes itself and copies the chosen file path and application
        /// type that ImportCertifiedAddress later passes to the import dialog.
        /// </summary>
        private void objExpCass_Closing(object sender, CancelEventArgs e)
        {
            try
            {
                ((Form)sender).Closing -= objExpCass_Closing;
                strExportFilePath = ((NORDABEX.UMS.Client.Forms.ExternalInterfaces.ExportCASSData)sender).FilePath;
                ApplicationType = ((NORDABEX.UMS.Client.Forms.ExternalInterfaces.ExportCASSData)sender).ApplicationType;

            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Imports the file the export dialog produced, using the application type and processed
        /// records captured from that dialog; the imported flag is set in objImpCass_Closing.
        /// </summary>
        private void ImportCertifiedAddress()
        {
            NORDABEX.UMS.Client.Forms.ExternalInterfaces.ImportCASSData frmExpCass = new NORDABEX.UMS.Client.Forms.ExternalInterfaces.ImportCASSData { ImportFilePath = strExportFilePath, ApplicationType = ApplicationType, ProcessedCassRecords = ProcessedCassRecords };
            frmExpCass.Closing += objImpCass_Closing;
            frmExpCass.ShowDialog(this);
        }

        /// <summary>
        /// Removes itself, then records whether the import dialog reports that data was imported.
        /// </summary>
        private void objImpCass_Closing(object sender, CancelEventArgs e)
        {
            try
            {
                ((Form)sender).Closing -= objImpCass_Closing;
                blnAddressImported = ((NORDABEX.UMS.Client.Forms.ExternalInterfaces.ImportCASSData)sender).DataImported;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Removes itself and records the export result and the processed CASS records that the
        /// import step reuses.
        /// </summary>
        private void objExpCass_Closed(object sender, System.EventArgs e)
        {
            ((Form)sender).Closed -= this.objExpCass_Closed;
            blnAddressExported = ((NORDABEX.UMS.Client.Forms.ExternalInterfaces.ExportCASSData)sender).DataExported;
            ProcessedCassRecords = ((NORDABEX.UMS.Client.Forms.ExternalInterfaces.ExportCASSData)sender).ProcessedCassRecords;
        }

        /// <summary>
        /// Applies the same suppression rules as FormLoad without resetting dates or recreating
        /// tables.
        /// </summary>
        public override void ReloadForms()
        {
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
        }

        /// <summary>
        /// Export path used when the export box is checked; the file is produced by the common
        /// export helper from filter XML and stored-procedure style parameters, and any error is
        /// shown in a message box.
        /// </summary>
        private void ExportFileWithoutCrystal()
        {
            try
            {

                var filterAndSortXml = GetFilterAndSortXML();
                var parameters = GetExtraParameters();
                CommonUtils.Export(this, NORDABEX.UMS.Shared.Models.ExportContext.Shutoff, filterAndSortXml, parameters);

            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Unlike SetBaseSource, it adds sort before posting, leaves out dates and does not set the
        /// data source; dates go through GetExtraParameters or AddLimitOptionsXML instead.
        /// </summary>
        private string GetFilterAndSortXML()
        {
            var inputs = base.GetLimitOptions(true);
            GetOrderBy();
            GetIsPosted();
            inputs.Tables.Add(dtbSortOrder);
            inputs.Tables.Add(dtbIsPosted);
            return inputs.GetXml();
        }

        /// <summary>
        /// To is sent as the due-before bound and From as the due-after bound.
        /// </summary>
        private Dictionary<string, object> GetExtraParameters()
        {
            return new Dictionary<string, object>
            {
               {"@i_ChargeDueBefore",To.DatePickerValue},
               {"@i_PrintDuplicate",chkPrint.Checked},
               {"@i_WaivedFee",chkWaivedFee.Checked},
               {"@i_ChargeDueAfter",From.DatePickerValue},
               {"@i_IncludeSuppressed",chkIncludeSuppressed.Checked}
            };
        }

        /// <summary>
        /// The string form of the values SetParams writes; ToShortDateString follows the current
        /// culture.
        /// </summary>
        protected override Dictionary<string, string> GetReportParameters()
        {
            return new Dictionary<string, string>
            {
                {"prmFromDate",From.DatePickerValue.ToShortDateString()},
                {"prmToDate",To.DatePickerValue.ToShortDateString()},
                {"prmDelinquencyType",4.ToString()}
            };
        }

        /// <summary>
        /// Adds the disconnect date to the loaded data, then starts a delinquency communication
        /// process for email or falls back to the base start; an error is displayed and also falls
        /// back to the base.
        /// </summary>
        protected override Guid OnProcessStart()
        {
            try
            {
                int intCtr = 0;
                foreach (DataRow dr in ReportData.Tables[0].Rows)
                {
                    // The column is added once when missing, and every existing row is stamped
                    // with today's date through the column's default value.
                    if (!ReportData.Tables[0].Columns.Contains("DisconnectDate"))
                    {
                        // The column is added only on the first pass, so with zero rows the loop
                        // never runs and no column is added.
                        ReportData.Tables[0].Columns.Add(new DataColumn("DisconnectDate", typeof(DateTime)) { DefaultValue = DateTime.Today });
                        ReportData.Tables[0].Rows[intCtr]["DisconnectDate"] = DateTime.Today;
                    }
                    intCtr++;
                }

                if (enmReportAction == ReportAction.Email)
                {
                    var filterAndSortXml = GetFilterAndSortXML();
                    // The filter XML gets the dates and preference flags appended so the
                    // communication process has the full selection.
                    var xmlDoc = AddLimitOptionsXML(filterAndSortXml);
                    return ReportCommsHelper.StartDelinquencyCommunicationProcess(ReportListID, ReportData, messageTemplates, xmlDoc.OuterXml, chkPrint.Checked);
                }
                return base.OnProcessStart();
            }
            catch (Exception ex)
            {
                DisplayError(ex);
                return base.OnProcessStart();
            }
            finally
            {
                // Templates are cleared after every start, success or failure, so a later email
                // run begins without the previous selection.
                if (messageTemplates.Any())
                    messageTemplates.RemoveAll(mt => true);
            }
        }
        /// <summary>
        /// Communication batch results are handled by the helper first; the base completion then
        /// runs with HandleProcessComplete switched off, and the previous value is restored
        /// afterwards.
        /// </summary>
        protected override void OnProcessCompleted(ProcessStatus status)
        {
            if (status != null && status.Result is CommunicationBatchResult)
            {
                var batchCommResult = status.Result as CommunicationBatchResult;

                BatchCommunicationHelper.HandleCommunicationBatchResult(this, batchCommResult);

                var handleProcessComplete = HandleProcessComplete;
                HandleProcessComplete = false;

                base.OnProcessCompleted(status);

                HandleProcessComplete = handleProcessComplete;
            }
            else
            {
                base.OnProcessCompleted(status);
            }
        }

        /// <summary>
        /// Parses the filter XML and appends FromDate, ToDate and three True/False flags as
        /// children of its root; the date text follows the current culture's DateTime.ToString
        /// format.
        /// </summary>
        private XmlDocument AddLimitOptionsXML(string strXml)
        {
            XmlDocument doc = new XmlDocument();
            XmlNode xnNode;

            doc.LoadXml(strXml);

            xnNode = doc.CreateElement("FromDate");
            xnNode.InnerXml = From.DatePickerValue.ToString();
            doc.DocumentElement.AppendChild(xnNode);

            xnNode = doc.CreateElement("ToDate");
            xnNode.InnerXml = To.DatePickerValue.ToString();
            doc.DocumentElement.AppendChild(xnNode);

            xnNode = doc.CreateElement("IncludeSuppressed");
            xnNode.InnerXml = chkIncludeSuppressed.Checked.ToString();
            doc.DocumentElement.AppendChild(xnNode);

            xnNode = doc.CreateElement("WaivedFee");
            xnNode.InnerXml = chkWaivedFee.Checked.ToString();
            doc.DocumentElement.AppendChild(xnNode);

            xnNode = doc.CreateElement("PrintDuplicateForContacts");
            xnNode.InnerXml = chkPrint.Checked.ToString();
            doc.DocumentElement.AppendChild(xnNode);

            return doc;
        }
    }
}
