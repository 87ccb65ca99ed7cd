/*
 * Runs a customer change history report screen that adds a from/to date range and a sort order to
 * the base report form's limit filters. PreLoadData fetches the company's limit options and the
 * sort-order list from remote services and binds the combo. FormLoad creates two one-row tables,
 * and they must exist before PrepareReport runs. PrepareReport fills those tables from the
 * controls, merges them with the base limit options into one DataSet, sets it as the data source
 * and sends its XML to fetch report data. SetParams then copies the two dates into the report's
 * date parameters.
 */
#region

using System;
using System.Data;
using System.Windows.Forms;
using CrystalDecisions.Shared;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.Interfaces;

#endregion

namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    public class CustomerChangeHistory : NORDABEX.UMS.FWK.UI.NordabexReportBaseForm
    {
        #region "Declarations"

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Holds the chosen sort value and its display text; created by CreateTables and refilled
        /// by GetOrderBy.
        /// </summary>
        private DataTable dtbSortOrder;
        /// <summary>
        /// Holds the chosen date range as one row; created by CreateTables and refilled by
        /// GetDates.
        /// </summary>
        private DataTable dtbStatement;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpStmtDate;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpFrom;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpTo;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpSortOrder;
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo cboSortOrder;
        /// <summary>
        /// Reused by SetParams, which gives it a new instance for each date parameter.
        /// </summary>
        private ParameterDiscreteValue objDiscerete;

        #endregion

        #region "Constructors"

        public CustomerChangeHistory()
        {
            InitializeComponent();

            // The designer sets both pickers to 1 Jan 1900; overriding here opens the form with a
            // today-to-today range.
            ldpFrom.DatePickerValue = DateTime.Today;
            ldpTo.DatePickerValue = DateTime.Today;
        }

        #endregion

        #region "Dispose"

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            grpStmtDate = new NordabexGroupBox(components);
            ldpTo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            ldpFrom = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            grpSortOrder = new NordabexGroupBox(components);
            cboSortOrder = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(components);
            grpLimitDetails.SuspendLayout();
            grpSearchLocationCustomer.SuspendLayout();
            grpCodeFilters.SuspendLayout();
            grpSearchRoutes.SuspendLayout();
            grpSearchCycles.SuspendLayout();
            grpSearchCommunities.SuspendLayout();
            grpSearchBillGroup.SuspendLayout();
            eprValidate.BeginInit();
            grpStmtDate.SuspendLayout();
            grpSortOrder.SuspendLayout();
            SuspendLayout();
            // 
            // rbgReportBar
            // 
            rbgReportBar.CloseBtnVisible = true;
            rbgReportBar.ExportBtnVisible = true;
            rbgReportBar.PreviewBtnVisible = true;
            rbgReportBar.PrintBtnVisible = true;
            // 
            // ocgOKCancel
            // 
            ocgOKCancel.CancelBtnVisible = true;
            // 
            // grpStmtDate
            // 
            grpStmtDate.BackgroundImageLayout = ImageLayout.None;
            grpStmtDate.Controls.Add(ldpTo);
            grpStmtDate.Controls.Add(ldpFrom);
            grpStmtDate.Location = new System.Drawing.Point(368, 10);
            grpStmtDate.Name = "grpStmtDate";
            grpStmtDate.Size = new System.Drawing.Size(298, 66);
            grpStmtDate.TabIndex = 200;
            grpStmtDate.TabStop = false;
            grpStmtDate.Tag = "grpDateRange";
            grpStmtDate.Text = "Date range";
            // 
            // ldpTo
            // 
            ldpTo.DatePickerFormat = DateTimePickerFormat.Short;
            ldpTo.DatePickerValue = new DateTime(1900, 1, 1, 0, 0, 0, 0);
            ldpTo.LabelText = "To:";
            ldpTo.Location = new System.Drawing.Point(110, 20);
            ldpTo.Name = "ldpTo";
            ldpTo.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterThanEqual;
            ldpTo.Size = new System.Drawing.Size(90, 36);
            ldpTo.TabIndex = 220;
            ldpTo.Tag = "ldpDateRangeTo";
            // 
            // ldpFrom
            // 
            ldpFrom.CompareWith = ldpTo;
            ldpFrom.DatePickerFormat = DateTimePickerFormat.Short;
            ldpFrom.DatePickerValue = new DateTime(1900, 1, 1, 0, 0, 0, 0);
            ldpFrom.LabelText = "From:";
            ldpFrom.Location = new System.Drawing.Point(10, 20);
            ldpFrom.Name = "ldpFrom";
            ldpFrom.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThanEqual;
            ldpFrom.Size = new System.Drawing.Size(90, 36);
            ldpFrom.TabIndex = 210;
            ldpFrom.Tag = "ldpDateRangeInitial";
            // 
            // grpSortOrder
            // 
            grpSortOrder.BackgroundImageLayout = ImageLayout.None;
            grpSortOrder.Controls.Add(cboSortOrder);
            grpSortOrder.Location = new System.Drawing.Point(368, 86);
            grpSortOrder.Name = "grpSortOrder";
            grpSortOrder.Size = new System.Drawing.Size(298, 51);
            grpSortOrder.TabIndex = 230;
            grpSortOrder.TabStop = false;
            grpSortOrder.Tag = "grpSortOrder";
            grpSortOrder.Text = "Sort order";
            // 
            // cboSortOrder
            // 
            cboSortOrder.AddBlankRow = false;
            cboSortOrder.DescriptionMember = "";
            cboSortOrder.DropDownStyle = ComboBoxStyle.DropDownList;
            cboSortOrder.IsMandatory = false;
            cboSortOrder.IsValid = true;
            cboSortOrder.Location = new System.Drawing.Point(10, 20);
            cboSortOrder.MessageKey = null;
            cboSortOrder.Name = "cboSortOrder";
            cboSortOrder.ShowDescription = false;
            cboSortOrder.Size = new System.Drawing.Size(278, 21);
            cboSortOrder.TabIndex = 240;
            cboSortOrder.ViewEnabled = false;
            // 
            // CustomerChangeHistory
            // 
            AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            ClientSize = new System.Drawing.Size(676, 458);
            Controls.Add(grpSortOrder);
            Controls.Add(grpStmtDate);
            Name = "CustomerChangeHistory";
            Tag = "CustomerChangeHistory";
            this.Text = "Customer Change History";
            Controls.SetChildIndex(btnClear, 0);
            Controls.SetChildIndex(this.btnClose, 0);
            Controls.SetChildIndex(pbrProcess, 0);
            Controls.SetChildIndex(rbgReportBar, 0);
            Controls.SetChildIndex(grpStmtDate, 0);
            Controls.SetChildIndex(grpSortOrder, 0);
            Controls.SetChildIndex(grpLimitDetails, 0);
            Controls.SetChildIndex(grpCodeFilters, 0);
            grpLimitDetails.ResumeLayout(false);
            grpSearchLocationCustomer.ResumeLayout(false);
            grpCodeFilters.ResumeLayout(false);
            grpSearchRoutes.ResumeLayout(false);
            grpSearchCycles.ResumeLayout(false);
            grpSearchCommunities.ResumeLayout(false);
            grpSearchBillGroup.ResumeLayout(false);
            eprValidate.EndInit();
            grpStmtDate.ResumeLayout(false);
            grpSortOrder.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// Performs data retrieving in the background The LoadData will be called from OnShown event
        /// If you have data to band before the form is shown, then put your logic in this function
        /// </summary>
        /// <returns></returns>
        public override bool PreLoadData()
        {
            bool blnLoadData = true;
            try
            {
                // The base form receives the limit options for the current company.
                PreloadBaseLimitData(RemoteObjects.Invoke<ICommonUtils, DataSet>(
                    objCommonUtils => objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID)));

                DataSet dtsData = RemoteObjects.Invoke<IReport, DataSet>(
                    objReportUtils => objReportUtils.CustomerChangeHistoryPrepopulate());

                // Bind Sort to combo
                cboSortOrder.DataSource = dtsData.Tables["SortOrder"];
                // The member names are upper-cased, so the bound columns are CONST_VAL and
                // CONST_NAME.
                cboSortOrder.ValueMember = "const_val".ToUpper();
                cboSortOrder.DisplayMember = "const_name".ToUpper();

            }
            catch (FacadeException excep)
            {
                // A FacadeException is reported and stops the load, as does any other exception.
                MessageBox.Show(this, excep.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // A false return signals that preloading failed.
                blnLoadData = false;
            }
            catch (Exception excep)
            {
                MessageBox.Show(this, CustomMessage.Get(excep, Enumerations.ErrorType.ErrorWithMessage), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                blnLoadData = false;
            }

            return blnLoadData;
        }

        private void CreateTables()
        {
            #region "Statement"

            // These table and column names appear in the XML sent by PrepareReport, so renaming
            // them changes that payload.
            dtbStatement = new DataTable("tblStatement");
            dtbStatement.Columns.Add("StmtDateFrom", typeof(DateTime));
            dtbStatement.Columns.Add("StmtDateThrough", typeof(DateTime));

            #endregion

            #region "Sort Order"

            dtbSortOrder = new DataTable("SortBy");
            dtbSortOrder.Columns.Add("OrderBy", typeof(string));
            dtbSortOrder.Columns.Add("OrderByDisplay", typeof(string));

            #endregion
        }

        private void GetDates()
        {
            #region "Stattement"

            // Clearing first keeps exactly one row across repeated previews; without it each run
            // would append another date row.
            dtbStatement.Clear();
            var dtrNew = dtbStatement.NewRow();

            dtrNew["StmtDateFrom"] = ldpFrom.DatePickerValue;
            dtrNew["StmtDateThrough"] = ldpTo.DatePickerValue;
            dtbStatement.Rows.Add(dtrNew);

            #endregion
        }

        private void GetOrderBy()
        {
            // Cleared for the same reason as the statement table: one row per run.
            dtbSortOrder.Clear();
            var dtrNew = dtbSortOrder.NewRow();

            dtrNew["OrderBy"] = cboSortOrder.SelectedValue;
            dtrNew["OrderByDisplay"] = cboSortOrder.Text;
            dtbSortOrder.Rows.Add(dtrNew);
        }

        public override void FormLoad()
        {
            // GetOrderBy and GetDates fill these tables without creating them, so this must run
            // first.
            CreateTables();
        }

        protected override bool PrepareReport()
        {
            // ReportID is parsed as an integer, so a non-numeric value throws here.
            PrepareReportDocumentName(r => r.GetReportDocumentName(int.Parse(ReportID), NORDABEXInit.CompanyID, 0));
            GetOrderBy();
            GetDates();

            // The sort and date rows are filled before the limit DataSet is built so that the XML
            // below carries the current choices.
            DataSet dtsData = GetLimitOptions(true);

            dtsData.Tables.Add(dtbSortOrder);
            dtsData.Tables.Add(dtbStatement);
            SetDataSource(dtsData);

            // The whole DataSet, including the sort and date tables, is serialized and passed with
            // the report query id.
            string xmlStream = dtsData.GetXml();
            PrepareReportData(r => r.GetReportData(int.Parse(ReportID), NORDABEXInit.CompanyID, xmlStream, Utilities.ReportQueryID));

            return true;
        }

        protected override void SetParams()
        {
            // Map the from date Value
            var objParameterFielField = Report.ParameterFields.Find("prmFromDate", null);
            // Find returns null when the report has no such parameter, and the step is then
            // skipped.
            if (objParameterFielField != null)
            {
                // Clearing before adding leaves the parameter with a single current value.
                objParameterFielField.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                // Date drops the time part, so a picker value of 14:30 on a day becomes 00:00 of
                // that day.
                objDiscerete.Value = ldpFrom.DatePickerValue.Date;
                objParameterFielField.CurrentValues.Add(objDiscerete);
            }

            // Map the to date Value
            objParameterFielField = null;
            // The to-date parameter is mapped the same way, again truncated to midnight.
            objParameterFielField = Report.ParameterFields.Find("prmToDate", null);
            if (objParameterFielField != null)
            {
                objParameterFielField.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                objDiscerete.Value = ldpTo.DatePickerValue.Date;
                objParameterFielField.CurrentValues.Add(objDiscerete);
            }
        }
    }
}
