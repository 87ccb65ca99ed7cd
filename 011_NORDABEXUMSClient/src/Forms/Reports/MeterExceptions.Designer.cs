using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CrystalDecisions.Shared;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models.AMS;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    public class MeterExceptions : NordabexReportBaseForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox nordabexGroupBox2;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl nordabexLblDatePicker1;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl nordabexLblDatePicker2;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox nordabexGroupBox3;
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo nordabexComboBox1;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox nordabexGroupBox4;
        private System.Windows.Forms.CheckedListBox nordabexListBox1;

        private System.Data.DataTable dtbSortOrder = null;
        private System.Data.DataTable dtbRegisterRead = null;
        private System.Data.DataTable dtbReadException = null;
        private CrystalDecisions.Shared.ParameterDiscreteValue objDiscerete;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIncludeSuppressions;
        private System.Data.DataTable dtbMeterReadException = null;
        private System.Windows.Forms.ToolTip toolTip;

        public MeterExceptions()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.nordabexGroupBox2 = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.nordabexLblDatePicker2 = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.nordabexLblDatePicker1 = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.nordabexGroupBox3 = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.nordabexComboBox1 = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.nordabexGroupBox4 = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.nordabexListBox1 = new System.Windows.Forms.CheckedListBox();
            this.chkIncludeSuppressions = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip();
            this.grpLimitDetails.SuspendLayout();
            this.grpSearchLocationCustomer.SuspendLayout();
            this.grpCodeFilters.SuspendLayout();
            this.grpSearchRoutes.SuspendLayout();
            this.grpSearchCycles.SuspendLayout();
            this.grpSearchBillGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.nordabexGroupBox2.SuspendLayout();
            this.nordabexGroupBox3.SuspendLayout();
            this.nordabexGroupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbgReportBar
            // 
            this.rbgReportBar.CloseBtnVisible = true;
            this.rbgReportBar.ExportBtnVisible = true;
            this.rbgReportBar.PreviewBtnVisible = true;
            this.rbgReportBar.PrintBtnVisible = true;
            this.rbgReportBar.EmailBtnVisible = true;
            this.rbgReportBar.EmailBtnText = "Send";
            this.rbgReportBar.NordabexEmailBtn.Enabled = false;
            // 
            // btnSearchLocation
            // 
            this.btnSearchLocation.BackColor = System.Drawing.Color.Blue;
            // 
            // btnSearchCustomer
            // 
            this.btnSearchCustomer.BackColor = System.Drawing.Color.Blue;
            // 
            // btnSelectCycles
            // 
            this.btnSelectCycles.BackColor = System.Drawing.Color.Blue;
            // 
            // btnSearchBillGroup
            // 
            this.btnSearchBillGroup.BackColor = System.Drawing.Color.Blue;
            // 
            // btnSelectRoutes
            // 
            this.btnSelectRoutes.BackColor = System.Drawing.Color.Blue;
            // 
            // btnClear
            // 
            this.btnClear.BackColor = System.Drawing.Color.Blue;
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.Blue;
            // 
            // nordabexGroupBox2
            // 
            this.nordabexGroupBox2.Controls.Add(this.nordabexLblDatePicker2);
            this.nordabexGroupBox2.Controls.Add(this.nordabexLblDatePicker1);
            this.nordabexGroupBox2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.nordabexGroupBox2.Location = new System.Drawing.Point(368, 10);
            this.nordabexGroupBox2.Name = "nordabexGroupBox2";
            this.nordabexGroupBox2.Size = new System.Drawing.Size(298, 66);
            this.nordabexGroupBox2.TabIndex = 200;
            this.nordabexGroupBox2.TabStop = false;
            this.nordabexGroupBox2.Tag = "grpCurRdDtRng";
            this.nordabexGroupBox2.Text = "Current Read Date Range";
            // 
            // nordabexLblDatePicker2
            // 
            this.nordabexLblDatePicker2.CompareWith = null;
            this.nordabexLblDatePicker2.DatePickerCausesValidation = true;
            this.nordabexLblDatePicker2.DatePickerEnabled = true;
            this.nordabexLblDatePicker2.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.nordabexLblDatePicker2.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.nordabexLblDatePicker2.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.nordabexLblDatePicker2.DatePickerValue = new System.DateTime(2008, 2, 21, 11, 30, 42, 203);
            this.nordabexLblDatePicker2.DatePickerWidth = 90;
            this.nordabexLblDatePicker2.IsMandatory = false;
            this.nordabexLblDatePicker2.IsRequired = false;
            this.nordabexLblDatePicker2.LabelText = "To:";
            this.nordabexLblDatePicker2.LabelWidth = 23;
            this.nordabexLblDatePicker2.Location = new System.Drawing.Point(110, 20);
            this.nordabexLblDatePicker2.Name = "nordabexLblDatePicker2";
            this.nordabexLblDatePicker2.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterThanOrEqualTo;
            this.nordabexLblDatePicker2.ShowUpDown = false;
            this.nordabexLblDatePicker2.Size = new System.Drawing.Size(90, 36);
            this.nordabexLblDatePicker2.TabIndex = 220;
            this.nordabexLblDatePicker2.Tag = "ldpDateRangeTo";
            this.nordabexLblDatePicker2.ValueToCompare = null;
            // 
            // nordabexLblDatePicker1
            // 
            this.nordabexLblDatePicker1.CompareWith = this.nordabexLblDatePicker2;
            this.nordabexLblDatePicker1.DatePickerCausesValidation = true;
            this.nordabexLblDatePicker1.DatePickerEnabled = true;
            this.nordabexLblDatePicker1.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.nordabexLblDatePicker1.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.nordabexLblDatePicker1.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.nordabexLblDatePicker1.DatePickerValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.nordabexLblDatePicker1.DatePickerWidth = 90;
            this.nordabexLblDatePicker1.IsMandatory = false;
            this.nordabexLblDatePicker1.IsRequired = false;
            this.nordabexLblDatePicker1.LabelText = "From:";
            this.nordabexLblDatePicker1.LabelWidth = 33;
            this.nordabexLblDatePicker1.Location = new System.Drawing.Point(10, 20);
            this.nordabexLblDatePicker1.Name = "nordabexLblDatePicker1";
            this.nordabexLblDatePicker1.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThanOrEqualTo;
            this.nordabexLblDatePicker1.ShowUpDown = false;
            this.nordabexLblDatePicker1.Size = new System.Drawing.Size(90, 36);
            this.nordabexLblDatePicker1.TabIndex = 210;
            this.nordabexLblDatePicker1.Tag = "ldpDateRangeInitial";
            this.nordabexLblDatePicker1.ValueToCompare = null;
            // 
            // nordabexGroupBox3
            // 
            this.nordabexGroupBox3.Controls.Add(this.nordabexComboBox1);
            this.nordabexGroupBox3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.nordabexGroupBox3.Location = new System.Drawing.Point(368, 241);
            this.nordabexGroupBox3.Name = "nordabexGroupBox3";
            this.nordabexGroupBox3.Size = new System.Drawing.Size(298, 55);
            this.nordabexGroupBox3.TabIndex = 250;
            this.nordabexGroupBox3.TabStop = false;
            this.nordabexGroupBox3.Tag = "grpSortOrder";
            this.nordabexGroupBox3.Text = "Sort order";
            // 
            // nordabexComboBox1
            // 
            this.nordabexComboBox1.AddBlankRow = false;
            this.nordabexComboBox1.DescriptionMember = "";
            this.nordabexComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.nordabexComboBox1.IsMandatory = false;
            this.nordabexComboBox1.IsValid = true;
            this.nordabexComboBox1.Location = new System.Drawing.Point(10, 24);
            this.nordabexComboBox1.MessageKey = null;
            this.nordabexComboBox1.Name = "nordabexComboBox1";
            this.nordabexComboBox1.ShowDescription = false;
            this.nordabexComboBox1.Size = new System.Drawing.Size(278, 21);
            this.nordabexComboBox1.TabIndex = 251;
            this.nordabexComboBox1.ViewEnabled = false;
            // 
            // nordabexGroupBox4
            // 
            this.nordabexGroupBox4.Controls.Add(this.nordabexListBox1);
            this.nordabexGroupBox4.Controls.Add(this.chkIncludeSuppressions);
            this.nordabexGroupBox4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.nordabexGroupBox4.Location = new System.Drawing.Point(368, 86);
            this.nordabexGroupBox4.Name = "nordabexGroupBox4";
            this.nordabexGroupBox4.Size = new System.Drawing.Size(298, 149);
            this.nordabexGroupBox4.TabIndex = 230;
            this.nordabexGroupBox4.TabStop = false;
            this.nordabexGroupBox4.Tag = "grpMeterstoInclude";
            this.nordabexGroupBox4.Text = "Meters to include";
            // 
            // nordabexListBox1
            // 
            this.nordabexListBox1.CheckOnClick = true;
            this.nordabexListBox1.Location = new System.Drawing.Point(10, 20);
            this.nordabexListBox1.Name = "nordabexListBox1";
            this.nordabexListBox1.Size = new System.Drawing.Size(278, 94);
            this.nordabexListBox1.TabIndex = 240;
            this.nordabexListBox1.ItemCheck += NordabexListBox1_ItemCheckChanged;
            // 
            // chkIncludeSuppressions
            // 
            this.chkIncludeSuppressions.AutoSize = true;
            this.chkIncludeSuppressions.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIncludeSuppressions.Location = new System.Drawing.Point(10, 121);
            this.chkIncludeSuppressions.Name = "chkIncludeSuppressions";
            this.chkIncludeSuppressions.Size = new System.Drawing.Size(226, 18);
            this.chkIncludeSuppressions.TabIndex = 290;
            this.chkIncludeSuppressions.Tag = "chkIncludeSuppressions";
            this.chkIncludeSuppressions.Text = "Include Reading Exception Suppressions";
            this.chkIncludeSuppressions.UseVisualStyleBackColor = false;
            // 
            // toolTip
            // 
            this.toolTip.SetToolTip(this.rbgReportBar.NordabexEmailBtn, "Send High Usage Notifications");
            // 
            // MeterExceptions
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(676, 458);
            this.Controls.Add(this.nordabexGroupBox4);
            this.Controls.Add(this.nordabexGroupBox3);
            this.Controls.Add(this.nordabexGroupBox2);
            this.Name = "MeterExceptions";
            this.Tag = "MeterExceptions";
            this.Text = "Meter Exceptions";
            this.Controls.SetChildIndex(this.btnClear, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.rbgReportBar, 0);
            this.Controls.SetChildIndex(this.nordabexGroupBox2, 0);
            this.Controls.SetChildIndex(this.nordabexGroupBox3, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.Controls.SetChildIndex(this.nordabexGroupBox4, 0);
            this.grpLimitDetails.ResumeLayout(false);
            this.grpSearchLocationCustomer.ResumeLayout(false);
            this.grpCodeFilters.ResumeLayout(false);
            this.grpSearchRoutes.ResumeLayout(false);
            this.grpSearchCycles.ResumeLayout(false);
            this.grpSearchBillGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.nordabexGroupBox2.ResumeLayout(false);
            this.nordabexGroupBox3.ResumeLayout(false);
            this.nordabexGroupBox4.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        private void NordabexListBox1_ItemCheckChanged(object sender, EventArgs e)
        {
            var listBox = sender as CheckedListBox;

            if (listBox == null || !IsHandleCreated) return;
            this.BeginInvoke((MethodInvoker)(() => rbgReportBar.NordabexEmailBtn.Enabled = listBox.CheckedItems?.Cast<DataRowView>().Where(dt => (int)dt.Row["ReadExceptionID".ToUpper()] == 3).Any() ?? false));
        }

        public override bool PreLoadData()
        {
            var blnReturn = true;

            try
            {
                var dstData = RemoteObjects.Invoke<ICommonUtils, DataSet>(objCommonUtils => objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID));
                PreloadBaseLimitData(dstData);
                var dstPrepopulateData = RemoteObjects.Invoke<IReport, DataSet>(objReport => objReport.MeterExceptionsPrepopulate());
                nordabexComboBox1.DataSource = dstPrepopulateData.Tables["SortOrder"];
                nordabexComboBox1.ValueMember = "const_val".ToUpper();
                nordabexComboBox1.DisplayMember = "const_name".ToUpper();

                nordabexListBox1.DataSource = dstPrepopulateData.Tables["ReadException"];
                nordabexListBox1.DisplayMember = "ReadException".ToUpper();
                nordabexListBox1.ValueMember = "ReadExceptionID".ToUpper();
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                blnReturn = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                blnReturn = false;
            }

            return blnReturn;
        }

        private void CreateTables()
        {
            dtbRegisterRead = new DataTable("tblRegisterRead");
            dtbRegisterRead.Columns.Add("ReadDateFrom", typeof(DateTime));
            dtbRegisterRead.Columns.Add("ReadDateThrough", typeof(DateTime));
            dtbSortOrder = new DataTable("SortBy");
            dtbSortOrder.Columns.Add("OrderBy", typeof(string));
            dtbSortOrder.Columns.Add("OrderByDisplay", typeof(string));
            dtbReadException = new DataTable("tblReadException");
            dtbReadException.Columns.Add("ReadExceptionID", typeof(string));
            dtbReadException.Columns.Add("ReadException", typeof(string));
            dtbMeterReadException = new DataTable("tblRegisterReadExceptions");
            dtbMeterReadException.Columns.Add("IsSuppressed", typeof(bool));
        }

        private void GetMetersToInclude()
        {
            dtbReadException.Clear();
            dtbMeterReadException.Clear();

            if (nordabexListBox1.CheckedItems.Count > 0)
            {
                DataRow dtr = null;
                for (int i = 0; i < nordabexListBox1.CheckedIndices.Count; i++)
                {
                    dtr = ((DataTable)nordabexListBox1.DataSource).Rows[nordabexListBox1.CheckedIndices[i]];
                    DataRow dtrow = dtbReadException.NewRow();
                    dtrow["ReadExceptionID"] = dtr[0];
                    dtrow["ReadException"] = dtr[1];
                    dtbReadException.Rows.Add(dtrow);
                }
            }

            if (!chkIncludeSuppressions.Checked)
            {
                var suppressionData = dtbMeterReadException.NewRow();
                suppressionData["IsSuppressed"] = chkIncludeSuppressions.Checked;
                dtbMeterReadException.Rows.Add(suppressionData);
            }
        }

        private void GetDates()
        {
            dtbRegisterRead.Clear();
            DataRow dtrow = dtbRegisterRead.NewRow();
            dtrow["ReadDateFrom"] = nordabexLblDatePicker1.DatePickerValue;
            dtrow["ReadDateThrough"] = nordabexLblDatePicker2.DatePickerValue;
            dtbRegisterRead.Rows.Add(dtrow);
        }

        private void GetOrderBy()
        {
            dtbSortOrder.Clear();
            DataRow dtrow = dtbSortOrder.NewRow();
            dtrow["OrderBy"] = nordabexComboBox1.SelectedValue;
            dtrow["OrderByDisplay"] = nordabexComboBox1.Text;
            dtbSortOrder.Rows.Add(dtrow);
        }

        public override void FormLoad()
        {
            CreateTables();
            nordabexLblDatePicker1.DatePickerValue = DateTime.Today;
            nordabexLblDatePicker2.DatePickerValue = DateTime.Today;
        }

        protected override bool PrepareReport()
        {
            PrepareReportDocumentName(r => r.GetReportDocumentName(int.Parse(ReportID), NORDABEXInit.CompanyID, 0));
            GetOrderBy();
            GetDates();

            //10242 For email report only, flagged Suppression and High Usage will be pulled and send
            if (IsEmailReport)
            {
                GetHighUsageMeters();
            }
            else
            {
                GetMetersToInclude();
            }

            var objLimitData = GetLimitOptions(true);
            objLimitData.Tables.Add(dtbSortOrder);
            objLimitData.Tables.Add(dtbRegisterRead);
            objLimitData.Tables.Add(dtbReadException);

            if (!chkIncludeSuppressions.Checked)
            {
                objLimitData.Tables.Add(dtbMeterReadException);
            }
            SetDataSource(objLimitData);
            var isEmailReport = IsEmailReport;
            PrepareReportData(r => r.GetReportDataForMeterExceptions(
                 int.Parse(ReportID),
                 NORDABEXInit.CompanyID,
                 objLimitData.GetXml(), true, isEmailReport, Utilities.ReportQueryID));
            return true;
        }

        protected override void SetParams()
        {
            ParameterField paramField = Report.ParameterFields.Find("prmFromDate", null);
            if (paramField != null)
            {
                paramField.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                objDiscerete.Value = this.nordabexLblDatePicker1.DatePickerValue;
                paramField.CurrentValues.Add(objDiscerete);
            }
            paramField = null;
            paramField = Report.ParameterFields.Find("prmToDate", null);
            if (paramField != null)
            {
                paramField.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                objDiscerete.Value = this.nordabexLblDatePicker2.DatePickerValue;
                paramField.CurrentValues.Add(objDiscerete);
            }
        }

        protected override void Email()
        {
            if (!(nordabexListBox1.CheckedItems?.Cast<DataRowView>().Where(dt => (int)dt.Row["ReadExceptionID".ToUpper()] == 3).Any() ?? false)) return;

            IsEmailReport = true;
            base.Email();
            IsEmailReport = false;
        }

        protected override Guid OnProcessStart()
        {
            try
            {
                if (enmReportAction == ControlEnumerations.ReportAction.HighUsageNotification)
                {
                    var limitOptions = GetLimitOptions(true);
                    limitOptions.Tables.Add(dtbSortOrder);
                    limitOptions.Tables.Add(dtbRegisterRead);
                    limitOptions.Tables.Add(dtbReadException);

                    if (!chkIncludeSuppressions.Checked)
                    {
                        limitOptions.Tables.Add(dtbMeterReadException);
                    }

                    return ReportCommsHelper.StartHighUsageCommunicationProcess(ReportData, limitOptions.GetXml());
                }

                return base.OnProcessStart();
            }
            catch (Exception exc)
            {
                DisplayError(exc);
                var handleProcessComplete = HandleProcessComplete;
                HandleProcessComplete = false;
                OnProcessCompleted(null);
                HandleProcessComplete = handleProcessComplete;

                return Guid.Empty;
            }
        }

        protected override void OnProcessCompleted(ProcessStatus status)
        {
            if (status != null && status.Result is CommunicationBatchResult)
            {
                var batchResult = status.Result as CommunicationBatchResult;
                BatchCommunicationHelper.HandleCommunicationBatchResult(this, batchResult);
                var handleProcessComplete = HandleProcessComplete;
                HandleProcessComplete = false;
                base.OnProcessCompleted(status);
                HandleProcessComplete = handleProcessComplete;
                return;
            }

            base.OnProcessCompleted(status);
        }

        private void GetHighUsageMeters()
        {
            dtbReadException.Clear();
            dtbMeterReadException.Clear();

            var highUsageData = dtbReadException.NewRow();
            highUsageData["ReadExceptionID"] = 3;
            highUsageData["ReadException"] = "High Usage";
            dtbReadException.Rows.Add(highUsageData);

            //pass flag for suppressed meters even for high usage.
            if (!chkIncludeSuppressions.Checked)
            {
                highUsageData = dtbMeterReadException.NewRow();
                highUsageData["IsSuppressed"] = chkIncludeSuppressions.Checked;
                dtbMeterReadException.Rows.Add(highUsageData);
            }
        }
    }
}
