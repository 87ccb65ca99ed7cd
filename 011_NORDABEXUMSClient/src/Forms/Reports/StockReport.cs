/*
 * Collects the stock report's filters (issue-date range, checked stock classifications,
 * non-service certificate option, certificate status and sort order), checks them and turns them
 * into report input. PreLoadData fills the three combos and the classification list from remote
 * calls, and FormLoad builds the empty selection tables that PrepareReport later fills, so both
 * must run before a report is prepared. Export, Print and PreviewReport each run IsValidData first
 * and stop if it fails. PrepareReport refills the selection tables from the controls, adds them to
 * the base limit DataSet and sends that DataSet as XML with the report request. SetParams copies
 * the same choices into the report's parameter fields.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using CrystalDecisions.Shared;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.ComboBox;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.Client.Common;


namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Common = NORDABEX.UMS.Client.Common;
    public class StockReport : NordabexReportBaseForm
    {
        # region Private Member(s)

        /// <summary>
        /// Stock classes returned by the remote company call, keyed on StockClassID; its row views
        /// become the items of lstClassifications.
        /// </summary>
        private DataTable dtbClassifications;
        /// <summary>
        /// Holds one Name/Value row for the chosen non-service certificate option and is rebuilt on
        /// every report run.
        /// </summary>
        private DataTable dtbNonServiceCertificateOptions;
        private DataTable dtbCertificateStatus;
        private DataTable dtbSortOrder;
        /// <summary>
        /// One-row date range, sent as tblStockCertificate; it stays empty when the date filter is
        /// off.
        /// </summary>
        private DataTable dtbStockCertificate;
        /// <summary>
        /// One row per checked classification, sent as tblStockClass.
        /// </summary>
        private DataTable dtbSelectedClassifications;
        /// <summary>
        /// Single selected status row, sent as tblStockStatus only when the status value is below
        /// 3.
        /// </summary>
        private DataTable dtbSelectedStatus;
        /// <summary>
        /// Sort choice row with both value and display text, sent as the SortBy table.
        /// </summary>
        private DataTable dtbSelectedSortOrder;
        /// <summary>
        /// Designer container for components that need disposing; Dispose releases it.
        /// </summary>
        private IContainer components = null;
        private NordabexGroupBox grpDateIssued;
        private NordabexGroupBox grpStockClassification;
        private NordabexGroupBox grpSortOrder;
        private NordabexGroupBox grpNonServiceCertificates;
        private NordabexGroupBox grpCertificateStatus;
        private NordabexLblDatePickerControl ldpToDate;
        private NordabexLblDatePickerControl ldpFromDate;
        private NordabexCombo lcgSortOrder;
        private NordabexCombo lcgNonServiceCertificateOptions;
        private NordabexCombo lcgCertificateStatus;
        private NordabexCheckBox chkOnlyInclude;
        private NordabexCheckBox chkLimitByStockClassification;
        private CheckedListBox lstClassifications;
        # endregion

        # region Constructor(s)

        public StockReport()
        {
            InitializeComponent();
        }

        # endregion

        #region Properties
        /// <summary>
        /// Gets whether the check box containing the message "limit by stock classifications" is checked
        /// </summary>
        public bool IsClassificationsActive
        {
            get { return chkLimitByStockClassification.Checked; }
        }
        # endregion

        # region Method(s) - Private

        protected override void Export()
        {
            // All three output paths share this guard. IsValidData marks the error on the form
            // itself, so the early return needs no message of its own.
            if (IsValidData() == false)
            {
                return;
            }
            base.Export();
        }

        protected override void Print()
        {
            if (IsValidData() == false)
            {
                return;
            }
            base.Print();
        }

        protected override void PreviewReport()
        {
            if (IsValidData() == false)
            {
                return;
            }
            base.PreviewReport();
        }

        public override void FormLoad()
        {
            try
            {
                // The Get* methods clear and fill these tables, so they would fail on null fields
                // if CreateTables had not run first.
                CreateTables();

                // Syncs the list with the checkbox at load, because the CheckedChanged handler
                // only runs when the box changes.
                lstClassifications.Enabled = IsClassificationsActive;

            }
            catch (ExceptionManager.FacadeException ex)
            {
                // Facade exceptions carry a displayable message; any other exception gets its text
                // from CustomMessage.Get instead.
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, Client.Common.CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public override bool PreLoadData()
        {
            // This stays true unless the general catch runs; a FacadeException is shown but leaves
            // the result true.
            bool isLoadSuccessful = true;
            
            try
            {
                // Base limit options for the current company are loaded first, through the base
                // form's PreloadBaseLimitData.
                PreloadBaseLimitData(RemoteObjects.Invoke((ICommonUtils objCommonUtils) => objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID)));
                
                // One remote call returns the option lists for all three combos as named tables in
                // one DataSet.
                DataSet preloadDataSet = RemoteObjects.Invoke((IReport objReportUtils) => objReportUtils.StockReportPrepopulate());

                lcgNonServiceCertificateOptions.DataSource = preloadDataSet.Tables["NonServiceCertificateOptions"];
                // The column names are upper-cased, so "const_val" becomes "CONST_VAL", and the
                // preload tables must expose CONST_VAL and CONST_NAME.
                lcgNonServiceCertificateOptions.ValueMember = "const_val".ToUpper();
                lcgNonServiceCertificateOptions.DisplayMember = "const_name".ToUpper();

                //Classification
                dtbClassifications = RemoteObjects.Invoke((ICompany objCompany) => objCompany.GetStockClasses(NORDABEXInit.CompanyID));
                dtbClassifications.TableName = "Classifications";
                // The primary key lets rows be found by StockClassID; duplicate ids in the
                // returned table would make setting this key throw.
                dtbClassifications.PrimaryKey = new DataColumn[] { dtbClassifications.Columns["StockClassID"] };                
                DataView dv = dtbClassifications.DefaultView;             
                lstClassifications.DisplayMember = "StockClassDesc";
                lstClassifications.ValueMember = "StockClassID";
                // Items are added one by one as DataRowView objects rather than bound through
                // DataSource, so CheckedItems later yields row views that GetClassifications and
                // SetParams cast and read by column name.
                foreach (DataRowView dr in dv)
                {
                    lstClassifications.Items.Add(dr);
                }
                
                lcgCertificateStatus.DataSource = preloadDataSet.Tables["CertificateStatus"];
                lcgCertificateStatus.ValueMember = "const_val".ToUpper();
                lcgCertificateStatus.DisplayMember = "const_name".ToUpper();
                
                lcgSortOrder.DataSource = preloadDataSet.Tables["SortOrder"];
                lcgSortOrder.DisplayMember = "const_name".ToUpper();
                lcgSortOrder.ValueMember = "const_val".ToUpper();

                // Both dates start at today, giving a one-day range until the user changes them.
                ldpToDate.DatePickerValue = DateTime.Today;
                ldpFromDate.DatePickerValue = DateTime.Today;
            }
            catch (ExceptionManager.FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, Client.Common.CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                isLoadSuccessful = false;
            }

            return isLoadSuccessful;
        }
        
        private void GetOrderBy()
        {
            // Cleared first, so a repeated report run still carries a single sort row.
            dtbSelectedSortOrder.Clear();

            DataRow dtrOrderBy = dtbSelectedSortOrder.NewRow();
            // SelectedValue is the chosen row's CONST_VAL and Text its CONST_NAME, so both the
            // code and the shown label reach the report.
            dtrOrderBy["OrderBy"] = lcgSortOrder.SelectedValue;
            dtrOrderBy["OrderByDisplay"] = lcgSortOrder.Text;

            dtbSelectedSortOrder.Rows.Add(dtrOrderBy);
        }

        private void GetDates()
        {
            // Cleared even when the checkbox is off, so a range from an earlier run does not
            // linger; with the box off the table goes out empty.
            dtbStockCertificate.Clear();
            if (chkOnlyInclude.Checked)
            {
                DateTime dtFrom = ldpFromDate.DatePickerValue;
                DateTime dtTo = ldpToDate.DatePickerValue;

                DataRow drStockCert = dtbStockCertificate.NewRow();
                // Picking 1 March and 31 March gives one row with those two dates as
                // DateIssuedFrom and DateIssuedThrough.
                drStockCert["DateIssuedFrom"] = dtFrom;
                drStockCert["DateIssuedThrough"] = dtTo;

                dtbStockCertificate.Rows.Add(drStockCert);
            }
        }

        public override bool IsValidData()
        {
            bool isValid = true;

            //30348: When the limit by stock classification is checked but there are no classifications checked
            //THEN the system must show the message: " You must choose at least one stock classification in order to proceed."
            if (chkLimitByStockClassification.Checked && lstClassifications.CheckedItems.Count < 1)
            {
                string message = Globalization.GetMessage(Enumerations.ClientExceptionName.rl_stock_report_invalid_classification);
                // SetError marks the classification group box, and the false result makes Export,
                // Print and PreviewReport return before calling the base.
                SetError(grpStockClassification, message);
                isValid = false;               
            }

            return isValid;
        }

        //Fix to avoid repetition of certificate values within the child table - tblStockStatus
        private void GetCertificateStatus()
        {
            dtbSelectedStatus.Clear();
            DataRow drStockCertStatus = dtbSelectedStatus.NewRow();
            // Stores the status combo's CONST_VAL, which PrepareReport also reads to decide
            // whether this table is sent.
            drStockCertStatus["StockStatusID"] = lcgCertificateStatus.SelectedValue;
            dtbSelectedStatus.Rows.Add(drStockCertStatus);
        }

        private void GetNonServiceCertificateOptions()
        {
            // Clearing before adding means each call leaves exactly one row in the table.
            dtbNonServiceCertificateOptions.Clear();
            DataRow drSelectedNonSC = dtbNonServiceCertificateOptions.NewRow();
            drSelectedNonSC["Name"] = lcgNonServiceCertificateOptions.Text;
            drSelectedNonSC["Value"] = lcgNonServiceCertificateOptions.SelectedValue;
            dtbNonServiceCertificateOptions.Rows.Add(drSelectedNonSC);
        }

        private void GetClassifications()
        {
            // Emptied first; with the checkbox off no rows are added and tblStockClass goes out
            // empty.
            dtbSelectedClassifications.Clear();
            if (chkLimitByStockClassification.Checked)
            {
                try
                {
                    string classID;
                    // CheckedIndices.Count equals CheckedItems.Count, so x walks every checked
                    // item in list order. For example, checking items 0 and 2 of five gives two
                    // rows.
                    for (int x = 0; x <= lstClassifications.CheckedIndices.Count - 1; x++)
                    {
                        // Each item is a DataRowView added in PreLoadData, and its StockClassID is
                        // copied as text.
                        classID = ((DataRowView)lstClassifications.CheckedItems[x])["StockClassID"].ToString();
                        DataRow drStockClassification = dtbSelectedClassifications.NewRow();
                        drStockClassification["StockClassID"] = classID;
                        dtbSelectedClassifications.Rows.Add(drStockClassification);
                    }
                }
                catch (ExceptionManager.FacadeException ex)
                {
                    MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, Common.CustomMessage.Get(ex),Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Defines the column schema of each table. Table names such as tblStockCertificate,
        /// tblStockClass, tblStockStatus and SortBy become element names in the XML that
        /// DataSet.GetXml produces, so renaming them changes what the server receives.
        /// </summary>
        private void CreateTables()
        {
            //dtbClassifications
            dtbClassifications = new DataTable("Classifications");
            dtbClassifications.Columns.Add("StockClassID", typeof(string));
            dtbClassifications.Columns.Add("StockClassCode", typeof(string));
            dtbClassifications.Columns.Add("StockClassDesc", typeof(string));
            dtbClassifications.Columns.Add("Version_No", typeof(Byte[]));

            //dtbNonServiceCertificateOptions
            dtbNonServiceCertificateOptions = new DataTable("NonServiceCertificateOptions");
            dtbNonServiceCertificateOptions.Columns.Add("Name", typeof(string));
            dtbNonServiceCertificateOptions.Columns.Add("Value", typeof(string));

            //dtbCertificateStatus
            dtbCertificateStatus = new DataTable("CertificateStatus");
            dtbCertificateStatus.Columns.Add("StockStatusID", typeof(string));
            dtbCertificateStatus.Columns.Add("StockStatusDisplay", typeof(string));

            //SortBy
            dtbSortOrder = new DataTable("SortBy");
            dtbSortOrder.Columns.Add("OrderBy", typeof(string));
            dtbSortOrder.Columns.Add("OrderByDisplay", typeof(string));

            //tblStockCert
            dtbStockCertificate = new DataTable("tblStockCertificate");
            dtbStockCertificate.Columns.Add("DateIssuedFrom", typeof(DateTime));
            dtbStockCertificate.Columns.Add("DateIssuedThrough", typeof(DateTime));
            
            //tblStockClass
            dtbSelectedClassifications = new DataTable("tblStockClass");
            dtbSelectedClassifications.Columns.Add("StockClassID", typeof(string));
            
            //tblStockStatus
            dtbSelectedStatus = new DataTable("tblStockStatus");
            dtbSelectedStatus.Columns.Add("StockStatusID", typeof(string));

            //Child Sort By
            dtbSelectedSortOrder = new DataTable("SortBy");
            dtbSelectedSortOrder.Columns.Add("OrderBy", typeof(string));
            dtbSelectedSortOrder.Columns.Add("OrderByDisplay", typeof(string));
        }
        
        /// <summary>
        /// The order of steps matters: resolve the document name, fetch the base limit DataSet,
        /// refill the selection tables from the controls, and add them before the XML is taken.
        /// </summary>
        protected override bool PrepareReport()
        {
            // ReportID must parse as an integer, because int.Parse throws otherwise.
            PrepareReportDocumentName(r => r.GetReportDocumentName(int.Parse(ReportID), NORDABEXInit.CompanyID, 0));

            DataSet dtsBaseSource = GetLimitOptions(true);

            GetDates();
            GetClassifications();
            GetNonServiceCertificateOptions();
            GetCertificateStatus();
            GetOrderBy();

            dtsBaseSource.Tables.Add(dtbStockCertificate);
            dtsBaseSource.Tables.Add(dtbSelectedClassifications);

            //Add the selected status only if the user has selected a single status
            if (Convert.ToInt32(lcgCertificateStatus.SelectedValue) < 3)
            {
                dtsBaseSource.Tables.Add(dtbSelectedStatus);
            }

            dtsBaseSource.Tables.Add(dtbSelectedSortOrder);

            // SetDataSource receives the same DataSet whose XML is sent next, so both see
            // identical filters.
            SetDataSource(dtsBaseSource);
            // The non-service option travels as a separate integer argument beside the XML, and
            // ReportQueryID is passed through unchanged.
            PrepareReportData(r => r.GetReportDataForStockReport(int.Parse(ReportID), NORDABEXInit.CompanyID, dtsBaseSource.GetXml(), Convert.ToInt32(lcgNonServiceCertificateOptions.SelectedValue), Common.Utilities.ReportQueryID));

            // Returns true whenever it finishes; errors from the calls above propagate as
            // exceptions because nothing here catches them.
            return true;
        }

        /// <summary>
        /// Each parameter field is looked up by name, and a null result from Find skips that field,
        /// so a report lacking a parameter still gets the others.
        /// </summary>
        protected override void SetParams()
        {
            ParameterField myPFCurField = Report.ParameterFields.Find("prmFromDate", null);
            ParameterDiscreteValue myCurrentValue = null;
            // The date parameters are set only when the date filter is on; otherwise this method
            // leaves them untouched.
            if (chkOnlyInclude.Checked)
            {
                if (myPFCurField != null)
                {
                    // Clearing CurrentValues before adding keeps exactly one discrete value in the
                    // field.
                    myPFCurField.CurrentValues.Clear();
                    myCurrentValue = null;
                    myCurrentValue = new ParameterDiscreteValue();
                    myCurrentValue.Value = ldpFromDate.DatePickerValue;
                    myPFCurField.CurrentValues.Add(myCurrentValue);
                }

                myPFCurField = null;
                myPFCurField = Report.ParameterFields.Find("prmToDate", null);
                if (myPFCurField != null)
                {
                    myPFCurField.CurrentValues.Clear();
                    myCurrentValue = null;
                    myCurrentValue = new ParameterDiscreteValue();
                    myCurrentValue.Value = ldpToDate.DatePickerValue;
                    myPFCurField.CurrentValues.Add(myCurrentValue);
                }
            }
            if (chkLimitByStockClassification.Checked)
            {
                try
                {
                    string stockClsList = string.Empty;
                    myPFCurField = Report.ParameterFields.Find("prmStockClassification", null);

                    if (myPFCurField != null)
                    {
                        DataRowView dr;
                        for (int x = 0; x <= lstClassifications.CheckedIndices.Count - 1; x++)
                        {
                            dr = (DataRowView)lstClassifications.CheckedItems[x];
                            // Builds a comma-separated list of descriptions, with the separator
                            // added after every item but the last. For example, checking A and B
                            // gives "A, B".
                            stockClsList += (string)dr["StockClassDesc"];
                            if (x < lstClassifications.CheckedIndices.Count - 1)
                            {
                                stockClsList += ", ";
                            }

                            // Each pass replaces the parameter's value with the list built so far,
                            // so after the last pass it holds the full list.
                            myPFCurField.CurrentValues.Clear();
                            myCurrentValue = null;
                            myCurrentValue = new ParameterDiscreteValue();
                            myCurrentValue.Value = stockClsList;
                            myPFCurField.CurrentValues.Add(myCurrentValue);
                        }
                    }
                }
                catch (ExceptionManager.FacadeException ex)
                {
                    MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, Common.CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
           
            myPFCurField = null;
            myPFCurField = Report.ParameterFields.Find("prmNonServiceCertificates", null);
            if (myPFCurField != null)
            {
                myPFCurField.CurrentValues.Clear();
                myCurrentValue = null;
                myCurrentValue = new ParameterDiscreteValue();
                // The raw combo value is passed, not its display text.
                myCurrentValue.Value = lcgNonServiceCertificateOptions.SelectedValue;
                myPFCurField.CurrentValues.Add(myCurrentValue);
            }

            myPFCurField = null;
            myPFCurField = Report.ParameterFields.Find("prmCertificateStatus", null);
            if (myPFCurField != null)
            {
                myPFCurField.CurrentValues.Clear();
                myCurrentValue = null;
                myCurrentValue = new ParameterDiscreteValue();
                myCurrentValue.Value = lcgCertificateStatus.SelectedValue;
                myPFCurField.CurrentValues.Add(myCurrentValue);
            }
        }

        /// <summary>
        /// Enables the date pickers only while the box is checked. GetDates and SetParams read the
        /// same checkbox, so the values of disabled pickers are not used.
        /// </summary>
        private void chkOnlyInclude_CheckedChanged(object sender, EventArgs e)
        {
            if (chkOnlyInclude.Checked)
            {
                ldpFromDate.EnableControl(true);
                ldpToDate.EnableControl(true);
            }
            else
            {
                ldpFromDate.EnableControl(false);
                ldpToDate.EnableControl(false);
            }
        }
        
        /// <summary>
        /// Keeps the list enabled only while the box is checked, matching the checkbox that
        /// IsValidData and GetClassifications test.
        /// </summary>
        private void chkLimitByStockClassification_CheckedChanged(object sender, EventArgs e)
        {
            if (chkLimitByStockClassification.Checked)
            {
                lstClassifications.Enabled = true;
            }
            else
            {
                lstClassifications.Enabled = false;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The disposing flag is true only for an explicit Dispose call, so the components are
            // not touched from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        # region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpDateIssued = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.chkOnlyInclude = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.ldpToDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.ldpFromDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.grpStockClassification = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.chkLimitByStockClassification = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.lstClassifications = new System.Windows.Forms.CheckedListBox();
            this.grpNonServiceCertificates = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lcgNonServiceCertificateOptions = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpCertificateStatus = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lcgCertificateStatus = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpSortOrder = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lcgSortOrder = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpLimitDetails.SuspendLayout();
            this.grpSearchLocationCustomer.SuspendLayout();
            this.grpCodeFilters.SuspendLayout();
            this.grpSearchRoutes.SuspendLayout();
            this.grpSearchCycles.SuspendLayout();
            this.grpSearchCommunities.SuspendLayout();
            this.grpSearchBillGroup.SuspendLayout();
            this.eprValidate.BeginInit();
            this.grpDateIssued.SuspendLayout();
            this.grpStockClassification.SuspendLayout();
            this.grpNonServiceCertificates.SuspendLayout();
            this.grpCertificateStatus.SuspendLayout();
            this.grpSortOrder.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbgReportBar
            // 
            this.rbgReportBar.CloseBtnVisible = true;
            this.rbgReportBar.ExportBtnVisible = true;
            this.rbgReportBar.PreviewBtnVisible = true;
            this.rbgReportBar.PrintBtnVisible = true;
            this.rbgReportBar.TabIndex = 280;
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnVisible = true;
            // 
            // grpDateIssued
            // 
            this.grpDateIssued.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpDateIssued.Controls.Add(this.chkOnlyInclude);
            this.grpDateIssued.Controls.Add(this.ldpToDate);
            this.grpDateIssued.Controls.Add(this.ldpFromDate);
            this.grpDateIssued.Location = new System.Drawing.Point(368, 10);
            this.grpDateIssued.Name = "grpDateIssued";
            this.grpDateIssued.Size = new System.Drawing.Size(298, 95);
            this.grpDateIssued.TabIndex = 210;
            this.grpDateIssued.TabStop = false;
            this.grpDateIssued.Tag = "grpDateIssued";
            this.grpDateIssued.Text = "Date issued";
            // 
            // chkOnlyInclude
            // 
            this.chkOnlyInclude.AutoSize = true;
            this.chkOnlyInclude.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkOnlyInclude.Location = new System.Drawing.Point(10, 20);
            this.chkOnlyInclude.Name = "chkOnlyInclude";
            this.chkOnlyInclude.Size = new System.Drawing.Size(262, 18);
            this.chkOnlyInclude.TabIndex = 250;
            this.chkOnlyInclude.Tag = "chkOnlyInclude";
            this.chkOnlyInclude.Text = "Only include certificates issued between";
            this.chkOnlyInclude.UseVisualStyleBackColor = false;
            this.chkOnlyInclude.CheckedChanged += new System.EventHandler(this.chkOnlyInclude_CheckedChanged);
            // 
            // ldpToDate
            // 
            this.ldpToDate.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpToDate.DatePickerValue = new System.DateTime(2013, 6, 17, 0, 0, 0, 0);
            this.ldpToDate.LabelText = "To:";
            this.ldpToDate.Location = new System.Drawing.Point(149, 47);
            this.ldpToDate.Name = "ldpToDate";
            this.ldpToDate.Size = new System.Drawing.Size(129, 36);
            this.ldpToDate.TabIndex = 230;
            this.ldpToDate.Tag = "ldpDateRangeTo";
            this.ldpToDate.Visible = true;
            // 
            // ldpFromDate
            // 
            this.ldpFromDate.CompareWith = this.ldpToDate;
            this.ldpFromDate.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpFromDate.DatePickerValue = new System.DateTime(2013, 6, 17, 0, 0, 0, 0);
            this.ldpFromDate.LabelText = "From:";
            this.ldpFromDate.Location = new System.Drawing.Point(10, 47);
            this.ldpFromDate.Name = "ldpFromDate";
            this.ldpFromDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThanOrEqual;
            this.ldpFromDate.Size = new System.Drawing.Size(129, 36);
            this.ldpFromDate.TabIndex = 220;
            this.ldpFromDate.Tag = "ldpDateRangeInitial";
            this.ldpFromDate.Visible = true;
            // 
            // grpStockClassification
            // 
            this.grpStockClassification.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpStockClassification.Controls.Add(this.chkLimitByStockClassification);
            this.grpStockClassification.Controls.Add(this.lstClassifications);
            this.grpStockClassification.Location = new System.Drawing.Point(368, 113);
            this.grpStockClassification.Name = "grpStockClassification";
            this.grpStockClassification.Size = new System.Drawing.Size(298, 110);
            this.grpStockClassification.TabIndex = 240;
            this.grpStockClassification.TabStop = false;
            this.grpStockClassification.Tag = "grpStockClassification";
            this.grpStockClassification.Text = "Stock Classification";
            // 
            // chkLimitByStockClassification
            // 
            this.chkLimitByStockClassification.AutoSize = true;
            this.chkLimitByStockClassification.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkLimitByStockClassification.Location = new System.Drawing.Point(10, 20);
            this.chkLimitByStockClassification.Name = "chkLimitByStockClassification";
            this.chkLimitByStockClassification.Size = new System.Drawing.Size(262, 18);
            this.chkLimitByStockClassification.TabIndex = 250;
            this.chkLimitByStockClassification.Tag = "chkLimitByStockClassification";
            this.chkLimitByStockClassification.Text = "Limit by stock classification";
            this.chkLimitByStockClassification.UseVisualStyleBackColor = false;
            this.chkLimitByStockClassification.CheckedChanged += new System.EventHandler(this.chkLimitByStockClassification_CheckedChanged);
            // 
            // lstClassifications
            // 
            this.lstClassifications.CheckOnClick = true;
            this.lstClassifications.Location = new System.Drawing.Point(10, 40);
            this.lstClassifications.Name = "lstClassifications";
            this.lstClassifications.Size = new System.Drawing.Size(278, 60);
            this.lstClassifications.TabIndex = 180;
            this.lstClassifications.Tag = "lstClassifications";
            // 
            // grpNonServiceCertificates
            // 
            this.grpNonServiceCertificates.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpNonServiceCertificates.Controls.Add(this.lcgNonServiceCertificateOptions);
            this.grpNonServiceCertificates.Location = new System.Drawing.Point(368, 229);
            this.grpNonServiceCertificates.Name = "grpNonServiceCertificates";
            this.grpNonServiceCertificates.Size = new System.Drawing.Size(298, 56);
            this.grpNonServiceCertificates.TabIndex = 260;
            this.grpNonServiceCertificates.TabStop = false;
            this.grpNonServiceCertificates.Tag = "grpNonServiceCertificates";
            this.grpNonServiceCertificates.Text = "Sort order";
            // 
            // lcgNonServiceCertificateOptions
            // 
            this.lcgNonServiceCertificateOptions.AddBlankRow = false;
            this.lcgNonServiceCertificateOptions.DescriptionMember = "";
            this.lcgNonServiceCertificateOptions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgNonServiceCertificateOptions.IsMandatory = false;
            this.lcgNonServiceCertificateOptions.IsValid = true;
            this.lcgNonServiceCertificateOptions.Location = new System.Drawing.Point(10, 20);
            this.lcgNonServiceCertificateOptions.MessageKey = null;
            this.lcgNonServiceCertificateOptions.Name = "lcgNonServiceCertificate";
            this.lcgNonServiceCertificateOptions.ShowDescription = false;
            this.lcgNonServiceCertificateOptions.Size = new System.Drawing.Size(278, 21);
            this.lcgNonServiceCertificateOptions.TabIndex = 260;
            this.lcgNonServiceCertificateOptions.ViewEnabled = false;
            // 
            // grpCertificateStatus
            // 
            this.grpCertificateStatus.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpCertificateStatus.Controls.Add(this.lcgCertificateStatus);
            this.grpCertificateStatus.Location = new System.Drawing.Point(368, 294);
            this.grpCertificateStatus.Name = "grpCertificateStatus";
            this.grpCertificateStatus.Size = new System.Drawing.Size(298, 56);
            this.grpCertificateStatus.TabIndex = 260;
            this.grpCertificateStatus.TabStop = false;
            this.grpCertificateStatus.Tag = "grpCertificateStatus";
            this.grpCertificateStatus.Text = "Sort order";
            // 
            // lcgCertificateStatus
            // 
            this.lcgCertificateStatus.AddBlankRow = false;
            this.lcgCertificateStatus.DescriptionMember = "";
            this.lcgCertificateStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgCertificateStatus.IsMandatory = false;
            this.lcgCertificateStatus.IsValid = true;
            this.lcgCertificateStatus.Location = new System.Drawing.Point(10, 20);
            this.lcgCertificateStatus.MessageKey = null;
            this.lcgCertificateStatus.Name = "lcgCertificateStatus";
            this.lcgCertificateStatus.ShowDescription = false;
            this.lcgCertificateStatus.Size = new System.Drawing.Size(278, 21);
            this.lcgCertificateStatus.TabIndex = 260;
            this.lcgCertificateStatus.ViewEnabled = false;
            // 
            // grpSortOrder
            // 
            this.grpSortOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpSortOrder.Controls.Add(this.lcgSortOrder);
            this.grpSortOrder.Location = new System.Drawing.Point(368, 357);
            this.grpSortOrder.Name = "grpSortOrder";
            this.grpSortOrder.Size = new System.Drawing.Size(298, 56);
            this.grpSortOrder.TabIndex = 260;
            this.grpSortOrder.TabStop = false;
            this.grpSortOrder.Tag = "grpSortOrder";
            this.grpSortOrder.Text = "Sort order";
            // 
            // lcgSortOrder
            // 
            this.lcgSortOrder.AddBlankRow = false;
            this.lcgSortOrder.DescriptionMember = "";
            this.lcgSortOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgSortOrder.IsMandatory = false;
            this.lcgSortOrder.IsValid = true;
            this.lcgSortOrder.Location = new System.Drawing.Point(10, 20);
            this.lcgSortOrder.MessageKey = null;
            this.lcgSortOrder.Name = "lcgSortOrder";
            this.lcgSortOrder.ShowDescription = false;
            this.lcgSortOrder.Size = new System.Drawing.Size(278, 21);
            this.lcgSortOrder.TabIndex = 260;
            this.lcgSortOrder.ViewEnabled = false;
            // 
            // StockReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(676, 458);
            this.Controls.Add(this.grpSortOrder);
            this.Controls.Add(this.grpStockClassification);
            this.Controls.Add(this.grpNonServiceCertificates);
            this.Controls.Add(this.grpCertificateStatus);
            this.Controls.Add(this.grpDateIssued);
            this.Name = "StockReport";
            this.Text = "Stock Report";
            this.Controls.SetChildIndex(this.grpDateIssued, 0);
            this.Controls.SetChildIndex(this.grpStockClassification, 0);
            this.Controls.SetChildIndex(this.grpNonServiceCertificates, 0);
            this.Controls.SetChildIndex(this.grpCertificateStatus, 0);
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
            this.eprValidate.EndInit();
            this.grpDateIssued.ResumeLayout(false);
            this.grpStockClassification.ResumeLayout(false);
            this.grpStockClassification.PerformLayout();
            this.grpNonServiceCertificates.ResumeLayout(false);
            this.grpCertificateStatus.ResumeLayout(false);
            this.grpSortOrder.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        # endregion
        #endregion
    }
}
