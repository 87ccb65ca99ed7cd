/*
 * Builds an inventory report from filters the user picks: a date range with a choice of which date
 * it applies to, the sort order, the report type, and optional lists of models, dispositions and
 * UDC values. PreLoadData fetches lookup data through WCF and binds it to the combos and checked
 * lists, so it has to run before PrepareReport, which reads the report type and the list rows it
 * bound. PrepareReport turns the current selections into a DataSet of one-column or one-row
 * tables, serializes it to XML and passes it to the report data service. SetParams separately
 * writes display values, such as the chosen date type and the joined names of checked items, into
 * the report's parameter fields. Each filter checkbox enables its list, and a list's checked items
 * are read only while its checkbox is checked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Linq;

using Nordabex.Ums.Wcf.Infrastructure.Shared;


namespace NORDABEX.UMS.Client.Forms.Reports
{
    /// <summary>
    /// Report form that reuses the base form's limit, code and location filters and adds
    /// inventory-specific ones.
    /// </summary>
    public class InventoryList : NORDABEX.UMS.FWK.UI.NordabexReportBaseForm
    {
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpDateRange;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpSortOrder;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpReportType;
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo cboSortOrder;
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo cboReportType;
        /// <summary>
        /// End of the date range; the constructor sets it to today, and it is the value ldpFrom is
        /// compared against.
        /// </summary>
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpTo;
        /// <summary>
        /// Start of the date range, which defaults to 1/1/1900; the designer links it to ldpTo with
        /// a LessThanEqual comparison.
        /// </summary>
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpFrom;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Its text chooses both the prmDateFilterType value in SetParams and which date table
        /// GetDateRangeToInclude builds.
        /// </summary>
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp dateFilterType;
        /// <summary>
        /// Scratch value reused by SetParams; a new instance is created for every parameter, so no
        /// two parameter fields share one object.
        /// </summary>
        private CrystalDecisions.Shared.ParameterDiscreteValue objDiscerete;
        private NORDABEX.UMS.FWK.UI.CheckedListBox.NordabexCheckedListBox lstModels;
        private NORDABEX.UMS.FWK.UI.CheckedListBox.NordabexCheckedListBox lstDispositions;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkFilterByModels;
        private NORDABEX.UMS.FWK.UI.CheckedListBox.NordabexCheckedListBox lstUdcs;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkFilterByUdcs;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkFilterByDispositions;

        public InventoryList()
        {
            //
            // Required designer support
            //
            InitializeComponent();

            // Without this line the range would end on whatever date the designer left in the
            // picker.
            ldpTo.DatePickerValue = DateTime.Today;
            // Selects index 0 ("Date Received"), which replaces the "Date Installed" text the
            // designer assigns after setting the index.
            dateFilterType.ComboBoxSelectedIndex = 0;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// The Designer requires this method to be created
        /// to allow for the visual inheritance
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpDateRange = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.dateFilterType = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.ldpTo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.ldpFrom = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.grpSortOrder = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.cboSortOrder = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpReportType = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.cboReportType = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.lstModels = new NORDABEX.UMS.FWK.UI.CheckedListBox.NordabexCheckedListBox(this.components);
            this.lstDispositions = new NORDABEX.UMS.FWK.UI.CheckedListBox.NordabexCheckedListBox(this.components);
            this.chkFilterByModels = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkFilterByDispositions = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.lstUdcs = new NORDABEX.UMS.FWK.UI.CheckedListBox.NordabexCheckedListBox(this.components);
            this.chkFilterByUdcs = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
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
            this.SuspendLayout();
            // 
            // rbgReportBar
            // 
            this.rbgReportBar.CloseBtnVisible = true;
            this.rbgReportBar.ExportBtnVisible = true;
            this.rbgReportBar.Location = new System.Drawing.Point(393, 427);
            this.rbgReportBar.PreviewBtnVisible = true;
            this.rbgReportBar.PrintBtnVisible = true;
            // 
            // pbrProcess
            // 
            this.pbrProcess.Size = new System.Drawing.Size(348, 23);
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnVisible = true;
            // 
            // grpDateRange
            // 
            this.grpDateRange.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpDateRange.Controls.Add(this.dateFilterType);
            this.grpDateRange.Controls.Add(this.ldpTo);
            this.grpDateRange.Controls.Add(this.ldpFrom);
            this.grpDateRange.Location = new System.Drawing.Point(368, 10);
            this.grpDateRange.Name = "grpDateRange";
            this.grpDateRange.Size = new System.Drawing.Size(340, 110);
            this.grpDateRange.TabIndex = 200;
            this.grpDateRange.TabStop = false;
            this.grpDateRange.Tag = "grpDateRange";
            this.grpDateRange.Text = "Date range";
            // 
            // dateFilterType
            // 
            this.dateFilterType.AddBlankRow = false;
            this.dateFilterType.ComboBoxCausesValidation = true;
            this.dateFilterType.ComboBoxDataSource = null;
            this.dateFilterType.ComboBoxDescriptionMember = "";
            this.dateFilterType.ComboBoxDisplayMember = "";
            this.dateFilterType.ComboBoxDock = System.Windows.Forms.DockStyle.Bottom;
            this.dateFilterType.ComboBoxEnabled = true;
            this.dateFilterType.ComboBoxItemHeight = 13;
            this.dateFilterType.ComboBoxItems.AddRange(new object[] {
            "Date Received",
            "Date Installed",
            "Date Status Changed",
            "Date Tested"});
            this.dateFilterType.ComboBoxMaxDropDownItems = 8;
            this.dateFilterType.ComboBoxMaxLength = 0;
            this.dateFilterType.ComboBoxSelectedIndex = 0;
            this.dateFilterType.ComboBoxSelectedItem = "Date Received";
            this.dateFilterType.ComboBoxSelectedText = "";
            this.dateFilterType.ComboBoxSelectedValue = null;
            this.dateFilterType.ComboBoxShowDescription = false;
            this.dateFilterType.ComboBoxSorted = false;
            this.dateFilterType.ComboBoxTabIndex = 2;
            this.dateFilterType.ComboBoxText = "Date Installed";
            this.dateFilterType.ComboBoxValueMember = "";
            this.dateFilterType.ComboBoxWidth = 142;
            this.dateFilterType.IsRequired = true;
            this.dateFilterType.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Right;
            this.dateFilterType.LabelTabIndex = 0;
            this.dateFilterType.LabelText = "Date filter on:";
            this.dateFilterType.LabelWidth = 70;
            this.dateFilterType.Location = new System.Drawing.Point(14, 19);
            this.dateFilterType.Name = "dateFilterType";
            this.dateFilterType.SelectedValue = null;
            this.dateFilterType.Size = new System.Drawing.Size(142, 36);
            this.dateFilterType.TabIndex = 221;
            this.dateFilterType.ViewEnabled = false;
            // 
            // ldpTo
            // 
            this.ldpTo.DatePickerCustomFormat = "M/d/yyyy";
            this.ldpTo.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpTo.LabelText = "To:";
            this.ldpTo.Location = new System.Drawing.Point(175, 63);
            this.ldpTo.Name = "ldpTo";
            this.ldpTo.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterThanEqual;
            this.ldpTo.Size = new System.Drawing.Size(151, 36);
            this.ldpTo.TabIndex = 220;
            this.ldpTo.Tag = "ldpDateRangeTo";
            // 
            // ldpFrom
            // 
            this.ldpFrom.CompareWith = this.ldpTo;
            this.ldpFrom.DatePickerCustomFormat = "M/d/yyyy";
            this.ldpFrom.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpFrom.DatePickerValue = new System.DateTime(((int)(((short)(1900))))
            , ((int)(((byte)(1)))), ((int)(((byte)(1)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.ldpFrom.LabelText = "From:";
            this.ldpFrom.Location = new System.Drawing.Point(175, 21);
            this.ldpFrom.Name = "ldpFrom";
            this.ldpFrom.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThanEqual;
            this.ldpFrom.Size = new System.Drawing.Size(151, 36);
            this.ldpFrom.TabIndex = 210;
            this.ldpFrom.Tag = "ldpDateRangeInitial";
            // 
            // grpSortOrder
            // 
            this.grpSortOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpSortOrder.Controls.Add(this.cboSortOrder);
            this.grpSortOrder.Location = new System.Drawing.Point(547, 359);
            this.grpSortOrder.Name = "grpSortOrder";
            this.grpSortOrder.Size = new System.Drawing.Size(161, 54);
            this.grpSortOrder.TabIndex = 330;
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
            this.cboSortOrder.Location = new System.Drawing.Point(14, 20);
            this.cboSortOrder.MessageKey = null;
            this.cboSortOrder.Name = "cboSortOrder";
            this.cboSortOrder.ShowDescription = false;
            this.cboSortOrder.Size = new System.Drawing.Size(139, 21);
            this.cboSortOrder.TabIndex = 340;
            this.cboSortOrder.ViewEnabled = false;
            // 
            // grpReportType
            // 
            this.grpReportType.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpReportType.Controls.Add(this.cboReportType);
            this.grpReportType.Location = new System.Drawing.Point(547, 299);
            this.grpReportType.Name = "grpReportType";
            this.grpReportType.Size = new System.Drawing.Size(161, 54);
            this.grpReportType.TabIndex = 350;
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
            this.cboReportType.Location = new System.Drawing.Point(14, 20);
            this.cboReportType.MessageKey = null;
            this.cboReportType.Name = "cboReportType";
            this.cboReportType.ShowDescription = false;
            this.cboReportType.Size = new System.Drawing.Size(139, 21);
            this.cboReportType.TabIndex = 360;
            this.cboReportType.ViewEnabled = false;
            // 
            // lstModels
            // 
            this.lstModels.CheckMember = null;
            this.lstModels.CheckOnClick = true;
            this.lstModels.Enabled = false;
            this.lstModels.HorizontalScrollbar = true;
            this.lstModels.FormattingEnabled = true;
            this.lstModels.Location = new System.Drawing.Point(368, 151);
            this.lstModels.Name = "lstModels";
            this.lstModels.Size = new System.Drawing.Size(173, 139);
            this.lstModels.TabIndex = 10000;
            // 
            // lstDispositions
            // 
            this.lstDispositions.CheckMember = null;
            this.lstDispositions.CheckOnClick = true;
            this.lstDispositions.Enabled = false;
            this.lstDispositions.FormattingEnabled = true;
            this.lstDispositions.Location = new System.Drawing.Point(368, 319);
            this.lstDispositions.Name = "lstDispositions";
            this.lstDispositions.Size = new System.Drawing.Size(173, 94);
            this.lstDispositions.TabIndex = 10001;
            // 
            // chkFilterByModels
            // 
            this.chkFilterByModels.AutoSize = true;
            this.chkFilterByModels.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkFilterByModels.Location = new System.Drawing.Point(368, 127);
            this.chkFilterByModels.Name = "chkFilterByModels";
            this.chkFilterByModels.Size = new System.Drawing.Size(99, 18);
            this.chkFilterByModels.TabIndex = 10002;
            this.chkFilterByModels.Text = "Filter by model";
            this.chkFilterByModels.UseVisualStyleBackColor = false;
            this.chkFilterByModels.CheckedChanged += new System.EventHandler(this.chkFilterByModels_CheckedChanged);
            // 
            // chkFilterByDispositions
            // 
            this.chkFilterByDispositions.AutoSize = true;
            this.chkFilterByDispositions.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkFilterByDispositions.Location = new System.Drawing.Point(368, 299);
            this.chkFilterByDispositions.Name = "chkFilterByDispositions";
            this.chkFilterByDispositions.Size = new System.Drawing.Size(120, 18);
            this.chkFilterByDispositions.TabIndex = 10003;
            this.chkFilterByDispositions.Text = "Filter by disposition";
            this.chkFilterByDispositions.UseVisualStyleBackColor = false;
            this.chkFilterByDispositions.CheckedChanged += new System.EventHandler(this.chkFilterByDispositions_CheckedChanged);
            // 
            // lstUdcs
            // 
            this.lstUdcs.CheckMember = null;
            this.lstUdcs.CheckOnClick = true;
            this.lstUdcs.Enabled = false;
            this.lstUdcs.FormattingEnabled = true;
            this.lstUdcs.Location = new System.Drawing.Point(548, 151);
            this.lstUdcs.Name = "lstUdcs";
            this.lstUdcs.Size = new System.Drawing.Size(160, 139);
            this.lstUdcs.TabIndex = 10004;
            // 
            // chkFilterByUdcs
            // 
            this.chkFilterByUdcs.AutoSize = true;
            this.chkFilterByUdcs.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkFilterByUdcs.Location = new System.Drawing.Point(548, 127);
            this.chkFilterByUdcs.Name = "chkFilterByUdc";
            this.chkFilterByUdcs.Size = new System.Drawing.Size(99, 18);
            this.chkFilterByUdcs.TabIndex = 10005;
            this.chkFilterByUdcs.Text = "Filter by UDC";
            this.chkFilterByUdcs.UseVisualStyleBackColor = false;
            this.chkFilterByUdcs.CheckedChanged += new System.EventHandler(this.chkFilterByUdcs_CheckedChanged);
            // 
            // InventoryList
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(718, 458);
            this.Controls.Add(this.chkFilterByUdcs);
            this.Controls.Add(this.lstUdcs);
            this.Controls.Add(this.chkFilterByDispositions);
            this.Controls.Add(this.chkFilterByModels);
            this.Controls.Add(this.lstDispositions);
            this.Controls.Add(this.lstModels);
            this.Controls.Add(this.grpReportType);
            this.Controls.Add(this.grpSortOrder);
            this.Controls.Add(this.grpDateRange);
            this.Name = "InventoryList";
            this.Tag = "InventoryList";
            this.Text = "Inventory List";
            this.Controls.SetChildIndex(this.btnClear, 0);
            this.Controls.SetChildIndex(this.grpDateRange, 0);
            this.Controls.SetChildIndex(this.grpSortOrder, 0);
            this.Controls.SetChildIndex(this.grpReportType, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.rbgReportBar, 0);
            this.Controls.SetChildIndex(this.lstModels, 0);
            this.Controls.SetChildIndex(this.lstDispositions, 0);
            this.Controls.SetChildIndex(this.chkFilterByModels, 0);
            this.Controls.SetChildIndex(this.chkFilterByDispositions, 0);
            this.Controls.SetChildIndex(this.lstUdcs, 0);
            this.Controls.SetChildIndex(this.chkFilterByUdcs, 0);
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
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion



        /// <summary>
        /// Loads the shared limit options and the inventory lookups, then binds them. Any exception
        /// is shown in a message box instead of being thrown to the caller.
        /// </summary>
        public override bool PreLoadData()
        {
            var result = true;
            try
            {
                // The limit options come from the common utilities service and go to the base
                // form, which fills its own limit and search controls.
                var limitOptions = WcfFactoryController.Invoke<NORDABEX.UMS.Interfaces.ICommonUtils, System.Data.DataSet>(c => c.PrePopulateLimitOptions(NORDABEX.UMS.FWK.UI.AccessManager.CompanyID));
                base.PreloadBaseLimitData(limitOptions);

                // A single call returns every lookup table for the company. The bindings below
                // look tables up by name, so a missing table gives null, and the next Columns
                // access throws into the generic catch.
                DataSet objDataSetRes = WcfFactoryController.Invoke<NORDABEX.UMS.Interfaces.IReport, System.Data.DataSet>(r => r.InventoryListPrepopulate(NORDABEX.UMS.FWK.UI.AccessManager.CompanyID));

                cboSortOrder.DataSource = objDataSetRes.Tables["SortOrder"];
                // The column names are upper-cased, so they match only if the returned SortOrder
                // and ReportView tables use upper-case names.
                cboSortOrder.ValueMember = "const_val".ToUpper();
                cboSortOrder.DisplayMember = "const_name".ToUpper();

                cboReportType.DataSource = objDataSetRes.Tables["ReportView"];
                cboReportType.DisplayMember = "const_name".ToUpper();
                cboReportType.ValueMember = "const_val".ToUpper();

                lstModels.DataSource = objDataSetRes.Tables["tblInventoryModel"];
                // Models and dispositions are bound by column position, not name: column 0 is the
                // value and column 1 is displayed.
                lstModels.ValueMember = objDataSetRes.Tables["tblInventoryModel"].Columns[0].ColumnName;
                lstModels.DisplayMember = objDataSetRes.Tables["tblInventoryModel"].Columns[1].ColumnName;

                lstDispositions.DataSource = objDataSetRes.Tables["tblDisposition"];
                lstDispositions.ValueMember = objDataSetRes.Tables["tblDisposition"].Columns[0].ColumnName;
                lstDispositions.DisplayMember = objDataSetRes.Tables["tblDisposition"].Columns[1].ColumnName;

                lstUdcs.DataSource = objDataSetRes.Tables["tblUDCVal"];
                // UDC rows use column 2 as the value and column 4 as the text. GetUdcsToInclude
                // and SetParams read those same positions.
                lstUdcs.ValueMember = objDataSetRes.Tables["tblUDCVal"].Columns[2].ColumnName;
                lstUdcs.DisplayMember = objDataSetRes.Tables["tblUDCVal"].Columns[4].ColumnName; 
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException objFacadeException)
            {
                MessageBox.Show(this, objFacadeException.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Handle Generic Exception
            catch (Exception objException)
            {
                MessageBox.Show(this,
                    NORDABEX.UMS.Client.Common.CustomMessage.Get(objException, NORDABEX.UMS.Client.Utils.Enumerations.ErrorType.GENERAL)
                    , this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                result = false;
            }

            return result;

        }


        /// <summary>
        /// Fills the Crystal report parameters. Each Find returns null when the loaded report has
        /// no parameter of that name, and that parameter is then skipped. Otherwise its current
        /// values are cleared and exactly one discrete value is added.
        /// </summary>
        protected override void SetParams()
        {
            #region DATE RANGE

            CrystalDecisions.Shared.ParameterField parameterField = Report.ParameterFields.Find("prmFromDate", null);
            if (parameterField != null)
            {
                parameterField.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new CrystalDecisions.Shared.ParameterDiscreteValue();
                // Uses the wrapper's DatePickerValue, while GetDateRangeToInclude reads the inner
                // picker's Value.
                objDiscerete.Value = Convert.ToDateTime(ldpFrom.DatePickerValue);
                parameterField.CurrentValues.Add(objDiscerete);
            }

            parameterField = Report.ParameterFields.Find("prmToDate", null);
            if (parameterField != null)
            {
                parameterField.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new CrystalDecisions.Shared.ParameterDiscreteValue();
                objDiscerete.Value = Convert.ToDateTime(ldpTo.DatePickerValue);
                parameterField.CurrentValues.Add(objDiscerete);
            }
            #endregion

            #region YES|NO USED AS PARAMETER TO DISPLAY VALUES ON RPT

            // Fixed "No" and "Yes" strings that the report can print in place of boolean values.
            parameterField = null;
            parameterField = Report.ParameterFields.Find("prmNo", null);
            if (parameterField != null)
            {
                parameterField.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new CrystalDecisions.Shared.ParameterDiscreteValue();
                objDiscerete.Value = "No";
                parameterField.CurrentValues.Add(objDiscerete);
            }

            parameterField = null;
            parameterField = Report.ParameterFields.Find("prmYes", null);
            if (parameterField != null)
            {
                parameterField.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new CrystalDecisions.Shared.ParameterDiscreteValue();
                objDiscerete.Value = "Yes";
                parameterField.CurrentValues.Add(objDiscerete);
            }

            #endregion

            #region DATE FILTER TYPES

            // Exact, case-sensitive text matches. If the text matches none of the four strings,
            // prmDateFilterType keeps whatever value it already had.
            if (dateFilterType.ComboBoxText == "Date Installed")
            {
                parameterField = null;
                parameterField = Report.ParameterFields.Find("prmDateFilterType", null);
                if (parameterField != null)
                {
                    parameterField.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new CrystalDecisions.Shared.ParameterDiscreteValue();
                    objDiscerete.Value = "Date Installed";
                    parameterField.CurrentValues.Add(objDiscerete);
                }
            }
            else if (dateFilterType.ComboBoxText == "Date Received")
            {
                parameterField = null;
                parameterField = Report.ParameterFields.Find("prmDateFilterType", null);
                if (parameterField != null)
                {
                    parameterField.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new CrystalDecisions.Shared.ParameterDiscreteValue();
                    objDiscerete.Value = "Date Received";
                    parameterField.CurrentValues.Add(objDiscerete);
                }
            }
            else if (dateFilterType.ComboBoxText == "Date Tested")
            {
                parameterField = null;
                parameterField = Report.ParameterFields.Find("prmDateFilterType", null);
                if (parameterField != null)
                {
                    parameterField.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new CrystalDecisions.Shared.ParameterDiscreteValue();
                    objDiscerete.Value = "Date Tested";
                    parameterField.CurrentValues.Add(objDiscerete);
                }
            }

            else if (dateFilterType.ComboBoxText == "Date Status Changed")
            {
                parameterField = null;
                parameterField = Report.ParameterFields.Find("prmDateFilterType", null);
                if (parameterField != null)
                {
                    parameterField.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new CrystalDecisions.Shared.ParameterDiscreteValue();
                    objDiscerete.Value = "Date Status Changed";
                    parameterField.CurrentValues.Add(objDiscerete);
                }
            }

            #endregion 

            #region DISPOSITIONS

            // If the box is unchecked this parameter is not cleared, so any value set earlier
            // stays in place.
            if (chkFilterByDispositions.Checked)
            {
                parameterField = null;
                parameterField = Report.ParameterFields.Find("prmDisposition", null);
                if (parameterField != null)
                {
                    parameterField.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new CrystalDecisions.Shared.ParameterDiscreteValue();

                    // Takes column 1 of each checked row as a string and joins them; checking "A"
                    // and "B" gives "A, B". A cell that is not a string becomes null, which
                    // string.Join writes as empty.
                    IEnumerable<string> Dispositions = (from DataRowView row in lstDispositions.CheckedItems.Cast<DataRowView>().ToList()

                                               select row.Row[1] as string);

                    objDiscerete.Value = string.Join(", ", Dispositions);
                    parameterField.CurrentValues.Add(objDiscerete);
                }
            }

            #endregion 

            #region MODELs

            if (chkFilterByModels.Checked)
            {
                parameterField = null;
                parameterField = Report.ParameterFields.Find("prmInventoryModel", null);
                if (parameterField != null)
                {
                    parameterField.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new CrystalDecisions.Shared.ParameterDiscreteValue();
                    // Models use column 2 of each checked row for the display parameter, while
                    // GetModelsToInclude sends column 0 as the ID.
                    IEnumerable<string> Models = (from DataRowView row in lstModels.CheckedItems.Cast<DataRowView>().ToList()
                                                        select row.Row[2] as string);

                    objDiscerete.Value = string.Join(", ", Models);
                   
                    parameterField.CurrentValues.Add(objDiscerete);
                }
            }

            #endregion 

            #region UDC 

            if (chkFilterByUdcs.Checked)
            {
                parameterField = null;
                parameterField = Report.ParameterFields.Find("prmFilterUDC", null);
                if (parameterField != null)
                {
                    parameterField.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new CrystalDecisions.Shared.ParameterDiscreteValue();
                    // Column 4 is the UDC list's display column, so the parameter shows the same
                    // text the user checked.
                    IEnumerable<string> Udc = (from DataRowView row in lstUdcs.CheckedItems.Cast<DataRowView>().ToList()
                                                  select row.Row[4] as string);

                    objDiscerete.Value = string.Join(", ", Udc);
                    parameterField.CurrentValues.Add(objDiscerete);
                }
            }

            #endregion 
        }

        /// <summary>
        /// Empty override; all loading happens in PreLoadData.
        /// </summary>
        public override void FormLoad()
        {

        }

        #region COMMON EVENTS

        /// <summary>
        /// Calls Generic Base function to Export
        /// </summary>
        protected override void Export()
        {
            base.Export();
        }

        /// <summary>
        /// Calls Generic Base function to Print
        /// </summary>
        protected override void Print()
        {
            base.Print();
        }

        /// <summary>
        /// Calls Generic Base function to Display Preview
        /// </summary>
        protected override void PreviewReport()
        {
            base.PreviewReport();
        }

        #endregion

        /// <summary>
        /// Function that Executes the procedure that Calls the dataset
        /// </summary>
        /// <returns>True</returns>
        protected override bool PrepareReport()
        {
            #region PREPARE REPORT
            // Get Report Document Name from DB, and load Report File

            base.PrepareReportDocumentName(r => r.GetReportDocumentName(Int32.Parse(this.ReportID),
                                                                        NORDABEX.UMS.Client.Common.NORDABEXInit.CompanyID,
                                                                        Int32.Parse(cboReportType.SelectedValue.ToString())));


            // Starts from the base form's limit tables and then appends one table per inventory
            // filter. DataSet.Tables.Add throws DuplicateNameException if a table name is already
            // present, so these names must differ from the base tables.
            DataSet objDataSet = GetLimitOptions(true);

            // The model, disposition and UDC tables are always added. When their checkbox is
            // unchecked they have no rows, so they add no row elements to the XML.
            objDataSet.Tables.Add(GetModelsToInclude());

            objDataSet.Tables.Add(GetDispositionsToInclude());

            // Throws when the date filter text has no matching branch, and the exception leaves
            // PrepareReport before any report data is requested.
            objDataSet.Tables.Add(GetDateRangeToInclude());

            objDataSet.Tables.Add(GetUdcsToInclude());

            objDataSet.Tables.Add(GetOrderBy());

            // The same DataSet is attached to the report and also serialized below, so the service
            // receives exactly the tables added here.
            SetDataSource(objDataSet);

            //Get Report Data
            string xmlString = objDataSet.GetXml();

            // Sends the report ID, company, the filter XML and the current query ID. The report
            // document name was resolved first, from the report type's selected value parsed as an
            // int.
            base.PrepareReportData(r => r.GetReportDataForInventoryList(Int32.Parse(this.ReportID),
                                                                        NORDABEX.UMS.Client.Common.NORDABEXInit.CompanyID,
                                                                        xmlString,
                                                                        NORDABEX.UMS.Client.Common.Utilities.ReportQueryID)
                                   );

            #endregion

            // Always true once the steps above complete. Failures surface as exceptions, not as
            // false.
            return true;
        }

        /// <summary>
        /// One int column of UDC value IDs taken from column 2 of each checked row, or no rows when
        /// the UDC filter is off.
        /// </summary>
        private DataTable GetUdcsToInclude()
        {
            DataTable Udcs = new DataTable("tblInventoryItemUDC");
            Udcs.Columns.Add("UDCValID", typeof(int));

            if (chkFilterByUdcs.Checked)
            {
                foreach (var item in lstUdcs.CheckedItems)
                {
                    // Rows.Add converts the cell to int and throws if it cannot.
                    Udcs.Rows.Add(((item as DataRowView).Row[2]));
                }

            }
            return Udcs;
        }

        /// <summary>
        /// One row holding the sort order's selected value, which the service receives, and its
        /// display text.
        /// </summary>
        private DataTable GetOrderBy()
        {
            var table = new DataTable("SortBy")
            {
                Columns = {
                                      { "OrderBy", typeof(string) },
                                      { "OrderByDisplay", typeof(string) }
                                  }
            };

            DataRow row1 = table.NewRow();
            row1["OrderBy"] = cboSortOrder.SelectedValue;
            row1["OrderByDisplay"] = cboSortOrder.Text;
            table.Rows.Add(row1);
            return table;

        }

        /// <summary>
        /// Builds a one-row table whose name and column names depend on the date type. For example,
        /// "Date Installed" with 1/1/2020 to 3/31/2020 gives tblInstallation with DateInstalledFrom
        /// 1/1/2020 and DateInstalledThrough 3/31/2020.
        /// </summary>
        private DataTable GetDateRangeToInclude()
        {
            // Reads the inner DateTimePicker.Value, which includes a time of day, not the
            // wrapper's DatePickerValue.
            DateTime dtmDateFrom = ldpFrom.NordabexDatePicker.Value; //NordabexDatePicker > DateTimePicker.Value
            DateTime dtmDateThrough = ldpTo.NordabexDatePicker.Value;

            // Only three filter texts have a branch here; any other text reaches the exception at
            // the end.
            if (dateFilterType.ComboBoxText == "Date Installed")
            {
                DataTable dt1 = new DataTable("tblInstallation")
                {
                    Columns = {
                                      { "DateInstalledFrom", typeof(DateTime) },
                                      { "DateInstalledThrough", typeof(DateTime) },
                                  }
                };

                DataRow row1 = dt1.NewRow();
                row1["DateInstalledFrom"] = dtmDateFrom;
                row1["DateInstalledThrough"] = dtmDateThrough;
                dt1.Rows.Add(row1);
                return dt1;
            }
            else if (dateFilterType.ComboBoxText == "Date Status Changed")
            {
                DataTable dt1 = new DataTable("tblInventoryItemStatus")
                {
                    Columns = {
                                      { "StatusDateFrom", typeof(DateTime) },
                                      { "StatusDateThrough", typeof(DateTime) },
                                  }
                };

                DataRow row1 = dt1.NewRow();
                row1["StatusDateFrom"] = dtmDateFrom;
                row1["StatusDateThrough"] = dtmDateThrough;
                dt1.Rows.Add(row1);
                return dt1;
            }

            else if (dateFilterType.ComboBoxText == "Date Received")
            {
                DataTable dt1 = new DataTable("tblInventoryItem")
                {
                    Columns = {
                                      { "DateReceivedFrom", typeof(DateTime) },
                                      { "DateReceivedThrough", typeof(DateTime) },
                                  }
                };

                DataRow row1 = dt1.NewRow();
                row1["DateReceivedFrom"] = dtmDateFrom;
                row1["DateReceivedThrough"] = dtmDateThrough;
                dt1.Rows.Add(row1);
                return dt1;
            }

            // Not caught in this class; PrepareReport passes it on to its caller.
            throw new Exception("No date filter selected");
        }

        /// <summary>
        /// IDs come from column 0, the lstModels value column, for each checked row.
        /// </summary>
        private DataTable GetModelsToInclude()
        {
            DataTable Models = new DataTable("tblInventoryModel");
            Models.Columns.Add("InventoryModelID", typeof(int));

            if (chkFilterByModels.Checked)
            {
                foreach (var item in lstModels.CheckedItems)
                {
                    Models.Rows.Add(((item as System.Data.DataRowView).Row[0]));
                }

            }
            return Models;
        }

        /// <summary>
        /// Same pattern as models: column 0 of each checked disposition row, and an empty table
        /// when the filter is off.
        /// </summary>
        private DataTable GetDispositionsToInclude()
        {
            DataTable Dispositions = new DataTable("tblDisposition");
            Dispositions.Columns.Add("DispositionID", typeof(int));

            if (chkFilterByDispositions.Checked)
            {
                foreach (var item in lstDispositions.CheckedItems)
                {
                    Dispositions.Rows.Add(((item as System.Data.DataRowView).Row[0]));
                }

            }
            return Dispositions;
        }

        /// <summary>
        /// The lists start disabled in the designer, and each checkbox handler enables or disables
        /// its own list. Disabling a list keeps its checks, but they are ignored while the checkbox
        /// is unchecked.
        /// </summary>
        private void chkFilterByModels_CheckedChanged(object sender, EventArgs e)
        {
            var cb = sender as NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox;
            // The cast fails only if the handler is attached to a control of another type, and
            // then nothing changes.
            if (cb != null)
            {
                lstModels.Enabled = cb.Checked;
            }
        }

        private void chkFilterByDispositions_CheckedChanged(object sender, EventArgs e)
        {
            var cb = sender as NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox;
            if (cb != null)
            {
                lstDispositions.Enabled = cb.Checked;
            }
        }

        private void chkFilterByUdcs_CheckedChanged(object sender, EventArgs e)
        {
            var cb = sender as NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox;
            if (cb != null)
            {
                lstUdcs.Enabled = cb.Checked;
            }
        }
    }
}
