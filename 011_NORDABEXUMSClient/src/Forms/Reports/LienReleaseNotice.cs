/*
 * Builds and outputs a lien release notice report from a release date range, a sort order, the
 * inherited limit filters and two preferences. PreLoadData fills the sort list from a remote call,
 * and FormLoad creates the working tables. PrepareReport and GetReportData both go through
 * SetBaseSource, which gathers the selections into one data set that is sent to the server as XML.
 * SetParams copies the pickers and check boxes into Crystal Reports parameters. With certify
 * addresses checked, Export, Print and PreviewReport first run a modal CASS export dialog and then
 * a modal import dialog. They go on only if flags set by the dialogs' close handlers report
 * success.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.Forms.Reports;
using NORDABEX.UMS.Client.Forms.ExternalInterfaces;

using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using NORDABEX.UMS.FWK.UI.TextBox;
using NORDABEX.UMS.Shared.Models.Notifications;
using NordabexFWK = NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Common = NORDABEX.UMS.Client.Common;
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    /// <summary>
    /// Report form built on NordabexReportBaseForm, from which it inherits the limit groups, the
    /// report bar and the output hooks it overrides.
    /// </summary>
    public class LienReleaseNotice : NordabexReportBaseForm
    {
        private NordabexFWK.GroupBox.NordabexGroupBox grpReleaseDateRange;
        private NordabexFWK.NordabexBtnGrp.NordabexLblDatePickerControl ldpTo;
        private NordabexFWK.NordabexBtnGrp.NordabexLblDatePickerControl ldpFrom;
        private NordabexFWK.GroupBox.NordabexGroupBox grpPreferences;
        private NordabexFWK.CheckBox.NordabexCheckBox chkPrintDuplicateForContacts;
        private NordabexFWK.CheckBox.NordabexCheckBox chkCertifyAddresses;
        private IContainer components;

        /// <summary>
        /// Set from the export dialog's DataExported in objExpCass_Closed and read by the output
        /// methods right after CertifyAddress returns, which works because ShowDialog blocks until
        /// the dialog has closed.
        /// </summary>
        private bool blnAddressExported = false;
        /// <summary>
        /// Set from the import dialog's DataImported in objImpCass_Closing; false stops the export,
        /// print or preview.
        /// </summary>
        private bool blnAddressImported = false;
        /// <summary>
        /// Taken from the export dialog as it closes and handed on to the import dialog.
        /// </summary>
        private Enumerations.CASSApplicationType strApplicationType;
        /// <summary>
        /// Carried from the export dialog, on Closed, into the import dialog.
        /// </summary>
        private DataTable dtbProcessedRecords = null;

        /// <summary>
        /// Working variables
        /// </summary>
        /// 
        private DataTable dtbLienReleaseNotice;
        /// <summary>
        /// One-row table holding the chosen sort value and its display text, created in
        /// CreateTables and refilled by GetOrderBy.
        /// </summary>
        private DataTable dtbSortOrder;
        /// <summary>
        /// Reused by SetParams, with a new instance made for each parameter so that each
        /// CurrentValues collection gets its own value object.
        /// </summary>
        private ParameterDiscreteValue objDiscrete;
        /// <summary>
        /// Path captured from the export dialog as it closes; the import dialog reads from this
        /// path. It stays empty until an export dialog has closed.
        /// </summary>
        private string strExportFilePath = "";
        private NordabexFWK.GroupBox.NordabexGroupBox grpSortOrder;
        private NordabexFWK.ComboBox.NordabexCombo cboSortOrder;

        public LienReleaseNotice()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Overwritten with the export dialog's value each time that dialog closes.
        /// </summary>
        public Enumerations.CASSApplicationType ApplicationType
        {
            get { return strApplicationType; }
            set { strApplicationType = value; }
        }

        public DataTable ProcessedCassRecords
        {
            get { return dtbProcessedRecords; }
            set { dtbProcessedRecords = value; }
        }

        /// <summary>
        /// Pre-Load the report
        /// </summary>
        /// <returns>Success/Failure</returns>
        /// 
        public override bool PreLoadData()
        {
            bool blnSuccess = true;
            try
            {
                // Limit options for the current company feed the inherited limit groups.
                DataSet dstInitData = RemoteObjects.Invoke<ICommonUtils, DataSet>(objCommonUtils => objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID));
                PreloadBaseLimitData(dstInitData);
                // The returned set's "SortOrder" table lists the sort choices bound to the combo
                // below.
                DataSet dstLoadDates = RemoteObjects.Invoke<IReport, DataSet>(objReport => objReport.LienReleaseNoticePrepopulate());
                cboSortOrder.DataSource = dstLoadDates.Tables["SortOrder"];
                // Member names are given in upper case, "CONST_VAL" and "CONST_NAME", to match the
                // columns of the SortOrder table.
                cboSortOrder.ValueMember = "const_val".ToUpper();
                cboSortOrder.DisplayMember = "const_name".ToUpper();
            }
            catch (FacadeException exc)
            {
                // A FacadeException message is shown as it stands, and other exceptions go through
                // CustomMessage.Get; in both cases the false return tells the caller that
                // preloading failed.
                MessageBox.Show(this, exc.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                blnSuccess = false;
            }
            catch (Exception exc)
            {
                MessageBox.Show(this, CustomMessage.Get(exc), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                blnSuccess = false;
            }
            return blnSuccess;
        }

        /// <summary>
        /// Create tables to hold selected data
        /// </summary>
        /// 
        private void CreateTables()
        {
            // The table names become element names in the XML that SetBaseSource's data set
            // produces for the server, so renaming them changes what the server receives.
            dtbLienReleaseNotice = new DataTable("tblDelqMaster");
            dtbLienReleaseNotice.Columns.Add("StatusDateFrom", typeof(System.DateTime));
            dtbLienReleaseNotice.Columns.Add("StatusDateThrough", typeof(System.DateTime));

            dtbSortOrder = new DataTable("SortBy");
            dtbSortOrder.Columns.Add("OrderBy", typeof(System.String));
            dtbSortOrder.Columns.Add("OrderByDisplay", typeof(System.String));
        }

        /// <summary>
        /// Sets the parameters data source
        /// </summary>
        /// 
        protected override void SetParams()
        {
            // Each parameter is set only if the loaded report defines it, and a missing one is
            // skipped. Clearing CurrentValues first replaces any value left from an earlier run.
            ParameterField prmField;

            prmField = Report.ParameterFields.Find("prmFromDate", null);
            if (prmField != null)
            {
                prmField.CurrentValues.Clear();
                objDiscrete = null;
                objDiscrete = new ParameterDiscreteValue();
                // The report gets the To date as picked, while GetDateRange moves the data query's
                // upper bound one day later.
                objDiscrete.Value = Convert.ToDateTime(ldpFrom.DatePickerValue);
                prmField.CurrentValues.Add(objDiscrete);
            }

            prmField = Report.ParameterFields.Find("prmToDate", null);
            if (prmField != null)
            {
                prmField.CurrentValues.Clear();
                objDiscrete = null;
                objDiscrete = new ParameterDiscreteValue();
                objDiscrete.Value = Convert.ToDateTime(ldpTo.DatePickerValue);
                prmField.CurrentValues.Add(objDiscrete);
            }

            // Each preference goes to the report as the string "1" when checked or "0" when
            // unchecked. The checked and unchecked branches exclude each other, so exactly one
            // value is set per parameter.
            if (chkPrintDuplicateForContacts.Checked)
            {
                prmField = null;
                prmField = Report.ParameterFields.Find("prmPrintDuplicates", null);
                if (prmField != null)
                {
                    prmField.CurrentValues.Clear();
                    objDiscrete = null;
                    objDiscrete = new ParameterDiscreteValue();
                    objDiscrete.Value = "1";
                    prmField.CurrentValues.Add(objDiscrete);
                }
            }
            if (!chkPrintDuplicateForContacts.Checked)
            {
                prmField = null;
                prmField = Report.ParameterFields.Find("prmPrintDuplicates", null);
                if (prmField != null)
                {
                    prmField.CurrentValues.Clear();
                    objDiscrete = null;
                    objDiscrete = new ParameterDiscreteValue();
                    objDiscrete.Value = "0";
                    prmField.CurrentValues.Add(objDiscrete);
                }
            }

            if (chkCertifyAddresses.Checked)
            {
                prmField = null;
                prmField = Report.ParameterFields.Find("prmCertifyAddresses", null);
                if (prmField != null)
                {
                    prmField.CurrentValues.Clear();
                    objDiscrete = null;
                    objDiscrete = new ParameterDiscreteValue();
                    objDiscrete.Value = "1";
                    prmField.CurrentValues.Add(objDiscrete);
                }
            }
            if (!chkCertifyAddresses.Checked)
            {
                prmField = null;
                prmField = Report.ParameterFields.Find("prmCertifyAddresses", null);
                if (prmField != null)
                {
                    prmField.CurrentValues.Clear();
                    objDiscrete = null;
                    objDiscrete = new ParameterDiscreteValue();
                    objDiscrete.Value = "0";
                    prmField.CurrentValues.Add(objDiscrete);
                }
            }

            // prmNo and prmYes always receive the fixed texts "No" and "Yes".
            prmField = null;
            prmField = Report.ParameterFields.Find("prmNo", null);
            if (prmField != null)
            {
                prmField.CurrentValues.Clear();
                objDiscrete = null;
                objDiscrete = new ParameterDiscreteValue();
                objDiscrete.Value = "No";
                prmField.CurrentValues.Add(objDiscrete);
            }

            prmField = null;
            prmField = Report.ParameterFields.Find("prmYes", null);
            if (prmField != null)
            {
                prmField.CurrentValues.Clear();
                objDiscrete = null;
                objDiscrete = new ParameterDiscreteValue();
                objDiscrete.Value = "Yes";
                prmField.CurrentValues.Add(objDiscrete);
            }
        }

        /// <summary>
        /// Fills the selected release date range
        /// </summary>
        /// 
        private void GetDateRange()
        {
            // Clearing first keeps the table at one row, so each call replaces the earlier range
            // instead of adding another.
            dtbLienReleaseNotice.Clear();
            DataRow drow = dtbLienReleaseNotice.NewRow();
            drow["StatusDateFrom"] = ldpFrom.NordabexDatePicker.Value;
            // A To date of day D is stored as D+1, so the upper bound lies one day past the chosen
            // date. The From date is stored unchanged.
            drow["StatusDateThrough"] = ldpTo.NordabexDatePicker.Value.AddDays(1); // To query to a higher range
            dtbLienReleaseNotice.Rows.Add(drow);
        }

        /// <summary>
        /// Gets the selected order by
        /// </summary>
        /// 
        private void GetOrderBy()
        {
            dtbSortOrder.Clear();
            DataRow drow = dtbSortOrder.NewRow();
            // SelectedValue comes from CONST_VAL and Text from CONST_NAME, as bound in
            // PreLoadData.
            drow["OrderBy"] = cboSortOrder.SelectedValue;
            drow["OrderByDisplay"] = cboSortOrder.Text;
            dtbSortOrder.Rows.Add(drow);
        }

        /// <summary>
        /// form load
        /// </summary>
        /// 
        public override void FormLoad()
        {
            //Create the tables
            CreateTables();
            // CreateTables above must run before any report is prepared, because GetDateRange and
            // GetOrderBy write into its tables. Both pickers then start at today, replacing the
            // designer values.
            ldpFrom.DatePickerValue = DateTime.Today;
            ldpTo.DatePickerValue = DateTime.Today;
        }

        /// <summary>
        /// Method overrides to call certify address
        /// </summary>
        protected override void Export()
        {
            // With certification on, the base export runs only when the export dialog set
            // blnAddressExported and the import dialog set blnAddressImported. Otherwise the
            // method returns without exporting.
            if (chkCertifyAddresses.Checked)
            {
                CertifyAddress();

                if (blnAddressExported)
                {
                    ImportCertifiedAddress();
                    if(!blnAddressImported)
                        return;
                }
                else
                    return;
            }

            base.Export();
        }

        protected override void Print()
        {
            // Same gate as Export: the base print runs only after both the export and the import
            // dialog report success.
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
            // Same gate as Export, applied before the base preview.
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

        /// <summary>
        /// Prepares the report document name and the report data
        /// </summary>
        protected override bool PrepareReport()
        {
            // The document name is looked up for the Detail view. int.Parse throws if ReportID is
            // not numeric.
            PrepareReportDocumentName(r => r.GetReportDocumentName(int.Parse(ReportID), NORDABEXInit.CompanyID, (int)NORDABEX.UMS.Shared.Models.Reports.ReportView.Detail));
            DataSet dtsBaseSource = SetBaseSource();
            // Sends the selections as XML with the duplicate-contacts flag. The method always
            // returns true.
            PrepareReportData(r => r.GetReportDataForLiensRelease(int.Parse(ReportID), NORDABEXInit.CompanyID, dtsBaseSource.GetXml(), chkPrintDuplicateForContacts.Checked, Utilities.ReportQueryID));
            return true;
        }

        /// <summary>
        /// Fill in base source data set and sets it for report
        /// </summary>
        private DataSet SetBaseSource()
        {
            // Order matters: the date and sort rows are refreshed first, then added to the limit
            // tables from GetLimitOptions(true).
            GetDateRange();
            GetOrderBy();
            DataSet dstLimits = GetLimitOptions(true);
            dstLimits.Tables.Add(dtbLienReleaseNotice);
            dstLimits.Tables.Add(dtbSortOrder);
            // The same set becomes the base data source and is returned so callers can serialise
            // it.
            base.SetDataSource(dstLimits);

            return dstLimits;
        }

        private DataSet GetReportData()
        {
            // Same server call as in PrepareReport, made directly so that CertifyAddress gets the
            // rows back.
            DataSet dtsBaseSource = SetBaseSource();
            return RemoteObjects.Invoke<IReport, DataSet>(objReport =>
               objReport.GetReportDataForLiensRelease(
                   int.Parse(ReportID),
                   Common.NORDABEXInit.CompanyID,
                   dtsBaseSource.GetXml(),
                   this.chkPrintDuplicateForContacts.Checked,
                   Utilities.ReportQueryID
               )
           );
        }

        private void CertifyAddress()
        {
            DataSet dstAddress = new DataSet();
            dstAddress = GetReportData();

            // The export table starts with one row holding only ExportContact, 1 if duplicates for
            // contacts is checked and 0 if not. One row follows for each distinct AccountNo and
            // LocationNo pair in the report's first table.
            DataTable dtbCustomerForExport = new DataTable();
            if (dstAddress.Tables.Count > 0)
            {
                if (!dtbCustomerForExport.Columns.Contains("AccountNo"))
                    dtbCustomerForExport.Columns.Add("AccountNo");
                if (!dtbCustomerForExport.Columns.Contains("ExportContact"))
                    dtbCustomerForExport.Columns.Add("ExportContact");
                if (!dtbCustomerForExport.Columns.Contains("LocationNo"))
                    dtbCustomerForExport.Columns.Add("LocationNo");

                DataRow drow = dtbCustomerForExport.NewRow();
                drow["ExportContact"] = Convert.ToInt32(chkPrintDuplicateForContacts.Checked);
                dtbCustomerForExport.Rows.Add(drow);
                dtbCustomerForExport.AcceptChanges();

                for (int i = 0; i < dstAddress.Tables[0].Rows.Count; i++)
                {
                    // A row is added only if no existing row matches both values. Example: report
                    // rows (A1,L1), (A1,L1), (A1,L2) add rows for (A1,L1) and (A1,L2), making
                    // three rows together with the flag row.
                    if (dtbCustomerForExport.Select("AccountNo = '" + dstAddress.Tables[0].Rows[i]["AccountNo"].ToString() + "' AND LocationNo = '" + dstAddress.Tables[0].Rows[i]["LocationNo"].ToString() + "'").Length == 0)
                    {

                        DataRow drowCustomer = dtbCustomerForExport.NewRow();
                        drowCustomer["AccountNo"] = dstAddress.Tables[0].Rows[i]["AccountNo"];
                        drowCustomer["LocationNo"] = dstAddress.Tables[0].Rows[i]["LocationNo"];
                        dtbCustomerForExport.Rows.Add(drowCustomer);
                        dtbCustomerForExport.AcceptChanges();
                    }
                }
            }

            // More than one row means there is at least one customer besides the flag row. If the
            // report returned no tables, the table has no rows, so the warning is shown.
            if (dtbCustomerForExport.Rows.Count > 1)
            {
                ExportCASSData objExpCass = new ExportCASSData();
                objExpCass.Customers = dtbCustomerForExport;
                // Closing supplies the file path and application type. Closed supplies
                // DataExported and the processed records.
                objExpCass.Closing += new System.ComponentModel.CancelEventHandler(this.objExpCass_Closing);
                objExpCass.Closed += new System.EventHandler(this.objExpCass_Closed);
                objExpCass.commPref = CommunicationActivity.BillEmail;
                objExpCass.ShowDialog(this);
            }
            else
            {
                // No dialog runs here, so the caller sees false and stops before importing or
                // outputting.
                blnAddressExported = false;

                #region "No records"

                MessageBox.Show(this,
                        NordabexFWK.ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.M291), //No Customer Selected for Export
                        Text,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);

                #endregion

                return;
            }
        }

        private void ImportCertifiedAddress()
        {
            ImportCASSData objImpCass = new ImportCASSData();
            // The path was captured in objExpCass_Closing, so the import reads the file the export
            // dialog wrote.
            objImpCass.ImportFilePath = this.strExportFilePath;
            objImpCass.ApplicationType = this.ApplicationType;
            objImpCass.ProcessedCassRecords = this.ProcessedCassRecords;
            objImpCass.Closing += new System.ComponentModel.CancelEventHandler(this.objImpCass_Closing);
            objImpCass.ShowDialog(this);
        }

        #region CASS events  ----------------------------

        private void objExpCass_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                ((ExportCASSData)sender).Closing -= new System.ComponentModel.CancelEventHandler(this.objExpCass_Closing);

                // The handler removes itself first. This works with a new delegate instance
                // because delegates compare equal by target and method. The path and application
                // type are read while the dialog is closing.
                strExportFilePath = ((ExportCASSData)sender).FilePath;
                this.ApplicationType = ((ExportCASSData)sender).ApplicationType;
            }
            catch (Exception exc)
            {
                MessageBox.Show(this, CustomMessage.Get(exc), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        private void objExpCass_Closed(object sender, EventArgs e)
        {
            ((ExportCASSData)sender).Closed -= new System.EventHandler(this.objExpCass_Closed);
            // Closed fires after Closing. The export outcome and the processed records are
            // recorded here.
            blnAddressExported = ((ExportCASSData)sender).DataExported;
            this.ProcessedCassRecords = ((ExportCASSData)sender).ProcessedCassRecords;
        }

        private void objImpCass_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                ((ImportCASSData)sender).Closing -= new System.ComponentModel.CancelEventHandler(this.objImpCass_Closing);
                // DataImported decides whether the calling output method goes on.
                blnAddressImported = ((ImportCASSData)sender).DataImported;
            }
            catch (Exception exc)
            {
                MessageBox.Show(this, CustomMessage.Get(exc), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is released only on explicit disposal, not when called from a finalizer.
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
            this.components = new System.ComponentModel.Container();
            this.grpReleaseDateRange = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ldpTo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.ldpFrom = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.grpSortOrder = new NordabexFWK.GroupBox.NordabexGroupBox(this.components);
            this.cboSortOrder = new NordabexFWK.ComboBox.NordabexCombo(this.components);
            this.grpPreferences = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.chkCertifyAddresses = new NordabexFWK.CheckBox.NordabexCheckBox(this.components);
            this.chkPrintDuplicateForContacts = new NordabexFWK.CheckBox.NordabexCheckBox(this.components);
            this.grpLimitDetails.SuspendLayout();
            this.grpSearchLocationCustomer.SuspendLayout();
            this.grpCodeFilters.SuspendLayout();
            this.grpSearchRoutes.SuspendLayout();
            this.grpSearchCycles.SuspendLayout();
            this.grpSearchCommunities.SuspendLayout();
            this.grpSearchBillGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpReleaseDateRange.SuspendLayout();
            this.grpSortOrder.SuspendLayout();
            this.grpPreferences.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbgReportBar
            // 
            this.rbgReportBar.CloseBtnVisible = true;
            this.rbgReportBar.ExportBtnVisible = true;
            this.rbgReportBar.Location = new System.Drawing.Point(387, 417);
            this.rbgReportBar.PreviewBtnVisible = true;
            this.rbgReportBar.PrintBtnVisible = true;
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(546, 417);
            // 
            // pbrProcess
            // 
            this.pbrProcess.Location = new System.Drawing.Point(228, 417);
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnVisible = true;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(627, 417);
            // 
            // grpReleaseDateRange
            // 
            this.grpReleaseDateRange.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpReleaseDateRange.Controls.Add(this.ldpTo);
            this.grpReleaseDateRange.Controls.Add(this.ldpFrom);
            this.grpReleaseDateRange.Location = new System.Drawing.Point(368, 10);
            this.grpReleaseDateRange.Name = "grpReleaseDateRange";
            this.grpReleaseDateRange.Size = new System.Drawing.Size(328, 66);
            this.grpReleaseDateRange.TabIndex = 200;
            this.grpReleaseDateRange.TabStop = false;
            this.grpReleaseDateRange.Tag = "grpReleaseDateRange";
            this.grpReleaseDateRange.Text = "Release dates";
            // 
            // ldpTo
            // 
            this.ldpTo.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpTo.DatePickerValue = new System.DateTime(2012, 12, 10, 13, 26, 29, 436);
            this.ldpTo.LabelText = "To:";
            this.ldpTo.Location = new System.Drawing.Point(110, 20);
            this.ldpTo.Name = "ldpTo";
            this.ldpTo.Operator = NordabexFWK.ValidationCompareOperator.GreaterThanEqual;
            this.ldpTo.Size = new System.Drawing.Size(90, 36);
            this.ldpTo.TabIndex = 220;
            this.ldpTo.Tag = "ldpDateRangeTo";
            // 
            // ldpFrom
            // 
            this.ldpFrom.CompareWith = this.ldpTo;
            this.ldpFrom.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpFrom.DatePickerValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpFrom.LabelText = "From:";
            this.ldpFrom.Location = new System.Drawing.Point(10, 20);
            this.ldpFrom.Name = "ldpFrom";
            this.ldpFrom.Operator = NordabexFWK.ValidationCompareOperator.LessThanEqual;
            this.ldpFrom.Size = new System.Drawing.Size(90, 36);
            this.ldpFrom.TabIndex = 210;
            this.ldpFrom.Tag = "ldpDateRangeInitial";
            // 
            // grpSortOrder
            // 
            this.grpSortOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpSortOrder.Controls.Add(this.cboSortOrder);
            this.grpSortOrder.Location = new System.Drawing.Point(368, 160);
            this.grpSortOrder.Name = "grpSortOrder";
            this.grpSortOrder.Size = new System.Drawing.Size(328, 54);
            this.grpSortOrder.TabIndex = 261;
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
            this.cboSortOrder.Size = new System.Drawing.Size(302, 21);
            this.cboSortOrder.TabIndex = 262;
            this.cboSortOrder.ViewEnabled = false;
            // 
            // grpPreferences
            // 
            this.grpPreferences.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpPreferences.Controls.Add(this.chkCertifyAddresses);
            this.grpPreferences.Controls.Add(this.chkPrintDuplicateForContacts);
            this.grpPreferences.Location = new System.Drawing.Point(368, 82);
            this.grpPreferences.Name = "grpPreferences";
            this.grpPreferences.Size = new System.Drawing.Size(328, 72);
            this.grpPreferences.TabIndex = 250;
            this.grpPreferences.TabStop = false;
            this.grpPreferences.Tag = "grpPreferences";
            this.grpPreferences.Text = "Preferences";
            // 
            // chkCertifyAddresses
            // 
            this.chkCertifyAddresses.AutoSize = true;
            this.chkCertifyAddresses.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkCertifyAddresses.Location = new System.Drawing.Point(10, 19);
            this.chkCertifyAddresses.Name = "chkCertifyAddresses";
            this.chkCertifyAddresses.Size = new System.Drawing.Size(112, 18);
            this.chkCertifyAddresses.TabIndex = 0;
            this.chkCertifyAddresses.Text = "Certify addresses";
            this.chkCertifyAddresses.UseVisualStyleBackColor = false;
            // 
            // chkPrintDuplicateForContacts
            // 
            this.chkPrintDuplicateForContacts.AutoSize = true;
            this.chkPrintDuplicateForContacts.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkPrintDuplicateForContacts.Location = new System.Drawing.Point(10, 42);
            this.chkPrintDuplicateForContacts.Name = "chkPrintDuplicateForContacts";
            this.chkPrintDuplicateForContacts.Size = new System.Drawing.Size(158, 18);
            this.chkPrintDuplicateForContacts.TabIndex = 1;
            this.chkPrintDuplicateForContacts.Text = "Print duplicate for contacts";
            this.chkPrintDuplicateForContacts.UseVisualStyleBackColor = false;
            // 
            // LienReleaseNotice
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(708, 448);
            this.Controls.Add(this.grpSortOrder);
            this.Controls.Add(this.grpPreferences);
            this.Controls.Add(this.grpReleaseDateRange);
            this.Name = "LienReleaseNotice";
            this.Tag = "LienReleaseNotice";
            this.Text = "Lien Release Notice";
            this.Controls.SetChildIndex(this.grpReleaseDateRange, 0);
            this.Controls.SetChildIndex(this.grpPreferences, 0);
            this.Controls.SetChildIndex(this.grpSortOrder, 0);
            this.Controls.SetChildIndex(this.btnClear, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.rbgReportBar, 0);
            this.grpLimitDetails.ResumeLayout(false);
            this.grpSearchLocationCustomer.ResumeLayout(false);
            this.grpCodeFilters.ResumeLayout(false);
            this.grpSearchRoutes.ResumeLayout(false);
            this.grpSearchCycles.ResumeLayout(false);
            this.grpSearchCommunities.ResumeLayout(false);
            this.grpSearchBillGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpReleaseDateRange.ResumeLayout(false);
            this.grpSortOrder.ResumeLayout(false);
            this.grpPreferences.ResumeLayout(false);
            this.grpPreferences.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
