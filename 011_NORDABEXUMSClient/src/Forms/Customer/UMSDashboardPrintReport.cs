/*
 * Builds one dashboard report from a report-type combo and an optional date range, and sends the
 * filters either to a report service or to a locally supplied DataSet. The caller sets
 * TypeOfPrint, LimitOptions, CurrentReportID and, for some print types, ReportData or NoteData.
 * PreLoadData then fills the combo from a type-specific prepopulate call and creates the shared
 * DataTables. PrepareReport validates the dates, adds those tables to the LimitOptions DataSet,
 * serializes it to XML and picks the data request for the print type. SetParams runs against the
 * loaded Crystal report and fills fixed parameter values for the aged-receivable and
 * customer-payment-history types.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using CrystalDecisions.Shared;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Reports;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Interfaces;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.Common;

namespace NORDABEX.UMS.Client.Forms.Customer
{
    /// <summary>
    ///    UMSDashboardPrintReport class
    /// </summary>
    public class UMSDashboardPrintReport : NordabexReportBaseForm
    {
        #region Private Members

        /// <summary>
        /// program container
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// This is the object of NordabexCombo clas on the Form
        /// </summary>
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo cboReportType;
        /// <summary>
        /// Holds the report-type combo and both date pickers. For the mass-change print types its
        /// Tag is replaced at load time.
        /// </summary>
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpReportType;
        /// <summary>
        /// Starts at DateTime(0), which is DateTime.MinValue, so the range is open-ended until a
        /// date is picked. It is validated against ldpToDate with less-than-or-equal.
        /// </summary>
        private NordabexLblDatePickerControl ldpFromDate;
        /// <summary>
        /// Defaults to today. PreLoadData enables it only for the print types whose requests
        /// include the date table.
        /// </summary>
        private NordabexLblDatePickerControl ldpToDate;

        /// <summary>
        /// intReportID holds the report id
        /// </summary>
        private int intReportID;

        /// <summary>
        /// integer variable which holds reportquery id
        /// </summary>
        private int intReportQueryID;

        /// <summary>
        /// LimitOptions variable is used to access the page in combobox in the page
        /// </summary>
        private DataSet dtsLimitOptions;

        /// <summary>
        /// Report view 
        /// </summary>
        private DataTable dtbReportView;

        /// <summary>
        /// This variable allows us to access the  print type selected from the ControlPanel
        /// </summary>
        private ControlPanelPrintType enumPrintType;

        /// <summary>
        /// This variable allows us to hold parameter check value
        /// </summary>
        private ParameterDiscreteValue objDiscerete;

        /// <summary>
        /// This variable allows us to access the qury 
        /// </summary>
        private DataSet dtsReportData;

        /// <summary>
        /// This variable holds FromDate and ToDate data
        /// </summary>
        private DataTable dtbFromToDate;
        /// <summary>
        /// This variable holds SortCriteria from data
        /// </summary>
        private DataTable dtbSortCriteria;
        /// <summary>
        /// Supplies the locally rendered data for CollectionsPaymentsReport only.
        /// </summary>
        private DataSet dsNoteData;

        #endregion Private Members

        #region "Constructor"

        /// <summary>
        /// UMSDashboardPrintReport method is used to initialize things
        /// </summary>
        public UMSDashboardPrintReport()
        {
            // Runs the designer setup before the base-class limit and code-filter groups below are
            // touched.
            InitializeComponent(); 
            // This form offers no limit or code filters, so the inherited groups are hidden and
            // disabled. Only the report-type group stays in use.
            grpLimitDetails.Visible = false;
            grpCodeFilters.Visible = false;
            grpCodeFilters.EnableControl(false);
            grpLimitDetails.EnableControl(false);
        }

        #endregion "Constructor"

        #region Form Overrids

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here. The DataTables and DataSets held in
            // fields are left to the base class and the garbage collector.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion Form Overrids

        #region "Private Methods"

        /// <summary>
        /// This method return data for FromDate and ToDate filter
        /// </summary>
        private void GetStatementFromToDate()
        {
           
                // Clearing first keeps exactly one row in the table on every run. The same table
                // object stays in LimitOptions across repeated prints.
                dtbFromToDate.Clear();
                DataRow drow = dtbFromToDate.NewRow();
                // The .Date part drops the time of day, so both bounds are whole days. For
                // example, a to-date of today at 15:30 becomes today at midnight.
                drow["TranDateFrom"] = ldpFromDate.DatePickerValue.Date;
                drow["TranDateThrough"] = ldpToDate.DatePickerValue.Date;
                dtbFromToDate.Rows.Add(drow);
            
        }

        #endregion Private Methods

        #region Form Designer generated code
        /// <summary>
        /// Control intialized  UMSDashboardPrintReport method is used to initialize the components in the page
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cboReportType = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpReportType = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ldpFromDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.ldpToDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();

            this.grpLimitDetails.SuspendLayout();
            this.grpSearchLocationCustomer.SuspendLayout();
            this.grpCodeFilters.SuspendLayout();
            this.grpSearchRoutes.SuspendLayout();
            this.grpSearchCycles.SuspendLayout();
            this.grpSearchCommunities.SuspendLayout();
            this.grpSearchBillGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpReportType.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbgReportBar
            // 
            this.rbgReportBar.CloseBtnVisible = true;
            this.rbgReportBar.ExportBtnVisible = true;
            this.rbgReportBar.Location = new System.Drawing.Point(23, 132);
            this.rbgReportBar.PreviewBtnVisible = true;
            this.rbgReportBar.PrintBtnVisible = true;
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnVisible = true;
            // 
            // cboReportType
            // 
            this.cboReportType.AddBlankRow = false;
            this.cboReportType.DescriptionMember = "";
            this.cboReportType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboReportType.IsMandatory = false;
            this.cboReportType.IsValid = true;
            this.cboReportType.Location = new System.Drawing.Point(10, 20);
            this.cboReportType.MessageKey = null;
            this.cboReportType.Name = "cboReportType";
            this.cboReportType.ShowDescription = false;
            this.cboReportType.Size = new System.Drawing.Size(318, 21);
            this.cboReportType.TabIndex = 260;
            this.cboReportType.ViewEnabled = false;
            // 
            // grpReportType
            // 
            this.grpReportType.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpReportType.Controls.Add(this.cboReportType);
            this.grpReportType.Controls.Add(this.ldpFromDate);
            this.grpReportType.Controls.Add(this.ldpToDate);
            this.grpReportType.Location = new System.Drawing.Point(10, 20);
            this.grpReportType.Name = "grpReportType";
            this.grpReportType.Size = new System.Drawing.Size(348, 96);
            this.grpReportType.TabIndex = 250;
            this.grpReportType.TabStop = false;
            this.grpReportType.Tag = "cboReportType";
            this.grpReportType.Text = "Report type";
            // 
            // ldpFromDate
            // 
            this.ldpFromDate.DatePickerValue = new System.DateTime(((long)(0)));
            this.ldpFromDate.CompareWith = this.ldpToDate;
            this.ldpFromDate.LabelText = "From date:";
            this.ldpFromDate.Location = new System.Drawing.Point(69, 47);
            this.ldpFromDate.Name = "ldpFromDate";
            this.ldpFromDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThanOrEqual;
            this.ldpFromDate.Size = new System.Drawing.Size(90, 36);
            this.ldpFromDate.TabIndex = 3;
            this.ldpFromDate.Tag = "ldpFromDate";
            // 
            // ldpToDate
            // 
            this.ldpToDate.DatePickerValue = System.DateTime.Today;
            this.ldpToDate.LabelText = "To date:";
            this.ldpToDate.Location = new System.Drawing.Point(183, 47);
            this.ldpToDate.Name = "ldpToDate";
            this.ldpToDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterThanOrEqual;

            this.ldpToDate.Size = new System.Drawing.Size(90, 36);
            this.ldpToDate.TabIndex = 4;
            this.ldpToDate.Tag = "ldpToDate";


            // 
            // UMSDashboardPrintReport
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(358, 174);
            this.Controls.Add(this.grpReportType);
            this.Name = "UMSDashboardPrintReport";
            this.Text = "Print Report";
            this.Controls.SetChildIndex(this.grpReportType, 0);
            this.Controls.SetChildIndex(this.btnClear, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.rbgReportBar, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.grpLimitDetails.ResumeLayout(false);
            this.grpSearchLocationCustomer.ResumeLayout(false);
            this.grpCodeFilters.ResumeLayout(false);
            this.grpSearchRoutes.ResumeLayout(false);
            this.grpSearchCycles.ResumeLayout(false);
            this.grpSearchCommunities.ResumeLayout(false);
            this.grpSearchBillGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpReportType.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion Form Designer generated code

        #region Protected Properties
        /// <summary>
        /// This holds the reportid value and assigns it to report data class
        /// </summary>
        public int CurrentReportID
        {
            // Sent to the document-name lookup and to the aged-receivable, payment-arrangement and
            // call-status requests. The account-history, payment-history and notes requests use
            // Utilities.ReportID instead.
            set { intReportID = value; }
            get { return intReportID; }
        }

        /// <summary>
        /// This property holds reportqueryid
        /// </summary>
        public new int ReportQueryID
        {
            get
            {
                // While the base value reads zero, this form's own field stands in. Once the base
                // has a nonzero value, reads and writes go to the base.
                if (base.ReportQueryID == 0)
                {
                    return intReportQueryID;
                }
                return base.ReportQueryID;
            }
            set
            {
                // The zero test is made on the base value at the time of the write. A value
                // written while the base is zero stays local, even if the base later becomes
                // nonzero.
                if (base.ReportQueryID == 0)
                {
                    intReportQueryID = value;
                }
                else
                {
                    base.ReportQueryID = value;
                }
            }
        }

        /// <summary>
        /// This holds dtsLimitOptions calue and assigns it to the limitoption in the class
        /// </summary>
        public DataSet LimitOptions
        {
            // Must be non-null before PrepareReport runs. The filter tables are added to and
            // removed from this same DataSet object, so the caller sees those changes.
            set { dtsLimitOptions = value; }
            get { return dtsLimitOptions; }
        }

        /// <summary>
        /// This holds the Enumerations.ControlPanelPrintType
        /// </summary>
        public ControlPanelPrintType TypeOfPrint
        {
            // Must be set before PreLoadData, because every branch in PreLoadData, PrepareReport
            // and SetParams is chosen from this value.
            set { enumPrintType = value; }
            get { return enumPrintType; }
        }
        /// <summary>
        /// This holds the report data in the dataset
        /// </summary>
        public DataSet ReportData
        {
            // Used only by the mass-change print types. PrepareReport replaces its tables with a
            // sorted copy, so the caller's DataSet is changed in place.
            set { dtsReportData = value; }
            get { return dtsReportData; }
        }
        /// <summary>
        /// This is the new property
        /// </summary>
        public DataSet NoteData
        {
            // Passed unchanged as the local report data when the print type is
            // CollectionsPaymentsReport.
            set { dsNoteData = value; }
            get { return dsNoteData; }
        }

        #endregion Protected Properties

        #region Form Override Methods

        /// <summary>
        /// This method is used to invoke function before the page load
        /// </summary>
        /// <returns>Boolean</returns>
        public override bool PreLoadData()
        {
            // A FacadeException is shown to the user but leaves this true, so loading goes on. Any
            // other exception sets it to false.
            bool isProceed = true;
            try
            {
                // The ReportView table must exist before PrepareReport calls GetReportView, which
                // fills it.
                this.CreateTables();
                this.ClearCodeFilter();
                this.ClearLimitOption();

                this.lcgLimitOptions.EnableControl(false);
                DataSet fillPrintControls = null;
                // The sort table is created empty. Its columns are added only when a mass-change
                // report is prepared.
                dtbSortCriteria = new DataTable("SortBy");
                dtbFromToDate = new DataTable("tblTranMaster");


                // The pickers start disabled. Only account history, payment arrangement and
                // customer payment history enable them, and PrepareReport sends the date table
                // only when both are enabled.
                ldpFromDate.Enabled = false;
                ldpToDate.Enabled = false;
                if ((this.TypeOfPrint == Enumerations.ControlPanelPrintType.AccountHistoryList)||(this.TypeOfPrint==Enumerations.ControlPanelPrintType.PaymentArrangement))
                {
                    cboReportType.Enabled = true;
                    ldpFromDate.Enabled = true;
                    ldpToDate.Enabled = true;
                    // Account history and payment arrangement share this prepopulate call. Payment
                    // arrangement later reads the combo value as an integer for its top-N request.
                    fillPrintControls = RemoteObjects.Invoke<IReport, DataSet>(objReportUtils => objReportUtils.AccountHistoryPrepopulate());
                }
                else if (this.TypeOfPrint == Enumerations.ControlPanelPrintType.CollectionsPaymentsReport)
                {
                    fillPrintControls = RemoteObjects.Invoke<IReport, DataSet>(objReportUtils => objReportUtils.AccountHistoryPrepopulate());
                    // Collections uses the same combo source but locks the selection. Its document
                    // name is looked up with 0 in place of the combo value.
                    cboReportType.Enabled = false;
                }
                else if (this.TypeOfPrint == Enumerations.ControlPanelPrintType.AgedReceivableList || this.TypeOfPrint==Enumerations.ControlPanelPrintType.AgedReceivableListWithUnusualTransactionsOnTop || this.TypeOfPrint==Enumerations.ControlPanelPrintType.AgedReceivableListWithUnusualTransactionsOnBottom)
                {
                    fillPrintControls = RemoteObjects.Invoke<IReport, DataSet>(objReportUtils => objReportUtils.AgedReceivablesPrepopulate());
                    cboReportType.Enabled = true;
                }
                else if (this.TypeOfPrint == Enumerations.ControlPanelPrintType.ContractBalanceReport)
                {
                    fillPrintControls = RemoteObjects.Invoke<IReport, DataSet>(objReportUtils => objReportUtils.ContractPaymentHistoryPrepopulate());
                    cboReportType.Enabled = true;
                }
                else if (this.TypeOfPrint == Enumerations.ControlPanelPrintType.CustomerPaymentHistoryReport)
                {
                    // This type replaces the table with one named "master". PrepareReport removes
                    // tables named either "tblTranMaster" or "master" before adding it again.
                    dtbFromToDate = new DataTable("master");
                    // Presets a one-year window ending today, since this is the only type that
                    // passes the picker values to report parameters.
                    ldpFromDate.DatePickerValue = System.DateTime.Today.AddYears(-1);
                    fillPrintControls = RemoteObjects.Invoke<IReport, DataSet>(objReportUtils => objReportUtils.CustomerPaymentHistoryPrepopulate(NORDABEXInit.CompanyID, NORDABEXInit.UserIDNo));
                    cboReportType.Enabled = true;
                    ldpFromDate.Enabled = true;
                    ldpToDate.Enabled = true;
                }
                else if (this.TypeOfPrint == Enumerations.ControlPanelPrintType.MassChangeServiceReports || this.TypeOfPrint == Enumerations.ControlPanelPrintType.MassChangeItemsAndFeesReport)
                {
                    // Replaces the designer's "cboReportType" tag for the two mass-change types.
                    grpReportType.Tag = "grpSortOrder";
                    fillPrintControls = new DataSet();
                    DataTable DtOrderCriteria = RemoteObjects.Invoke<IReport, DataTable>(objReportUtils => objReportUtils.ListSortOrder("MASSCHANGE_SERVICE_SORTORDER"));
                    // Renamed so that the shared binding after the branches finds the sort-order
                    // list under "ReportView".
                    DtOrderCriteria.TableName = "ReportView";
                    fillPrintControls.Tables.Add(DtOrderCriteria);
                    cboReportType.Enabled = true;

                }
                else if (this.TypeOfPrint == Enumerations.ControlPanelPrintType.AMSCallStatusListReport)
                {
                    fillPrintControls = RemoteObjects.Invoke<IReport, DataSet>(objReportUtils => objReportUtils.AMSCallStatusListPrepopulate(NORDABEXInit.CompanyID));                   
                    cboReportType.Enabled = true;
                }
                
                else if(this.TypeOfPrint==Enumerations.ControlPanelPrintType.CustomerNotesReport)
                {
                    // Notes reports do not offer a choice. The combo is disabled and gets a single
                    // "ReportView" row with value 0 and the Customer view name.
                    fillPrintControls = RemoteObjects.Invoke<IReport, DataSet>(objReportUtils => objReportUtils.CustomerNotesPrepopulate());
                    cboReportType.Enabled = false;
                    DataTable ReportType = new DataTable("ReportView");
                    ReportType.Columns.Add("const_val");
                    ReportType.Columns.Add("const_name");
                    DataRow row = ReportType.NewRow();
                    row["const_val"] = 0;
                    row["const_name"] = ReportView.Customer.ToString();
                    ReportType.Rows.Add(row);
                    fillPrintControls.Tables.Add(ReportType);
                }
                // The date columns are added after the branches, so both the "tblTranMaster" and
                // "master" tables get the same schema.
                dtbFromToDate.Columns.Add("TranDateFrom", typeof(DateTime));
                dtbFromToDate.Columns.Add("TranDateThrough", typeof(DateTime));
                // For a print type that matches no branch, fillPrintControls is still null here.
                // The resulting exception goes to the general catch, which makes PreLoadData
                // return false.
                cboReportType.DataSource = fillPrintControls.Tables["ReportView"];
                cboReportType.ValueMember = "const_val".ToUpper();
                cboReportType.DisplayMember = "const_name".ToUpper();
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, Enumerations.ErrorType.Critical),
                    this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                isProceed = false;
            }
            return isProceed;
        }

      /// <returns>Boolean</returns>
      protected override bool PrepareReport()
        {


                // Compares the full picker values, time included. If the to-date is earlier, an
                // error is set on that picker and nothing is prepared.
                if (this.ldpToDate.DatePickerValue < this.ldpFromDate.DatePickerValue)
                {
                    this.SetError(this.ldpToDate, Globalization.GetMessage("389"));
                    return false;
                }

                if (this.TypeOfPrint == Enumerations.ControlPanelPrintType.CollectionsPaymentsReport|| this.TypeOfPrint == Enumerations.ControlPanelPrintType.MassChangeServiceReports || this.TypeOfPrint == Enumerations.ControlPanelPrintType.MassChangeItemsAndFeesReport)
                {
                    // These types pass 0 instead of the combo value. For the mass-change types the
                    // combo values are sort expressions, which int.Parse could not read.
                    PrepareReportDocumentName(r => r.GetReportDocumentName(CurrentReportID, NORDABEXInit.CompanyID, 0));
                }
                else
            {
                // Requires an integer selected value. A missing selection or non-numeric text
                // throws here, and this method does not catch it.
                PrepareReportDocumentName(r => r.GetReportDocumentName(CurrentReportID, NORDABEXInit.CompanyID, int.Parse(cboReportType.SelectedValue.ToString())));
            }
                // A DataSet rejects a second table with the same name, and a DataTable can belong
                // to only one DataSet. Leftover filter tables from an earlier preview or print
                // must be removed before they are added again.
                if (dtsLimitOptions.Tables.Contains("ReportView"))
                {
                    dtsLimitOptions.Tables.Remove("ReportView");
                }
                if (dtsLimitOptions.Tables.Contains("tblTranMaster"))
                {
                    dtsLimitOptions.Tables.Remove("tblTranMaster");
                }
                if (dtsLimitOptions.Tables.Contains("master"))
                {
                    dtsLimitOptions.Tables.Remove("master");
                }

                // Refreshes the single-row ReportView table and then the date table, so both
                // reflect the current combo and picker values.
                this.GetReportView();

                GetStatementFromToDate();

                // This is the same object as LimitOptions, not a copy. Every table added below
                // stays in the caller's DataSet.
                DataSet dtsBaseSource = LimitOptions;
                if (this.ldpFromDate.Enabled && this.ldpToDate.Enabled)
                {
                    // The date table goes into the request only for the three print types that
                    // enable the pickers. For the others, the dates are still checked above but
                    // never sent.
                    dtsBaseSource.Tables.Add(dtbFromToDate);
                }

                dtsBaseSource.Tables.Add(this.dtbReportView);

                if (this.TypeOfPrint == Enumerations.ControlPanelPrintType.MassChangeServiceReports || this.TypeOfPrint == Enumerations.ControlPanelPrintType.MassChangeItemsAndFeesReport)
                {
                    // The columns are added only once, because the sort table lives for the whole
                    // form while this method can run many times.
                    if (!dtbSortCriteria.Columns.Contains("OrderBy"))
                    {
                        dtbSortCriteria.Columns.Add("OrderBy", typeof (string));
                    }

                        if (!dtbSortCriteria.Columns.Contains("OrderByDisplay"))
                        {
                            dtbSortCriteria.Columns.Add("OrderByDisplay", typeof (string));
                        }

                        dtbSortCriteria.Rows.Clear();
                        DataRow drow = dtbSortCriteria.NewRow();
                        // Both sort columns get the display text of the combo, while the local
                        // sort further down uses its selected value.
                        drow["OrderBy"] = cboReportType.Text;
                        drow["OrderByDisplay"] = cboReportType.Text;
                        dtbSortCriteria.Rows.Add(drow);
                        // Removed by its name, "SortBy", so that a repeated run adds the refreshed
                        // table without a duplicate-name error.
                        if (dtsBaseSource.Tables.Contains(dtbSortCriteria.TableName))
                        {
                            dtsBaseSource.Tables.Remove(dtbSortCriteria.TableName);
                        }
                        dtsBaseSource.Tables.Add(dtbSortCriteria);
                   

                }
                // The data source is set before the data request. Every branch below sends the
                // same table set, plus any type-specific extras.
                SetDataSource(dtsBaseSource);

            if (this.TypeOfPrint == Enumerations.ControlPanelPrintType.AccountHistoryList || this.TypeOfPrint == Enumerations.ControlPanelPrintType.CollectionsPaymentsReport || TypeOfPrint == Enumerations.ControlPanelPrintType.AgedReceivableList || TypeOfPrint == Enumerations.ControlPanelPrintType.CustomerPaymentHistoryReport)
            {
                if (this.TypeOfPrint == Enumerations.ControlPanelPrintType.CollectionsPaymentsReport)
                {
                    // Collections renders the caller's NoteData locally, with no service call.
                    PrepareLocalReportData(() => NoteData);
                }
                else
                {
                    // Only the plain aged-receivable list lands here, beside account history and
                    // payment history. The two unusual-transaction variants have their own
                    // branches below.
                    var temp = dtsBaseSource.GetXml();
                    PrepareReportData(r => r.GetReportData(Utilities.ReportID, NORDABEXInit.CompanyID, temp, Utilities.ReportQueryID));
                }
            }
            else if (this.TypeOfPrint == Enumerations.ControlPanelPrintType.AgedReceivableListWithUnusualTransactionsOnTop)
            {
                // The 30 matches the value SetParams writes to prmAgingPeriod. This call differs
                // from the one in the next branch only in the 1 that follows the 30, where the
                // bottom variant passes 2.
                PrepareReportData(r => r.GetAgedReceivableReportData(this.CurrentReportID, NORDABEXInit.CompanyID, dtsBaseSource.GetXml(), System.DateTime.Now, true, true, true, true, 30, 1, ReportQueryID, false));
            }
            else if (this.TypeOfPrint == Enumerations.ControlPanelPrintType.AgedReceivableListWithUnusualTransactionsOnBottom)
            {
                PrepareReportData(r => r.GetAgedReceivableReportData(this.CurrentReportID, NORDABEXInit.CompanyID, dtsBaseSource.GetXml(), System.DateTime.Now, true, true, true, true, 30, 2, ReportQueryID, false));
            }
            else if (TypeOfPrint == Enumerations.ControlPanelPrintType.PaymentArrangement)
            {
                // Converts the combo value to an integer for the top-N request.
                PrepareReportData(r => r.GetReportDataForTopN(CurrentReportID, NORDABEXInit.CompanyID, dtsBaseSource.GetXml(), 0, ReportQueryID, Convert.ToInt32(cboReportType.SelectedValue), true, 0));
            }
            else if (TypeOfPrint == Enumerations.ControlPanelPrintType.ContractBalanceReport)
            {
                // Passes the same fixed value as first and last argument and the same early date
                // as both date arguments. Neither the combo nor the pickers take part in this
                // request beyond what the XML carries.
                PrepareReportData(r => r.GetContractBalanceReportReportData(69, NORDABEXInit.CompanyID, dtsBaseSource.GetXml(), new DateTime(1900, 1, 1), new DateTime(1900, 1, 1), 69));
            }

            else if(this.TypeOfPrint==Enumerations.ControlPanelPrintType.CustomerNotesReport)
            {
                

                // A one-row note-type table restricts the notes request to the Customer category.
                DataTable dtbNoteType = new DataTable("tblNoteType");
                dtbNoteType.Columns.Add("NoteTypeID", typeof(int));
                dtbNoteType.Columns.Add("NoteType", typeof(string));
                DataRow row = dtbNoteType.NewRow();
                row["NoteTypeID"] = (int)NoteCategoryType.Customer;
                row["NoteType"] = NoteCategoryType.Customer.ToString();
                dtbNoteType.Rows.Add(row);

                dtsBaseSource.Tables.Add(dtbNoteType);
                
                // The XML is built before the call, so it includes the note-type table even if the
                // request lambda runs after this branch removes that table.
                var xml = dtsBaseSource.GetXml();
                PrepareReportData(r => r.GetReportData(Utilities.ReportID, NORDABEXInit.CompanyID, xml, Utilities.ReportQueryID));

                // Removing the table keeps LimitOptions free of it, so the next run can add it
                // again without a duplicate-name error.
                dtsBaseSource.Tables.Remove(dtbNoteType);
            }
            else if (this.TypeOfPrint == Enumerations.ControlPanelPrintType.MassChangeServiceReports || this.TypeOfPrint == Enumerations.ControlPanelPrintType.MassChangeItemsAndFeesReport)
                {
                // With no ReportData, or an empty one, no data is prepared for mass-change reports
                // and the method still returns true.
                if (dtsReportData != null && dtsReportData.Tables.Count > 0)
                {
                    
                        string orderByCriteria = cboReportType.SelectedValue.ToString();
                        // Clone copies only the schema. The sorted rows are then imported one by
                        // one in the order that Select returns.
                        DataTable sortTable = dtsReportData.Tables[0].Clone();

                        // An empty filter selects every row, and the combo value is used as the
                        // DataTable sort expression. For example, a value of "Name ASC" orders
                        // rows by Name ascending.
                        DataRow[] rows = dtsReportData.Tables[0].Select("", orderByCriteria);

                        foreach (DataRow row in rows)
                        {
                            sortTable.ImportRow(row);
                        }


                        // The caller's ReportData loses its original tables and keeps only the
                        // sorted copy.
                        dtsReportData.Tables.Clear();
                        dtsReportData.Tables.Add(sortTable);


                        PrepareLocalReportData(() => dtsReportData);

                }
            }
            else if (this.TypeOfPrint == Enumerations.ControlPanelPrintType.AMSCallStatusListReport)
            {
                PrepareReportData(r => r.GetReportDataForAMSCallStatusList(CurrentReportID, NORDABEXInit.CompanyID, dtsBaseSource.GetXml(), ReportQueryID,new DateTime(1900, 1, 1),DateTime.Now));
            }
            
            // Only the date check returns false. Every print type, including ones with no matching
            // branch, reaches this point.
            return true;
        }


        /// <summary>
        /// Refect Criteria
        /// </summary>
        private void GetReportView()
        {
            // Clearing first keeps the table to one row: the selected combo value and its display
            // text.
            this.dtbReportView.Clear();
            DataRow drow = this.dtbReportView.NewRow();
            drow["ReportViewID"] = this.cboReportType.SelectedValue;
            drow["ReportView"] = this.cboReportType.Text;
            this.dtbReportView.Rows.Add(drow);
        }

        /// <summary>
        /// CreateTables method
        /// </summary>
        private void CreateTables()
        {
            // Recreated on each PreLoadData, which drops any earlier instance that may still sit
            // in LimitOptions under the same name.
            this.dtbReportView = new DataTable("ReportView");
            this.dtbReportView.Columns.Add("ReportViewID", typeof(string));
            this.dtbReportView.Columns.Add("ReportView", typeof(string));
        }
    

        /// <summary>
        /// This method sets the parameter values before the page load
        /// </summary>
        protected override void SetParams()
        {
            // Only the two unusual-transaction aged variants and customer payment history get
            // parameters here. Other print types leave the report's parameters as they are.
            if (this.TypeOfPrint==Enumerations.ControlPanelPrintType.AgedReceivableListWithUnusualTransactionsOnTop || this.TypeOfPrint==Enumerations.ControlPanelPrintType.AgedReceivableListWithUnusualTransactionsOnBottom)
            {
                ParameterField paraFields = null;
                


                // Find returns null when the loaded report has no such parameter, so each block is
                // skipped for reports without it. Otherwise the current values are cleared and
                // exactly one discrete value is added.
                paraFields = this.Report.ParameterFields.Find("prmAgingPeriod", null);
                if (paraFields != null)
                {
                    paraFields.CurrentValues.Clear();
                    this.objDiscerete = null;
                    this.objDiscerete = new ParameterDiscreteValue();
                    // Aging period of 30, matching the value passed to
                    // GetAgedReceivableReportData.
                    this.objDiscerete.Value = 30;
                    paraFields.CurrentValues.Add(this.objDiscerete);
                }

                paraFields = null;
                paraFields = this.Report.ParameterFields.Find("prmTaxDetails", null);
                if (paraFields != null)
                {
                    paraFields.CurrentValues.Clear();
                    this.objDiscerete = null;
                    this.objDiscerete = new ParameterDiscreteValue();
                    this.objDiscerete.Value = paraFields != null ? "1" : "0";
                    paraFields.CurrentValues.Add(this.objDiscerete);
                }
                 
                paraFields = null;
                paraFields = this.Report.ParameterFields.Find("prmNegativeBalances", null);
                if (paraFields != null)
                {
                    paraFields.CurrentValues.Clear();
                    this.objDiscerete = null;
                    this.objDiscerete = new ParameterDiscreteValue();
                    // Negative, positive and zero balances are all switched on with "1", so no
                    // balance sign is filtered out.
                    this.objDiscerete.Value = "1";
                    paraFields.CurrentValues.Add(this.objDiscerete);
                }
                paraFields = null;
                paraFields = this.Report.ParameterFields.Find("prmPositiveBalances", null);
                if (paraFields != null)
                {
                    paraFields.CurrentValues.Clear();
                    this.objDiscerete = null;
                    this.objDiscerete = new ParameterDiscreteValue();
                    this.objDiscerete.Value = "1";
                    paraFields.CurrentValues.Add(this.objDiscerete);
                }
                paraFields = null;
                paraFields = this.Report.ParameterFields.Find("prmZeroBalances", null);
                if (paraFields != null)
                {
                    paraFields.CurrentValues.Clear();
                    this.objDiscerete = null;
                    this.objDiscerete = new ParameterDiscreteValue();
                    this.objDiscerete.Value = "1";
                    paraFields.CurrentValues.Add(this.objDiscerete);
                }
            }
            else if (this.TypeOfPrint == Enumerations.ControlPanelPrintType.CustomerPaymentHistoryReport)
            {
                ParameterField paraFields = null;
                paraFields = this.Report.ParameterFields.Find("prmFromDate", null);
                if (paraFields != null)
                {
                    paraFields.CurrentValues.Clear();
                    this.objDiscerete = null;
                    this.objDiscerete = new ParameterDiscreteValue();
                    // Passes the full picker value to the report, while the data table sent to the
                    // service holds only the date part.
                    this.objDiscerete.Value = (DateTime)this.ldpFromDate.DatePickerValue;
                    paraFields.CurrentValues.Add(this.objDiscerete);
                }
                paraFields = null;
                paraFields = this.Report.ParameterFields.Find("prmToDate", null);
                if (paraFields != null)
                {
                    paraFields.CurrentValues.Clear();
                    this.objDiscerete = null;
                    this.objDiscerete = new ParameterDiscreteValue();
                    this.objDiscerete.Value = (DateTime)this.ldpToDate.DatePickerValue;
                    paraFields.CurrentValues.Add(this.objDiscerete);
                }
                
                
                
                paraFields = null;
                paraFields = this.Report.ParameterFields.Find("prmPayments", null);
                if (paraFields != null)
                {
                    paraFields.CurrentValues.Clear();
                    this.objDiscerete = null;
                    this.objDiscerete = new ParameterDiscreteValue();
                    // Payments, users and payment source are all fixed to "All", since this form
                    // has no controls to narrow them.
                    this.objDiscerete.Value = (string)"All";
                    paraFields.CurrentValues.Add(this.objDiscerete);
                }
                paraFields = null;
                paraFields = this.Report.ParameterFields.Find("prmUsers", null);
                if (paraFields != null)
                {
                    paraFields.CurrentValues.Clear();
                    this.objDiscerete = null;
                    this.objDiscerete = new ParameterDiscreteValue();
                    this.objDiscerete.Value = (string)"All";
                    paraFields.CurrentValues.Add(this.objDiscerete);
                }


                paraFields = null;
                paraFields = this.Report.ParameterFields.Find("prmPaymentSource", null);
                if (paraFields != null)
                {
                    paraFields.CurrentValues.Clear();
                    this.objDiscerete = null;
                    this.objDiscerete = new ParameterDiscreteValue();
                    this.objDiscerete.Value = (string)"All";
                    paraFields.CurrentValues.Add(this.objDiscerete);
                }

            }

        }
        #endregion Form Override Methods
    }
}
