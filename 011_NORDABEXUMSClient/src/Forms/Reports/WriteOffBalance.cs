/*
 * A Windows Forms report screen that gathers an as-of date, a zero-balance flag, a sort order and
 * a report type, then requests write-off balance data from a remote report service. PreLoadData
 * resets the date and checkbox and passes the company's limit options to the base form. FormLoad
 * builds two empty one-row tables and fills both combos from a remotely loaded DataSet, so it must
 * run before PrepareReport. PrepareReport validates the input, copies the combo selections into
 * those tables, adds them to the base limit options, and sends that DataSet as XML with the date
 * and flag. It also subscribes SetParams to the base SetParameters event, which writes the date
 * and sort text into Crystal Reports parameters.
 */
using NORDABEX.UMS.FWK.UI;
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Client.Common;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    public class WriteOffBalance : NordabexReportBaseForm
    {
        private DataTable dtbSortOrder;
        private DataTable dtbReportView;
        private System.ComponentModel.IContainer components;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpDate;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpSortOrder;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpAsOf;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkWillIncludeZeroBal;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpReportType;
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo cboSortorder;
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo cboReportType;

        public WriteOffBalance()
        {
            InitializeComponent();
        }
        public override bool PreLoadData()
        {
            try
            {
                // Each preload overrides the fixed designer date with today, so the report
                // defaults to the current day.
                ldpAsOf.DatePickerValue = DateTime.Today;
                this.chkWillIncludeZeroBal.Checked = false;
                // The limit options are loaded for the current company and handed to the base
                // form, which later returns them through GetLimitOptions.
                base.PreloadBaseLimitData(RemoteObjects.Invoke<ICommonUtils, DataSet>(objCommonUtils => objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID)));
                return true;
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // After the error has been shown, returning false reports to the caller that
                // preloading did not complete.
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// The column names chosen here become element names in the XML that PrepareReport sends to
        /// the server.
        /// </summary>
        private void CreateTables()
        {
            dtbSortOrder = new DataTable("SortBy");
            dtbSortOrder.Columns.Add("OrderBy", typeof(System.String));
            dtbSortOrder.Columns.Add("OrderByDisplay", typeof(System.String));

            dtbReportView = new DataTable("ReportView");
            dtbReportView.Columns.Add("ReportViewID", typeof(System.String));
            dtbReportView.Columns.Add("ReportView", typeof(System.String));
        }

        public override void FormLoad()
        {
            try
            {
                CreateTables();
                DataSet ds = RemoteObjects.Invoke<IReport, DataSet>(objReport => objReport.PrePopulateWriteOffBalance());
                // If the service returns no "SortOrder" or "ReportView" table, BindCombo throws
                // and the general Exception handler below shows the message.
                BindCombo(ds);
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void BindCombo(DataSet ds)
        {
            // Both combos show const_name and use const_val as their value, so SelectedValue holds
            // the code and Text holds the label.
            cboSortorder.DataSource = ds.Tables["SortOrder"].DefaultView;
            cboSortorder.DisplayMember = "const_name";
            cboSortorder.ValueMember = "const_val";

            cboReportType.DataSource = ds.Tables["ReportView"].DefaultView;
            cboReportType.DisplayMember = "const_name";
            cboReportType.ValueMember = "const_val";
        }
        
        private void GetOrderBy()
        {
            // Clearing first keeps the table at exactly one row, however many times the report is
            // prepared.
            dtbSortOrder.Clear();
            DataRow dr = dtbSortOrder.NewRow();
            dr["OrderBy"] = cboSortorder.SelectedValue;
            dr["OrderByDisplay"] = cboSortorder.Text;
            dtbSortOrder.Rows.Add(dr);
        }

        private void GetReportView()
        {
            dtbReportView.Clear();
            DataRow dr = dtbReportView.NewRow();
            dr["ReportViewID"] = cboReportType.SelectedValue;
            dr["ReportView"] = cboReportType.Text;
            dtbReportView.Rows.Add(dr);
        }

        protected override bool PrepareReport()
        {

            if (!IsValidData())
                return false;

            // The report type's value is parsed as an int to choose the report document, so
            // const_val for report views must be numeric text.
            PrepareReportDocumentName(r => r.GetReportDocumentName(int.Parse(this.ReportID), NORDABEXInit.CompanyID, int.Parse(cboReportType.SelectedValue.ToString())));
            GetReportView();
            GetOrderBy();
            // The sort and view tables travel inside the same DataSet as the limit options. It
            // becomes the report's data source and, as XML, the query input.
            DataSet dtsBaseSource = base.GetLimitOptions(true);
            dtsBaseSource.Tables.Add(dtbSortOrder);
            dtsBaseSource.Tables.Add(dtbReportView);
            base.SetDataSource(dtsBaseSource);
            PrepareReportData(r => r.GetReportDataForWriteOffBalance(int.Parse(this.ReportID), NORDABEXInit.CompanyID, dtsBaseSource.GetXml(),
                  ldpAsOf.DatePickerValue, chkWillIncludeZeroBal.Checked, Utilities.ReportQueryID));
            // Removing before adding keeps a single SetParams subscription, so repeated previews
            // do not set the parameters twice.
            base.SetParameters -= new SetObjectParams(SetParams);
            base.SetParameters += new SetObjectParams(SetParams);
            return true;
        }

        /// <summary>
        /// Parameters missing from the report are skipped. Existing values are cleared before
        /// adding, so each parameter holds only the latest choice.
        /// </summary>
        private void SetParams()
        {
            CrystalDecisions.Shared.ParameterDiscreteValue pdvParamValue = null;
            CrystalDecisions.Shared.ParameterField pfParamField = Report.ParameterFields.Find("prmAsOfDate", null);
            if (!(pfParamField == null))
            {
                pfParamField.CurrentValues.Clear();
                pdvParamValue = null;
                pdvParamValue = new CrystalDecisions.Shared.ParameterDiscreteValue();
                pdvParamValue.Value = ldpAsOf.DatePickerValue;
                pfParamField.CurrentValues.Add(pdvParamValue);
            }

            pfParamField = null;
            pfParamField = Report.ParameterFields.Find("prmSortBy", null);
            if (!(pfParamField == null))
            {
                pfParamField.CurrentValues.Clear();
                pdvParamValue = null;
                pdvParamValue = new CrystalDecisions.Shared.ParameterDiscreteValue();
                // prmSortBy receives the combo's display text, not its const_val code.
                pdvParamValue.Value = cboSortorder.Text;
                pfParamField.CurrentValues.Add(pdvParamValue);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
                if (disposing)
                {
                    // The event handler is removed only when components exist, together with
                    // disposing the designer container.
                    base.SetParameters -= new SetObjectParams(SetParams);
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpDate = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.grpSortOrder = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ldpAsOf = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.chkWillIncludeZeroBal = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.grpReportType = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.cboSortorder = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo();
            this.cboReportType = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo();
            this.grpLimitDetails.SuspendLayout();
            this.grpSearchLocationCustomer.SuspendLayout();
            this.grpCodeFilters.SuspendLayout();
            this.grpSearchRoutes.SuspendLayout();
            this.grpSearchCycles.SuspendLayout();
            this.grpSearchBillGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpDate.SuspendLayout();
            this.grpSortOrder.SuspendLayout();
            this.grpReportType.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbgReportBar
            // 
            this.rbgReportBar.CloseBtnVisible = true;
            this.rbgReportBar.ExportBtnVisible = true;
            this.rbgReportBar.PreviewBtnVisible = true;
            this.rbgReportBar.PrintBtnVisible = true;
            // 
            // buttons
            // 
            this.btnSearchLocation.BackColor = System.Drawing.Color.Blue;
            this.btnSearchCustomer.BackColor = System.Drawing.Color.Blue;
            this.btnSelectCycles.BackColor = System.Drawing.Color.Blue;
            this.btnSearchBillGroup.BackColor = System.Drawing.Color.Blue;
            this.btnSelectRoutes.BackColor = System.Drawing.Color.Blue;
            this.btnClear.BackColor = System.Drawing.Color.Blue;
            ((NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseSetupForm)this).btnClose.BackColor = System.Drawing.Color.Blue;
            // 
            // grpDate
            // 
            this.grpDate.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpDate.Controls.Add(this.chkWillIncludeZeroBal);
            this.grpDate.Controls.Add(this.ldpAsOf);
            this.grpDate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpDate.Location = new System.Drawing.Point(374, 12);
            this.grpDate.Name = "grpDate";
            this.grpDate.Size = new System.Drawing.Size(293, 95);
            this.grpDate.TabIndex = 200;
            this.grpDate.TabStop = false;
            this.grpDate.Text = "Date";
            this.grpDate.ViewEnabled = false;
            this.grpDate.Tag = "grpDate";
            // 
            // grpSortOrder
            // 
            this.grpSortOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpSortOrder.Controls.Add(this.cboSortorder);
            this.grpSortOrder.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpSortOrder.Location = new System.Drawing.Point(374, 113);
            this.grpSortOrder.Name = "grpSortOrder";
            this.grpSortOrder.Size = new System.Drawing.Size(293, 67);
            this.grpSortOrder.TabIndex = 230;
            this.grpSortOrder.TabStop = false;
            this.grpSortOrder.Text = "Sort order";
            this.grpSortOrder.ViewEnabled = false;
            // 
            // ldpAsOf
            // 
            this.ldpAsOf.CompareWith = null;
            this.ldpAsOf.DatePickerCausesValidation = true;
            this.ldpAsOf.DatePickerEnabled = true;
            this.ldpAsOf.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpAsOf.DatePickerMaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.ldpAsOf.DatePickerMinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.ldpAsOf.DatePickerValue = new System.DateTime(2009, 6, 19, 16, 48, 20, 195);
            this.ldpAsOf.DatePickerWidth = 90;
            this.ldpAsOf.IsMandatory = false;
            this.ldpAsOf.IsRequired = false;
            this.ldpAsOf.LabelText = "As of:";
            this.ldpAsOf.LabelWidth = 34;
            this.ldpAsOf.Location = new System.Drawing.Point(10, 20);
            this.ldpAsOf.Name = "ldpAsOf";
            this.ldpAsOf.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterThanEqual;
            this.ldpAsOf.ShowUpDown = false;
            this.ldpAsOf.Size = new System.Drawing.Size(104, 40);
            this.ldpAsOf.TabIndex = 210;
            this.ldpAsOf.ValueToCompare = null;
            this.ldpAsOf.Tag = "ldpAsOf";
            // 
            // chkWillIncludeZeroBal
            // 
            this.chkWillIncludeZeroBal.AutoSize = true;
            this.chkWillIncludeZeroBal.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkWillIncludeZeroBal.Location = new System.Drawing.Point(10, 70);
            this.chkWillIncludeZeroBal.Name = "chkWillIncludeZeroBal";
            this.chkWillIncludeZeroBal.Size = new System.Drawing.Size(176, 18);
            this.chkWillIncludeZeroBal.TabIndex = 220;
            this.chkWillIncludeZeroBal.Text = "Include zero balance write-offs";
            this.chkWillIncludeZeroBal.UseVisualStyleBackColor = true;
            this.chkWillIncludeZeroBal.Tag = "chkWillIncludeZeroBal";
            // 
            // grpReportType
            // 
            this.grpReportType.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpReportType.Controls.Add(this.cboReportType);
            this.grpReportType.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpReportType.Location = new System.Drawing.Point(374, 186);
            this.grpReportType.Name = "grpReportType";
            this.grpReportType.Size = new System.Drawing.Size(293, 67);
            this.grpReportType.TabIndex = 250;
            this.grpReportType.TabStop = false;
            this.grpReportType.Text = "Report type";
            this.grpReportType.ViewEnabled = false;
            // 
            // cboSortorder
            // 
            this.cboSortorder.AddBlankRow = false;
            this.cboSortorder.CausesValidation = true;
            this.cboSortorder.DataSource = null;
            this.cboSortorder.DescriptionMember = "";
            this.cboSortorder.DisplayMember = "";
            this.cboSortorder.Enabled = true;
            this.cboSortorder.ItemHeight = 13;
            this.cboSortorder.MaxDropDownItems = 8;
            this.cboSortorder.MaxLength = 0;
            this.cboSortorder.SelectedIndex = -1;
            this.cboSortorder.SelectedItem = null;
            this.cboSortorder.SelectedText = "";
            this.cboSortorder.SelectedValue = null;
            this.cboSortorder.ShowDescription = false;
            this.cboSortorder.Sorted = false;
            this.cboSortorder.TabIndex = 240;
            this.cboSortorder.Text = "";
            this.cboSortorder.ValueMember = "";
            this.cboSortorder.Width = 280;
            this.cboSortorder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSortorder.IsMandatory = false;
            this.cboSortorder.Location = new System.Drawing.Point(10, 20);
            this.cboSortorder.Name = "cboSortorder";
            this.cboSortorder.Size = new System.Drawing.Size(281, 37);
            this.cboSortorder.TabIndex = 0;
            this.cboSortorder.ViewEnabled = false;
            // 
            // cboReportType
            // 
            this.cboReportType.CausesValidation = true;
            this.cboReportType.DataSource = null;
            this.cboReportType.DisplayMember = "";
            this.cboReportType.Enabled = true;
            this.cboReportType.ItemHeight = 13;
            this.cboReportType.MaxDropDownItems = 8;
            this.cboReportType.MaxLength = 0;
            this.cboReportType.SelectedIndex = -1;
            this.cboReportType.SelectedItem = null;
            this.cboReportType.SelectedText = "";
            this.cboReportType.SelectedValue = null;
            this.cboReportType.Sorted = false;
            this.cboReportType.TabIndex = 260;
            this.cboReportType.Text = "";
            this.cboReportType.ValueMember = "";
            this.cboReportType.Width = 280;
            this.cboReportType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboReportType.IsMandatory = false;
            this.cboReportType.Location = new System.Drawing.Point(10, 20);
            this.cboReportType.Name = "cboReportType";
            this.cboReportType.Size = new System.Drawing.Size(281, 37);
            this.cboReportType.TabIndex = 0;
            this.cboReportType.ViewEnabled = false;
            // 
            // WriteOffBalance
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(679, 460);
            this.Controls.Add(this.grpDate);
            this.Controls.Add(this.grpSortOrder);
            this.Controls.Add(this.grpReportType);
            this.Name = "WriteOffBalance";
            this.Text = "WriteOff Balance";
            this.Controls.SetChildIndex(this.grpReportType, 0);
            this.Controls.SetChildIndex(this.grpSortOrder, 0);
            this.Controls.SetChildIndex(this.grpDate, 0);
            this.Controls.SetChildIndex(this.btnClear, 0);
            this.Controls.SetChildIndex(((NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseSetupForm)this).btnClose, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.rbgReportBar, 0);
            this.grpLimitDetails.ResumeLayout(false);
            this.grpSearchLocationCustomer.ResumeLayout(false);
            this.grpCodeFilters.ResumeLayout(false);
            this.grpSearchRoutes.ResumeLayout(false);
            this.grpSearchCycles.ResumeLayout(false);
            this.grpSearchBillGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpDate.ResumeLayout(false);
            this.grpDate.PerformLayout();
            this.grpSortOrder.ResumeLayout(false);
            this.grpReportType.ResumeLayout(false);
            this.ResumeLayout(false);
        }

    }
}
