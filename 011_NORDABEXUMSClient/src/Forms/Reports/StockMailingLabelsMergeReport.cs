/*
 * A Windows Forms report form that collects filters for a stock mailing labels merge report: a
 * certificate issue date range, checked stock classifications, a pledgee flag and a sort order.
 * PreLoadData fills the controls from remote services. Preview, print and export each run only
 * after IsValidData passes. PrepareReport then turns the control state into three small tables,
 * adds them to the base form's limit-options DataSet, and sends that DataSet's XML to the report
 * data call. SetParams copies the same choices into the Crystal Reports parameter fields.
 * PrepareReport relies on the tables that CreateTables builds in FormLoad.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Interfaces;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using CrystalDecisions.Shared;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    /// <summary>
    /// Report form whose own criteria groups sit beside the limit groups inherited from the base
    /// form; it overrides the base report hooks for validation, data preparation and parameters.
    /// </summary>
    public class StockMailingLabelsMergeReport : NORDABEX.UMS.FWK.UI.NordabexReportBaseForm
    {
        #region Initialization

        public StockMailingLabelsMergeReport()
        {
            // Builds the date, classification and sort-order groups and wires the two
            // CheckedChanged handlers that enable or disable their dependent controls.
            InitializeComponent();
        }

        #endregion


        #region Events

        /// <summary>
        /// for Export Button
        /// </summary>
        protected override void Export()
        {
            // If validation fails, the error set by IsValidData stays on the classification group
            // and nothing is exported.
            if (IsValidData())
            {
                base.Export();
            }
        }
        /// <summary>
        /// for Print Button
        /// </summary>
        protected override void Print()
        {
            // Same validation gate as Export, so printing cannot run with the classification limit
            // on and no class checked.
            if (IsValidData())
            {
                base.Print();
            }
        }
        /// <summary>
        /// Handling Before Preview
        /// </summary>
        protected override void PreviewReport()
        {
            // Same validation gate as Export and Print.
            if (IsValidData())
            {
                base.PreviewReport();
            }
        }

        /// <summary>
        /// e handled formload, initalize all controls here 
        /// </summary>
        public override void FormLoad()
        {
            try
            {
                // Creates the empty working tables whose schemas PrepareReport later fills and
                // serializes.
                CreateTables();

                // The designer never sets the limit checkbox, so it starts unchecked and the
                // classification list starts disabled.
                lstClassifications.Enabled = this.IsClassificationsActive;
            }
            catch (FacadeException ep)
            {
                // Facade errors are shown with their own message, while any other exception goes
                // through CustomMessage as a process error; the form stays open in both cases.
                MessageBox.Show(this, ep.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Process), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region Implementation

        /// <summary>
        /// Prepopulate. e.g. filling comboboxes with values, setting of default values
        /// </summary>
        /// <returns>False if prepopulation is unsuccessful else True</returns>
        /// <remarks>
        /// This is for validation use only and should not alter the data contained in the mDtsLimitOptions
        /// or its child LimitOptions tables.
        /// </remarks>
        public override bool PreLoadData()
        {
            DataSet dstQueried;
            DataView dtvSorted;
            bool bolReturn = true;
            // Base limit options are loaded first from the company's prepopulated limit data. Any
            // exception in this block skips the remaining steps and makes the method return false.
            try
            {
                //pre load criteria
                base.PreloadBaseLimitData(
                    RemoteObjects.Invoke(
                        (ICommonUtils objCommonUtils) =>
                            objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID)
                        ));

                // The returned DataSet must hold a "SortOrder" table, which is bound to the sort
                // combo below.
                dstQueried = RemoteObjects.Invoke((IReport objReportUtils) =>
                    objReportUtils.StockMailingLabelsMergeReportPrepopulate());


                // Replaces the table CreateTables made with the server's stock classes for this
                // company.
                dtbClassifications = RemoteObjects.Invoke((ICompany objCompany) =>
                    objCompany.GetStockClasses(NORDABEXInit.CompanyID));
                dtbClassifications.TableName = "Classifications";
                // Keying on StockClassID makes the table reject duplicate ids; setting the key
                // over rows that repeat an id throws and lands in the catch.
                dtbClassifications.PrimaryKey =
                   new DataColumn[] { dtbClassifications.Columns["StockClassID"] };

                // No Sort is set on this view here, so items appear in the order the rows are
                // held.
                dtvSorted = dtbClassifications.DefaultView;
                this.lstClassifications.DisplayMember = "StockClassDesc";
                this.lstClassifications.ValueMember = "StockClassID";

                foreach (DataRowView row in dtvSorted)
                {
                    // Each item is added as a DataRowView rather than bound through DataSource.
                    // GetClassifications and SetParams cast checked items back to DataRowView to
                    // read StockClassID and StockClassDesc.
                    this.lstClassifications.Items.Add(row);
                }

                this.lcgSortOrder.DataSource = dstQueried.Tables["SortOrder"];
                // The members bound are the upper-cased names CONST_NAME and CONST_VAL.
                this.lcgSortOrder.DisplayMember = "const_name".ToUpper();
                this.lcgSortOrder.ValueMember = "const_val".ToUpper();

                // Both dates default to today, overriding the fixed designer date, so the initial
                // range is a single day and From is not later than To.
                ldpToDate.DatePickerValue = System.DateTime.Today;
                ldpFromDate.DatePickerValue = System.DateTime.Today;

            }
            catch (FacadeException ep)
            {
                MessageBox.Show(this, ep.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Returning false reports that prepopulation failed.
                bolReturn = false;
            }
            catch (System.Exception ex)
            {
                // Unexpected errors also make prepopulation report failure.
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Process), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                bolReturn = false;
            }

            return bolReturn;
        }

        /// <summary>
        /// Gets and sets the report's sub parameters
        /// </summary>
        /// <remarks></remarks>
        private void GetOrderBy()
        {
            // Clearing first keeps exactly one row, holding the chosen value and the text the
            // combo shows, however many times the report is prepared.
            dtbSelectedSortOrder.Clear();
            DataRow row = dtbSelectedSortOrder.NewRow();
            row["OrderBy"] = this.lcgSortOrder.SelectedValue;
            row["OrderByDisplay"] = this.lcgSortOrder.Text;
            dtbSelectedSortOrder.Rows.Add(row);

        }

        /// <summary>
        /// Fills the date issued range table
        /// </summary>
        private void GetDates()
        {
            // The table is cleared on every call, so with the checkbox off it stays empty and no
            // date range reaches the report data. With it on, one row holds From and Through, e.g.
            // 1 March to 31 March.
            dtbStockCertificate.Clear();
            if (this.chkOnlyInclude.Checked == true)
            {
                System.DateTime dtmFrom = ldpFromDate.DatePickerValue;
                System.DateTime dtmTo = ldpToDate.DatePickerValue;

                DataRow row = dtbStockCertificate.NewRow();
                row["DateIssuedFrom"] = dtmFrom;
                row["DateIssuedThrough"] = dtmTo;
                dtbStockCertificate.Rows.Add(row);
            }

        }
        /// <summary>
        /// Check if valid data
        /// </summary>
        /// <returns>bool</returns>
        public override bool IsValidData()
        {
            bool objValid = true;
            // Fails only when the classification limit is on and nothing is checked. For example,
            // checkbox on with 0 of 5 classes checked sets the error on the group and returns
            // false. The date range is not checked here.
            if (this.chkLimitByStockClassification.Checked && this.lstClassifications.CheckedItems.Count < 1)
            {
                string strMessage = Globalization.GetMessage(ClientExceptionName.ClassificationRequired);
                SetError(this.grpStockClassification, strMessage);
                objValid = false;
            }
            return objValid;
        }

        /// <summary>
        /// Gets and sets the report's sub parameters
        /// </summary>
        /// <remarks></remarks>
        private void GetClassifications()
        {
            // Cleared first so earlier runs leave no rows behind; with the limit off the table
            // stays empty.
            dtbSelectedClassifications.Clear();
            if (this.chkLimitByStockClassification.Checked)
            {
                try
                {
                    string strId;
                    // Adds one row per checked item, e.g. three checked classes give three
                    // StockClassID rows.
                    for (int index = 0; index <= this.lstClassifications.CheckedIndices.Count - 1; index++)
                    {
                        strId = ((DataRowView)this.lstClassifications.CheckedItems[index])["StockClassID"].ToString();
                        DataRow row = dtbSelectedClassifications.NewRow();
                        row["StockClassID"] = strId;
                        dtbSelectedClassifications.Rows.Add(row);
                    }
                }
                catch (FacadeException ep)
                {
                    MessageBox.Show(this, ep.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Process), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// creates the Datatables
        /// </summary>
        /// <remarks>
        /// </remarks>
        private void CreateTables()
        {
            // Table and column names matter: they become element names in the XML that
            // PrepareReport sends to the server. Examples are tblStockCertificate/DateIssuedFrom,
            // tblStockClass/StockClassID and SortBy/OrderBy.
            dtbClassifications = new DataTable("Classifications");
            dtbClassifications.Columns.Add("StockClassID", typeof(string));
            dtbClassifications.Columns.Add("StockClassCode", typeof(string));
            dtbClassifications.Columns.Add("StockClassDesc", typeof(string));
            dtbClassifications.Columns.Add("Version_No", typeof(byte[]));

            dtbSortOrder = new DataTable("SortBy");
            dtbSortOrder.Columns.Add("OrderBy", typeof(string));
            dtbSortOrder.Columns.Add("OrderByDisplay", typeof(string));

            // One optional row carries the issue date range; an empty table means no date limit.
            dtbStockCertificate = new DataTable("tblStockCertificate");
            dtbStockCertificate.Columns.Add("DateIssuedFrom", typeof(System.DateTime));
            dtbStockCertificate.Columns.Add("DateIssuedThrough", typeof(System.DateTime));

            dtbSelectedClassifications = new DataTable("tblStockClass");
            dtbSelectedClassifications.Columns.Add("StockClassID", typeof(string));

            dtbSelectedSortOrder = new DataTable("SortBy");
            dtbSelectedSortOrder.Columns.Add("OrderBy", typeof(string));
            dtbSelectedSortOrder.Columns.Add("OrderByDisplay", typeof(string));

        }

        /// <summary>
        /// Prepares the report document name and the report data
        /// </summary>
        /// <returns>True</returns>
        protected override bool PrepareReport()
        {
            // ReportID is parsed with int.Parse, so a non-numeric id throws FormatException here
            // before any data is fetched.
            base.PrepareReportDocumentName(r => r.GetReportDocumentName(int.Parse(this.ReportID), NORDABEXInit.CompanyID, 0));

            // Base limit criteria come first; the three tables below are appended to this same
            // DataSet.
            DataSet dtsBaseSource = base.GetLimitOptions(true);

            // Each helper refreshes its table from the current control state, so a second preview
            // reflects changed selections.
            GetDates();
            GetClassifications();
            GetOrderBy();

            dtsBaseSource.Tables.Add(dtbStockCertificate);
            dtsBaseSource.Tables.Add(dtbSelectedClassifications);
            dtsBaseSource.Tables.Add(dtbSelectedSortOrder);

            base.SetDataSource(dtsBaseSource);

            // GetXml serializes every table in the DataSet, the base limits plus the three added
            // tables. That XML goes to the server together with the pledgee checkbox value and the
            // shared query id.
            base.PrepareReportData(r => r.GetReportDataForStockMailingLabelsMergeReport(int.Parse(this.ReportID), NORDABEXInit.CompanyID, dtsBaseSource.GetXml(), this.chkIncludePledgees.Checked, Utilities.ReportQueryID));

            // Always reports success; failures inside show no result here.
            return true;
        }

        /// <summary>
        /// Sets the main parameters
        /// </summary>
        /// <remarks></remarks>
        protected override void SetParams()
        {
            string strValues;

            // Find returns null when the report has no such parameter, and every block below then
            // leaves that parameter untouched.
            ParameterField prmField = Report.ParameterFields.Find("prmFromDate", null);
            ParameterDiscreteValue prmValue = null;

            //prepopulate date range parameters
            if (this.chkOnlyInclude.Checked)
            {
                if (prmField != null)
                {
                    prmField.CurrentValues.Clear();
                    prmValue = null;
                    prmValue = new ParameterDiscreteValue();
                    prmValue.Value = this.ldpFromDate.DatePickerValue;
                    prmField.CurrentValues.Add(prmValue);
                }

                prmField = null;
                prmField = Report.ParameterFields.Find("prmToDate", null);
                if (prmField != null)
                {
                    prmField.CurrentValues.Clear();
                    prmValue = null;
                    prmValue = new ParameterDiscreteValue();
                    prmValue.Value = this.ldpToDate.DatePickerValue;
                    prmField.CurrentValues.Add(prmValue);
                }
            }

            if (this.chkLimitByStockClassification.Checked)
            {
                try
                {
                    strValues = string.Empty;

                    prmField = Report.ParameterFields.Find("prmStockClassification", null);
                    if (prmField != null)
                    {
                        DataRowView row;
                        // Builds a comma-separated list of descriptions, e.g. A, B, C gives "A, B,
                        // C". The parameter is cleared and refilled on each pass, so it ends
                        // holding the full string. With nothing checked, the loop does not run and
                        // the parameter keeps its previous value.
                        for (int index = 0; index <= this.lstClassifications.CheckedIndices.Count - 1; index++)
                        {
                            row = (DataRowView)this.lstClassifications.CheckedItems[index];
                            strValues += (string)row["StockClassDesc"];
                            if (index < this.lstClassifications.CheckedIndices.Count - 1)
                            {
                                strValues += ", ";
                            }
                            prmField.CurrentValues.Clear();
                            prmValue = null;
                            prmValue = new ParameterDiscreteValue();
                            prmValue.Value = strValues;
                            prmField.CurrentValues.Add(prmValue);
                        }
                    }


                }
                catch (FacadeException ep)
                {
                    MessageBox.Show(this, ep.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Process), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            prmField = null;
            prmField = Report.ParameterFields.Find("prmIncludePledgees", null);
            if (prmField != null)
            {
                prmField.CurrentValues.Clear();
                prmValue = null;
                prmValue = new ParameterDiscreteValue();
                // The flag is sent as the text "True" or "False" rather than as a boolean.
                prmValue.Value = this.chkIncludePledgees.Checked.ToString();
                prmField.CurrentValues.Add(prmValue);
            }

        }

        #endregion


        #region Controls Events

        /// <summary>
        /// The date pickers are editable only while the range checkbox is checked, matching
        /// GetDates and SetParams, which ignore the dates otherwise.
        /// </summary>
        private void chkOnlyInclude_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkOnlyInclude.Checked)
            {
                this.ldpFromDate.EnableControl(true);
                this.ldpToDate.EnableControl(true);
            }
            else
            {
                this.ldpFromDate.EnableControl(false);
                this.ldpToDate.EnableControl(false);

            }
        }

        /// <summary>
        /// The list's enabled state tracks the limit checkbox, the same condition that IsValidData,
        /// GetClassifications and SetParams test.
        /// </summary>
        private void chkLimitByStockClassification_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkLimitByStockClassification.Checked)
            {
                this.lstClassifications.Enabled = true;
            }
            else
            {
                this.lstClassifications.Enabled = false;

            }
        }

        #endregion

        #region Boolean Property Functions


        /// <summary>
        /// FormLoad reads this to set the list's initial enabled state.
        /// </summary>
        public bool IsClassificationsActive
        {
            get
            {
                return this.chkLimitByStockClassification.Checked;
            }
        }


        #endregion


        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer-created components only on an explicit dispose, then lets the base
            // form release its own resources.
            if (disposing && components != null)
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
            this.grpDateIssued = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.chkOnlyInclude = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.ldpToDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.ldpFromDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.grpStockClassification = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.chkLimitByStockClassification = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.lstClassifications = new System.Windows.Forms.CheckedListBox();
            this.chkIncludePledgees = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.grpSortOrder = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lcgSortOrder = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpLimitDetails.SuspendLayout();
            this.grpSearchLocationCustomer.SuspendLayout();
            this.grpCodeFilters.SuspendLayout();
            this.grpSearchRoutes.SuspendLayout();
            this.grpSearchCycles.SuspendLayout();
            this.grpSearchCommunities.SuspendLayout();
            this.grpSearchBillGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpDateIssued.SuspendLayout();
            this.grpStockClassification.SuspendLayout();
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
            this.grpStockClassification.Controls.Add(this.chkIncludePledgees);
            this.grpStockClassification.Location = new System.Drawing.Point(368, 114);
            this.grpStockClassification.Name = "grpStockClassification";
            this.grpStockClassification.Size = new System.Drawing.Size(298, 127);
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
            // chkIncludePledgees
            // 
            this.chkIncludePledgees.AutoSize = true;
            this.chkIncludePledgees.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIncludePledgees.Location = new System.Drawing.Point(10, 100);
            this.chkIncludePledgees.Name = "chkIncludePledgees";
            this.chkIncludePledgees.Size = new System.Drawing.Size(262, 18);
            this.chkIncludePledgees.TabIndex = 250;
            this.chkIncludePledgees.Tag = "chkIncludePledgees";
            this.chkIncludePledgees.Text = "Include pledgees";
            this.chkIncludePledgees.UseVisualStyleBackColor = false;
            this.chkIncludePledgees.Enabled = true;
            // 
            // grpSortOrder
            // 
            this.grpSortOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpSortOrder.Controls.Add(this.lcgSortOrder);
            this.grpSortOrder.Location = new System.Drawing.Point(368, 251);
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
            // StockMailingLabelsMergeReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(676, 458);
            this.Controls.Add(this.grpSortOrder);
            this.Controls.Add(this.grpStockClassification);
            this.Controls.Add(this.grpDateIssued);
            this.Name = "StockMailingLabelsMergeReport";
            this.Text = "Mailing Labels";
            this.Controls.SetChildIndex(this.grpDateIssued, 0);
            this.Controls.SetChildIndex(this.grpStockClassification, 0);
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
            this.grpDateIssued.ResumeLayout(false);
            this.grpStockClassification.ResumeLayout(false);
            this.grpStockClassification.PerformLayout();
            this.grpSortOrder.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion Component Designer generated code

        #region Non-Control Objects

        /// <summary>
        /// Holds the stock classes loaded in PreLoadData. CreateTables also assigns this field, so
        /// whichever runs last decides its contents.
        /// </summary>
        private DataTable dtbClassifications;
        private DataTable dtbSortOrder;
        /// <summary>
        /// These three are refilled on every PrepareReport and added into the DataSet passed to the
        /// report.
        /// </summary>
        private DataTable dtbStockCertificate;
        private DataTable dtbSelectedClassifications;
        private DataTable dtbSelectedSortOrder;
        private IContainer components;

        #endregion Non-Control Objects

        #region Controls


        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpDateIssued;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpStockClassification;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpSortOrder;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpToDate;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpFromDate;
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo lcgSortOrder;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkOnlyInclude;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkLimitByStockClassification;
        private System.Windows.Forms.CheckedListBox lstClassifications;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIncludePledgees;

        #endregion Controls


    }
}
