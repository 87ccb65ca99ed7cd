/*
 * Builds and runs the deposit register report screen. PreLoadData fetches lookup data from remote
 * services and binds the deposit category list and the sort order, report type and balance option
 * combos. FormLoad creates empty parameter tables and sets the end date to today. PrepareReport
 * fills those tables from the current selections and adds them to the base limit data set, which
 * becomes the report's data source. It then requests the report data using the typed limits from
 * GetDepositRegisterLimits. SetParams writes the end date and fixed Yes/No strings into any
 * matching report parameters.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    /// <summary>
    /// Report form built on the shared report base. The base supplies the location, customer,
    /// route, cycle, community and bill group filters and the report bar, and the designer code
    /// below lays them out beside this form's own groups.
    /// </summary>
    public class DepositRegister : NORDABEX.UMS.FWK.UI.NordabexReportBaseForm
    {
        #region Fields

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Single-row table that carries the chosen sort order value and its display text into the
        /// report data set.
        /// </summary>
        private System.Data.DataTable dtbSortOrder;
        // ------------------------ tables ----------------------------------
        private System.Data.DataTable dtbTranMaster;
        /// <summary>
        /// Single-row table that carries the chosen report type value and its display text.
        /// </summary>
        private System.Data.DataTable dtbReportView;
        /// <summary>
        /// Deposit type rows (numeric ID and name). PrepareReport clears it before adding it to the
        /// report data set.
        /// </summary>
        private System.Data.DataTable dtbDeposit;
        /// <summary>
        /// Single-row table for the balance option, filled by GetBalances.
        /// </summary>
        private System.Data.DataTable dtbBalances;
        private System.Data.DataTable dtbTranType;
        /// <summary>
        /// Data set returned by the prepopulate call. Its SortOrder, ReportView and Balances tables
        /// stay bound as the three combos' data sources.
        /// </summary>
        private System.Data.DataSet dtsTemp;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpDepositDate;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpSortOrder;
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo cboSortOrder;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpDepositsToInclude;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkNo;
        private NORDABEX.UMS.FWK.UI.CheckedListBox.NordabexCheckedListBox _depositTypes;
        private NORDABEX.UMS.FWK.UI.DateTimePicker.NordabexDatePicker dtpDepositDate;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpReportType;
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo cboReportType;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpBalanceOption;
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo cboBalanceOption;
        /// <summary>
        /// Scratch parameter value. SetParams creates a fresh instance for every parameter it sets,
        /// because each instance is added into that parameter's current values.
        /// </summary>
        private ParameterDiscreteValue objDiscerete;

        #endregion Fields 

        #region Constructors (1) 

        /// <summary>
        /// Default constructor.
        /// </summary>
        public DepositRegister()
        {
            InitializeComponent();
        }			

        #endregion Constructors 

        #region Methods

        /// <summary>
        /// Dispose of resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer-created components are released only on an explicit dispose. The
            // finalizer path leaves managed objects alone.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer generated code to initialize the component.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpDepositDate = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.dtpDepositDate = new NORDABEX.UMS.FWK.UI.DateTimePicker.NordabexDatePicker(this.components);
            this.grpSortOrder = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.cboSortOrder = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpDepositsToInclude = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.chkNo = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.grpReportType = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.cboReportType = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpBalanceOption = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.cboBalanceOption = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this._depositTypes = new NORDABEX.UMS.FWK.UI.CheckedListBox.NordabexCheckedListBox(this.components);
            this.grpLimitDetails.SuspendLayout();
            this.grpSearchLocationCustomer.SuspendLayout();
            this.grpCodeFilters.SuspendLayout();
            this.grpSearchRoutes.SuspendLayout();
            this.grpSearchCycles.SuspendLayout();
            this.grpSearchCommunities.SuspendLayout();
            this.grpSearchBillGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpDepositDate.SuspendLayout();
            this.grpSortOrder.SuspendLayout();
            this.grpDepositsToInclude.SuspendLayout();
            this.grpReportType.SuspendLayout();
            this.grpBalanceOption.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbgReportBar
            // 
            this.rbgReportBar.CloseBtnVisible = true;
            this.rbgReportBar.ExportBtnVisible = true;
            this.rbgReportBar.PreviewBtnVisible = true;
            this.rbgReportBar.PrintBtnVisible = true;
            // 
            // btnSearchLocation
            // 
            this.btnSearchLocation.BackColor = System.Drawing.Color.Blue;
            this.btnSearchLocation.UseVisualStyleBackColor = false;
            // 
            // btnSearchCustomer
            // 
            this.btnSearchCustomer.BackColor = System.Drawing.Color.Blue;
            this.btnSearchCustomer.UseVisualStyleBackColor = false;
            // 
            // btnSelectCycles
            // 
            this.btnSelectCycles.BackColor = System.Drawing.Color.Blue;
            this.btnSelectCycles.UseVisualStyleBackColor = false;
            // 
            // btnSearchBillGroup
            // 
            this.btnSearchBillGroup.BackColor = System.Drawing.Color.Blue;
            this.btnSearchBillGroup.UseVisualStyleBackColor = false;
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnVisible = true;
            // 
            // grpDepositDate
            // 
            this.grpDepositDate.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpDepositDate.Controls.Add(this.dtpDepositDate);
            this.grpDepositDate.Location = new System.Drawing.Point(368, 10);
            this.grpDepositDate.Name = "grpDepositDate";
            this.grpDepositDate.Size = new System.Drawing.Size(298, 50);
            this.grpDepositDate.TabIndex = 200;
            this.grpDepositDate.TabStop = false;
            this.grpDepositDate.Tag = "grpDepositEndDate";
            this.grpDepositDate.Text = "Deposit end date";
            // 
            // dtpDepositDate
            // 
            this.dtpDepositDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpDepositDate.Location = new System.Drawing.Point(10, 20);
            this.dtpDepositDate.MaxDate = new System.DateTime(2079, 12, 31, 0, 0, 0, 0);
            this.dtpDepositDate.Name = "dtpDepositDate";
            this.dtpDepositDate.Size = new System.Drawing.Size(95, 20);
            this.dtpDepositDate.TabIndex = 210;
            this.dtpDepositDate.Value = new System.DateTime(2013, 11, 6, 17, 15, 9, 2);
            // 
            // grpSortOrder
            // 
            this.grpSortOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpSortOrder.Controls.Add(this.cboSortOrder);
            this.grpSortOrder.Location = new System.Drawing.Point(368, 300);
            this.grpSortOrder.Name = "grpSortOrder";
            this.grpSortOrder.Size = new System.Drawing.Size(298, 51);
            this.grpSortOrder.TabIndex = 260;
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
            this.cboSortOrder.TabIndex = 270;
            this.cboSortOrder.ViewEnabled = false;
            // 
            // grpDepositsToInclude
            // 
            this.grpDepositsToInclude.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpDepositsToInclude.Controls.Add(this._depositTypes);
            this.grpDepositsToInclude.Controls.Add(this.chkNo);
            this.grpDepositsToInclude.Location = new System.Drawing.Point(368, 70);
            this.grpDepositsToInclude.Name = "grpDepositsToInclude";
            this.grpDepositsToInclude.Size = new System.Drawing.Size(298, 159);
            this.grpDepositsToInclude.TabIndex = 220;
            this.grpDepositsToInclude.TabStop = false;
            this.grpDepositsToInclude.Tag = "grpDepositsToInclude";
            this.grpDepositsToInclude.Text = "Deposits to include";
            // 
            // chkNo
            // 
            this.chkNo.AutoSize = true;
            this.chkNo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkNo.Location = new System.Drawing.Point(10, 129);
            this.chkNo.Name = "chkNo";
            this.chkNo.Size = new System.Drawing.Size(106, 18);
            this.chkNo.TabIndex = 250;
            this.chkNo.Tag = "chkNoTransactions";
            this.chkNo.Text = "No transactions";
            this.chkNo.UseVisualStyleBackColor = false;
            // 
            // grpReportType
            // 
            this.grpReportType.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpReportType.Controls.Add(this.cboReportType);
            this.grpReportType.Location = new System.Drawing.Point(368, 361);
            this.grpReportType.Name = "grpReportType";
            this.grpReportType.Size = new System.Drawing.Size(298, 51);
            this.grpReportType.TabIndex = 280;
            this.grpReportType.TabStop = false;
            this.grpReportType.Tag = "cboReportType";
            this.grpReportType.Text = "Report type";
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
            this.cboReportType.Size = new System.Drawing.Size(278, 21);
            this.cboReportType.TabIndex = 290;
            this.cboReportType.ViewEnabled = false;
            // 
            // grpBalanceOption
            // 
            this.grpBalanceOption.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpBalanceOption.Controls.Add(this.cboBalanceOption);
            this.grpBalanceOption.Location = new System.Drawing.Point(368, 239);
            this.grpBalanceOption.Name = "grpBalanceOption";
            this.grpBalanceOption.Size = new System.Drawing.Size(298, 51);
            this.grpBalanceOption.TabIndex = 255;
            this.grpBalanceOption.TabStop = false;
            this.grpBalanceOption.Tag = "grpBalanceOptions";
            this.grpBalanceOption.Text = "Balance options";
            // 
            // cboBalanceOption
            // 
            this.cboBalanceOption.AddBlankRow = false;
            this.cboBalanceOption.DescriptionMember = "";
            this.cboBalanceOption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBalanceOption.IsMandatory = false;
            this.cboBalanceOption.IsValid = true;
            this.cboBalanceOption.Location = new System.Drawing.Point(10, 20);
            this.cboBalanceOption.MessageKey = null;
            this.cboBalanceOption.Name = "cboBalanceOption";
            this.cboBalanceOption.ShowDescription = false;
            this.cboBalanceOption.Size = new System.Drawing.Size(278, 21);
            this.cboBalanceOption.TabIndex = 256;
            this.cboBalanceOption.ViewEnabled = false;
            // 
            // _depositTypes
            // 
            this._depositTypes.CheckMember = null;
            this._depositTypes.CheckOnClick = true;
            this._depositTypes.FormattingEnabled = true;
            this._depositTypes.Location = new System.Drawing.Point(10, 20);
            this._depositTypes.Name = "_depositTypes";
            this._depositTypes.Size = new System.Drawing.Size(278, 94);
            this._depositTypes.TabIndex = 251;
            // 
            // DepositRegister
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(676, 458);
            this.Controls.Add(this.grpBalanceOption);
            this.Controls.Add(this.grpReportType);
            this.Controls.Add(this.grpDepositsToInclude);
            this.Controls.Add(this.grpSortOrder);
            this.Controls.Add(this.grpDepositDate);
            this.Name = "DepositRegister";
            this.Tag = "DepositRegister";
            this.Text = "Deposit Register";
            this.Controls.SetChildIndex(this.btnClear, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.rbgReportBar, 0);
            this.Controls.SetChildIndex(this.grpDepositDate, 0);
            this.Controls.SetChildIndex(this.grpSortOrder, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.Controls.SetChildIndex(this.grpDepositsToInclude, 0);
            this.Controls.SetChildIndex(this.grpReportType, 0);
            this.Controls.SetChildIndex(this.grpBalanceOption, 0);
            this.grpLimitDetails.ResumeLayout(false);
            this.grpSearchLocationCustomer.ResumeLayout(false);
            this.grpCodeFilters.ResumeLayout(false);
            this.grpSearchRoutes.ResumeLayout(false);
            this.grpSearchCycles.ResumeLayout(false);
            this.grpSearchCommunities.ResumeLayout(false);
            this.grpSearchBillGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpDepositDate.ResumeLayout(false);
            this.grpSortOrder.ResumeLayout(false);
            this.grpDepositsToInclude.ResumeLayout(false);
            this.grpDepositsToInclude.PerformLayout();
            this.grpReportType.ResumeLayout(false);
            this.grpBalanceOption.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        public override bool PreLoadData()
        {
            bool blnSuccess = true;

            try
            {
                // Exclude options in the shared limit panel are turned off for this report before
                // the base limit data is loaded.
                this.IsExcludeEnabled = false;
                this.PreloadBaseLimitData(RemoteObjects.Invoke<ICommonUtils, DataSet>(objCommonUtils => objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID)));

                this.dtsTemp = RemoteObjects.Invoke<IReport, DataSet>(objReportUtils => objReportUtils.DepositRegisterPrepopulate());
                
                this._depositTypes.DisplayMember = "Description";
                this._depositTypes.ValueMember = "DepositTypeID";
                // The items are DepositCategory models, so Description is shown and DepositTypeID
                // is the value. GetDepositRegisterLimits later casts the checked items back to
                // this type.
                this._depositTypes.DataSource = RemoteObjects.Invoke<ICompanyUtils, ModelCollection<Shared.Models.Deposits.DepositCategory>>(objCompanyUtils => objCompanyUtils.ListDepositCategories());

                this.cboSortOrder.DataSource = this.dtsTemp.Tables["SortOrder"];
                // All three combos bind to the same column pair, CONST_VAL for the value and
                // CONST_NAME for the display text, written here as upper-cased literals.
                this.cboSortOrder.ValueMember = "const_val".ToUpper();
                this.cboSortOrder.DisplayMember = "const_name".ToUpper();

                this.cboReportType.DataSource = this.dtsTemp.Tables["ReportView"];
                this.cboReportType.ValueMember = "const_val".ToUpper();
                this.cboReportType.DisplayMember = "const_name".ToUpper();

                this.cboBalanceOption.DataSource = this.dtsTemp.Tables["Balances"];
                this.cboBalanceOption.ValueMember = "const_val".ToUpper();
                this.cboBalanceOption.DisplayMember = "const_name".ToUpper();                
                
                this.dtbTranType = new DataTable();                                
            }
            catch (FacadeException fe)
            {
                // A facade error is shown and returns false, so the form does not open.
                MessageBox.Show(this, fe.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                blnSuccess = false;
            }
            catch (Exception ex)
            {
                // Other errors show the generic technical message text instead of the raw
                // exception message. The result is the same false.
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Technical), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                blnSuccess = false;
            }

            return blnSuccess;
        }

        private void CreateTables()
        {
            // Builds the empty schemas that the Get methods fill. These table names become the
            // names under which PrepareReport adds the tables to the data set.
            this.dtbTranMaster = new DataTable("tblTranMaster");
            this.dtbTranMaster.Columns.Add("TranDateFrom", System.Type.GetType("System.DateTime"));
            this.dtbTranMaster.Columns.Add("TranDateThrough", System.Type.GetType("System.DateTime"));

            this.dtbSortOrder = new DataTable("SortBy");
            this.dtbSortOrder.Columns.Add("OrderBy", System.Type.GetType("System.String"));
            this.dtbSortOrder.Columns.Add("OrderByDisplay", System.Type.GetType("System.String"));

            this.dtbBalances = new DataTable("Balances");
            this.dtbBalances.Columns.Add("Balances", System.Type.GetType("System.String"));
            this.dtbBalances.Columns.Add("BalancesDisplay", System.Type.GetType("System.String"));

            this.dtbDeposit = new DataTable("tblDeposit");
            this.dtbDeposit.Columns.Add("DepositTypeID", System.Type.GetType("System.Int32"));
            this.dtbDeposit.Columns.Add("DepositType", System.Type.GetType("System.String"));

            this.dtbTranType = new DataTable("tblTranType");
            this.dtbTranType.Columns.Add("TranTypeID", System.Type.GetType("System.Int32"));
            this.dtbTranType.Columns.Add("TranType", System.Type.GetType("System.String"));

            this.dtbReportView = new DataTable("ReportView");
            this.dtbReportView.Columns.Add("ReportViewID", System.Type.GetType("System.String"));
            this.dtbReportView.Columns.Add("ReportView", System.Type.GetType("System.String"));
        }

        private void GetDates()
        {
            // Clearing first keeps the table at exactly one row, however many times the report is
            // run.
            this.dtbTranMaster.Clear();

            DataRow drwNewRow = this.dtbTranMaster.NewRow();
            // The start is fixed far in the past, so the range is effectively open at the start
            // and only the picked end date limits it.
            drwNewRow["TranDateFrom"] = new DateTime(1900, 1, 1);
            drwNewRow["TranDateThrough"] = this.dtpDepositDate.Value;
            this.dtbTranMaster.Rows.Add(drwNewRow);
        }

        private void GetBalances()
        {
            this.dtbBalances.Clear();

            DataRow drwNewRow = this.dtbBalances.NewRow();
            // SelectedValue is the CONST_VAL of the chosen row and Text is its CONST_NAME, so the
            // report gets both the code and the label.
            drwNewRow["Balances"] = this.cboBalanceOption.SelectedValue;
            drwNewRow["BalancesDisplay"] = this.cboBalanceOption.Text;
            this.dtbBalances.Rows.Add(drwNewRow);

        }

        private void GetOrderBy()
        {			
            this.dtbSortOrder.Clear();

            DataRow drwNewRow = this.dtbSortOrder.NewRow();
            drwNewRow["OrderBy"] = this.cboSortOrder.SelectedValue;
            drwNewRow["OrderByDisplay"] = this.cboSortOrder.Text;
            this.dtbSortOrder.Rows.Add(drwNewRow);
        }

        private void GetDepositTypeCustomer()
        {
            DataRow drwNewRow = this.dtbDeposit.NewRow();
            // The row holds the enum's numeric value and its member name. It is appended without
            // clearing, so dtbDeposit depends on the Clear in PrepareReport to avoid stale rows.
            drwNewRow["DepositTypeID"] = (int)DepositType.Customer;
            drwNewRow["DepositType"] = DepositType.Customer.ToString();
            this.dtbDeposit.Rows.Add(drwNewRow);
        }

        private void GetDepositTypeLocation()
        {
            DataRow drwNewRow = this.dtbDeposit.NewRow();
            drwNewRow["DepositTypeID"] = (int)DepositType.Location;
            drwNewRow["DepositType"] = DepositType.Location.ToString();
            this.dtbDeposit.Rows.Add(drwNewRow);
        }

        private void GetReportView()
        {
            this.dtbReportView.Clear();

            DataRow drwNewRow = this.dtbReportView.NewRow();
            drwNewRow["ReportViewID"] = this.cboReportType.SelectedValue;
            drwNewRow["ReportView"] = this.cboReportType.Text;
            this.dtbReportView.Rows.Add(drwNewRow);
        }

        public override void FormLoad()
        {
            // The tables must exist before PrepareReport fills them. They are built once per form
            // load.
            this.CreateTables();
            // Replaces the fixed designer value with today's date at midnight.
            this.dtpDepositDate.Value = DateTime.Today;
        }

        protected override bool PrepareReport()
        {
            // The report file is chosen by report ID, company and the selected report type. A
            // report type must be selected and its value must parse as an integer, otherwise this
            // throws before anything else runs. For example, a value of "2" becomes 2.
            PrepareReportDocumentName(r => r.GetReportDocumentName(int.Parse(ReportID), NORDABEXInit.CompanyID, int.Parse(cboReportType.SelectedValue.ToString())));

            this.dtbDeposit.Clear();

            this.GetReportView();
            this.GetOrderBy();
            this.GetDates();
            // GetLimitOptions(true) supplies the base filter tables. The four local tables are
            // added to that same data set so the report sees them together.
            DataSet dsetTemp = GetLimitOptions(true);

            dsetTemp.Tables.Add(dtbSortOrder);
            dsetTemp.Tables.Add(dtbDeposit);
            dsetTemp.Tables.Add(dtbReportView);
            dsetTemp.Tables.Add(dtbTranMaster);
            SetDataSource(dsetTemp);

            // The report data itself is requested with the typed limits object built below. This
            // is separate from the data set passed to SetDataSource.
            this.PrepareReportData(r => r.GetReportDataForDepositRegister(this.GetDepositRegisterLimits()));

            return true;
        }

        protected override void SetParams()
        {
            // Find returns null when the loaded report has no parameter with that name, so each
            // block is skipped for reports that lack it.
            ParameterField objField = Report.ParameterFields.Find("prmDate", null);

            if (objField != null)
            {
                // Clearing first replaces any value left from an earlier run instead of adding to
                // it.
                objField.CurrentValues.Clear();
                this.objDiscerete = null;
                this.objDiscerete = new ParameterDiscreteValue();
                this.objDiscerete.Value = Convert.ToDateTime(this.dtpDepositDate.Value);
                objField.CurrentValues.Add(this.objDiscerete);
            }

            // When the box is unchecked, prmNoTransactions is not touched at all, so it keeps
            // whatever value the report already had.
            if (this.chkNo.Checked == true)
            {
                objField = null;
                objField = Report.ParameterFields.Find("prmNoTransactions", null);

                if (objField != null)
                {
                    objField.CurrentValues.Clear();
                    this.objDiscerete = null;
                    this.objDiscerete = new ParameterDiscreteValue();
                    this.objDiscerete.Value = "1";
                    objField.CurrentValues.Add(this.objDiscerete);
                }
            }  
            
            objField = null;
            objField = Report.ParameterFields.Find("prmNo", null);

            if (objField != null)
            {
                objField.CurrentValues.Clear();
                this.objDiscerete = null;
                this.objDiscerete = new ParameterDiscreteValue();
                // prmNo and prmYes always receive these literal strings, whatever is selected on
                // the form.
                this.objDiscerete.Value = "No";
                objField.CurrentValues.Add(this.objDiscerete);
            }

            objField = null;
            objField = Report.ParameterFields.Find("prmYes", null);

            if (objField != null)
            {
                objField.CurrentValues.Clear();
                this.objDiscerete = null;
                this.objDiscerete = new ParameterDiscreteValue();
                this.objDiscerete.Value = "Yes";
                objField.CurrentValues.Add(this.objDiscerete);
            }  
        }

        private NORDABEX.UMS.Shared.Models.Common.Limits.DepositRegisterLimitOption GetDepositRegisterLimits() 
        {
            // Starts from the base class's filter values and adds this report's own fields.
            var limits = this.GetLimitOptions<Shared.Models.Common.Limits.DepositRegisterLimitOption>();
            
            limits.ReportTypeID = int.Parse(this.ReportID);
            limits.CompanyID = NORDABEX.UMS.FWK.UI.AccessManager.CompanyID;
            limits.ReportQueryID = NORDABEX.UMS.Client.Common.Utilities.ReportQueryID;
            
            // Only checked categories are sent, and with none checked the collection is empty. The
            // cast works because the list is bound to DepositCategory items.
            limits.DepositTypes = this._depositTypes.CheckedItems.Cast<Shared.Models.Deposits.DepositCategory>().ToModelCollection();
            // This is a direct cast, so the sort value must be a string. With no selection it is
            // null.
            limits.SortOrder = (string)this.cboSortOrder.SelectedValue;
            // Only the date part is sent. For example, a picker value of 17:15 becomes midnight of
            // that day.
            limits.AsOfDate = dtpDepositDate.Value.Date;
            limits.IsNoTransaction = chkNo.Checked;
            // The selected value goes through Convert.ToInt32, so a value of "2" becomes the enum
            // member numbered 2, and a null selection becomes 0.
            limits.BalanceOptions = (NORDABEX.UMS.Shared.Models.Common.Limits.DepositRegisterBalanceOptions) Convert.ToInt32(cboBalanceOption.SelectedValue);

            return limits;
        }

        #endregion Methods 
    }
}
