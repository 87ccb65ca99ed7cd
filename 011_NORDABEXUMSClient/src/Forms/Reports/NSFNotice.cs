/*
 * Builds an NSF notice report from the shared limit filters plus a transaction date range, and can
 * certify customer addresses before the report runs. When "Certify addresses" is checked, Export,
 * Print and PreviewReport each call CertifyAddress first. CertifyAddress collects the unique
 * account and location pairs into a table and shows a modal export dialog, whose Closing and
 * Closed handlers record the file path, application type, export flag and processed records.
 * ImportCertifiedAddress then passes those values to a modal import dialog, whose Closing handler
 * records the import flag. The base action runs only when both flags end up true. FormLoad must
 * run before any report action, because GetDates refills the date table that FormLoad creates.
 */
using CrystalDecisions.Shared;
using NORDABEX.Shared.Models;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq.Expressions;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Forms.ExternalInterfaces;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.TextBox;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models.Notifications;
using static NORDABEX.UMS.Client.Utils.Enumerations;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    /// <summary>
    /// Represents the form for NSF notice; inherits from NordabexReportBaseForm.
    /// </summary>
    public class NSFNotice : NordabexReportBaseForm
    {
        #region Private Variables
        private NordabexGroupBox grpTranDate;
        private NordabexLblDatePickerControl ldpTo;
        private NordabexLblDatePickerControl ldpFrom;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Holds one row with the selected date range. It is created in FormLoad, and SetBaseSource
        /// adds it to the limit options dataset so the dates travel in the same XML.
        /// </summary>
        private DataTable dtbStatement;
        /// <summary>
        /// Reused for each parameter in SetParams. A new value object is created for every
        /// parameter field that is set.
        /// </summary>
        private ParameterDiscreteValue objDiscerete;
        private NordabexGroupBox grpPrefernces;
        private NordabexCheckBox chkCertify;
        /// <summary>
        /// Set by objExpCass_Closed from the export dialog. The report actions read it after
        /// ShowDialog returns.
        /// </summary>
        private bool blnAddressExported;
        /// <summary>
        /// Set by objImpCass_Closing from the import dialog. The report actions read it once the
        /// import dialog has returned.
        /// </summary>
        private bool blnAddressImported;
        /// <summary>
        /// Captured from the export dialog while it closes. ImportCertifiedAddress then uses it as
        /// the file to import.
        /// </summary>
        private string strExportFilePath = "";
        /// <summary>
        /// Copied from the export dialog when it closes, and handed on unchanged to the import
        /// dialog.
        /// </summary>
        private CASSApplicationType strApplicationType;
        private NordabexCheckBox chkPrintDuplicateForContacts;

        #endregion
        public Client.Utils.Enumerations.CASSApplicationType ApplicationType
        {
            get { return strApplicationType; }
            set { strApplicationType = value; }
        }

        /// <summary>
        /// Filled from the export dialog in objExpCass_Closed and passed to the import dialog, so
        /// both steps share the same processed records.
        /// </summary>
        private DataTable dtbProcessedRecords;
        public DataTable ProcessedCassRecords
        {
            get { return dtbProcessedRecords; }
            set { dtbProcessedRecords = value; }
        }
        #region Constructor
        /// <summary>
        /// Initializes a new instance of NSFNotice
        /// </summary>
        public NSFNotice() : base()
        {
            InitializeComponent();
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Clean up any resources being used
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Initialize Components
        /// <summary>
        /// Initializes the visual components.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpTranDate = new NordabexGroupBox(this.components);
            this.ldpTo = new NordabexLblDatePickerControl();
            this.ldpFrom = new NordabexLblDatePickerControl();
            this.grpPrefernces = new NordabexGroupBox(this.components);
            this.chkPrintDuplicateForContacts = new NordabexCheckBox(this.components);
            this.chkCertify = new NordabexCheckBox(this.components);
            this.grpLimitDetails.SuspendLayout();
            this.grpSearchLocationCustomer.SuspendLayout();
            this.grpCodeFilters.SuspendLayout();
            this.grpSearchRoutes.SuspendLayout();
            this.grpSearchCycles.SuspendLayout();
            this.grpSearchCommunities.SuspendLayout();
            this.grpSearchBillGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpTranDate.SuspendLayout();
            this.grpPrefernces.SuspendLayout();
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
            // grpTranDate
            // 
            this.grpTranDate.BackgroundImageLayout = ImageLayout.None;
            this.grpTranDate.Controls.Add(this.ldpTo);
            this.grpTranDate.Controls.Add(this.ldpFrom);
            this.grpTranDate.Location = new Point(368, 10);
            this.grpTranDate.Name = "grpTranDate";
            this.grpTranDate.Size = new Size(298, 66);
            this.grpTranDate.TabIndex = 200;
            this.grpTranDate.TabStop = false;
            this.grpTranDate.Tag = "grpTransactionDates";
            this.grpTranDate.Text = "Transaction dates";
            // 
            // ldpTo
            // 
            this.ldpTo.DatePickerFormat = DateTimePickerFormat.Short;
            this.ldpTo.LabelText = "To:";
            this.ldpTo.Location = new Point(110, 20);
            this.ldpTo.Name = "ldpTo";
            this.ldpTo.Operator = ValidationCompareOperator.GreaterThanEqual;
            this.ldpTo.Size = new Size(90, 36);
            this.ldpTo.TabIndex = 220;
            this.ldpTo.Tag = "ldpDateRangeTo";
            // 
            // ldpFrom
            // 
            this.ldpFrom.CompareWith = this.ldpTo;
            this.ldpFrom.DatePickerFormat = DateTimePickerFormat.Short;
            this.ldpFrom.LabelText = "From:";
            this.ldpFrom.Location = new Point(10, 20);
            this.ldpFrom.Name = "ldpFrom";
            this.ldpFrom.Operator = ValidationCompareOperator.LessThanEqual;
            this.ldpFrom.Size = new Size(90, 36);
            this.ldpFrom.TabIndex = 210;
            this.ldpFrom.Tag = "ldpDateRangeInitial";
            // 
            // grpPrefernces
            // 
            this.grpPrefernces.BackgroundImageLayout = ImageLayout.None;
            this.grpPrefernces.Controls.Add(this.chkPrintDuplicateForContacts);
            this.grpPrefernces.Controls.Add(this.chkCertify);
            this.grpPrefernces.Location = new Point(368, 86);
            this.grpPrefernces.Name = "grpPrefernces";
            this.grpPrefernces.Size = new Size(298, 72);
            this.grpPrefernces.TabIndex = 230;
            this.grpPrefernces.TabStop = false;
            this.grpPrefernces.Tag = "grpPreferences";
            this.grpPrefernces.Text = "Preferences";
            // 
            // chkPrintDuplicateForContacts
            // 
            this.chkPrintDuplicateForContacts.AutoSize = true;
            this.chkPrintDuplicateForContacts.FlatStyle = FlatStyle.System;
            this.chkPrintDuplicateForContacts.Location = new Point(10, 44);
            this.chkPrintDuplicateForContacts.Name = "chkPrintDuplicateForContacts";
            this.chkPrintDuplicateForContacts.Size = new Size(158, 18);
            this.chkPrintDuplicateForContacts.TabIndex = 261;
            this.chkPrintDuplicateForContacts.Tag = "chkPrintDuplicateForContacts";
            this.chkPrintDuplicateForContacts.Text = "Print duplicate for contacts";
            this.chkPrintDuplicateForContacts.UseVisualStyleBackColor = false;
            // 
            // chkCertify
            // 
            this.chkCertify.AutoSize = true;
            this.chkCertify.FlatStyle = FlatStyle.System;
            this.chkCertify.Location = new Point(10, 20);
            this.chkCertify.Name = "chkCertify";
            this.chkCertify.Size = new Size(112, 18);
            this.chkCertify.TabIndex = 240;
            this.chkCertify.Tag = "chkCertifyAddresses";
            this.chkCertify.Text = "Certify addresses";
            this.chkCertify.UseVisualStyleBackColor = false;
            this.chkCertify.CheckedChanged += new System.EventHandler(this.chkCertify_CheckedChanged);
            // 
            // NSFNotice
            // 
            this.AutoScaleBaseSize = new Size(5, 13);
            this.ClientSize = new Size(676, 458);
            this.Controls.Add(this.grpPrefernces);
            this.Controls.Add(this.grpTranDate);
            this.Name = "NSFNotice";
            this.Tag = "NSFNotice";
            this.Text = "NSF Notice";
            this.Controls.SetChildIndex(this.btnClear, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.rbgReportBar, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.Controls.SetChildIndex(this.grpTranDate, 0);
            this.Controls.SetChildIndex(this.grpPrefernces, 0);
            this.grpLimitDetails.ResumeLayout(false);
            this.grpSearchLocationCustomer.ResumeLayout(false);
            this.grpCodeFilters.ResumeLayout(false);
            this.grpSearchRoutes.ResumeLayout(false);
            this.grpSearchCycles.ResumeLayout(false);
            this.grpSearchCommunities.ResumeLayout(false);
            this.grpSearchBillGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpTranDate.ResumeLayout(false);
            this.grpPrefernces.ResumeLayout(false);
            this.grpPrefernces.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #region Form Load
        /// <summary>
        /// Loads form and performs needed tasks
        /// </summary>
        /// <returns>A status of whether pre-loading data was successful.</returns>
        public override bool PreLoadData()
        {
            bool blnPreLoadDataSucceeded = true;

            try
            {
                // Fetches the limit filter options for the current company from the remote common
                // utilities service. The base form then uses them to populate its filter controls.
                DataSet dtsLimitOptions = RemoteObjects.Invoke<ICommonUtils, DataSet>(objCommonUtils => objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID));

                this.PreloadBaseLimitData(dtsLimitOptions);

                return true;
            }
            catch (Exception Ex)
            {
                // Any failure, such as a remote call error, is shown to the user, and false is
                // returned instead of being rethrown.
                MessageBox.Show(this, CustomMessage.Get(Ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                blnPreLoadDataSucceeded = false;
            }
            return blnPreLoadDataSucceeded;

        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Create Data Tables
        /// </summary>
        private void CreateTables()
        {
            // Create objects
            dtbStatement = new DataTable("tblTranMaster");

            // These column names must match the ones GetDates writes into each row.
            dtbStatement.Columns.Add("TranDateFrom", typeof(DateTime));
            dtbStatement.Columns.Add("TranDateThrough", typeof(DateTime));
        }


        /// <summary>
        /// Get selected transaction date range
        /// </summary>
        private void GetDates()
        {
            // Data
            dtbStatement.Clear();
            // The table is cleared first so that it always holds exactly one row. .Date drops the
            // time of day, so a value of 3:45 PM on a given day becomes midnight of that day.
            DataRow objRow = dtbStatement.NewRow();
            objRow["TranDateFrom"] = this.ldpFrom.DatePickerValue.Date;
            objRow["TranDateThrough"] = this.ldpTo.DatePickerValue.Date;
            dtbStatement.Rows.Add(objRow);
        }

        #endregion

        #region Overriden Methods
        /// <summary>
        /// Exports the NSF Notice.
        /// </summary>
        protected override void Export()
        {
            // Certification is a gate. If the export yields nothing, or the import does not
            // complete, the method returns without exporting. Unchecked, it goes straight to the
            // base export.
            if (this.chkCertify.Checked == true)
            {
                CertifyAddress();
                if (blnAddressExported == true)
                {
                    ImportCertifiedAddress();
                    if (blnAddressImported == false)
                    {
                        return;
                    }
                }
                else
                { return; }
            }
            base.Export();
        }

        /// <summary>
        /// Prints the selected NSF Notice to the printer.
        /// </summary>
        protected override void Print()
        {
            // Uses the same certification gate as Export before printing.
            if (this.chkCertify.Checked == true)
            {
                CertifyAddress();
                if (blnAddressExported == true)
                {
                    ImportCertifiedAddress();
                    if (blnAddressImported == false)
                    {
                        return;
                    }
                }
                else
                { return; }
            }

            base.Print();
        }

        /// <summary>
        /// Display the Print Preview dialog for the NSF Notice.
        /// </summary>
        protected override void PreviewReport()
        {
            // Uses the same certification gate as Export before previewing.
            if (this.chkCertify.Checked == true)
            {
                CertifyAddress();
                if (blnAddressExported == true)
                {
                    ImportCertifiedAddress();
                    if (blnAddressImported == false)
                    {
                        return;
                    }
                }
                else
                { return; }
            }
            base.PreviewReport();
        }

        /// <summary>
        /// Prepare the report document
        /// </summary>
        /// <returns>A boolean with the success of the preparation.</returns>
        protected override bool PrepareReport()
        {
            this.UserID = NORDABEXInit.UserIDNo;
            this.SessionId = NORDABEXInit.SessionID;
            // int.Parse throws if ReportID is not numeric. The same conversion is used by every
            // remote report call on this form.
            this.PrepareReportDocumentName(document => document.GetReportDocumentName(int.Parse(this.ReportID), Client.Common.NORDABEXInit.CompanyID, 0));

            // Get dataset object here
            DataSet dtsBaseSource = this.SetBaseSource();
            // The base source XML carries both the limit options and the date table. The
            // duplicate-for-contacts flag is passed separately to the NSF-specific data call.
            this.PrepareReportData(report => report.GetReportDataForNSF(int.Parse(this.ReportID), NORDABEXInit.CompanyID, dtsBaseSource.GetXml(), Client.Common.Utilities.ReportQueryID, chkPrintDuplicateForContacts.Checked));
            return true;
        }

        /// <summary>
        /// Set base source
        /// </summary>
        /// <returns>The base source dataset</returns>
        private DataSet SetBaseSource()
        {
            DataSet dtsLimitOptions;

            // Must run before the table is added, so that the dataset carries the current picker
            // dates.
            this.GetDates();

            dtsLimitOptions = this.GetLimitOptions(true);
            dtsLimitOptions.Tables.Add(dtbStatement);

            this.SetDataSource(dtsLimitOptions);

            return dtsLimitOptions;
        }


        /// <summary>
        /// Get the report data
        /// </summary>
        /// <returns>The search report data dataset</returns>
        private DataSet GetReportData()
        {
            DataSet dtsBaseSource = SetBaseSource();
            // Rebuilds the base source and asks for general report data. CertifyAddress reads
            // AccountNo and LocationNo from its first table.
            return RemoteObjects.Invoke<IReport, DataSet>(objReport => objReport.GetReportData(int.Parse(this.ReportID), NORDABEXInit.CompanyID, dtsBaseSource.GetXml(), Client.Common.Utilities.ReportQueryID));
        }

        /// <summary>
        /// Sets the parameters on the NSF Notice report
        /// </summary>
        protected override void SetParams()
        {
            // Data Range
            ParameterField objParamField = base.Report.ParameterFields.Find("prmFromDate", null);

            // Parameters are looked up by name. If the report has no parameter with that name, it
            // is skipped without error.
            if (objParamField != null)
            {
                objParamField.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                objDiscerete.Value = this.ldpFrom.DatePickerValue.Date;
                objParamField.CurrentValues.Add(objDiscerete);
            }

            objParamField = null;
            objParamField = base.Report.ParameterFields.Find("prmToDate", null);
            if (objParamField != null)
            {
                objParamField.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                objDiscerete.Value = this.ldpTo.DatePickerValue.Date;
                objParamField.CurrentValues.Add(objDiscerete);
            }
        }

        /// <summary>
        /// Load all the base data required for the form.
        /// </summary>
        public override void FormLoad()
        {
            // Creates dtbStatement. GetDates and SetBaseSource depend on it existing.
            CreateTables();
        }
        #endregion

        private void chkCertify_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void CertifyAddress()
        {
            Client.Common.Utilities.GetReportDocument(4, NORDABEXInit.CompanyID, 0);
            // Get dataset object here
            DataSet dtsLimitOptions = new DataSet();
            dtsLimitOptions = this.GetReportData();

            DataTable dtbExport = new DataTable();
            // When the service returns no tables, dtbExport stays empty with no rows. That sends
            // control to the warning branch below.
            if (dtsLimitOptions.Tables.Count > 0)
            {
                if (!dtbExport.Columns.Contains("AccountNo"))
                {
                    dtbExport.Columns.Add("AccountNo");
                }
                if (!dtbExport.Columns.Contains("ExportContact"))
                {
                    dtbExport.Columns.Add("ExportContact");
                }
                if (!dtbExport.Columns.Contains("LocationNo"))
                {
                    dtbExport.Columns.Add("LocationNo");
                }

                // The first row carries only the ExportContact flag, 1 if checked and 0 if not,
                // with no account. For this reason the export check below requires more than one
                // row.
                DataRow drw = dtbExport.NewRow();
                drw["ExportContact"] = (Convert.ToInt32(this.chkPrintDuplicateForContacts.Checked));
                dtbExport.Rows.Add(drw);
                dtbExport.AcceptChanges();

                for (int i = 0; i < dtsLimitOptions.Tables[0].Rows.Count; i++)
                {
                    // Skips account and location pairs already added. Single quotes are doubled so
                    // the values survive the Select filter syntax. For example, the source rows
                    // (A1,L1), (A1,L1) and (A1,L2) produce two data rows.
                    if (dtbExport.Select("AccountNo = '" + dtsLimitOptions.Tables[0].Rows[i]["AccountNo"].ToString().Replace("'", "''") + "'" + " AND LocationNo = '" + dtsLimitOptions.Tables[0].Rows[i]["LocationNo"].ToString().Replace("'", "''") + "'").Length == 0)
                    {
                        DataRow dr = dtbExport.NewRow();
                        dr["AccountNo"] = dtsLimitOptions.Tables[0].Rows[i]["AccountNo"];
                        dr["LocationNo"] = dtsLimitOptions.Tables[0].Rows[i]["LocationNo"];
                        dtbExport.Rows.Add(dr);
                        dtbExport.AcceptChanges();
                    }
                }
            }

            #region Export

            // Only export if there are records to be processed
            if (dtbExport.Rows.Count > 1)
            {
                // More than one row means at least one account besides the flag row. For example,
                // 3 rows means 2 accounts to export.
                ExportCASSData objExpCass = new ExportCASSData();
                objExpCass.Customers = dtbExport;
                // Closing captures the file path and application type, and Closed captures the
                // export result. Both handlers run before ShowDialog returns to the caller.
                objExpCass.Closing += new CancelEventHandler(objExpCass_Closing);
                objExpCass.Closed += new EventHandler(objExpCass_Closed);
                objExpCass.commPref = CommunicationActivity.NSF;
                objExpCass.ShowDialog(this);
            }
            else
            {
                // Marks the export as failed, so the calling report action returns without
                // continuing.
                blnAddressExported = false;
                MessageBox.Show(this, ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.NoCassExportData), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            #endregion
        }

        private void objExpCass_Closing(object sender, CancelEventArgs e)
        {
            try
            {
                ((Form)sender).Closing -= new CancelEventHandler(objExpCass_Closing);
                // Read while the dialog is closing. ImportCertifiedAddress uses this path later.
                strExportFilePath = ((ExportCASSData)sender).FilePath;

                this.ApplicationType = ((ExportCASSData)sender).ApplicationType;
            }
            catch (Exception Ex)
            {
                MessageBox.Show(this, CustomMessage.Get(Ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ImportCertifiedAddress()
        {
            ImportCASSData objImpCass = new ImportCASSData();
            // Hands the import dialog the file, application type and processed records produced by
            // the export step.
            objImpCass.ImportFilePath = strExportFilePath;
            objImpCass.ApplicationType = this.ApplicationType;
            objImpCass.ProcessedCassRecords = this.ProcessedCassRecords;
            // Only Closing is handled here. It sets blnAddressImported, which the caller checks
            // once ShowDialog returns.
            objImpCass.Closing += new CancelEventHandler(objImpCass_Closing);
            objImpCass.ShowDialog(this);
        }

        private void objImpCass_Closing(object sender, CancelEventArgs e)
        {
            try
            {
                ((Form)sender).Closing -= new CancelEventHandler(objImpCass_Closing);
                // False makes the calling report action stop before running its base method.
                blnAddressImported = ((ImportCASSData)sender).DataImported;
            }
            catch (Exception Ex)
            {
                MessageBox.Show(this, CustomMessage.Get(Ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void objExpCass_Closed(object sender, EventArgs e)
        {
            ((Form)sender).Closed -= new EventHandler(objExpCass_Closed);
            // Records whether the export succeeded, along with the records it processed. The
            // calling action uses these to decide whether to run the import.
            blnAddressExported = ((ExportCASSData)sender).DataExported;
            this.ProcessedCassRecords = ((ExportCASSData)sender).ProcessedCassRecords;
        }
    }
}
