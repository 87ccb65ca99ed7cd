/*
 * Collects the limits for a meter inventory list report and hands them to the base report form,
 * which builds and shows a Crystal report. PreLoadData fills the base limit options, the report
 * type combo and the meter model checklist from remote services, and FormLoad then builds two
 * local tables and selects "All models". When the base form calls PrepareReport, the report type
 * picks the report document, and the checked model IDs and the date range go into these tables.
 * The tables are then joined to the base limit DataSet, whose XML is sent to
 * GetMeterInventoryList. SetParams copies the same dates and the chosen model mode into the
 * report's parameter fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq.Expressions;
using System.Windows.Forms;
using CrystalDecisions.Shared;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.ComboBox;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.Interfaces;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    /// <summary>
    /// Class used to select limit options that will generate a report.
    /// </summary>
    public class MeterInventoryList : NordabexReportBaseForm
    {
        #region Class level declarations

        private NordabexGroupBox GroupBox1;
        private System.ComponentModel.IContainer components;
        private CheckedListBox chkMeterModel;
        /// <summary>
        /// One ParameterDiscreteValue is rebuilt for each parameter that SetParams fills.
        /// </summary>
        private ParameterDiscreteValue objDiscerete;
        private NordabexLblDatePickerControl dtpToDate;
        private NordabexLblDatePickerControl dtpFromDate;
        /// <summary>
        /// Holds exactly one row with the from and through dates, rewritten by GetDates on each
        /// PrepareReport.
        /// </summary>
        private System.Data.DataTable dtbInventoryItem;
        /// <summary>
        /// Holds one row per checked meter model ID. It is empty when no model is checked.
        /// </summary>
        private System.Data.DataTable dtbInventoryModel;

        /// <summary>
        /// Comma-separated display names of the checked models, rebuilt by GetMeterModel.
        /// </summary>
        private string strSelectedMeterModelList = "";
        private NordabexGroupBox grpReportType;
        private NordabexGroupBox grpInventoryModels;
        private NordabexCombo lcgReportType;
        private NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton rbtSpecificModels;
        private NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton rbtMeterModels;

        #endregion

        public MeterInventoryList()
        {
            InitializeComponent();
        }

        #region Initialize
        /// <summary>
        /// Returns false after showing an error box, so a failed load is reported to the caller
        /// rather than thrown. A FacadeException shows its own message, while any other exception
        /// is worded through CustomMessage.
        /// </summary>
        public override bool PreLoadData()
        {
            var success = true;
            try
            {
                // Retrieves limit option fields to be displayed on the form.
                DataSet limitOptions = RemoteObjects.Invoke<ICommonUtils, DataSet>(objCommonUtils => objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID));
                PreloadBaseLimitData(limitOptions);

                var dts = RemoteObjects.Invoke<IReport, DataSet>(objReport => objReport.MeterInventoryListPrepopulate(NORDABEXInit.CompanyID));

                lcgReportType.DataSource = (DataTable)dts.Tables["ReportView"];
                // The member names are upper-cased, so "const_name" becomes "CONST_NAME" to match
                // the column casing of the ReportView table.
                lcgReportType.DisplayMember = "const_name".ToUpper();
                lcgReportType.ValueMember = "const_val".ToUpper();

                // GetMeterModel later reads this table's columns by position: column 0 is stored
                // as the model ID and column 1 is used as the display name.
                chkMeterModel.DataSource = (DataTable)dts.Tables["MeterModelList"];
                chkMeterModel.DisplayMember = "ModelNo";
                chkMeterModel.ValueMember = "InventoryModelID";
            }
            catch (FacadeException execMain)
            {
                MessageBox.Show(this, execMain.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                success = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, Enumerations.ErrorType.All), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                success = false;
            }
            return success;
        }

        public override void FormLoad()
        {
            // Must run before any PrepareReport, because GetDates and GetMeterModel write into
            // these tables.
            CreateTables();
            // Checking "All models" raises CheckedChanged, which disables the model checklist at
            // start.
            rbtMeterModels.Checked = true;
        }

        #endregion

        #region tablecreation

        /// <summary>
        /// Method that creates needed to tables that holds base data.
        /// </summary>
        private void CreateTables()
        {
            dtbInventoryItem = new System.Data.DataTable("tblInventoryItem");
            dtbInventoryItem.Columns.Add("DateReceivedFrom", typeof(System.DateTime));
            dtbInventoryItem.Columns.Add("DateReceivedThrough", typeof(System.DateTime));

            dtbInventoryModel = new System.Data.DataTable("tblInventoryModel");
            dtbInventoryModel.Columns.Add("InventoryModelID", typeof(int));
        }

        #endregion


        #region ReportMethods

        /// <summary>
        /// Override export method to enable disable controls.
        /// </summary>
        /// 
        protected override void Export()
        {
            // Re-applies the checklist's enabled state from the radio buttons once the base export
            // finishes.
            base.Export();
            EnableDisableControls();
        }

        /// <summary>
        /// Override print method to enable disable controls.
        /// </summary>
        protected override void Print()
        {
            base.Print();
            EnableDisableControls();
        }

        /// <summary>
        /// Method called when preview, print or export button is clicked.  This method manages the majority 
        /// of what is necessary to actually construct the report and prepare it for the appropriate action.
        /// </summary>
        /// <returns>a boolean value of true indicating successful processing.</returns>
        /// 
        protected override bool PrepareReport()
        {
            // The report type's selected value is parsed as an int, so the combo must have a
            // selection with a numeric value.
            PrepareReportDocumentName(r => r.GetReportDocumentName(int.Parse(ReportID), NORDABEXInit.CompanyID, int.Parse(lcgReportType.SelectedValue.ToString())));

            System.Data.DataSet dtsBaseSource = GetLimitOptions(true);
            // Model IDs are sent only in "Specific models" mode. In "All models" mode the DataSet
            // carries no tblInventoryModel table.
            if (rbtSpecificModels.Checked)
            {
                GetMeterModel();
                dtsBaseSource.Tables.Add(dtbInventoryModel);
            }

            // The date table is added in both modes, so the report query always gets a date range.
            GetDates();
            dtsBaseSource.Tables.Add(dtbInventoryItem);
            SetDataSource(dtsBaseSource);
            // The whole limit DataSet goes as XML, together with both radio states, so the server
            // can tell which model mode applies.
            PrepareReportData(r => r.GetMeterInventoryList(int.Parse(ReportID), NORDABEXInit.CompanyID, dtsBaseSource.GetXml(), rbtMeterModels.Checked, rbtSpecificModels.Checked, Utilities.ReportQueryID));

            return true;
        }

        /// <summary>
        /// The checklist is enabled only in "Specific models" mode.
        /// </summary>
        private void EnableDisableControls()
        {
            if (rbtMeterModels.Checked)
            {
                chkMeterModel.Enabled = false;
            }
            else
            {
                chkMeterModel.Enabled = true;
            }
        }

        /// <summary>
        /// Method that captures the values of the date range controls and adds a row to the dtbInventoryItem table.
        /// </summary>
        private void GetDates()
        {
            // Clearing first keeps the table at a single row across repeated previews.
            dtbInventoryItem.Rows.Clear();
            DataRow row = dtbInventoryItem.NewRow();

            row["DateReceivedFrom"] = dtpFromDate.DatePickerValue;
            row["DateReceivedThrough"] = dtpToDate.DatePickerValue;
            dtbInventoryItem.Rows.Add(row);
        }

        private void GetMeterModel()
        {
            // CheckedIndices are used as row positions in the bound table, which relies on the
            // list showing rows in table order.
            DataTable dtb = (DataTable)chkMeterModel.DataSource;
            dtbInventoryModel.Clear();
            // With "Specific models" chosen but nothing checked, the table stays empty after Clear
            // and is still added to the DataSet.
            if (rbtSpecificModels.Checked && chkMeterModel.CheckedItems.Count > 0)
            {
                DataRow recordItem = null;
                strSelectedMeterModelList = string.Empty;
                for (var i = 0; i < chkMeterModel.CheckedItems.Count; i++)
                {
                    recordItem = dtb.Rows[chkMeterModel.CheckedIndices[i]];
                    var inventoryModelID = dtbInventoryModel.NewRow();
                    inventoryModelID["InventoryModelID"] = recordItem[0];
                    // Example: checked rows with names "A" and "C" give "A", then "A, C"; only the
                    // first name has no leading comma.
                    strSelectedMeterModelList += (strSelectedMeterModelList == "" ? recordItem[1] : ", " + recordItem[1]);
                    dtbInventoryModel.Rows.Add(inventoryModelID);
                }
            }
        }
        #endregion

        #region informationmethods

        /// <summary>
        /// Method that sets all parameters that are linked to the Cyrstal Report, which will 
        /// dislpay on the report.
        /// </summary>
        protected override void SetParams()
        {
            // Find returns null when the report has no parameter of that name, so each parameter
            // is set only if the report defines it.
            ParameterField pfReportParams = Report.ParameterFields.Find("prmFromDate", null);
            if (pfReportParams != null)
            {
                // Clearing first replaces any value left from an earlier preview instead of adding
                // a second one.
                pfReportParams.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                objDiscerete.Value = dtpFromDate.DatePickerValue;
                pfReportParams.CurrentValues.Add(objDiscerete);
            }

            pfReportParams = null;
            pfReportParams = Report.ParameterFields.Find("prmToDate", null);
            if (pfReportParams != null)
            {
                pfReportParams.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new CrystalDecisions.Shared.ParameterDiscreteValue();
                objDiscerete.Value = dtpToDate.DatePickerValue;
                pfReportParams.CurrentValues.Add(objDiscerete);
            }

            // Only the flag for the selected mode is set to "1". The other mode's parameter is not
            // touched here.
            if (rbtMeterModels.Checked)
            {
                pfReportParams = null;
                pfReportParams = Report.ParameterFields.Find("prmMeterModels", null);
                if (pfReportParams != null)
                {
                    pfReportParams.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = "1";
                    pfReportParams.CurrentValues.Add(objDiscerete);
                }
            }
            if (rbtSpecificModels.Checked)
            {
                pfReportParams = null;
                pfReportParams = Report.ParameterFields.Find("prmSpecificModels", null);
                if (pfReportParams != null)
                {
                    pfReportParams.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = "1";
                    pfReportParams.CurrentValues.Add(objDiscerete);
                }
            }
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.GroupBox1 = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.dtpToDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.dtpFromDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.grpReportType = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lcgReportType = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpInventoryModels = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.chkMeterModel = new System.Windows.Forms.CheckedListBox();
            this.rbtSpecificModels = new NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton(this.components);
            this.rbtMeterModels = new NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton(this.components);
            this.grpLimitDetails.SuspendLayout();
            this.grpSearchLocationCustomer.SuspendLayout();
            this.grpCodeFilters.SuspendLayout();
            this.grpSearchRoutes.SuspendLayout();
            this.grpSearchCycles.SuspendLayout();
            this.grpSearchCommunities.SuspendLayout();
            this.grpSearchBillGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.GroupBox1.SuspendLayout();
            this.grpReportType.SuspendLayout();
            this.grpInventoryModels.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbgReportBar
            // 
            this.rbgReportBar.CloseBtnVisible = true;
            this.rbgReportBar.ExportBtnVisible = true;
            this.rbgReportBar.PreviewBtnVisible = true;
            this.rbgReportBar.PrintBtnVisible = true;
            // 
            // GroupBox1
            // 
            this.GroupBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.GroupBox1.Controls.Add(this.dtpToDate);
            this.GroupBox1.Controls.Add(this.dtpFromDate);
            this.GroupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.GroupBox1.Location = new System.Drawing.Point(366, 11);
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.Size = new System.Drawing.Size(312, 70);
            this.GroupBox1.TabIndex = 200;
            this.GroupBox1.TabStop = false;
            this.GroupBox1.Text = "Date Range";
            // 
            // dtpToDate
            // 
            this.dtpToDate.CompareWith = null;
            this.dtpToDate.DatePickerCausesValidation = true;
            this.dtpToDate.DatePickerEnabled = true;
            this.dtpToDate.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpToDate.DatePickerWidth = 90;
            this.dtpToDate.IsMandatory = false;
            this.dtpToDate.IsRequired = false;
            this.dtpToDate.LabelText = "To:";
            this.dtpToDate.LabelWidth = 23;
            this.dtpToDate.Location = new System.Drawing.Point(120, 20);
            this.dtpToDate.Name = "dtpToDate";
            this.dtpToDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterThanEqual;
            this.dtpToDate.ShowUpDown = false;
            this.dtpToDate.Size = new System.Drawing.Size(90, 36);
            this.dtpToDate.TabIndex = 221;
            this.dtpToDate.Tag = "ldpDateRangeTo";
            this.dtpToDate.ValueToCompare = null;
            // 
            // dtpFromDate
            // 
            this.dtpFromDate.CompareWith = null;
            this.dtpFromDate.DatePickerCausesValidation = true;
            this.dtpFromDate.DatePickerEnabled = true;
            this.dtpFromDate.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpFromDate.DatePickerWidth = 90;
            this.dtpFromDate.IsMandatory = false;
            this.dtpFromDate.IsRequired = false;
            this.dtpFromDate.LabelText = "From:";
            this.dtpFromDate.LabelWidth = 33;
            this.dtpFromDate.Location = new System.Drawing.Point(9, 20);
            this.dtpFromDate.Name = "dtpFromDate";
            this.dtpFromDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThanEqual;
            this.dtpFromDate.ShowUpDown = false;
            this.dtpFromDate.Size = new System.Drawing.Size(90, 36);
            this.dtpFromDate.TabIndex = 211;
            this.dtpFromDate.Tag = "ldpDateRangeInitial";
            this.dtpFromDate.ValueToCompare = null;
            // 
            // grpReportType
            // 
            this.grpReportType.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpReportType.Controls.Add(this.lcgReportType);
            this.grpReportType.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpReportType.Location = new System.Drawing.Point(366, 275);
            this.grpReportType.Name = "grpReportType";
            this.grpReportType.Size = new System.Drawing.Size(312, 54);
            this.grpReportType.TabIndex = 260;
            this.grpReportType.TabStop = false;
            this.grpReportType.Tag = "grpReportType";
            this.grpReportType.Text = "Report type";
            // 
            // lcgReportType
            // 
            this.lcgReportType.AddBlankRow = false;
            this.lcgReportType.DescriptionMember = "";
            this.lcgReportType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgReportType.IsMandatory = false;
            this.lcgReportType.IsValid = true;
            this.lcgReportType.Location = new System.Drawing.Point(10, 20);
            this.lcgReportType.MessageKey = null;
            this.lcgReportType.Name = "lcgReportType";
            this.lcgReportType.ShowDescription = false;
            this.lcgReportType.Size = new System.Drawing.Size(278, 21);
            this.lcgReportType.TabIndex = 240;
            this.lcgReportType.ViewEnabled = false;
            // 
            // grpInventoryModels
            // 
            this.grpInventoryModels.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpInventoryModels.Controls.Add(this.chkMeterModel);
            this.grpInventoryModels.Controls.Add(this.rbtSpecificModels);
            this.grpInventoryModels.Controls.Add(this.rbtMeterModels);
            this.grpInventoryModels.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpInventoryModels.Location = new System.Drawing.Point(366, 87);
            this.grpInventoryModels.Name = "grpInventoryModels";
            this.grpInventoryModels.Size = new System.Drawing.Size(312, 182);
            this.grpInventoryModels.TabIndex = 220;
            this.grpInventoryModels.TabStop = false;
            this.grpInventoryModels.Tag = "grpInventoryModels";
            this.grpInventoryModels.Text = "Inventory models";
            // 
            // chkMeterModel
            // 
            this.chkMeterModel.FormattingEnabled = true;
            this.chkMeterModel.Location = new System.Drawing.Point(9, 57);
            this.chkMeterModel.Name = "chkMeterModel";
            this.chkMeterModel.Size = new System.Drawing.Size(295, 109);
            this.chkMeterModel.TabIndex = 2;
            this.chkMeterModel.Tag = "";
            this.chkMeterModel.CheckOnClick = true;
            // 
            // rbtSpecificModels
            // 
            this.rbtSpecificModels.AutoSize = true;
            this.rbtSpecificModels.Location = new System.Drawing.Point(137, 26);
            this.rbtSpecificModels.Name = "rbtSpecificModels";
            this.rbtSpecificModels.Size = new System.Drawing.Size(100, 17);
            this.rbtSpecificModels.TabIndex = 1;
            this.rbtSpecificModels.TabStop = true;
            this.rbtSpecificModels.Tag = "rbtSpecificModels";
            this.rbtSpecificModels.Text = "Specific models";
            this.rbtSpecificModels.UseVisualStyleBackColor = true;
            this.rbtSpecificModels.ViewEnabled = false;
            // 
            // rbtMeterModels
            // 
            this.rbtMeterModels.AutoSize = true;
            this.rbtMeterModels.Location = new System.Drawing.Point(14, 27);
            this.rbtMeterModels.Name = "rbtMeterModels";
            this.rbtMeterModels.Size = new System.Drawing.Size(103, 17);
            this.rbtMeterModels.TabIndex = 0;
            this.rbtMeterModels.TabStop = true;
            this.rbtMeterModels.Tag = "rbtMeterModels";
            this.rbtMeterModels.Text = "All models";
            this.rbtMeterModels.UseVisualStyleBackColor = true;
            this.rbtMeterModels.ViewEnabled = false;
            this.rbtMeterModels.CheckedChanged += new System.EventHandler(this.rbtMeterModels_CheckedChanged);
            // 
            // MeterInventoryList
            // 
            this.ClientSize = new System.Drawing.Size(690, 458);
            this.Controls.Add(this.grpReportType);
            this.Controls.Add(this.GroupBox1);
            this.Controls.Add(this.grpInventoryModels);
            this.Name = "MeterInventoryList";
            this.Tag = "MeterInventoryList";
            this.Text = "Meter Inventory List";
            this.Controls.SetChildIndex(this.grpInventoryModels, 0);
            this.Controls.SetChildIndex(this.btnClear, 0);
            this.Controls.SetChildIndex(((NordabexBaseSetupForm)this).btnClose, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.rbgReportBar, 0);
            this.Controls.SetChildIndex(this.GroupBox1, 0);
            this.Controls.SetChildIndex(this.grpReportType, 0);
            this.grpLimitDetails.ResumeLayout(false);
            this.grpSearchLocationCustomer.ResumeLayout(false);
            this.grpCodeFilters.ResumeLayout(false);
            this.grpSearchRoutes.ResumeLayout(false);
            this.grpSearchCycles.ResumeLayout(false);
            this.grpSearchCommunities.ResumeLayout(false);
            this.grpSearchBillGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.GroupBox1.ResumeLayout(false);
            this.grpReportType.ResumeLayout(false);
            this.grpInventoryModels.ResumeLayout(false);
            this.grpInventoryModels.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Wired only to "All models". Because the two radio buttons share a group, choosing
        /// "Specific models" unchecks this one and still raises the handler.
        /// </summary>
        private void rbtMeterModels_CheckedChanged(object sender, System.EventArgs e)
        {
            EnableDisableControls();
        }
    }
}
