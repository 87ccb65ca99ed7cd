/*
 * Collects the filters for a lien notice: a transaction date range, posted or un-posted penalty,
 * sort order and preference boxes. It passes them to the report base form for print, preview,
 * export or email. FormLoad builds three small DataTables. Before each run SetBaseSource refills
 * them from the controls and joins them with the base limit options, and the DataSet's XML goes to
 * the remote report service. With Certify addresses ticked, print, preview and export first run an
 * export dialog and then an import dialog, and go on only if both close handlers report success.
 * Email runs gather message templates and start a communication process instead of the default
 * one.
 */
using CrystalDecisions.Shared;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Client.Forms.ExternalInterfaces;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Shared.Models.Notifications;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using NORDABEX.UMS.Client.Common.Controllers.MessageTemplates;
using NORDABEX.UMS.Interfaces;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    /// <summary>
    /// Summary description for LienNotice.
    /// </summary>    
    public class LienNotice : NORDABEX.UMS.FWK.UI.NordabexReportBaseForm
    {
        #region Private Controls Declarations  
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpPreferences;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkPrintDuplicateForContacts;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkCertifyAddresses;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpSortOrder;
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo cboSortOrder;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpTransactionDates;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpDateRangeTo;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel nordabexLabel1;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel nordabexLabel2;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpDateRangeFrom;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel nordabexLabel3;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel nordabexLabel4;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Each of these three tables is created once in CreateTables and holds a single row that
        /// is rebuilt on every run; the same instances are added to the DataSets built by
        /// SetBaseSource and GetFilterAndSortXML.
        /// </summary>
        private DataTable dtbSortOrder;
        private DataTable dtbIsPosted;
        private DataTable dtbStatement;
        /// <summary>
        /// Scratch value reused by SetParams for each report parameter it sets.
        /// </summary>
        private ParameterDiscreteValue objDiscerete;
        /// <summary>
        /// Set from the export dialog's DataExported in objExpCass_Closed, or to false by
        /// CertifyAddress when no account was found; Export, Print and PreviewReport read it right
        /// after CertifyAddress returns.
        /// </summary>
        bool blnAddressExported;
        /// <summary>
        /// Set from the import dialog's DataImported when it closes; read after
        /// ImportCertifiedAddress returns.
        /// </summary>
        bool blnAddressImported;
        private Enumerations.CASSApplicationType strApplicationType;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkExport;
        private DataTable dtbProcessedRecords;
        /// <summary>
        /// Path taken from the export dialog when it closes and handed to the import dialog as the
        /// file to read.
        /// </summary>
        private string strExportFilePath = "";
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpPenaltyInterestShutoff;
        private NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton rbtPosted;
        private NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton rbtUnPosted;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIncludeSuppressed;
        /// <summary>
        /// Templates picked for an email run; filled by GetMessageTemplates and emptied in
        /// OnProcessStart's finally block after each run.
        /// </summary>
        private List<Shared.Models.AMS.MessageTemplateTypeSelection> messageTemplates = new List<Shared.Models.AMS.MessageTemplateTypeSelection>();
        #endregion Private Controls Declarations  

        #region Public Properties
        /// <summary>
        /// Copied from the export dialog on close and passed on to the import dialog.
        /// </summary>
        public Enumerations.CASSApplicationType ApplicationType
        {
            get { return strApplicationType; }
            set { strApplicationType = value; }
        }

        /// <summary>
        /// Filled from the export dialog in objExpCass_Closed and handed to the import dialog.
        /// </summary>
        public DataTable ProcessedCassRecords
        {
            get { return dtbProcessedRecords; }
            set { dtbProcessedRecords = value; }
        }
        #endregion Public Properties



        public LienNotice()
        {
            InitializeComponent();
        }


        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Web Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ldpDateRangeTo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.nordabexLabel1 = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.nordabexLabel2 = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.grpPreferences = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.chkExport = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkCertifyAddresses = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkPrintDuplicateForContacts = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkIncludeSuppressed = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.grpSortOrder = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.cboSortOrder = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpTransactionDates = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ldpDateRangeFrom = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.nordabexLabel3 = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.nordabexLabel4 = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.grpPenaltyInterestShutoff = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.rbtPosted = new NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton(this.components);
            this.rbtUnPosted = new NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton(this.components);
            this.grpLimitDetails.SuspendLayout();
            this.grpSearchLocationCustomer.SuspendLayout();
            this.grpCodeFilters.SuspendLayout();
            this.grpSearchRoutes.SuspendLayout();
            this.grpSearchCycles.SuspendLayout();
            this.grpSearchCommunities.SuspendLayout();
            this.grpSearchBillGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.ldpDateRangeTo.SuspendLayout();
            this.grpPreferences.SuspendLayout();
            this.grpSortOrder.SuspendLayout();
            this.grpTransactionDates.SuspendLayout();
            this.ldpDateRangeFrom.SuspendLayout();
            this.grpPenaltyInterestShutoff.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbgReportBar
            // 
            this.rbgReportBar.CloseBtnVisible = true;
            this.rbgReportBar.EmailBtnVisible = true;
            this.rbgReportBar.ExportBtnVisible = true;
            this.rbgReportBar.PreviewBtnVisible = true;
            this.rbgReportBar.PrintBtnVisible = true;
            this.rbgReportBar.EmailBtnText = "Send";
            this.rbgReportBar.NordabexEmailBtn.SetToolTip(this.rbgReportBar.NordabexEmailBtn, NORDABEX.UMS.Client.Utils.Globalization.GetMessage(NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName.ADDONBASECUSICONTROL_EMAIL_TOOLTIP_MESSAGE.ToString()));
            // 
            // pbrProcess
            // 
            this.pbrProcess.Size = new System.Drawing.Size(340, 23);
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnVisible = true;
            // 
            // ldpDateRangeTo
            // 
            this.ldpDateRangeTo.Controls.Add(this.nordabexLabel1);
            this.ldpDateRangeTo.Controls.Add(this.nordabexLabel2);
            this.ldpDateRangeTo.DatePickerCustomFormat = "M/d/yyyy";
            this.ldpDateRangeTo.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpDateRangeTo.LabelText = "To:";
            this.ldpDateRangeTo.Location = new System.Drawing.Point(110, 20);
            this.ldpDateRangeTo.Name = "ldpDateRangeTo";
            this.ldpDateRangeTo.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThanEqualTo;
            this.ldpDateRangeTo.Size = new System.Drawing.Size(90, 36);
            this.ldpDateRangeTo.TabIndex = 240;
            this.ldpDateRangeTo.Tag = "ldpDateRangeTo";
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
            // grpPreferences
            // 
            this.grpPreferences.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpPreferences.Controls.Add(this.chkExport);
            this.grpPreferences.Controls.Add(this.chkCertifyAddresses);
            this.grpPreferences.Controls.Add(this.chkPrintDuplicateForContacts);
            this.grpPreferences.Controls.Add(this.chkIncludeSuppressed);
            this.grpPreferences.Location = new System.Drawing.Point(368, 136);
            this.grpPreferences.Name = "grpPreferences";
            this.grpPreferences.Size = new System.Drawing.Size(298, 70);
            this.grpPreferences.TabIndex = 250;
            this.grpPreferences.TabStop = false;
            this.grpPreferences.Tag = "grpPreferences";
            this.grpPreferences.Text = "Preferences";
            // 
            // chkExport
            // 
            this.chkExport.AutoSize = true;
            this.chkExport.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkExport.Location = new System.Drawing.Point(174, 20);
            this.chkExport.Name = "chkExport";
            this.chkExport.Size = new System.Drawing.Size(62, 18);
            this.chkExport.TabIndex = 262;
            this.chkExport.Text = "Export";
            this.chkExport.UseVisualStyleBackColor = false;
            // 
            // chkCertifyAddresses
            // 
            this.chkCertifyAddresses.AutoSize = true;
            this.chkCertifyAddresses.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkCertifyAddresses.Location = new System.Drawing.Point(174, 44);
            this.chkCertifyAddresses.Name = "chkCertifyAddresses";
            this.chkCertifyAddresses.Size = new System.Drawing.Size(112, 18);
            this.chkCertifyAddresses.TabIndex = 263;
            this.chkCertifyAddresses.Tag = "chkCertifyAddresses";
            this.chkCertifyAddresses.Text = "Certify addresses";
            this.chkCertifyAddresses.UseVisualStyleBackColor = false;
            this.chkCertifyAddresses.CheckedChanged += new System.EventHandler(this.nordabexCheckBox3_CheckedChanged);
            // 
            // chkPrintDuplicateForContacts
            // 
            this.chkPrintDuplicateForContacts.AutoSize = true;
            this.chkPrintDuplicateForContacts.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkPrintDuplicateForContacts.Location = new System.Drawing.Point(10, 20);
            this.chkPrintDuplicateForContacts.Name = "chkPrintDuplicateForContacts";
            this.chkPrintDuplicateForContacts.Size = new System.Drawing.Size(158, 18);
            this.chkPrintDuplicateForContacts.TabIndex = 260;
            this.chkPrintDuplicateForContacts.Tag = "chkPrintDuplicateForContacts";
            this.chkPrintDuplicateForContacts.Text = "Print duplicate for contacts";
            this.chkPrintDuplicateForContacts.UseVisualStyleBackColor = false;
            // 
            // chkIncludeSuppressed
            // 
            this.chkIncludeSuppressed.AutoSize = true;
            this.chkIncludeSuppressed.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIncludeSuppressed.Location = new System.Drawing.Point(10, 44);
            this.chkIncludeSuppressed.Name = "chkIncludeSuppressed";
            this.chkIncludeSuppressed.Size = new System.Drawing.Size(165, 18);
            this.chkIncludeSuppressed.TabIndex = 261;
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
            this.cboSortOrder.Location = new System.Drawing.Point(10, 20);
            this.cboSortOrder.MessageKey = null;
            this.cboSortOrder.Name = "cboSortOrder";
            this.cboSortOrder.ShowDescription = false;
            this.cboSortOrder.Size = new System.Drawing.Size(278, 21);
            this.cboSortOrder.TabIndex = 290;
            this.cboSortOrder.ViewEnabled = false;
            // 
            // grpTransactionDates
            // 
            this.grpTransactionDates.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpTransactionDates.Controls.Add(this.ldpDateRangeTo);
            this.grpTransactionDates.Controls.Add(this.ldpDateRangeFrom);
            this.grpTransactionDates.Location = new System.Drawing.Point(368, 10);
            this.grpTransactionDates.Name = "grpTransactionDates";
            this.grpTransactionDates.Size = new System.Drawing.Size(298, 66);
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
            this.ldpDateRangeFrom.DatePickerCustomFormat = "M/d/yyyy";
            this.ldpDateRangeFrom.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpDateRangeFrom.DatePickerValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpDateRangeFrom.LabelText = "From:";
            this.ldpDateRangeFrom.Location = new System.Drawing.Point(10, 20);
            this.ldpDateRangeFrom.Name = "ldpDateRangeFrom";
            this.ldpDateRangeFrom.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterThanEqualTo;
            this.ldpDateRangeFrom.Size = new System.Drawing.Size(90, 36);
            this.ldpDateRangeFrom.TabIndex = 230;
            this.ldpDateRangeFrom.Tag = "ldpDateRangeInitial";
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
            // grpPenaltyInterestShutoff
            // 
            this.grpPenaltyInterestShutoff.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpPenaltyInterestShutoff.Controls.Add(this.rbtPosted);
            this.grpPenaltyInterestShutoff.Controls.Add(this.rbtUnPosted);
            this.grpPenaltyInterestShutoff.Location = new System.Drawing.Point(368, 80);
            this.grpPenaltyInterestShutoff.Name = "grpPenaltyInterestShutoff";
            this.grpPenaltyInterestShutoff.Size = new System.Drawing.Size(298, 50);
            this.grpPenaltyInterestShutoff.TabIndex = 10000;
            this.grpPenaltyInterestShutoff.TabStop = false;
            this.grpPenaltyInterestShutoff.Tag = "grpPenaltyInterestShutoff";
            this.grpPenaltyInterestShutoff.Text = "Penalty to include";
            // 
            // rbtPosted
            // 
            this.rbtPosted.AutoSize = true;
            this.rbtPosted.Location = new System.Drawing.Point(115, 20);
            this.rbtPosted.Name = "rbtPosted";
            this.rbtPosted.Size = new System.Drawing.Size(58, 17);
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
            this.rbtUnPosted.Location = new System.Drawing.Point(10, 20);
            this.rbtUnPosted.Name = "rbtUnPosted";
            this.rbtUnPosted.Size = new System.Drawing.Size(74, 17);
            this.rbtUnPosted.TabIndex = 252;
            this.rbtUnPosted.TabStop = true;
            this.rbtUnPosted.Tag = "rbtUnPosted";
            this.rbtUnPosted.Text = "Un-posted";
            this.rbtUnPosted.UseVisualStyleBackColor = true;
            this.rbtUnPosted.ViewEnabled = false;
            // 
            // LienNotice
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(676, 458);
            this.Controls.Add(this.grpPenaltyInterestShutoff);
            this.Controls.Add(this.grpTransactionDates);
            this.Controls.Add(this.grpSortOrder);
            this.Controls.Add(this.grpPreferences);
            this.Name = "LienNotice";
            this.Tag = "LienNotice";
            this.Text = "Lien Notice";
            this.Controls.SetChildIndex(this.btnClear, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.rbgReportBar, 0);
            this.Controls.SetChildIndex(this.grpPreferences, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.Controls.SetChildIndex(this.grpSortOrder, 0);
            this.Controls.SetChildIndex(this.grpTransactionDates, 0);
            this.Controls.SetChildIndex(this.grpPenaltyInterestShutoff, 0);
            this.grpLimitDetails.ResumeLayout(false);
            this.grpSearchLocationCustomer.ResumeLayout(false);
            this.grpCodeFilters.ResumeLayout(false);
            this.grpSearchRoutes.ResumeLayout(false);
            this.grpSearchCycles.ResumeLayout(false);
            this.grpSearchCommunities.ResumeLayout(false);
            this.grpSearchBillGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.ldpDateRangeTo.ResumeLayout(false);
            this.ldpDateRangeTo.PerformLayout();
            this.grpPreferences.ResumeLayout(false);
            this.grpPreferences.PerformLayout();
            this.grpSortOrder.ResumeLayout(false);
            this.grpTransactionDates.ResumeLayout(false);
            this.ldpDateRangeFrom.ResumeLayout(false);
            this.ldpDateRangeFrom.PerformLayout();
            this.grpPenaltyInterestShutoff.ResumeLayout(false);
            this.grpPenaltyInterestShutoff.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Preload action items
        /// </summary>
        public override bool PreLoadData()
        {
            bool blnReturnValue;

            blnReturnValue = true;

            // Loads the base limit options for the current company first, then the sort-order
            // choices from the interest-notice prepopulate data set.
            try
            {
                PreloadBaseLimitData(RemoteObjects.Invoke<ICommonUtils, DataSet>(objCommonUtils =>
                    objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID)));

                DataSet dtsPreLoad = RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.IReport, DataSet>(objReportUtils =>
                    objReportUtils.InterestNoticePrepopulate());

                cboSortOrder.DataSource = dtsPreLoad.Tables["SortOrder"];
                // The member names resolve to CONST_NAME and CONST_VAL, the upper-case column
                // names looked up in the SortOrder table.
                cboSortOrder.DisplayMember = "const_name".ToUpper();
                cboSortOrder.ValueMember = "const_val".ToUpper();

            
            }
            catch (FacadeException exfacility)
            {
                // A facade error is shown and stops the load, as does any other error.
                MessageBox.Show(this, exfacility.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                blnReturnValue = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, Enumerations.ErrorType.Fatal), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                blnReturnValue = false;
            }

            // False after either catch, once the user has seen the message.
            return blnReturnValue;
        }

        /// <summary>
        /// Must run before GetDates, GetOrderBy or GetIsPosted, since they call Clear and NewRow on
        /// these tables; FormLoad calls it first.
        /// </summary>
        private void CreateTables()
        {
            dtbStatement = new DataTable("tblTranMaster");
            dtbStatement.Columns.Add("TranDateFrom", Type.GetType("System.DateTime"));
            dtbStatement.Columns.Add("TranDateThrough", Type.GetType("System.DateTime"));

            dtbSortOrder = new DataTable("SortBy");
            dtbSortOrder.Columns.Add("OrderBy", Type.GetType("System.String"));
            dtbSortOrder.Columns.Add("OrderByDisplay", Type.GetType("System.String"));

            dtbIsPosted = new DataTable("tblTran");
            dtbIsPosted.Columns.Add("IsPosted", Type.GetType("System.Int32"));
        }


        private void GetDates()
        {
            // Clearing first keeps the table at exactly one row however many times the report is
            // run.
            dtbStatement.Clear();
            DataRow drStatement = dtbStatement.NewRow();
            drStatement["TranDateFrom"] = ldpDateRangeFrom.DatePickerValue;
            drStatement["TranDateThrough"] = ldpDateRangeTo.DatePickerValue;
            dtbStatement.Rows.Add(drStatement);
        }


        private void GetOrderBy()
        {
            dtbSortOrder.Clear();
            DataRow drBilling = dtbSortOrder.NewRow();
            // Both the selected value and the shown text are stored, so the data set carries the
            // sort key and its label.
            drBilling["OrderBy"] = cboSortOrder.SelectedValue;
            drBilling["OrderByDisplay"] = cboSortOrder.Text;
            dtbSortOrder.Rows.Add(drBilling);
        }

        private void GetIsPosted()
        {
            dtbIsPosted.Clear();
            DataRow drBilling = dtbIsPosted.NewRow();
            // 0 when Un-posted is selected, which is the designer default, and 1 when Posted is
            // selected.
            drBilling["IsPosted"] = rbtUnPosted.Checked ? 0 : 1;
            dtbIsPosted.Rows.Add(drBilling);
        }

        protected override void Export()
        {
            // The Export box wins: when ticked, the file export runs and certification is skipped
            // even if Certify addresses is also ticked.
            if (chkExport.Checked)
            {
                ExportFileWithoutCrystal();
            }
            else
            {
                if (chkCertifyAddresses.Checked)
                {
                    // CertifyAddress shows the export dialog modally, so blnAddressExported is
                    // already set when it returns.
                    CertifyAddress();

                    if (blnAddressExported)
                    {
                        // Also modal; blnAddressImported is set in its Closing handler before this
                        // returns.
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

                // Reached only with certification off, or after both the export and the import
                // succeeded.
                base.Export();
            }
        }

        protected override void Print()
        {
            // Same certification gate as Export: stop if the export or the import did not succeed.
            if (chkCertifyAddresses.Checked)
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

        protected override void PreviewReport()
        {
            // Same certification gate as Print, applied before the preview is built.
            if (chkCertifyAddresses.Checked)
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

        protected override void Email()
        {
            // The flag tells PrepareReport to collect templates and mark the data sendable; it is
            // cleared again once base.Email returns.
            IsEmailReport = true;
            bool exportCheckBoxState = chkExport.Checked;
            // Unticking Export for the call means any Export made during base.Email takes the
            // Crystal path instead of ExportFileWithoutCrystal; the user's choice is put back
            // after.
            chkExport.Checked = false;
            base.Email();
            chkExport.Checked = exportCheckBoxState;
            IsEmailReport = false;
        }

        protected override bool PrepareReport()
        {

            UserID = NORDABEXInit.UserIDNo;
            SessionId = NORDABEXInit.SessionID;

            // When the template dialog returns null, the run is cancelled with false. The list is
            // first reset to empty because OnProcessStart's finally calls Any on it.
            if (IsEmailReport)
            {
                GetMessageTemplates();

                if (messageTemplates == null)
                {
                    messageTemplates = new List<Shared.Models.AMS.MessageTemplateTypeSelection>();
                    return false;
                }
            }

            bool isSendable = IsEmailReport;

            DataSet dtsBaseSource = SetBaseSource();
            // ReportID must be numeric text; int.Parse throws otherwise.
            int reportID = int.Parse(ReportID);

            PrepareReportDocumentName(r => r.GetReportDocumentName(reportID, NORDABEXInit.CompanyID, 0));

            // Unlike GetReportData, this passes the From date too and the sendable flag, through
            // GetReportDataForNotices3.
            this.PrepareReportData(r => r.GetReportDataForNotices3(reportID, NORDABEXInit.CompanyID, dtsBaseSource.GetXml(),
                ldpDateRangeTo.DatePickerValue, chkPrintDuplicateForContacts.Checked, Utilities.ReportQueryID, false,
                ldpDateRangeFrom.DatePickerValue, chkIncludeSuppressed.Checked, NORDABEXInit.WillAllowBillSuppression,
                isSendable));

            return true;
        }

        /// <summary>
        /// Fills the three tables from the controls, then adds the posted and sort tables to the
        /// limit options set. With Un-posted selected, GetXml writes a tblTran element with
        /// IsPosted 0 and a SortBy element holding the chosen key and label.
        /// </summary>
        private DataSet SetBaseSource()
        {
            GetOrderBy();
            GetIsPosted();
            GetDates();
            DataSet dtsBaseSource = GetLimitOptions(true);
            dtsBaseSource.Tables.Add(dtbIsPosted);
            dtsBaseSource.Tables.Add(dtbSortOrder);
            SetDataSource(dtsBaseSource);
            return dtsBaseSource;
        }

        private DataSet GetReportData()
        {
            // Calls SetBaseSource, which also passes the set to SetDataSource, then fetches notice
            // rows synchronously; CertifyAddress reads AccountNo and LocationNo from the first
            // table.
            var dtsBaseSource = SetBaseSource();
            return RemoteObjects.Invoke<IReport, DataSet>(objReport =>
            objReport.GetReportDataForNotices(
            int.Parse(this.ReportID),
            NORDABEXInit.CompanyID,
            dtsBaseSource.GetXml(),
            ldpDateRangeTo.DatePickerValue,
            chkPrintDuplicateForContacts.Checked,
            Utilities.ReportQueryID,
            false,
            chkIncludeSuppressed.Checked,
            NORDABEXInit.WillAllowBillSuppression, false));
        }

        /// <summary>
        /// Each Crystal parameter is set only if the report defines a field with that name; missing
        /// fields are skipped quietly.
        /// </summary>
        protected override void SetParams()
        {
            ParameterField objField = Report.ParameterFields.Find("prmFromDate", null);

            if (objField != null)
            {
                objField.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                objDiscerete.Value = ldpDateRangeFrom.DatePickerValue;
                objField.CurrentValues.Add(objDiscerete);
            }
            objField = null;

            objField = Report.ParameterFields.Find("prmToDate", null);

            if (objField != null)
            {
                objField.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                objDiscerete.Value = ldpDateRangeTo.DatePickerValue;
                objField.CurrentValues.Add(objDiscerete);
            }

            // prmPrintDuplicates and prmCertifyAddresses are set to "1" only when their boxes are
            // ticked; when unticked, these fields are not touched here.
            if (chkPrintDuplicateForContacts.Checked)
            {
                objField = null;

                objField = Report.ParameterFields.Find("prmPrintDuplicates", null);

                if (objField != null)
                {
                    objField.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = "1";
                    objField.CurrentValues.Add(objDiscerete);
                }
            }

            if (chkCertifyAddresses.Checked)
            {
                objField = null;
                objField = Report.ParameterFields.Find("prmCertifyAddresses", null);

                if (objField != null)
                {
                    objField.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = "1";
                    objField.CurrentValues.Add(objDiscerete);
                }
            }

        }

        public override void FormLoad()
        {         
            
            this.CreateTables();
            // Overrides the designer's From date with today.
            this.ldpDateRangeFrom.DatePickerValue = DateTime.Today;

            // The Include Suppressed box always starts unticked and can only be ticked when bill
            // suppression is allowed.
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
        private void GetMessageTemplates()
        {
            // The selection dialog is shown only when the Letter activity is set to ask each time
            // for this company. Otherwise the list keeps its current contents, which
            // OnProcessStart leaves empty.
            bool showTemplatesMultiSelect = RemoteObjects.Invoke<NORDABEX.UMS.SDK.Common.ExternalInterfaces.AMS.IAMSService, bool>(ams => ams.CheckAskEachTimeByActivity((int)CommunicationActivity.Letter, NORDABEXInit.CompanyID));
            if (showTemplatesMultiSelect)
            {
                // A null result from the dialog becomes a null list through the null-conditional,
                // which PrepareReport treats as a cancel.
                this.messageTemplates = MessageTemplateSelectionController.Show(this, 0, CompanyID, CommunicationActivity.Letter)?.ToList();
            }
        }

        private void nordabexCheckBox3_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void CertifyAddress()
        {
            // The empty DataSet is replaced by GetReportData's result below.
            DataSet dtsBaseSource = new DataSet();

            Utilities.GetReportDocument(53, NORDABEXInit.CompanyID, 0);

            dtsBaseSource = GetReportData();
            // Built as one flag row holding only ExportContact (1 when duplicates for contacts are
            // wanted), followed by one row for each distinct AccountNo and LocationNo pair in the
            // report data.
            DataTable dtbSendntersecrecordtosendwhenCertify = new DataTable();

            if (dtsBaseSource.Tables.Count > 0)
            {
                if (!dtbSendntersecrecordtosendwhenCertify.Columns.Contains("AccountNo"))
                    dtbSendntersecrecordtosendwhenCertify.Columns.Add("AccountNo");

                if (!dtbSendntersecrecordtosendwhenCertify.Columns.Contains("ExportContact"))
                    dtbSendntersecrecordtosendwhenCertify.Columns.Add("ExportContact");

                if (!dtbSendntersecrecordtosendwhenCertify.Columns.Contains("LocationNo"))
                    dtbSendntersecrecordtosendwhenCertify.Columns.Add("LocationNo");

                DataRow dtrCassflag = dtbSendntersecrecordtosendwhenCertify.NewRow();
                dtrCassflag["ExportContact"] = Convert.ToInt32(chkPrintDuplicateForContacts.Checked);
                dtbSendntersecrecordtosendwhenCertify.Rows.Add(dtrCassflag);
                dtbSendntersecrecordtosendwhenCertify.AcceptChanges();

                for (int iRow = 0; iRow < dtsBaseSource.Tables[0].Rows.Count; iRow++)
                {
                    // Skips pairs already added. Rows (A1,L1), (A1,L1), (A1,L2) give two account
                    // rows, so the table holds three rows with the flag row.
                    if (dtbSendntersecrecordtosendwhenCertify.Select("AccountNo = '" + dtsBaseSource.Tables[0].Rows[iRow]["AccountNo"].ToString() + "' AND LocationNo = '" + dtsBaseSource.Tables[0].Rows[iRow]["LocationNo"].ToString() + "'").Length == 0)
                    {
                        DataRow drDataRow = dtbSendntersecrecordtosendwhenCertify.NewRow();
                        drDataRow["AccountNo"] = dtsBaseSource.Tables[0].Rows[iRow]["AccountNo"];
                        drDataRow["LocationNo"] = dtsBaseSource.Tables[0].Rows[iRow]["LocationNo"];
                        dtbSendntersecrecordtosendwhenCertify.Rows.Add(drDataRow);
                        dtbSendntersecrecordtosendwhenCertify.AcceptChanges();
                    }
                }

            }

            // More than one row means at least one account row besides the flag row. Empty report
            // data leaves only the flag row, or no row at all, and gives the warning.
            if (dtbSendntersecrecordtosendwhenCertify.Rows.Count > 1)
            {
                NORDABEX.UMS.Client.Forms.ExternalInterfaces.ExportCASSData frmCass = new ExportCASSData();
                frmCass.Customers = dtbSendntersecrecordtosendwhenCertify;
                // These handlers copy the file path, application type, exported flag and processed
                // records back to this form when the dialog closes.
                frmCass.Closing += new System.ComponentModel.CancelEventHandler(objExpCass_Closing);
                frmCass.Closed += new EventHandler(objExpCass_Closed);
                frmCass.commPref = Shared.Models.Notifications.CommunicationActivity.Letter;
                frmCass.ShowDialog(this);
            }
            else
            {
                // Set to false here so the caller stops before the import step.
                blnAddressExported = false;
                MessageBox.Show(this, NORDABEX.UMS.FWK.UI.ResourceHolder.GetMessage(FWK.UI.ControlEnumerations.ClientExceptionName.CERTIFY_ADDRESS_CUSTOMER_LOCATION_NOT_FOUND), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void objExpCass_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {            

            try
            {
                ((NORDABEX.UMS.Client.Forms.ExternalInterfaces.ExportCASSData)sender).Closing -= new System.ComponentModel.CancelEventHandler(objExpCass_Closing);
                // Taken on Closing, while the dialog is still open, so the import step can find
                // the exported file.
                strExportFilePath = ((NORDABEX.UMS.Client.Forms.ExternalInterfaces.ExportCASSData)sender).FilePath;
                ApplicationType = ((NORDABEX.UMS.Client.Forms.ExternalInterfaces.ExportCASSData)sender).ApplicationType;

            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, NORDABEX.UMS.Client.Utils.Enumerations.ErrorType.Fatal), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ImportCertifiedAddress()
        {
            // Receives the path, application type and processed records captured from the export
            // dialog; its Closing handler sets blnAddressImported.
            NORDABEX.UMS.Client.Forms.ExternalInterfaces.ImportCASSData frmImportData = new ImportCASSData();
            frmImportData.ImportFilePath = strExportFilePath;
            frmImportData.ApplicationType = this.ApplicationType;
            frmImportData.ProcessedCassRecords = this.ProcessedCassRecords;
            frmImportData.Closing += new System.ComponentModel.CancelEventHandler(objImpCass_Closing);
            frmImportData.ShowDialog(this);
        }

        private void objImpCass_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                ((NORDABEX.UMS.Client.Forms.ExternalInterfaces.ImportCASSData)sender).Closing -= new System.ComponentModel.CancelEventHandler(objImpCass_Closing);
                // Each handler unsubscribes itself first, so repeated runs do not stack handlers
                // on a reused dialog.
                blnAddressImported = ((NORDABEX.UMS.Client.Forms.ExternalInterfaces.ImportCASSData)sender).DataImported;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, NORDABEX.UMS.Client.Utils.Enumerations.ErrorType.Fatal), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void objExpCass_Closed(object sender, System.EventArgs e)
        {
            ((NORDABEX.UMS.Client.Forms.ExternalInterfaces.ExportCASSData)sender).Closed -= new EventHandler(objExpCass_Closed);
            // blnAddressExported is set on Closed, after Closing has already taken the file path.
            blnAddressExported = ((NORDABEX.UMS.Client.Forms.ExternalInterfaces.ExportCASSData)sender).DataExported;
            ProcessedCassRecords = ((NORDABEX.UMS.Client.Forms.ExternalInterfaces.ExportCASSData)sender).ProcessedCassRecords;
        }

        /// <summary>
        /// Exports the file without the Crystal report.
        /// </summary>
        private void ExportFileWithoutCrystal()
        {
            // Builds the filter XML and the date and flag parameters and hands both to the common
            // export under the Lien context. Errors are shown to the user and not rethrown.
            try
            {
                var filterXml = GetFilterAndSortXML();

                Dictionary<string, object> newLimits = GetExtraParameters();
                Client.Common.Utils.CommonUtils.Export(this, Shared.Models.ExportContext.Lien, filterXml, newLimits);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, NORDABEX.UMS.Client.Utils.Enumerations.ErrorType.Fatal), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private string GetFilterAndSortXML()
        {
            // Unlike SetBaseSource, this neither fills the date table nor calls SetDataSource; the
            // dates travel separately through GetExtraParameters or AddLimitOptionsXML.
            var filterSetting = GetLimitOptions(true);

            // Populate our Order By table and attach to base source.
            GetOrderBy();
            GetIsPosted();

            filterSetting.Tables.Add(dtbSortOrder);
            filterSetting.Tables.Add(dtbIsPosted);

            return filterSetting.GetXml();
        }

        private Dictionary<string, object> GetExtraParameters()
        {
            // The To date goes out as ChargeDueBefore and the From date as ChargeDueAfter.
            Dictionary<string, object> extraParameters = new Dictionary<string, object>()
            {
                ["@i_ChargeDueBefore"] = ldpDateRangeTo.DatePickerValue,
                ["@i_PrintDuplicate"] = chkPrintDuplicateForContacts.Checked,
                ["@i_ChargeDueAfter"] = ldpDateRangeFrom.DatePickerValue,
                ["@i_IncludeSuppressed"] = chkIncludeSuppressed.Checked
            };

            return extraParameters;
        }

        public override void ReloadForms()
        {

            // Same suppression rule as FormLoad, without rebuilding the tables or resetting the
            // From date.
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

        protected override Dictionary<string, String> GetReportParameters()
        {
            // String form of the Crystal parameters. Dates use the current culture's short format,
            // and the delinquency type is always Lien's integer value.
            Dictionary<string, string> dctpPamameters = new Dictionary<string, string>();

            dctpPamameters.Add("prmFromDate", ldpDateRangeFrom.DatePickerValue.ToShortDateString());
            dctpPamameters.Add("prmToDate", ldpDateRangeTo.DatePickerValue.ToShortDateString());
            dctpPamameters.Add("prmDelinquencyType", ((int)Enumerations.DelqType.Lien).ToString());


            // The duplicate and certify keys are added only when ticked, so an absent key means
            // unticked.
            if (chkPrintDuplicateForContacts.Checked)
            {
                dctpPamameters.Add("prmPrintDuplicates", "1");
            }

            if (chkCertifyAddresses.Checked)
            {
                dctpPamameters.Add("prmCertifyAddresses", "1");
            }

            return dctpPamameters;
        }
        protected override Guid OnProcessStart()
        {
            try
            {
                int i = 0;
                // Only when the report data has no DisconnectDate column is one added, with every
                // row set to today; an existing column is left as it is.
                bool blnAddDisconnectDate = !ReportData.Tables[0].Columns.Contains("DisconnectDate");

                foreach (DataRow drAcctNo in ReportData.Tables[0].Rows)
                {
                    if (blnAddDisconnectDate)
                    {
                        // Adds the column on the first row's pass; later passes find it already
                        // present.
                        if (!ReportData.Tables[0].Columns.Contains("DisconnectDate"))
                            ReportData.Tables[0].Columns.Add(new DataColumn("DisconnectDate", typeof(System.DateTime)));
                        // i counts rows in step with the foreach, so it indexes the current row.
                        ReportData.Tables[0].Rows[i]["DisconnectDate"] = System.DateTime.Today;
                    }
                    i = i + 1;
                }

                // Email runs send the filter XML, extended with dates and flags, to a delinquency
                // communication process and return its id instead of the base one.
                if (enmReportAction == NORDABEX.UMS.FWK.UI.ControlEnumerations.ReportAction.Email)
                {
                    string filterXml = GetFilterAndSortXML();
                    XmlDocument document = AddLimitOptionsXML(filterXml);
                    return ReportCommsHelper.StartDelinquencyCommunicationProcess(ReportListID, ReportData, messageTemplates, document.OuterXml, chkPrintDuplicateForContacts.Checked);
                }

                return base.OnProcessStart();
            }
            catch (Exception ex)
            {
                // On any error the message is shown and the base process is started anyway.
                DisplayError(ex);
                return base.OnProcessStart();
            }
            finally
            {
                // Empties the templates after every run, success or error, so the next email run
                // starts with a fresh choice.
                if (messageTemplates.Any())
                {
                    messageTemplates.RemoveAll(mt => true);
                }
            }
        }

        protected override void OnProcessCompleted(NORDABEX.UMS.Interfaces.ProcessStatus status)
        {
            // Only a communication batch result is handled here; a null status or any other result
            // goes straight to the base.
            if (status != null && status.Result is Shared.Models.AMS.CommunicationBatchResult batchResult)
            {
                Client.Common.Common.BatchCommunicationHelper.HandleCommunicationBatchResult(this, batchResult);

                // The result is already handled here, so the base must not handle it again
                bool tmpHandleProcessComplete = HandleProcessComplete;
                HandleProcessComplete = false;
                base.OnProcessCompleted(status);
                HandleProcessComplete = tmpHandleProcessComplete;
                return;
            }
            base.OnProcessCompleted(status);
        }

        /// <summary>
        /// Appends FromDate, ToDate, IncludeSuppressed and PrintDuplicateForContacts under the root
        /// element. Dates use DateTime.ToString in the current culture, time included, and the
        /// flags become "True" or "False".
        /// </summary>
        private XmlDocument AddLimitOptionsXML(string strXml)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(strXml);
            XmlNode node = xmlDoc.CreateElement("FromDate");
            node.InnerXml = ldpDateRangeFrom.DatePickerValue.ToString();
            xmlDoc.DocumentElement.AppendChild(node);
            node = xmlDoc.CreateElement("ToDate");
            node.InnerXml = ldpDateRangeTo.DatePickerValue.ToString();
            xmlDoc.DocumentElement.AppendChild(node);
            node = xmlDoc.CreateElement("IncludeSuppressed");
            node.InnerXml = chkIncludeSuppressed.Checked.ToString();
            xmlDoc.DocumentElement.AppendChild(node);
            node = xmlDoc.CreateElement("PrintDuplicateForContacts");
            node.InnerXml = chkPrintDuplicateForContacts.Checked.ToString();
            xmlDoc.DocumentElement.AppendChild(node);

            return xmlDoc;
        }
    }

}
