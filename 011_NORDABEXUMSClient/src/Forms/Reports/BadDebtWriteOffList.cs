/*
 * Builds a report form for bad debt write-offs filtered by a charge-off date and time range plus a
 * sort order. PreLoadData fills the limit options and the sort order list and sets default times,
 * and FormLoad creates the two one-row tables. PrepareReport then fills those tables from the
 * controls, adds them to the limit-options DataSet and sends that DataSet as XML for the report
 * data. SetParams passes the From and To dates to the report's date parameters.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    /// <summary>
    /// Report form whose extra inputs are a date and time range and a sort order, on top of the
    /// limits the base form supplies.
    /// </summary>
    public class BadDebtWriteOffList : NORDABEX.UMS.FWK.UI.NordabexReportBaseForm
    {
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpChargeOffDates;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpFrom;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpTo;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpSortOrder;
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo cboSortOrder;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// One-row table holding the chosen sort value and its display text, named "SortBy" so it
        /// is sent under that name.
        /// </summary>
        DataTable dtbSortOrder;
        /// <summary>
        /// One-row table holding the computed start and end timestamps of the charge-off range.
        /// </summary>
        DataTable dtbTranMaster;
        private NORDABEX.UMS.FWK.UI.DateTimePicker.NordabexDateTimePicker ldpToTime;
        private NORDABEX.UMS.FWK.UI.DateTimePicker.NordabexDateTimePicker ldpFromTime;
        CrystalDecisions.Shared.ParameterDiscreteValue objDiscerete;

        public BadDebtWriteOffList()
        {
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
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpChargeOffDates = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ldpTo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.ldpFrom = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.grpSortOrder = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.cboSortOrder = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.ldpToTime = new NORDABEX.UMS.FWK.UI.DateTimePicker.NordabexDateTimePicker(this.components);
            this.ldpFromTime = new NORDABEX.UMS.FWK.UI.DateTimePicker.NordabexDateTimePicker(this.components);
            this.grpLimitDetails.SuspendLayout();
            this.grpSearchLocationCustomer.SuspendLayout();
            this.grpCodeFilters.SuspendLayout();
            this.grpSearchRoutes.SuspendLayout();
            this.grpSearchCycles.SuspendLayout();
            this.grpSearchCommunities.SuspendLayout();
            this.grpSearchBillGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpChargeOffDates.SuspendLayout();
            this.grpSortOrder.SuspendLayout();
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
            // grpChargeOffDates
            // 
            this.grpChargeOffDates.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpChargeOffDates.Controls.Add(this.ldpToTime);
            this.grpChargeOffDates.Controls.Add(this.ldpFromTime);
            this.grpChargeOffDates.Controls.Add(this.ldpTo);
            this.grpChargeOffDates.Controls.Add(this.ldpFrom);
            this.grpChargeOffDates.Location = new System.Drawing.Point(368, 10);
            this.grpChargeOffDates.Name = "grpChargeOffDates";
            this.grpChargeOffDates.Size = new System.Drawing.Size(298, 97);
            this.grpChargeOffDates.TabIndex = 200;
            this.grpChargeOffDates.TabStop = false;
            this.grpChargeOffDates.Tag = "grpChargeOffDates";
            this.grpChargeOffDates.Text = "Charge off dates";
            // 
            // ldpTo
            // 
            this.ldpTo.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpTo.DatePickerValue = new System.DateTime(2013, 6, 17, 10, 40, 45, 829);
            this.ldpTo.LabelText = "To:";
            this.ldpTo.Location = new System.Drawing.Point(110, 20);
            this.ldpTo.Name = "ldpTo";
            this.ldpTo.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThan;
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
            this.ldpFrom.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterThan;
            this.ldpFrom.Size = new System.Drawing.Size(90, 36);
            this.ldpFrom.TabIndex = 210;
            this.ldpFrom.Tag = "ldpDateRangeInitial";
            // 
            // grpSortOrder
            // 
            this.grpSortOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpSortOrder.Controls.Add(this.cboSortOrder);
            this.grpSortOrder.Location = new System.Drawing.Point(368, 113);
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
            this.cboSortOrder.DescriptionMember = "";
            this.cboSortOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSortOrder.IsMandatory = false;
            this.cboSortOrder.IsValid = true;
            this.cboSortOrder.Location = new System.Drawing.Point(10, 20);
            this.cboSortOrder.MessageKey = null;
            this.cboSortOrder.Name = "cboSortOrder";
            this.cboSortOrder.ShowDescription = false;
            this.cboSortOrder.Size = new System.Drawing.Size(278, 21);
            this.cboSortOrder.TabIndex = 240;
            this.cboSortOrder.ViewEnabled = false;
            // 
            // ldpToTime
            // 
            this.ldpToTime.CustomFormat = "hh:mm tt";
            this.ldpToTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ldpToTime.IsStateChangeRegisterRequired = true;
            this.ldpToTime.Location = new System.Drawing.Point(110, 67);
            this.ldpToTime.Name = "ldpToTime";
            this.ldpToTime.ShowUpDown = true;
            this.ldpToTime.Size = new System.Drawing.Size(90, 20);
            this.ldpToTime.TabIndex = 228;
            this.ldpToTime.Value = new System.DateTime(2013, 6, 17, 10, 41, 23, 98);
            // 
            // ldpFromTime
            // 
            this.ldpFromTime.CustomFormat = "hh:mm tt";
            this.ldpFromTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ldpFromTime.IsStateChangeRegisterRequired = true;
            this.ldpFromTime.Location = new System.Drawing.Point(10, 67);
            this.ldpFromTime.Name = "ldpFromTime";
            this.ldpFromTime.ShowUpDown = true;
            this.ldpFromTime.Size = new System.Drawing.Size(90, 20);
            this.ldpFromTime.TabIndex = 227;
            this.ldpFromTime.Value = new System.DateTime(2013, 6, 17, 10, 41, 23, 99);
            // 
            // BadDebtWriteOffList
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(676, 458);
            this.Controls.Add(this.grpSortOrder);
            this.Controls.Add(this.grpChargeOffDates);
            this.Name = "BadDebtWriteOffList";
            this.Tag = "BadDebtWriteOffList";
            this.Text = "Bad Debt Write Off List";
            this.Controls.SetChildIndex(this.btnClear, 0);
            this.Controls.SetChildIndex(((NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseSetupForm)this).btnClose, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.rbgReportBar, 0);
            this.Controls.SetChildIndex(this.grpChargeOffDates, 0);
            this.Controls.SetChildIndex(this.grpSortOrder, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.grpLimitDetails.ResumeLayout(false);
            this.grpSearchLocationCustomer.ResumeLayout(false);
            this.grpCodeFilters.ResumeLayout(false);
            this.grpSearchRoutes.ResumeLayout(false);
            this.grpSearchCycles.ResumeLayout(false);
            this.grpSearchCommunities.ResumeLayout(false);
            this.grpSearchBillGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpChargeOffDates.ResumeLayout(false);
            this.grpSortOrder.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Loads the lists and defaults before the form is shown, and returns false if anything
        /// fails so the caller can see the load did not finish.
        /// </summary>
        public override bool PreLoadData()
        {
            bool blnPreLoadData = true;
            try
            {
                // Limit options load before the sort order list. Any exception is shown to the user
                // and PreLoadData returns false.
                base.PreloadBaseLimitData(RemoteObjects.Invoke<ICommonUtils, DataSet>((ICommonUtils objCommonUtils) =>
                {
                    return objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID);
                }));

                DataSet dtsPrePopulate = RemoteObjects.Invoke<IReport, DataSet>((IReport objReportUtils) =>
                {
                    return objReportUtils.BadWriteOffPrepopulate();
                }
                );

                cboSortOrder.DataSource = dtsPrePopulate.Tables["SortOrder"];
                // Column names are upper-cased to match the column names of the returned SortOrder
                // table.
                cboSortOrder.ValueMember = "const_val".ToUpper();
                cboSortOrder.DisplayMember = "const_name".ToUpper();

                // Builds the default To time by adding to midnight today, so 00:00:00 plus 23 h,
                // 59 min and 59 s gives 23:59:59.
                ldpToTime.Value = DateTime.Today;
                ldpToTime.Value = ldpToTime.Value.AddHours(23);
                ldpToTime.Value = ldpToTime.Value.AddMinutes(59);
                ldpToTime.Value = ldpToTime.Value.AddSeconds(59);

                ldpFromTime.Value = DateTime.Today;
                // Both dates default to today, so the default range runs from today at midnight
                // through today at 23:59:59.
                ldpTo.DatePickerValue = DateTime.Today;
                ldpFrom.DatePickerValue = DateTime.Today;

            }
            catch (FacadeException ex)
            {
                // A FacadeException shows its own message, while other exceptions are turned into
                // text by CustomMessage.Get.
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                blnPreLoadData = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                blnPreLoadData = false;
            }

            return blnPreLoadData;
        }
        #region RTW LOGIC

        /// <summary>
        /// Called once from FormLoad, and GetDates and GetOrderBy need it to have run because they
        /// fill these tables.
        /// </summary>
        private void CreateTables()
        {
            dtbTranMaster = new DataTable("tblTranMaster");
            dtbTranMaster.Columns.Add("TranDateFrom", typeof(DateTime));
            dtbTranMaster.Columns.Add("TranDateThrough", typeof(DateTime));

            dtbSortOrder = new DataTable("SortBy");
            dtbSortOrder.Columns.Add("OrderBy", typeof(string));
            dtbSortOrder.Columns.Add("OrderByDisplay", typeof(string));

        }
        /// <summary>
        /// Combines each date picker with its time picker into one timestamp and stores the pair as
        /// the only row of the range table.
        /// </summary>
        private void GetDates()
        {
            dtbTranMaster.Clear();

            DateTime dtmDateStart = ldpFrom.DatePickerValue;
            // Takes the date's own hours, minutes and seconds back off, leaving midnight of the
            // chosen day. Milliseconds are left as they are.
            dtmDateStart = dtmDateStart.AddHours(-dtmDateStart.Hour);
            dtmDateStart = dtmDateStart.AddMinutes(-dtmDateStart.Minute);
            dtmDateStart = dtmDateStart.AddSeconds(-dtmDateStart.Second);

            // Only the From time's hours and minutes are added, so From 5 March with 08:30:45
            // gives 5 March 08:30:00.
            dtmDateStart = dtmDateStart.AddHours(ldpFromTime.Value.Hour);
            dtmDateStart = dtmDateStart.AddMinutes(ldpFromTime.Value.Minute);

            DateTime dtmDateThrough = ldpTo.DatePickerValue;         
            // The end date is built the same way but keeps the To time's seconds, so the default
            // To time of 23:59:59 stays 23:59:59 and the last minute of the To day is included.
            dtmDateThrough = dtmDateThrough.AddHours(-dtmDateThrough.Hour);
            dtmDateThrough = dtmDateThrough.AddMinutes(-dtmDateThrough.Minute);
            dtmDateThrough = dtmDateThrough.AddSeconds(-dtmDateThrough.Second);

            dtmDateThrough = dtmDateThrough.AddHours(ldpToTime.Value.Hour);
            dtmDateThrough = dtmDateThrough.AddMinutes(ldpToTime.Value.Minute);
            dtmDateThrough = dtmDateThrough.AddSeconds(ldpToTime.Value.Second);

            DataRow dtrRowMaster = dtbTranMaster.NewRow();

            dtrRowMaster["TranDateFrom"] = dtmDateStart;
            dtrRowMaster["TranDateThrough"] = dtmDateThrough;

            dtbTranMaster.Rows.Add(dtrRowMaster);
        }
        /// <summary>
        /// Replaces any earlier row with the current combo value and its visible text.
        /// </summary>
        private void GetOrderBy()
        {
            dtbSortOrder.Clear();

            DataRow drwRow = dtbSortOrder.NewRow();

            drwRow["OrderBy"] = cboSortOrder.SelectedValue;
            drwRow["OrderByDisplay"] = cboSortOrder.Text;

            dtbSortOrder.Rows.Add(drwRow);
        }
        #endregion
        /// <summary>
        /// Creates the working tables once, before any report is prepared.
        /// </summary>
        public override void FormLoad()
        {

            CreateTables();

            ldpFrom.DatePickerValue = DateTime.Today;
        }

        /// <summary>
        /// Depends on FormLoad having created the tables. Each run refills them from the current
        /// controls before the DataSet is built.
        /// </summary>
        protected override bool PrepareReport()
        {
            base.PrepareReportDocumentName(r => r.GetReportDocumentName(int.Parse(ReportID), NORDABEXInit.CompanyID, 0));

            GetOrderBy();
            GetDates();

            // The limit options come back as a DataSet, and the sort and range tables are added
            // beside them so the whole set can be sent in one request.
            DataSet dtsBaseSource = GetLimitOptions(true);
            dtsBaseSource.Tables.Add(dtbSortOrder);
            dtsBaseSource.Tables.Add(dtbTranMaster);

            base.SetDataSource(dtsBaseSource);
            // DataSet.GetXml writes each table under its table name, so the server receives
            // elements named SortBy and tblTranMaster together with the limit tables.
            base.PrepareReportData(r => r.GetReportData(int.Parse(ReportID), NORDABEXInit.CompanyID, dtsBaseSource.GetXml(), Utilities.ReportQueryID));

            return true;
        }
        /// <summary>
        /// Sends only the date picker values, not the times, to the report. Any parameter the
        /// report does not define is skipped.
        /// </summary>
        protected override void SetParams()
        {
            CrystalDecisions.Shared.ParameterField objParameterField = base.Report.ParameterFields.Find("prmFromDate", null);
            if (objParameterField != null)
            {
                objParameterField.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new CrystalDecisions.Shared.ParameterDiscreteValue();
                objDiscerete.Value = this.ldpFrom.DatePickerValue;
                objParameterField.CurrentValues.Add(objDiscerete);
            }

            objParameterField = null;
            objParameterField = base.Report.ParameterFields.Find("prmToDate", null);

            if (objParameterField != null)
            {
                objParameterField.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new CrystalDecisions.Shared.ParameterDiscreteValue();
                objDiscerete.Value = this.ldpTo.DatePickerValue;
                objParameterField.CurrentValues.Add(objDiscerete);
            }
        }  
    }
}
