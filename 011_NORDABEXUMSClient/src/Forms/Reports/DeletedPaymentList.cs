/*
 * Builds and runs the Deleted Payment List report. PreLoadData asks remote services for the
 * company's limit options and for the sort-order and report-type lists, then binds those lists to
 * the two combos. FormLoad creates the sort-order table and sets both dates to today.
 * PrepareReport runs the base checks, picks the report document from the chosen report type, adds
 * the chosen sort to the limit-option DataSet, and sends that DataSet's XML with the date basis
 * and range to the data call. SetParams fills the report's date and Yes/No parameters. GetOrderBy
 * uses dtbSortOrder, which only CreateTables creates, and only FormLoad calls CreateTables.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI.ComboBox;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.Label;
using NORDABEX.UMS.FWK.UI.RadioButton;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.Interfaces;
using CrystalDecisions.Shared;
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    public class DeletedPaymentList : NordabexReportBaseForm
    {
        /// <summary>
        /// A table named "SortBy" that holds one row: the selected sort value and the text shown
        /// for it. PrepareReport adds it to the DataSet that goes to the report.
        /// </summary>
        DataTable dtbSortOrder;
        /// <summary>
        /// Reused for each report parameter. A new instance is made for every field, so no two
        /// fields share one value object.
        /// </summary>
        ParameterDiscreteValue objDiscerete;
        public DeletedPaymentList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns false and shows an error box if either remote call fails. A FacadeException
        /// shows its own message; any other exception is shown through CustomMessage.
        /// </summary>
        public override bool PreLoadData()
        {
            bool bRetVal = true;

            try
            {
                DataSet dtsPrePopulateLimitOptions = RemoteObjects.Invoke<ICommonUtils, DataSet>(objCommonUtils =>
                {
                    return objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID);
                });

                // Hands the company's limit options to the base form, which fills the shared limit
                // controls.
                PreloadBaseLimitData(dtsPrePopulateLimitOptions);

                DataSet dsReportTable = RemoteObjects.Invoke<IReport, DataSet>(objReportUtils =>
                {
                    return objReportUtils.DeletedPaymentListPrepopulate();
                });

                cboSortOrder.DataSource = dsReportTable.Tables["SortOrder"];
                // Both combos bind to the upper-cased column names CONST_VAL and CONST_NAME from
                // the tables returned by the prepopulate call.
                cboSortOrder.ValueMember = "const_val".ToUpper();
                cboSortOrder.DisplayMember = "const_name".ToUpper();

                cboReportType.DataSource = dsReportTable.Tables["ReportView"];
                cboReportType.DisplayMember = "const_name".ToUpper();
                cboReportType.ValueMember = "const_val".ToUpper();

            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                bRetVal = false;
            }
            catch (Exception objEx)
            {
                MessageBox.Show(this, CustomMessage.Get(objEx), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                bRetVal = false;
            }

            return bRetVal;
        }

        private void CreateTables()
        {
            dtbSortOrder = new DataTable("SortBy");
            dtbSortOrder.Columns.Add("OrderBy", typeof(string));
            dtbSortOrder.Columns.Add("OrderByDisplay", typeof(string));
        }

        /// <summary>
        /// Each of the four parameters is set only if the report defines it. Its current values are
        /// cleared first, so it ends up with exactly one discrete value.
        /// </summary>
        protected override void SetParams()
        {
            // From Date
            CrystalDecisions.Shared.ParameterField pfAccountNoFrom = Report.ParameterFields.Find("prmFromDate", null);

            if (pfAccountNoFrom != null)
            {
                pfAccountNoFrom.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                objDiscerete.Value = Convert.ToDateTime(ldpFrom.DatePickerValue);

                pfAccountNoFrom.CurrentValues.Add(objDiscerete);
            }

            // To Date
            pfAccountNoFrom = Report.ParameterFields.Find("prmToDate", null);

            if (pfAccountNoFrom != null)
            {
                pfAccountNoFrom.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                objDiscerete.Value = Convert.ToDateTime(ldpTo.DatePickerValue);

                pfAccountNoFrom.CurrentValues.Add(objDiscerete);
            }

            // No
            pfAccountNoFrom = null;
            // prmNo and prmYes get the literal texts "No" and "Yes".
            pfAccountNoFrom = Report.ParameterFields.Find("prmNo", null);

            if (pfAccountNoFrom != null)
            {
                pfAccountNoFrom.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                objDiscerete.Value = "No";

                pfAccountNoFrom.CurrentValues.Add(objDiscerete);
            }

            // Yes
            pfAccountNoFrom = null;
            pfAccountNoFrom = Report.ParameterFields.Find("prmYes", null);

            if (pfAccountNoFrom != null)
            {
                pfAccountNoFrom.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                objDiscerete.Value = "Yes";

                pfAccountNoFrom.CurrentValues.Add(objDiscerete);
            }
        }

        /// <summary>
        /// Clear removes earlier rows, so the table always holds just the current selection when it
        /// is added to the data source.
        /// </summary>
        private void GetOrderBy()
        {
            dtbSortOrder.Clear();
            DataRow drSortOrder = dtbSortOrder.NewRow();
            drSortOrder["OrderBy"] = cboSortOrder.SelectedValue;
            drSortOrder["OrderByDisplay"] = cboSortOrder.Text;
            dtbSortOrder.Rows.Add(drSortOrder);
        }

        /// <summary>
        /// CreateTables must run here, before PrepareReport calls GetOrderBy, or dtbSortOrder is
        /// still null.
        /// </summary>
        public override void FormLoad()
        {
            CreateTables();

            ldpFrom.DatePickerValue = DateTime.Today;
            ldpTo.DatePickerValue = DateTime.Today;
        }

        /// <summary>
        /// Stops with false if the base preparation fails, before any report document or data is
        /// requested.
        /// </summary>
        protected override bool PrepareReport()
        {
            if (!base.PrepareReport())
            {
                return false;
            }

            // Both ReportID and the selected report-type value must be integer text, because
            // int.Parse is used on them.
            PrepareReportDocumentName(r => r.GetReportDocumentName(int.Parse(ReportID), NORDABEXInit.CompanyID, int.Parse(cboReportType.SelectedValue.ToString())));

            GetOrderBy();

            // Takes the limit options as a DataSet and adds the sort table to it. The same DataSet
            // becomes the data source and, as XML, the data-call argument.
            DataSet dtsBaseSource = GetLimitOptions(true);
            dtsBaseSource.Tables.Add(dtbSortOrder);
            SetDataSource(dtsBaseSource);

            // The end date is moved forward 24 hours so the whole last day is included. For
            // example, To = 10 Mar 00:00 becomes 11 Mar 00:00. The two radio-button flags tell the
            // data call whether the range limits the delete date or the payment date.
            PrepareReportData(r => r.GetReportDataForDeletedPaymentList(int.Parse(ReportID), NORDABEXInit.CompanyID, dtsBaseSource.GetXml(), rbtDeleteDate.Checked, rbtPaymentDate.Checked, ldpFrom.DatePickerValue, ldpTo.DatePickerValue.AddHours(24), Utilities.ReportQueryID));

            return true;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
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
            this.components = new System.ComponentModel.Container();
            this.grpDateRange = new NordabexGroupBox(this.components);
            this.rbtDeleteDate = new NordabexRadioButton(this.components);
            this.rbtPaymentDate = new NordabexRadioButton(this.components);
            this.ldpTo = new NordabexLblDatePickerControl();
            this.NordabexLabel = new NordabexLabel(this.components);
            this.lblMandatory = new NordabexLabel(this.components);
            this.ldpFrom = new NordabexLblDatePickerControl();
            this.lblFromCaption = new NordabexLabel(this.components);
            this.lblFromMandatory = new NordabexLabel(this.components);
            this.grpReportType = new NordabexGroupBox(this.components);
            this.cboReportType = new NordabexCombo(this.components);
            this.grpSortOrder = new NordabexGroupBox(this.components);
            this.cboSortOrder = new NordabexCombo(this.components);
            this.grpLimitDetails.SuspendLayout();
            this.grpSearchLocationCustomer.SuspendLayout();
            this.grpCodeFilters.SuspendLayout();
            this.grpSearchRoutes.SuspendLayout();
            this.grpSearchCycles.SuspendLayout();
            this.grpSearchCommunities.SuspendLayout();
            this.grpSearchBillGroup.SuspendLayout();
            ((ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpDateRange.SuspendLayout();
            this.ldpTo.SuspendLayout();
            this.ldpFrom.SuspendLayout();
            this.grpReportType.SuspendLayout();
            this.grpSortOrder.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbgReportBar
            // 
            this.rbgReportBar.CloseBtnVisible = true;
            this.rbgReportBar.ExportBtnVisible = true;
            this.rbgReportBar.Location = new System.Drawing.Point(400, 427);
            this.rbgReportBar.PreviewBtnVisible = true;
            this.rbgReportBar.PrintBtnVisible = true;
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnVisible = true;
            // 
            // grpDateRange
            // 
            this.grpDateRange.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpDateRange.Controls.Add(this.rbtDeleteDate);
            this.grpDateRange.Controls.Add(this.rbtPaymentDate);
            this.grpDateRange.Controls.Add(this.ldpTo);
            this.grpDateRange.Controls.Add(this.ldpFrom);
            this.grpDateRange.Location = new System.Drawing.Point(364, 10);
            this.grpDateRange.Name = "grpDateRange";
            this.grpDateRange.Size = new System.Drawing.Size(340, 93);
            this.grpDateRange.TabIndex = 200;
            this.grpDateRange.TabStop = false;
            this.grpDateRange.Tag = "grpDateRange";
            this.grpDateRange.Text = "Date range";
            // 
            // rbtDeleteDate
            // 
            this.rbtDeleteDate.AutoSize = true;
            this.rbtDeleteDate.Checked = true;
            this.rbtDeleteDate.Location = new System.Drawing.Point(6, 20);
            this.rbtDeleteDate.Name = "rbtDeleteDate";
            this.rbtDeleteDate.Size = new System.Drawing.Size(120, 17);
            this.rbtDeleteDate.TabIndex = 206;
            this.rbtDeleteDate.TabStop = true;
            this.rbtDeleteDate.Text = "Limit by Delete Date";
            this.rbtDeleteDate.UseVisualStyleBackColor = true;
            this.rbtDeleteDate.ViewEnabled = false;
            // 
            // rbtPaymentDate
            // 
            this.rbtPaymentDate.AutoSize = true;
            this.rbtPaymentDate.Location = new System.Drawing.Point(132, 20);
            this.rbtPaymentDate.Name = "rbtPaymentDate";
            this.rbtPaymentDate.Size = new System.Drawing.Size(130, 17);
            this.rbtPaymentDate.TabIndex = 205;
            this.rbtPaymentDate.Text = "Limit by Payment Date";
            this.rbtPaymentDate.UseVisualStyleBackColor = true;
            this.rbtPaymentDate.ViewEnabled = false;
            // 
            // ldpTo
            // 
            this.ldpTo.Controls.Add(this.NordabexLabel);
            this.ldpTo.Controls.Add(this.lblMandatory);
            this.ldpTo.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpTo.DatePickerValue = new DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpTo.LabelText = "To:";
            this.ldpTo.Location = new System.Drawing.Point(105, 43);
            this.ldpTo.Name = "ldpTo";
            this.ldpTo.Operator = ValidationCompareOperator.LargerThanOrEqualTo;
            this.ldpTo.Size = new System.Drawing.Size(90, 39);
            this.ldpTo.TabIndex = 221;
            this.ldpTo.Tag = "ldpDateRangeTo";
            // 
            // NordabexLabel
            // 
            this.NordabexLabel.IsLabelFromResource = true;
            this.NordabexLabel.Location = new System.Drawing.Point(0, 0);
            this.NordabexLabel.Name = "NordabexLabel";
            this.NordabexLabel.Size = new System.Drawing.Size(23, 13);
            this.NordabexLabel.TabIndex = 0;
            this.NordabexLabel.Text = "To:";
            // 
            // lblMandatory
            // 
            this.lblMandatory.IsLabelFromResource = true;
            this.lblMandatory.Location = new System.Drawing.Point(50, 0);
            this.lblMandatory.Name = "lblMandatory";
            this.lblMandatory.Size = new System.Drawing.Size(0, 13);
            this.lblMandatory.TabIndex = 1;
            // 
            // ldpFrom
            // 
            this.ldpFrom.CompareWith = this.ldpTo;
            this.ldpFrom.Controls.Add(this.lblFromCaption);
            this.ldpFrom.Controls.Add(this.lblFromMandatory);
            this.ldpFrom.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpFrom.DatePickerValue = new DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpFrom.LabelText = "From:";
            this.ldpFrom.Location = new System.Drawing.Point(9, 43);
            this.ldpFrom.Name = "ldpFrom";
            this.ldpFrom.Operator = ValidationCompareOperator.SmallerThanOrEqualTo;
            this.ldpFrom.Size = new System.Drawing.Size(90, 39);
            this.ldpFrom.TabIndex = 210;
            this.ldpFrom.Tag = "ldpDateRangeInitial";
            // 
            // lblFromCaption
            // 
            this.lblFromCaption.IsLabelFromResource = true;
            this.lblFromCaption.Location = new System.Drawing.Point(0, 0);
            this.lblFromCaption.Name = "object_2acb8b3d_77e5_4d8d_a080_6196bee7d350";
            this.lblFromCaption.Size = new System.Drawing.Size(33, 13);
            this.lblFromCaption.TabIndex = 0;
            this.lblFromCaption.Text = "From:";
            // 
            // lblFromMandatory
            // 
            this.lblFromMandatory.IsLabelFromResource = true;
            this.lblFromMandatory.Location = new System.Drawing.Point(50, 0);
            this.lblFromMandatory.Name = "object_66b0e364_42b3_43ce_9723_1c7e25811c93";
            this.lblFromMandatory.Size = new System.Drawing.Size(0, 13);
            this.lblFromMandatory.TabIndex = 1;
            // 
            // grpReportType
            // 
            this.grpReportType.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpReportType.Controls.Add(this.cboReportType);
            this.grpReportType.Location = new System.Drawing.Point(364, 166);
            this.grpReportType.Name = "grpReportType";
            this.grpReportType.Size = new System.Drawing.Size(340, 51);
            this.grpReportType.TabIndex = 202;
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
            this.cboReportType.TabIndex = 360;
            this.cboReportType.ViewEnabled = false;
            // 
            // grpSortOrder
            // 
            this.grpSortOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpSortOrder.Controls.Add(this.cboSortOrder);
            this.grpSortOrder.Location = new System.Drawing.Point(364, 109);
            this.grpSortOrder.Name = "grpSortOrder";
            this.grpSortOrder.Size = new System.Drawing.Size(340, 51);
            this.grpSortOrder.TabIndex = 201;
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
            this.cboSortOrder.TabIndex = 340;
            this.cboSortOrder.ViewEnabled = false;
            // 
            // DeletedPaymentList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(727, 458);
            this.Controls.Add(this.grpReportType);
            this.Controls.Add(this.grpSortOrder);
            this.Controls.Add(this.grpDateRange);
            this.Name = "DeletedPaymentList";
            this.Text = "Deleted Payment List";
            this.Controls.SetChildIndex(this.btnClear, 0);
            this.Controls.SetChildIndex(((NordabexBaseSetupForm)this).btnClose, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.rbgReportBar, 0);
            this.Controls.SetChildIndex(this.grpDateRange, 0);
            this.Controls.SetChildIndex(this.grpSortOrder, 0);
            this.Controls.SetChildIndex(this.grpReportType, 0);
            this.grpLimitDetails.ResumeLayout(false);
            this.grpSearchLocationCustomer.ResumeLayout(false);
            this.grpCodeFilters.ResumeLayout(false);
            this.grpSearchRoutes.ResumeLayout(false);
            this.grpSearchCycles.ResumeLayout(false);
            this.grpSearchCommunities.ResumeLayout(false);
            this.grpSearchBillGroup.ResumeLayout(false);
            ((ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpDateRange.ResumeLayout(false);
            this.grpDateRange.PerformLayout();
            this.ldpTo.ResumeLayout(false);
            this.ldpTo.PerformLayout();
            this.ldpFrom.ResumeLayout(false);
            this.ldpFrom.PerformLayout();
            this.grpReportType.ResumeLayout(false);
            this.grpSortOrder.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Declare Controls

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;
        private NordabexGroupBox grpDateRange;
        /// <summary>
        /// ldpFrom is compared with ldpTo using SmallerThanOrEqualTo, so the From date may not come
        /// after the To date.
        /// </summary>
        private NordabexLblDatePickerControl ldpFrom;
        private NordabexLabel lblFromCaption;
        private NordabexLabel lblFromMandatory;
        private NordabexGroupBox grpReportType;
        private NordabexCombo cboReportType;
        private NordabexGroupBox grpSortOrder;
        private NordabexCombo cboSortOrder;
        private NordabexLblDatePickerControl ldpTo;
        private NordabexLabel NordabexLabel;
        private NordabexLabel lblMandatory;
        /// <summary>
        /// Both radio buttons sit in grpDateRange, so only one of them is checked. Delete date is
        /// checked by default.
        /// </summary>
        private NordabexRadioButton rbtDeleteDate;
        private NordabexRadioButton rbtPaymentDate;
        #endregion
    }
}
