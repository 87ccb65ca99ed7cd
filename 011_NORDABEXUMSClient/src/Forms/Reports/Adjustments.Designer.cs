using System.Windows.Forms;
using System.Drawing;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.ComboBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.Client.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using CrystalDecisions.Shared;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models.Admin;
using static NORDABEX.UMS.Client.Common.NORDABEXInit;
using NORDABEX.UMS.Shared.Models;
using System.Data;
using NORDABEX.UMS.Shared.Models.Dtos;
using NORDABEX.UMS.Shared.Models.AMS;
using NLog;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Shared.Models.Common.Limits;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    public class Adjustments : NordabexReportBaseForm
    {
        NordabexGroupBox grpDateRange;
        NordabexGroupBox grpSortOrder;
        NordabexGroupBox grpReportType;
        NordabexGroupBox grpAdjustmentReasons;
        NordabexCombo cboReportType;
        NordabexCombo cboSortOrder;
        NordabexLblDatePickerControl ldpFrom;
        NordabexLblDatePickerControl ldpTo;
        CheckedListBox clbAdjustmentReasons;
        NordabexCheckBox chkIncludeNoCodeAdjustments;
        ImageButton btnSelectAll;
        ImageButton btnDeselect;
        private System.ComponentModel.IContainer components;

        private AdjustmentsReportPrePopulateDto data;
        private List<AdjustmentReason> selectedAdjustmentReasons;

        public Adjustments() : base()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpDateRange = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.grpSortOrder = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.grpReportType = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.grpAdjustmentReasons = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ldpTo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.ldpFrom = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.cboSortOrder = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.cboReportType = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.clbAdjustmentReasons = new System.Windows.Forms.CheckedListBox();
            this.chkIncludeNoCodeAdjustments = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.btnDeselect = new NORDABEX.UMS.FWK.UI.Button.ImageButton();
            this.btnSelectAll = new NORDABEX.UMS.FWK.UI.Button.ImageButton();
            this.grpLimitDetails.SuspendLayout();
            this.grpSearchLocationCustomer.SuspendLayout();
            this.grpCodeFilters.SuspendLayout();
            this.grpSearchRoutes.SuspendLayout();
            this.grpSearchCycles.SuspendLayout();
            this.grpSearchCommunities.SuspendLayout();
            this.grpSearchBillGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpDateRange.SuspendLayout();
            this.grpSortOrder.SuspendLayout();
            this.grpReportType.SuspendLayout();
            this.grpAdjustmentReasons.SuspendLayout();
            this.SuspendLayout();

            this.rbgReportBar.CloseBtnVisible = true;
            this.rbgReportBar.ExportBtnVisible = true;
            this.rbgReportBar.Location = new System.Drawing.Point(352, 432);
            this.rbgReportBar.PreviewBtnVisible = true;
            this.rbgReportBar.PrintBtnVisible = true;
            this.rbgReportBar.TabIndex = 800;
            this.btnSearchLocation.BackColor = System.Drawing.Color.Blue;
            this.btnSearchLocation.UseVisualStyleBackColor = false;
            this.btnSearchCustomer.BackColor = System.Drawing.Color.Blue;
            this.btnSearchCustomer.UseVisualStyleBackColor = false;
            this.btnSelectCycles.BackColor = System.Drawing.Color.Blue;
            this.btnSelectCycles.UseVisualStyleBackColor = false;
            this.btnSearchBillGroup.BackColor = System.Drawing.Color.Blue;
            this.btnSearchBillGroup.UseVisualStyleBackColor = false;
            this.grpIncludeServices.Visible = false;

            this.grpCodeFilters.Location = new System.Drawing.Point(10, 264);

            //
            // grpDateRange
            //
            this.grpDateRange.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpDateRange.Controls.Add(this.ldpTo);
            this.grpDateRange.Controls.Add(this.ldpFrom);
            this.grpDateRange.Location = new System.Drawing.Point(368, 10);
            this.grpDateRange.Name = "grpDateRange";
            this.grpDateRange.Size = new System.Drawing.Size(298, 75);
            this.grpDateRange.TabIndex = 300;
            this.grpDateRange.TabStop = false;
            this.grpDateRange.Tag = "grpDateRange";
            this.grpDateRange.Text = "Date range";
            //
            // grpAdjustmentReasons
            //
            this.grpAdjustmentReasons.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpAdjustmentReasons.Controls.Add(this.btnDeselect);
            this.grpAdjustmentReasons.Controls.Add(this.btnSelectAll);
            this.grpAdjustmentReasons.Controls.Add(this.clbAdjustmentReasons);
            this.grpAdjustmentReasons.Controls.Add(this.chkIncludeNoCodeAdjustments);
            this.grpAdjustmentReasons.Location = new System.Drawing.Point(368, 95);
            this.grpAdjustmentReasons.Name = "grpAdjustmentReasons";
            this.grpAdjustmentReasons.Size = new System.Drawing.Size(298, 181);
            this.grpAdjustmentReasons.TabIndex = 400;
            this.grpAdjustmentReasons.TabStop = false;
            this.grpAdjustmentReasons.Tag = "grpAdjustmentReasons";
            this.grpAdjustmentReasons.Text = "Adjustment Reasons";
            //
            // grpSortOrder
            //
            this.grpSortOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpSortOrder.Controls.Add(this.cboSortOrder);
            this.grpSortOrder.Location = new System.Drawing.Point(368, 286);
            this.grpSortOrder.Name = "grpSortOrder";
            this.grpSortOrder.Size = new System.Drawing.Size(298, 51);
            this.grpSortOrder.TabIndex = 500;
            this.grpSortOrder.TabStop = false;
            this.grpSortOrder.Tag = "grpSortOrder";
            this.grpSortOrder.Text = "Sort order";
            //
            // grpReportType
            //
            this.grpReportType.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpReportType.Controls.Add(this.cboReportType);
            this.grpReportType.Location = new System.Drawing.Point(368, 347);
            this.grpReportType.Name = "grpReportType";
            this.grpReportType.Size = new System.Drawing.Size(298, 51);
            this.grpReportType.TabIndex = 600;
            this.grpReportType.TabStop = false;
            this.grpReportType.Tag = "cboReportType";
            this.grpReportType.Text = "Report type";
            //
            // ldpFrom
            //
            this.ldpFrom.CompareWith = this.ldpTo;
            this.ldpFrom.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpFrom.DatePickerValue = System.DateTime.Today;
            this.ldpFrom.LabelText = "From:";
            this.ldpFrom.Location = new System.Drawing.Point(10, 20);
            this.ldpFrom.Name = "ldpFrom";
            this.ldpFrom.Operator = ValidationCompareOperator.LessThanOrEqualTo;
            this.ldpFrom.Size = new System.Drawing.Size(90, 36);
            this.ldpFrom.TabIndex = 310;
            this.ldpFrom.Tag = "ldpDateRangeInitial";
            //
            // ldpTo
            //
            this.ldpTo.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpTo.DatePickerValue = System.DateTime.Today;
            this.ldpTo.LabelText = "To:";
            this.ldpTo.Location = new System.Drawing.Point(130, 20);
            this.ldpTo.Name = "ldpTo";
            this.ldpTo.Operator = ValidationCompareOperator.GreaterThanOrEqualTo;
            this.ldpTo.Size = new System.Drawing.Size(90, 36);
            this.ldpTo.TabIndex = 320;
            this.ldpTo.Tag = "ldpDateRangeTo";

            //
            // clbAdjustmentReasons
            //
            this.clbAdjustmentReasons.CheckOnClick = true;
            this.clbAdjustmentReasons.Location = new System.Drawing.Point(10, 20);
            this.clbAdjustmentReasons.Name = "clbAdjustmentReasons";
            this.clbAdjustmentReasons.Size = new System.Drawing.Size(253, 124);
            this.clbAdjustmentReasons.TabIndex = 410;
            //
            // chkIncludeNoCodeAdjustments
            //
            this.chkIncludeNoCodeAdjustments.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIncludeNoCodeAdjustments.Location = new System.Drawing.Point(10, 154);
            this.chkIncludeNoCodeAdjustments.Name = "chkIncludeNoCodeAdjustments";
            this.chkIncludeNoCodeAdjustments.Size = new System.Drawing.Size(110, 15);
            this.chkIncludeNoCodeAdjustments.TabIndex = 440;
            this.chkIncludeNoCodeAdjustments.Tag = "chkIncludeNoCodeAdjustments";
            this.chkIncludeNoCodeAdjustments.Text = "Include adjustments without codes";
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
            this.cboSortOrder.TabIndex = 510;
            this.cboSortOrder.ViewEnabled = false;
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
            this.cboReportType.TabIndex = 610;
            this.cboReportType.ViewEnabled = false;
            this.cboReportType.ValueMember = "const_val".ToUpper();
            this.cboReportType.DisplayMember = "const_name".ToUpper();

            //
            // btnDeselect
            //
            this.btnDeselect.BackColor = System.Drawing.Color.Transparent;
            this.btnDeselect.FlatAppearance.BorderSize = 0;
            this.btnDeselect.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnDeselect.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnDeselect.Image = global::NORDABEX.UMS.Client.Properties.Resources.CheckBoxClear24;
            this.btnDeselect.Location = new System.Drawing.Point(268, 81);
            this.btnDeselect.Name = "btnDeselect";
            this.btnDeselect.ParentElement = null;
            this.btnDeselect.Size = new System.Drawing.Size(25, 25);
            this.btnDeselect.TabIndex = 430;
            this.btnDeselect.Tag = "ocgDeselect";
            this.btnDeselect.UseVisualStyleBackColor = false;
            this.btnDeselect.Click += new System.EventHandler(this.btnDeselect_Click);
            //
            // btnSelectAll
            //
            this.btnSelectAll.BackColor = System.Drawing.Color.Transparent;
            this.btnSelectAll.FlatAppearance.BorderSize = 0;
            this.btnSelectAll.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSelectAll.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSelectAll.Image = global::NORDABEX.UMS.Client.Properties.Resources.CheckBoxSelected24;
            this.btnSelectAll.Location = new System.Drawing.Point(268, 50);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.ParentElement = null;
            this.btnSelectAll.Size = new System.Drawing.Size(25, 25);
            this.btnSelectAll.TabIndex = 420;
            this.btnSelectAll.Tag = "btnSelectAll";
            this.btnSelectAll.UseVisualStyleBackColor = false;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            //
            // AdjustmentsReport
            //
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(676, 460);
            this.Controls.Add(this.grpReportType);
            this.Controls.Add(this.grpSortOrder);
            this.Controls.Add(this.grpDateRange);
            this.Controls.Add(this.grpAdjustmentReasons);
            this.Name = "AdjustmentsReport";
            this.Tag = "AdjustmentsReport";
            this.Text = "Adjustments Report";

            this.Controls.SetChildIndex(this.btnClear, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.rbgReportBar, 0);
            this.Controls.SetChildIndex(this.grpDateRange, 0);
            this.Controls.SetChildIndex(this.grpSortOrder, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.Controls.SetChildIndex(this.grpReportType, 0);
            this.Controls.SetChildIndex(this.grpAdjustmentReasons, 0);
            this.grpLimitDetails.ResumeLayout(false);
            this.grpSearchLocationCustomer.ResumeLayout(false);
            this.grpCodeFilters.ResumeLayout(false);
            this.grpSearchRoutes.ResumeLayout(false);
            this.grpSearchCycles.ResumeLayout(false);
            this.grpSearchCommunities.ResumeLayout(false);
            this.grpSearchBillGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpDateRange.ResumeLayout(false);
            this.grpSortOrder.ResumeLayout(false);
            this.grpReportType.ResumeLayout(false);
            this.grpAdjustmentReasons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public override bool PreLoadData()
        {
            try
            {
                IsExcludeEnabled = false;
                PreloadBaseLimitData(RemoteObjects.Invoke<ICommonUtils, DataSet>(objCommonUtils =>
                                                                                 objCommonUtils.
                                                                                    PrePopulateLimitOptions(
                                                                                        CompanyID)));
                data =
                   RemoteObjects.Invoke<IReport, AdjustmentsReportPrePopulateDto>(objReportUtils =>
                                                 objReportUtils.AdjustmentsReportPrePopulate(CompanyID));
                selectedAdjustmentReasons = new List<AdjustmentReason>();

                cboReportType.DataSource = data.ReportViews;
                cboReportType.ValueMember = "const_val".ToUpper();
                cboReportType.DisplayMember = "const_name".ToUpper();

                cboSortOrder.DataSource = data.SortOrders;
                cboSortOrder.ValueMember = "const_val".ToUpper();
                cboSortOrder.DisplayMember = "const_name".ToUpper();

                clbAdjustmentReasons.DataSource = data.AdjustmentReasons;
                clbAdjustmentReasons.ValueMember = "AdjReasonID";
                clbAdjustmentReasons.DisplayMember = "AdjReason";

                chkIncludeNoCodeAdjustments.Checked = true;
                return true;
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
            return false;
        }

        protected override bool PrepareReport()
        {
            try
            {
                DataSet ds = GetLimitOptions(true);
                ds.Tables.Add(GetOrderBy());
                ds.Tables.Add(GetReportView());
                ds.Tables.Add(GetDates());
                ds.Tables.Add(GetAdjustmentReasons());

                SetDataSource(ds);
                PrepareReportDocumentName(r =>
                   r.GetReportDocumentName(int.Parse(this.ReportID), NORDABEXInit.CompanyID, int.Parse(this.cboReportType.SelectedValue.ToString())));
                PrepareReportData(r => r.GetReportDataForAdjustments(GetAdjustmentsReportLimitOption()));

                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK,
                                MessageBoxIcon.Error);

            }
            return false;
        }

        protected override void SetParams()
        {
            ParameterField pfld = Report.ParameterFields.Find("prmAdjustmentReasonCodes", null);
            if (pfld != null)
            {
                pfld.CurrentValues.Clear();
                ParameterDiscreteValue pvalue = new ParameterDiscreteValue();
                pvalue.Value = GetAdjustmentReasonCodesParameter();
                pfld.CurrentValues.Add(pvalue);
            }

            pfld = Report.ParameterFields.Find("prmFromDate", null);
            if (pfld != null)
            {
                pfld.CurrentValues.Clear();

                ParameterDiscreteValue pvalue = new ParameterDiscreteValue();
                pvalue.Value = ldpFrom.DatePickerValue;
                pfld.CurrentValues.Add(pvalue);
            }

            pfld = Report.ParameterFields.Find("prmToDate", null);
            if (pfld != null)
            {
                pfld.CurrentValues.Clear();

                ParameterDiscreteValue pvalue = new ParameterDiscreteValue();
                pvalue.Value = ldpTo.DatePickerValue;
                pfld.CurrentValues.Add(pvalue);
            }

            if (this.chkIncludeNoCodeAdjustments.Checked == true)
            {
                pfld = Report.ParameterFields.Find("prmIncludeNoCodeAdjustments", null);
                if (pfld != null)
                {
                    pfld.CurrentValues.Clear();

                    ParameterDiscreteValue pvalue = new ParameterDiscreteValue();
                    pvalue.Value = "Yes";
                    pfld.CurrentValues.Add(pvalue);
                }
            }
        }

        private DataTable GetAdjustmentReasons()
        {
            var table = new DataTable("tblAdjReason");
            table.Columns.Add("AdjReasonID", typeof(int));
            table.Columns.Add("AdjReasonCode", typeof(string));
            table.Columns.Add("AdjReason", typeof(string));

            selectedAdjustmentReasons.Clear();
            foreach (var checkedItem in this.clbAdjustmentReasons.CheckedItems)
            {
                var adjReasonItem = (AdjustmentReason)checkedItem;
                DataRow row = table.NewRow();

                row["AdjReasonID"] = adjReasonItem.AdjReasonID;
                row["AdjReasonCode"] = adjReasonItem.AdjReasonCode;
                row["AdjReason"] = adjReasonItem.AdjReason;

                table.Rows.Add(row);
                selectedAdjustmentReasons.Add(adjReasonItem);
            }

            return table;
        }

        private DataTable GetOrderBy()
        {
            var table = new DataTable("SortBy")
            {
                Columns = { { "OrderBy", typeof(string) },
                            { "OrderByDisplay", typeof(string) }
                }
            };

            DataRow row = table.NewRow();
            row["OrderBy"] = cboSortOrder.SelectedValue;
            row["OrderByDisplay"] = cboSortOrder.Text;
            table.Rows.Add(row);

            return table;
        }

        private DataTable GetReportView()
        {
            var table = new DataTable("ReportView")
            {
                Columns = { { "ReportViewID", typeof(string) },
                            { "ReportView", typeof(string) }
                }
            };

            DataRow row = table.NewRow();
            row["ReportViewID"] = cboReportType.SelectedValue;
            row["ReportView"] = cboReportType.Text;
            table.Rows.Add(row);

            return table;
        }

        private DataTable GetDates()
        {
            DataTable table = new DataTable("tblTranMaster")
            {
                Columns = { { "TranDateFrom", typeof(DateTime) },
                            { "TranDateThrough", typeof(DateTime) }
                }
            };

            DataRow row = table.NewRow();
            row["TranDateFrom"] = ldpFrom.DatePickerValue;
            row["TranDateThrough"] = ldpTo.DatePickerValue;
            table.Rows.Add(row);

            return table;
        }

        private string GetAdjustmentReasonCodesParameter()
        {
            if (selectedAdjustmentReasons.Any())
            {
                return string.Concat(selectedAdjustmentReasons.Select(reason => reason.AdjReasonCode + ", ")).Trim().TrimEnd(',');
            }

            return string.Empty;
        }

        private AdjustmentsReportLimitOption GetAdjustmentsReportLimitOption()
        {
            var limitOption = GetLimitOptions<AdjustmentsReportLimitOption>();
            limitOption.ReportTypeID = int.Parse(ReportID);
            limitOption.ReportQueryID = Utilities.ReportQueryID;
            limitOption.SortOrder = cboSortOrder.SelectedValue as string;
            limitOption.ReportView = (ReportViewEnum)(cboReportType.SelectedValue as int? ?? default);
            limitOption.FromDate = ldpFrom.DatePickerValue;
            limitOption.ToDate = ldpTo.DatePickerValue;
            limitOption.IncludeNoCodeAdjustments = chkIncludeNoCodeAdjustments.Checked;
            limitOption.AdjustmentReasons = selectedAdjustmentReasons.ToModelCollection();
            return limitOption;
        }

        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            for (var i = 0; i < clbAdjustmentReasons.Items.Count; i++)
            {
                clbAdjustmentReasons.SetItemChecked(i, true);
            }
        }

        private void btnDeselect_Click(object sender, EventArgs e)
        {
            for (var i = 0; i < clbAdjustmentReasons.Items.Count; i++)
            {
                clbAdjustmentReasons.SetItemChecked(i, false);
            }
        }
    }
}
