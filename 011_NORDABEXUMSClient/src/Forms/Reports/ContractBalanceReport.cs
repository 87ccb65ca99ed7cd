/*
 * Collects a date range, a sort order and a report type alongside the base report form's limit
 * filters, and feeds them into the inherited report run. PreLoadData binds the two combos to
 * tables from one server call. FormLoad creates two DataTables that PrepareReport refills with one
 * row each per run, appends to the limit-options DataSet, and sends as XML together with the
 * dates. SetParams copies the same dates into the report's date parameters. GetDates and
 * GetOrderBy assume CreateTables has already run.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using CrystalDecisions.Shared;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.Controls.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.ComboBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Settings;
using Label = NORDABEX.UMS.FWK.UI.Label;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    public class ContractBalanceReport : NordabexReportBaseForm
    {
        private NordabexGroupBox grpDateRange;
        private NordabexLblDatePickerControl ldpFrom;
        private NordabexLblDatePickerControl ldpTo;
        private System.ComponentModel.IContainer components;
        private NordabexGroupBox grpSortOrder;
        private NordabexCombo cboSortOrder;
        private NordabexGroupBox grpReportType;
        private NordabexCombo cboReportType;
        private DataTable dtbSortOrder;
        private DataTable dtbStatement;
        private ParameterDiscreteValue objDiscerete;
        private ElementHost _externalHelpLinkControl;
        private ElementHost _externHelpContractBalance;

        public ContractBalanceReport()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Replaces the designer's 1900-01-01 start value, so both pickers open on the current
            // date and time.
            ldpFrom.DatePickerValue = System.DateTime.Now;

            // The help link address comes through null-conditional reads, so it is null when the
            // remote settings or their Zendesk section are missing. This control sits at y 429,
            // inside the 458-pixel-high client area.
            _externHelpContractBalance = ExternalHelpLinkControl.CreateWinFormsControl(RemoteSettingsManager.GetRemoteSettings()?.Zendesk?.CustomerBalanceReportUri);
            _externHelpContractBalance.Location = new System.Drawing.Point(10, 429);
            _externHelpContractBalance.Size = new System.Drawing.Size(24, 24);
            this.Controls.Add(_externHelpContractBalance);
            // Draws the link above any sibling control that overlaps it.
            _externHelpContractBalance.BringToFront();

        }
        #region "Container Override(s)"
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The group boxes and combos were created with this container, so disposing it
            // releases them as well.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region "Methods"


        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ContractBalanceReport));
            this.grpDateRange = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ldpTo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.ldpFrom = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.grpSortOrder = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.cboSortOrder = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpReportType = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.cboReportType = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this._externalHelpLinkControl = ExternalHelpLinkControl.CreateWinFormsControl(RemoteSettingsManager.GetRemoteSettings()?.Zendesk?.CustomerBalanceReportUri);
            this.grpDateRange.SuspendLayout();
            this.grpSortOrder.SuspendLayout();
            this.grpReportType.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbgReportBar
            // 
            this.rbgReportBar.CloseBtnVisible = true;
            this.rbgReportBar.ExportBtnVisible = true;
            this.rbgReportBar.Name = "rbgReportBar";
            this.rbgReportBar.PreviewBtnVisible = true;
            this.rbgReportBar.PrintBtnVisible = true;
            //
            // grpLimitDetails
            //
            this.grpLimitDetails.Name = "grpLimitDetails";
            this.grpLimitDetails.Tag = "grpLimitDetails";
            //
            // lcgLimitOptions
            //
            this.lcgLimitOptions.Name = "lcgLimitOptions";
            this.lcgLimitOptions.Tag = "lcgLimitOptions";
            //
            // grpSearchLocationCustomer
            //
            this.grpSearchLocationCustomer.Name = "grpSearchLocationCustomer";
            //
            // ltgLocation
            //
            this.ltgLocation.Name = "ltgLocation";
            //
            // ltgCustomer
            //
            this.ltgCustomer.Name = "ltgCustomer";
            //
            // btnSearchLocation
            //
            this.btnSearchLocation.Name = "btnSearchLocation";
            //
            // btnSearchCustomer
            //
            this.btnSearchCustomer.Name = "btnSearchCustomer";
            //
            // grpCodeFilters
            //
            this.grpCodeFilters.Name = "grpCodeFilters";
            this.grpCodeFilters.Tag = "grpCodeFilters";
            //
            // lstCodeFilters
            //
            this.lstCodeFilters.Name = "lstCodeFilters";
            //
            // grpSearchRoutes
            //
            this.grpSearchRoutes.Name = "grpSearchRoutes";
            //
            // lstSearchRoutes
            //
            this.lstSearchRoutes.Name = "lstSearchRoutes";
            //
            // grpSearchCycles
            //
            this.grpSearchCycles.Name = "grpSearchCycles";
            //
            // lstSearchCycles
            //
            this.lstSearchCycles.Name = "lstSearchCycles";
            //
            // btnSelectCycles
            //
            this.btnSelectCycles.Name = "btnSelectCycles";
            //
            // grpSearchBillGroup
            //
            this.grpSearchBillGroup.Name = "grpSearchBillGroup";
            //
            // btnSearchBillGroup
            //
            this.btnSearchBillGroup.Name = "btnSearchBillGroup";
            //
            // ltgBillGroup
            //
            this.ltgBillGroup.Name = "ltgBillGroup";
            //
            // grpCompany
            //
            this.grpCompany.Name = "grpCompany";
            //
            // btnSelectRoutes
            //
            this.btnSelectRoutes.Name = "btnSelectRoutes";
            //
            // pbrProcess
            //
            this.pbrProcess.Name = "pbrProcess";
            //
            // ocgOKCancel
            //
            this.ocgOKCancel.Name = "ocgOKCancel";
            //
            // btnClose
            //
            this.btnClose.Name = "btnClose";
            // 
            // grpDateRange
            // 
            this.grpDateRange.Controls.Add(this.ldpTo);
            this.grpDateRange.Controls.Add(this.ldpFrom);
            this.grpDateRange.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpDateRange.Location = new System.Drawing.Point(368, 10);
            this.grpDateRange.Name = "grpDateRange";
            this.grpDateRange.Size = new System.Drawing.Size(298, 66);
            this.grpDateRange.TabIndex = 200;
            this.grpDateRange.TabStop = false;
            this.grpDateRange.Tag = "grpDateRange";
            this.grpDateRange.Text = "Date range";
            // 
            // ldpTo
            // 
            this.ldpTo.CompareWith = null;
            this.ldpTo.DatePickerCausesValidation = true;
            this.ldpTo.DatePickerEnabled = true;
            this.ldpTo.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpTo.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.ldpTo.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpTo.DatePickerValue = System.DateTime.Now;
            this.ldpTo.DatePickerWidth = 90;
            this.ldpTo.IsMandatory = false;
            this.ldpTo.IsRequired = false;
            this.ldpTo.LabelText = "To:";
            this.ldpTo.LabelWidth = 20;
            this.ldpTo.Location = new System.Drawing.Point(110, 20);
            this.ldpTo.Name = "ldpTo";
            this.ldpTo.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterThanEqualTo;
            this.ldpTo.ShowUpDown = false;
            this.ldpTo.Size = new System.Drawing.Size(90, 36);
            this.ldpTo.TabIndex = 220;
            this.ldpTo.Tag = "ldpDateRangeTo";
            this.ldpTo.ValueToCompare = null;
            // 
            // ldpFrom
            // 
            this.ldpFrom.CompareWith = this.ldpTo;
            this.ldpFrom.DatePickerCausesValidation = true;
            this.ldpFrom.DatePickerEnabled = true;
            this.ldpFrom.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpFrom.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.ldpFrom.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpFrom.DatePickerValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpFrom.DatePickerWidth = 90;
            this.ldpFrom.IsMandatory = false;
            this.ldpFrom.IsRequired = false;
            this.ldpFrom.LabelText = "From:";
            this.ldpFrom.LabelWidth = 33;
            this.ldpFrom.Location = new System.Drawing.Point(10, 20);
            this.ldpFrom.Name = "ldpFrom";
            this.ldpFrom.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThanEqualTo;
            this.ldpFrom.ShowUpDown = false;
            this.ldpFrom.Size = new System.Drawing.Size(90, 36);
            this.ldpFrom.TabIndex = 210;
            this.ldpFrom.Tag = "ldpDateRangeInitial";
            this.ldpFrom.ValueToCompare = null;
            // 
            // grpSortOrder
            // 
            this.grpSortOrder.Controls.Add(this.cboSortOrder);
            this.grpSortOrder.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpSortOrder.Location = new System.Drawing.Point(368, 86);
            this.grpSortOrder.Name = "grpSortOrder";
            this.grpSortOrder.Size = new System.Drawing.Size(298, 51);
            this.grpSortOrder.TabIndex = 230;
            this.grpSortOrder.TabStop = false;
            this.grpSortOrder.Tag = "grpSortOrder";
            this.grpSortOrder.Text = "Sort order";
            // 
            // cboSortOrder
            // 
            this.cboSortOrder.AddBlankRow = false;
            this.cboSortOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSortOrder.IsMandatory = false;
            this.cboSortOrder.IsValid = true;
            this.cboSortOrder.Items.AddRange(new object[]
            {
                "Account#",
                "Location#",
                "Customer Name"
            });
            this.cboSortOrder.Location = new System.Drawing.Point(10, 20);
            this.cboSortOrder.MessageKey = null;
            this.cboSortOrder.Name = "cboSortOrder";
            this.cboSortOrder.Size = new System.Drawing.Size(278, 21);
            this.cboSortOrder.TabIndex = 240;
            this.cboSortOrder.ViewEnabled = false;
            // 
            // grpReportType
            // 
            this.grpReportType.Controls.Add(this.cboReportType);
            this.grpReportType.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpReportType.Location = new System.Drawing.Point(368, 147);
            this.grpReportType.Name = "grpReportType";
            this.grpReportType.Size = new System.Drawing.Size(298, 51);
            this.grpReportType.TabIndex = 250;
            this.grpReportType.TabStop = false;
            this.grpReportType.Tag = "cboReportType";
            this.grpReportType.Text = "Report type";
            // 
            // cboReportType
            // 
            this.cboReportType.AddBlankRow = false;
            this.cboReportType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboReportType.IsMandatory = false;
            this.cboReportType.IsValid = true;
            this.cboReportType.Items.AddRange(new object[]
            {
                "Detailed",
                "Condensed"
            });
            this.cboReportType.Location = new System.Drawing.Point(10, 20);
            this.cboReportType.MessageKey = null;
            this.cboReportType.Name = "cboReportType";
            this.cboReportType.Size = new System.Drawing.Size(278, 21);
            this.cboReportType.TabIndex = 260;
            this.cboReportType.ViewEnabled = false;
            // 
            // ContractBalanceReport
            // 
            this._externalHelpLinkControl.Location = new System.Drawing.Point(10, 604);
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(676, 458);
            this.Controls.Add(this.grpReportType);
            this.Controls.Add(this.grpSortOrder);
            this.Controls.Add(this.grpDateRange);
            this.Controls.Add(this._externalHelpLinkControl);
            this.Name = "ContractBalanceReport";
            this.Text = "Contract Balance Report";
            this.Tag = "ContractBalanceReport";
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.rbgReportBar, 0);
            this.Controls.SetChildIndex(this.grpDateRange, 0);
            this.Controls.SetChildIndex(this.grpSortOrder, 0);
            this.Controls.SetChildIndex(this.grpReportType, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.Controls.SetChildIndex(_externalHelpLinkControl, 0);
            this.grpDateRange.ResumeLayout(false);
            this.grpSortOrder.ResumeLayout(false);
            this.grpReportType.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Loads the shared limit options and the sort and report type lists from the server. It
        /// returns false when an exception is caught.
        /// </summary>
        public override bool PreLoadData()
        {
            bool success = true;
            try
            {
                // Fills the inherited limit controls for the current company before this form's
                // own lists are bound.
                this.PreloadBaseLimitData(RemoteObjects.Invoke<ICommonUtils, DataSet>(objCommonUtils => objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID)));

                // A single call returns both the "ReportView" and "SortOrder" tables used below.
                DataSet objDataSet = RemoteObjects.Invoke<IReport, DataSet>(objReportUtils => objReportUtils.ContractPaymentHistoryPrepopulate());

                this.cboReportType.DataSource = objDataSet.Tables["ReportView"];
                // The upper-cased literals are CONST_NAME and CONST_VAL, which must match the
                // column names in the returned tables.
                this.cboReportType.DisplayMember = "CONST_NAME".ToUpper();
                this.cboReportType.ValueMember = "CONST_VAL".ToUpper();

                this.cboSortOrder.DataSource = objDataSet.Tables["SortOrder"];
                this.cboSortOrder.DisplayMember = "CONST_NAME".ToUpper();
                this.cboSortOrder.ValueMember = "CONST_VAL".ToUpper();
            }
            catch (FacadeException exe)
            {
                // Facade errors show their own message, while other exceptions are formatted by
                // CustomMessage. Both paths return false.
                MessageBox.Show(this, exe.Message, base.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                success = false;
            }
            catch (Exception exc)
            {
                MessageBox.Show(this, CustomMessage.Get(exc, Utils.Enumerations.ErrorType.PresentationLayer), base.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                success = false;
            }
            return success;
        }



        private void CreateTables()
        {
            // The table and column names become element names in the XML that PrepareReport builds
            // with GetXml.
            dtbStatement = new DataTable("tblTranMaster");
            dtbStatement.Columns.Add("TranDateFrom", System.Type.GetType("System.DateTime"));
            dtbStatement.Columns.Add("TranDateThrough", System.Type.GetType("System.DateTime"));

            dtbSortOrder = new DataTable("SortBy");
            dtbSortOrder.Columns.Add("OrderBy", typeof(string));
            dtbSortOrder.Columns.Add("OrderByDisplay", typeof(string));
        }

        private void GetDates()
        {
            // Clearing first keeps exactly one row in the table on repeated runs.
            dtbStatement.Clear();
            DataRow objDataRow = dtbStatement.NewRow();
            objDataRow["TranDateFrom"] = ldpFrom.DatePickerValue;
            objDataRow["TranDateThrough"] = ldpTo.DatePickerValue;
            dtbStatement.Rows.Add(objDataRow);
        }

        private void GetOrderBy()
        {
            dtbSortOrder.Clear();

            DataRow objDataRow = dtbSortOrder.NewRow();
            // SelectedValue is the CONST_VAL of the chosen sort row, and Text is its displayed
            // name.
            objDataRow["OrderBy"] = this.cboSortOrder.SelectedValue;
            objDataRow["OrderByDisplay"] = this.cboSortOrder.Text;
            dtbSortOrder.Rows.Add(objDataRow);
        }

        protected override bool PrepareReport()
        {
            // The report document depends on the selected report type. Convert.ToInt32 turns a
            // null selection into 0.
            this.PrepareReportDocumentName(r => r.GetReportDocumentName(int.Parse(ReportID), NORDABEXInit.CompanyID, Convert.ToInt32(cboReportType.SelectedValue)));
            GetOrderBy();
            GetDates();

            // The statement and sort tables travel inside the limit-options DataSet, so the report
            // sees every filter in one source.
            DataSet dtsBaseSource = GetLimitOptions(true);
            dtsBaseSource.Tables.Add(dtbStatement);
            dtsBaseSource.Tables.Add(dtbSortOrder);

            SetDataSource(dtsBaseSource);

            // The dates are sent both inside the XML and as separate arguments.
            PrepareReportData(r => r.GetContractBalanceReportReportData(int.Parse(ReportID), NORDABEXInit.CompanyID, dtsBaseSource.GetXml(), this.ldpFrom.DatePickerValue, this.ldpTo.DatePickerValue, Utilities.ReportQueryID));
            return true;
        }

        protected override void SetParams()
        {
            // The null check lets a report that lacks this parameter still run.
            ParameterField objParamField = base.Report.ParameterFields.Find("prmFromDate", null);

            if (objParamField != null)
            {
                // Clearing first leaves a single discrete value, even when the same report is
                // prepared again.
                objParamField.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                objDiscerete.Value = ldpFrom.DatePickerValue;
                objParamField.CurrentValues.Add(objDiscerete);
            }

            objParamField = null;
            objParamField = base.Report.ParameterFields.Find("prmToDate", null);

            if (objParamField != null)
            {
                objParamField.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                objDiscerete.Value = ldpTo.DatePickerValue;
                objParamField.CurrentValues.Add(objDiscerete);
            }
        }

        /// <summary>
        /// Creates the tables once, and later runs only clear and refill them.
        /// </summary>
        public override void FormLoad()
        {
            CreateTables();
        }

        #endregion
    }
}
