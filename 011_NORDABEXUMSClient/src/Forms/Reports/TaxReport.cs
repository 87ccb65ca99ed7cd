/*
 * Builds a Windows Forms filter screen for a tax report and passes what the user picks to the
 * report base form it derives from. PreLoadData fetches the limit options and the report-type list
 * from remote services and binds the list to the combo. FormLoad creates the date-range table and
 * sets both pickers to today. PrepareReport then picks the report document from the selected type,
 * fills the one-row date table, merges it into the limit-options dataset and requests the report
 * data. SetParams copies the dates and the two include flags into the report's parameter fields.
 * dtbDateRange is created only in FormLoad, so it must run before PrepareReport.
 */
using CrystalDecisions.Shared;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq.Expressions;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    public class TaxReport : NordabexReportBaseForm
    {
        FWK.UI.GroupBox.NordabexGroupBox grpTaxDateRange;
        FWK.UI.GroupBox.NordabexGroupBox grpReportType;
        FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpTo;
        FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpFrom;
        FWK.UI.ComboBox.NordabexCombo lcgReportType;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// One-row table named tblTranMaster that holds the chosen date range; PrepareReport adds
        /// it to the limit dataset sent as XML.
        /// </summary>
        DataTable dtbDateRange;
        /// <summary>
        /// Shared holder for parameter values; a new instance is made for each field so that no two
        /// fields share one value object.
        /// </summary>
        ParameterDiscreteValue objDiscrete;
        NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpInclude;
        NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkCollectedTaxes;
        NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkChargedTaxes;

        public TaxReport()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns false if either remote call throws, after showing the error; on success the
        /// combo is bound and the result is true.
        /// </summary>
        public override bool PreLoadData()
        {
            bool bRetVal = true;
            try
            {
                var objDts = RemoteObjects.Invoke<Interfaces.ICommonUtils, DataSet>((objCommonUtils) =>
                {
                    return objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID);
                });
                //preload LimitOptions base data
                this.PreloadBaseLimitData(objDts);

                //get report view

                var objDtsReportView = RemoteObjects.Invoke<Interfaces.IReport, DataSet>((objReportUtils) =>
                {
                    return objReportUtils.TaxReportPrePopulate(NORDABEXInit.CompanyID);
                });
                // Binds to the table named ReportView in the returned dataset; value and display
                // columns are matched by their upper-case names, CONST_VAL and CONST_NAME.
                this.lcgReportType.DataSource = objDtsReportView.Tables["ReportView"];
                this.lcgReportType.ValueMember = "const_val".ToUpper();
                this.lcgReportType.DisplayMember = "const_name".ToUpper();
            }
            catch (FacadeException exU)
            {
                // FacadeException is caught before Exception, so its message is shown unchanged
                // instead of going through CustomMessage.Get.
                MessageBox.Show(this, exU.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                bRetVal = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text,
                                   MessageBoxButtons.OK, MessageBoxIcon.Error);
                // An unexpected exception also stops the load.
                bRetVal = false;
            }
            return bRetVal;
        }

        /// <summary>
        /// These column names must match the ones GetDateRange writes, or setting the row values
        /// fails.
        /// </summary>
        private void CreateTables()
        {
            //table for date range
            dtbDateRange = new DataTable("tblTranMaster");
            dtbDateRange.Columns.Add("TranDateFrom", typeof(DateTime));
            dtbDateRange.Columns.Add("TranDateThrough", typeof(DateTime));
        }

        #region Report parameters properties

        /// <summary>
        /// Each parameter is looked up by name and skipped if the report has no such field, so a
        /// report design can omit any of them. CurrentValues is cleared first so a repeated run
        /// replaces the value instead of adding to the previous one.
        /// </summary>
        protected override void SetParams()
        {

            ParameterField field = null;

            field = base.Report.ParameterFields.Find("prmFromDate", null);

            if (field != null)
            {
                field.CurrentValues.Clear();
                objDiscrete = null;
                objDiscrete = new ParameterDiscreteValue();
                // Reads DatePickerValue, while GetDateRange reads NordabexDatePicker.Value; both
                // must stay on the same picker value or the printed range can differ from the
                // range used to fetch the data.
                objDiscrete.Value = Convert.ToDateTime(ldpFrom.DatePickerValue);
                field.CurrentValues.Add(objDiscrete);
            }//end if

            field = base.Report.ParameterFields.Find("prmToDate", null);

            if (field != null)
            {
                field.CurrentValues.Clear();
                objDiscrete = null;
                objDiscrete = new ParameterDiscreteValue();
                objDiscrete.Value = Convert.ToDateTime(ldpTo.DatePickerValue);
                field.CurrentValues.Add(objDiscrete);
            }//end if

            field = null;

            //prmNo
            field = base.Report.ParameterFields.Find("prmNo", null);

            if (field != null)
            {
                field.CurrentValues.Clear();
                objDiscrete = null;
                objDiscrete = new ParameterDiscreteValue();
                // prmNo and prmYes always get the fixed strings "No" and "Yes", whatever the user
                // picked.
                objDiscrete.Value = "No";
                field.CurrentValues.Add(objDiscrete);
            }//end if

            field = null;

            //prmYes
            field = base.Report.ParameterFields.Find("prmYes", null);

            if (field != null)
            {
                field.CurrentValues.Clear();
                objDiscrete = null;
                objDiscrete = new ParameterDiscreteValue();
                objDiscrete.Value = "Yes";
                field.CurrentValues.Add(objDiscrete);
            }//end if

            field = null;

            //prmChargedTaxes
            field = base.Report.ParameterFields.Find("prmChargedTaxes", null);

            if (field != null)
            {
                field.CurrentValues.Clear();
                objDiscrete = null;
                objDiscrete = new ParameterDiscreteValue();
                // Passes the check state as a boolean, the same flag PrepareReport sends to the
                // data request.
                objDiscrete.Value = chkChargedTaxes.Checked;

                field.CurrentValues.Add(objDiscrete);
            }//end if

            field = null;

            //prmCollectedTaxes
            field = base.Report.ParameterFields.Find("prmCollectedTaxes", null);

            if (field != null)
            {
                field.CurrentValues.Clear();
                objDiscrete = null;
                objDiscrete = new ParameterDiscreteValue();
                objDiscrete.Value = chkCollectedTaxes.Checked;
                field.CurrentValues.Add(objDiscrete);
            }//end if
        }

        #endregion

        /// <summary>
        /// Clearing first keeps exactly one row: preparing the report twice still leaves a single
        /// from/through pair.
        /// </summary>
        private void GetDateRange()
        {
            //clear existing data
            dtbDateRange.Clear();
            DataRow drNew = dtbDateRange.NewRow();

            drNew["TranDateFrom"] = ldpFrom.NordabexDatePicker.Value;
            drNew["TranDateThrough"] = ldpTo.NordabexDatePicker.Value;

            //insert the new date range
            dtbDateRange.Rows.Add(drNew);
        }

        /// <summary>
        /// Overrides the designer's defaults (the From picker starts at 1900-01-01) so that both
        /// pickers open on today's date.
        /// </summary>
        public override void FormLoad()
        {
            CreateTables();
            this.ldpFrom.DatePickerValue = DateTime.Today;
            this.ldpTo.DatePickerValue = DateTime.Today;
        }

        #region Toolbar Click Event

        /// <summary>
        /// Export, Print, PreviewReport and CloseFilter add nothing and only forward to the base
        /// form's behaviour.
        /// </summary>
        protected override void Export()
        {
            base.Export();
        }

        protected override void Print()
        {
            base.Print();
        }

        protected override void PreviewReport()
        {
            base.PreviewReport();
        }

        protected override void CloseFilter()
        {
            base.CloseFilter();
        }

        #endregion Toolbar Click Event

        /// <summary>
        /// Prepare the tax report
        /// </summary>
        protected override bool PrepareReport()
        {
            //report document
            base.PrepareReportDocumentName(r => r.GetReportDocumentName(int.Parse(this.ReportID), NORDABEXInit.CompanyID,
                                int.Parse(this.lcgReportType.SelectedValue.ToString())));

            //get date range
            this.GetDateRange();

            //merge with remaining base data source(limits)
            var dtsBaseSource = GetLimitOptions(true);
            // The date table joins the limits, so the XML from GetXml carries both the limits and
            // the date range to GetReportDataForTaxReport.
            dtsBaseSource.Tables.Add(dtbDateRange);

            // The merged dataset is set as the data source before the report data is requested,
            // using the same dataset whose XML is sent.
            SetDataSource(dtsBaseSource);

            //get report data
            PrepareReportData(r => r.GetReportDataForTaxReport(int.Parse(this.ReportID), NORDABEXInit.CompanyID,
                                        dtsBaseSource.GetXml(), chkChargedTaxes.Checked, chkCollectedTaxes.Checked, Utilities.ReportQueryID));
            // Always returns true; if int.Parse gets a non-numeric value or a remote call throws,
            // the exception reaches the caller instead of producing false.
            return true;
        }

        /// <summary>
        /// Empty handler attached to Load by InitializeComponent; the load work is done in FormLoad
        /// and PreLoadData.
        /// </summary>
        private void TaxReport_Load(object sender, EventArgs e)
        {
        }

        private void grpTaxDateRange_Enter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds the designer-created components; they are disposed only on an
            // explicit Dispose, not during finalization.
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
            components = new System.ComponentModel.Container();
            this.grpTaxDateRange = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
            this.ldpTo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.ldpFrom = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.grpReportType = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
            this.lcgReportType = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(components);
            this.grpInclude = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
            this.chkCollectedTaxes = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(components);
            this.chkChargedTaxes = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(components);
            this.grpLimitDetails.SuspendLayout();
            this.grpSearchLocationCustomer.SuspendLayout();
            this.grpCodeFilters.SuspendLayout();
            this.grpSearchRoutes.SuspendLayout();
            this.grpSearchCycles.SuspendLayout();
            this.grpSearchCommunities.SuspendLayout();
            this.grpSearchBillGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpTaxDateRange.SuspendLayout();
            this.grpReportType.SuspendLayout();
            this.grpInclude.SuspendLayout();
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
            // grpTaxDateRange
            // 
            this.grpTaxDateRange.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpTaxDateRange.Controls.Add(this.ldpTo);
            this.grpTaxDateRange.Controls.Add(this.ldpFrom);
            this.grpTaxDateRange.Location = new System.Drawing.Point(368, 10);
            this.grpTaxDateRange.Name = "grpTaxDateRange";
            this.grpTaxDateRange.Size = new System.Drawing.Size(328, 66);
            this.grpTaxDateRange.TabIndex = 200;
            this.grpTaxDateRange.TabStop = false;
            this.grpTaxDateRange.Tag = "grpTaxDateRange";
            this.grpTaxDateRange.Text = "Tax Date Range";
            this.grpTaxDateRange.Enter += new System.EventHandler(this.grpTaxDateRange_Enter);
            // 
            // ldpTo
            // 
            this.ldpTo.DatePickerCustomFormat = "M/d/yyyy";
            this.ldpTo.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpTo.DatePickerValue = new System.DateTime(2017, 8, 18, 9, 6, 49, 46);
            this.ldpTo.LabelText = "To:";
            this.ldpTo.Location = new System.Drawing.Point(110, 20);
            this.ldpTo.Name = "ldpTo";
            this.ldpTo.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterThanOrEqual;
            this.ldpTo.Size = new System.Drawing.Size(90, 36);
            this.ldpTo.TabIndex = 220;
            this.ldpTo.Tag = "ldpDateRangeTo";
            // 
            // ldpFrom
            // 
            this.ldpFrom.CompareWith = this.ldpTo;
            this.ldpFrom.DatePickerCustomFormat = "M/d/yyyy";
            this.ldpFrom.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpFrom.DatePickerValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpFrom.LabelText = "From:";
            this.ldpFrom.Location = new System.Drawing.Point(10, 20);
            this.ldpFrom.Name = "ldpFrom";
            this.ldpFrom.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThanOrEqual;
            this.ldpFrom.Size = new System.Drawing.Size(90, 36);
            this.ldpFrom.TabIndex = 210;
            this.ldpFrom.Tag = "ldpDateRangeInitial";
            // 
            // grpReportType
            // 
            this.grpReportType.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpReportType.Controls.Add(this.lcgReportType);
            this.grpReportType.Location = new System.Drawing.Point(368, 335);
            this.grpReportType.Name = "grpReportType";
            this.grpReportType.Size = new System.Drawing.Size(328, 53);
            this.grpReportType.TabIndex = 240;
            this.grpReportType.TabStop = false;
            this.grpReportType.Tag = "grpReportType";
            this.grpReportType.Text = "Report Type";
            // 
            // lcgReportType
            // 
            this.lcgReportType.AddBlankRow = false;
            this.lcgReportType.DescriptionMember = "";
            this.lcgReportType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgReportType.IsMandatory = false;
            this.lcgReportType.IsValid = true;
            this.lcgReportType.Location = new System.Drawing.Point(10, 22);
            this.lcgReportType.MessageKey = null;
            this.lcgReportType.Name = "lcgReportType";
            this.lcgReportType.ShowDescription = false;
            this.lcgReportType.Size = new System.Drawing.Size(302, 21);
            this.lcgReportType.TabIndex = 0;
            this.lcgReportType.ViewEnabled = false;
            // 
            // grpInclude
            // 
            this.grpInclude.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpInclude.Controls.Add(this.chkCollectedTaxes);
            this.grpInclude.Controls.Add(this.chkChargedTaxes);
            this.grpInclude.Location = new System.Drawing.Point(378, 97);
            this.grpInclude.Name = "grpInclude";
            this.grpInclude.Size = new System.Drawing.Size(318, 71);
            this.grpInclude.TabIndex = 10000;
            this.grpInclude.TabStop = false;
            this.grpInclude.Tag = "grpInclude";
            this.grpInclude.Text = "Include";
            // 
            // chkCollectedTaxes
            // 
            this.chkCollectedTaxes.AutoSize = true;
            this.chkCollectedTaxes.Checked = true;
            this.chkCollectedTaxes.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkCollectedTaxes.Location = new System.Drawing.Point(10, 45);
            this.chkCollectedTaxes.Name = "chkCollectedTaxes";
            this.chkCollectedTaxes.Size = new System.Drawing.Size(108, 18);
            this.chkCollectedTaxes.TabIndex = 240;
            this.chkCollectedTaxes.Tag = "chkCollectedTaxes";
            this.chkCollectedTaxes.Text = "Collected Taxes";
            this.chkCollectedTaxes.UseVisualStyleBackColor = false;
            // 
            // chkChargedTaxes
            // 
            this.chkChargedTaxes.AutoSize = true;
            this.chkChargedTaxes.Checked = true;
            this.chkChargedTaxes.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkChargedTaxes.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkChargedTaxes.Location = new System.Drawing.Point(10, 20);
            this.chkChargedTaxes.Name = "chkChargedTaxes";
            this.chkChargedTaxes.Size = new System.Drawing.Size(104, 18);
            this.chkChargedTaxes.TabIndex = 230;
            this.chkChargedTaxes.Tag = "chkChargedTaxes";
            this.chkChargedTaxes.Text = "Uncollected Taxes";
            this.chkChargedTaxes.UseVisualStyleBackColor = false;
            // 
            // TaxReport
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(708, 448);
            this.Controls.Add(this.grpInclude);
            this.Controls.Add(this.grpReportType);
            this.Controls.Add(this.grpTaxDateRange);
            this.Name = "TaxReport";
            this.Tag = "TaxReport";
            this.Text = "Tax Report";
            this.Load += new System.EventHandler(this.TaxReport_Load);
            this.Controls.SetChildIndex(this.btnClear, 0);
            this.Controls.SetChildIndex(this.grpTaxDateRange, 0);
            this.Controls.SetChildIndex(this.grpReportType, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.rbgReportBar, 0);
            this.Controls.SetChildIndex(this.grpInclude, 0);
            this.grpLimitDetails.ResumeLayout(false);
            this.grpSearchLocationCustomer.ResumeLayout(false);
            this.grpCodeFilters.ResumeLayout(false);
            this.grpSearchRoutes.ResumeLayout(false);
            this.grpSearchCycles.ResumeLayout(false);
            this.grpSearchCommunities.ResumeLayout(false);
            this.grpSearchBillGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpTaxDateRange.ResumeLayout(false);
            this.grpReportType.ResumeLayout(false);
            this.grpInclude.ResumeLayout(false);
            this.grpInclude.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion Windows Form Designer generated code
    }
}
