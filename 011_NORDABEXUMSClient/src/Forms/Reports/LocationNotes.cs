/*
 * Collects the filters for a location notes report (a date range, the checked note categories and
 * one sort order) on top of the base report form's limit options. PreLoadData fills the sort combo
 * and the category list from server datasets. FormLoad creates three empty DataTables, and
 * PrepareReport relies on them already existing. On each run, PrepareReport refills those tables
 * from the controls, attaches them to the limit-options DataSet, and sends that DataSet as XML
 * with the report data request. SetParams then copies the two dates into the report's date
 * parameters.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using CrystalDecisions.Shared;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.CheckedListBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.ComboBox;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.Interfaces;
namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    /// <summary>
    /// Report class for Location Notes list
    /// </summary>
    public class LocationNotes : NordabexReportBaseForm
    {
        #region Members
        private NordabexGroupBox grpDateRange;
        private NordabexLblDatePickerControl ldpDateRangeInitial;
        private NordabexLblDatePickerControl ldpDateRangeTo;
        private NordabexGroupBox grpCategory;
        /// <summary>
        /// Single-row table holding the chosen sort value and its display text; created in
        /// CreateTables and refilled by GetOrderBy.
        /// </summary>
        private DataTable dtbSortOrder;
        private NordabexCheckedListBox lstNoteType;
        private NordabexGroupBox grpSortOrder;
        private System.ComponentModel.IContainer components = null;
        private NordabexCombo lcgSortOrder;
        /// <summary>
        /// One row per checked note category; created in CreateTables and refilled by GetCategory.
        /// </summary>
        private DataTable dtbCategory;
        /// <summary>
        /// Single-row table holding the From and To dates; created in CreateTables and refilled by
        /// GetDates.
        /// </summary>
        private DataTable dtbNote;
        /// <summary>
        /// Holder reused by SetParams, where a new instance is created for each report parameter.
        /// </summary>
        private ParameterDiscreteValue objDiscerete;
        /// <summary>
        /// Set to true by CategoryItemCheck; the shown code never sets it back to false.
        /// </summary>
        private bool blnIsCategoryChecked;
        #endregion Members
        #region Constructors
        /// <summary>
        /// Class Constructors
        /// </summary>
        public LocationNotes()
        {
            InitializeComponent();
        }
        #endregion Constructors
        #region Methods
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">Disposing?</param>
        protected override void Dispose(bool disposing)
        {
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
            this.components = new System.ComponentModel.Container();
            this.grpDateRange = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ldpDateRangeTo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.ldpDateRangeInitial = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.grpCategory = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lstNoteType = new NORDABEX.UMS.FWK.UI.CheckedListBox.NordabexCheckedListBox(this.components);
            this.grpSortOrder = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lcgSortOrder = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpLimitDetails.SuspendLayout();
            this.grpSearchLocationCustomer.SuspendLayout();
            this.grpCodeFilters.SuspendLayout();
            this.grpSearchRoutes.SuspendLayout();
            this.grpSearchCycles.SuspendLayout();
            this.grpSearchCommunities.SuspendLayout();
            this.grpSearchBillGroup.SuspendLayout();
            this.eprValidate.BeginInit();
            this.grpDateRange.SuspendLayout();
            this.grpCategory.SuspendLayout();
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
            // grpDateRange
            // 
            this.grpDateRange.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpDateRange.Controls.Add(this.ldpDateRangeTo);
            this.grpDateRange.Controls.Add(this.ldpDateRangeInitial);
            this.grpDateRange.Location = new System.Drawing.Point(368, 10);
            this.grpDateRange.Name = "grpDateRange";
            this.grpDateRange.Size = new System.Drawing.Size(298, 66);
            this.grpDateRange.TabIndex = 200;
            this.grpDateRange.TabStop = false;
            this.grpDateRange.Tag = "grpDateRange";
            this.grpDateRange.Text = "Date";
            // 
            // ldpDateRangeTo
            // 
            this.ldpDateRangeTo.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpDateRangeTo.DatePickerValue = System.DateTime.Today.AddHours(23).AddMinutes(59).AddSeconds(59);
            this.ldpDateRangeTo.LabelText = "To:";
            this.ldpDateRangeTo.Location = new System.Drawing.Point(110, 20);
            this.ldpDateRangeTo.Name = "ldpDateRangeTo";
            this.ldpDateRangeTo.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterThanOrEqual;
            this.ldpDateRangeTo.Size = new System.Drawing.Size(90, 36);
            this.ldpDateRangeTo.TabIndex = 220;
            this.ldpDateRangeTo.Tag = "ldpDateRangeTo";
            // 
            // ldpDateRangeInitial
            // 
            this.ldpDateRangeInitial.CompareWith = this.ldpDateRangeTo;
            this.ldpDateRangeInitial.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpDateRangeInitial.DatePickerValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpDateRangeInitial.LabelText = "From:";
            this.ldpDateRangeInitial.Location = new System.Drawing.Point(10, 20);
            this.ldpDateRangeInitial.Name = "ldpDateRangeInitial";
            this.ldpDateRangeInitial.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThanOrEqual;
            this.ldpDateRangeInitial.Size = new System.Drawing.Size(90, 36);
            this.ldpDateRangeInitial.TabIndex = 210;
            this.ldpDateRangeInitial.Tag = "ldpDateRangeInitial";
            // 
            // grpCategory
            // 
            this.grpCategory.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpCategory.Controls.Add(this.lstNoteType);
            this.grpCategory.Location = new System.Drawing.Point(368, 86);
            this.grpCategory.Name = "grpCategory";
            this.grpCategory.Size = new System.Drawing.Size(298, 149);
            this.grpCategory.TabIndex = 230;
            this.grpCategory.TabStop = false;
            this.grpCategory.Tag = "grpCategory";
            this.grpCategory.Text = "Category";
            // 
            // lstNoteType
            // 
            this.lstNoteType.CheckMember = null;
            this.lstNoteType.CheckOnClick = true;
            this.lstNoteType.Location = new System.Drawing.Point(10, 20);
            this.lstNoteType.Name = "lstNoteType";
            this.lstNoteType.Size = new System.Drawing.Size(278, 109);
            this.lstNoteType.TabIndex = 240;
            this.lstNoteType.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.CategoryItemCheck);
            this.lstNoteType.MouseLeave += new System.EventHandler(this.CategoryMouseLeave);
            // 
            // grpSortOrder
            // 
            this.grpSortOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpSortOrder.Controls.Add(this.lcgSortOrder);
            this.grpSortOrder.Location = new System.Drawing.Point(368, 241);
            this.grpSortOrder.Name = "grpSortOrder";
            this.grpSortOrder.Size = new System.Drawing.Size(298, 51);
            this.grpSortOrder.TabIndex = 250;
            this.grpSortOrder.TabStop = false;
            this.grpSortOrder.Tag = "grpSortOrder";
            this.grpSortOrder.Text = "Sort order";
            // 
            // lcgSortOrder
            // 
            this.lcgSortOrder.AddBlankRow = false;
            this.lcgSortOrder.DescriptionMember = "";
            this.lcgSortOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgSortOrder.IsMandatory = false;
            this.lcgSortOrder.IsValid = true;
            this.lcgSortOrder.Location = new System.Drawing.Point(10, 20);
            this.lcgSortOrder.MessageKey = null;
            this.lcgSortOrder.Name = "lcgSortOrder";
            this.lcgSortOrder.ShowDescription = false;
            this.lcgSortOrder.Size = new System.Drawing.Size(278, 21);
            this.lcgSortOrder.TabIndex = 252;
            this.lcgSortOrder.ViewEnabled = false;
            // 
            // LocationNotes
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(676, 458);
            this.Controls.Add(this.grpSortOrder);
            this.Controls.Add(this.grpCategory);
            this.Controls.Add(this.grpDateRange);
            this.Name = "LocationNotes";
            this.Tag = "LocationNotes";
            this.Text = "Location Notes List";
            this.Controls.SetChildIndex(this.btnClear, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.rbgReportBar, 0);
            this.Controls.SetChildIndex(this.grpDateRange, 0);
            this.Controls.SetChildIndex(this.grpCategory, 0);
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
            this.eprValidate.EndInit();
            this.grpDateRange.ResumeLayout(false);
            this.grpCategory.ResumeLayout(false);
            this.grpSortOrder.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Loads the limit options, the sort orders and the note categories from the server. It
        /// returns false when an exception occurs.
        /// </summary>
        public override bool PreLoadData()
        {
            bool loadResult = true;
            try
            {
                //Get the limit options
                var ds = RemoteObjects.Invoke<ICommonUtils, DataSet>(
                   objCommonUtils => objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID));
                // Hands the limit options to the base form so it can fill its shared limit
                // controls.
                PreloadBaseLimitData(ds);

                //Dataset for Order By
                var dsReport = RemoteObjects.Invoke<IReport, DataSet>(
                   objReport => objReport.LocationNotesPrepopulate());
                //ComboBox for sort order
                lcgSortOrder.DataSource = dsReport.Tables["SortOrder"];
                // The uppercased member names become "CONST_NAME" and "CONST_VAL", the column
                // names bound for the combo.
                lcgSortOrder.DisplayMember = "const_name".ToUpper();
                lcgSortOrder.ValueMember = "const_val".ToUpper();
                //List box for category
                lstNoteType.DataSource = dsReport.Tables["NoteType"];
                lstNoteType.DisplayMember = "NoteType";
                // Each checked item is a row of the "NoteType" table, so GetCategory can read
                // NoteTypeID and NoteType from it.
                lstNoteType.ValueMember = "NoteTypeID";
            }
            catch (FacadeException appFacadeEx)
            {
                MessageBox.Show(this, appFacadeEx.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
                // Server errors are shown to the user and turned into a false result instead of
                // being rethrown.
                loadResult = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Generic), Text, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
                loadResult = false;
            }

            return loadResult;
        }
        #endregion Windows Form Designer generated code
        /// <summary>
        /// The table names "tblNote", "SortBy" and "tblNoteType" become element names when
        /// PrepareReport serializes the DataSet with GetXml.
        /// </summary>
        private void CreateTables()
        {
            dtbNote = new DataTable("tblNote");
            dtbNote.Columns.Add("DateCreatedFrom", typeof(DateTime));
            dtbNote.Columns.Add("DateCreatedThrough", typeof(DateTime));

            dtbSortOrder = new DataTable("SortBy");
            dtbSortOrder.Columns.Add("OrderBy", typeof(string));
            dtbSortOrder.Columns.Add("OrderByDisplay", typeof(string));

            dtbCategory = new DataTable("tblNoteType");
            dtbCategory.Columns.Add("NoteTypeID", typeof(int));
            dtbCategory.Columns.Add("NoteType", typeof(string));

        }
        /// <summary>
        /// Always leaves exactly one row. The designer defaults To to today at 23:59:59, so notes
        /// from the whole last day fall inside the range.
        /// </summary>
        private void GetDates()
        {
            dtbNote.Clear();
            DataRow dr = dtbNote.NewRow();
            dr["DateCreatedFrom"] = ldpDateRangeInitial.DatePickerValue;
            dr["DateCreatedThrough"] = ldpDateRangeTo.DatePickerValue;
            dtbNote.Rows.Add(dr);
        }

        /// <summary>
        /// Copies the id and name of each checked category into one row each; with nothing checked
        /// the table stays empty. CheckedIndices and CheckedItems hold the same number of entries,
        /// so the loop bound matches the items indexed.
        /// </summary>
        private void GetCategory()
        {
            dtbCategory.Clear();
            for (int i = 0; i < lstNoteType.CheckedIndices.Count; i++)
            {
                DataRowView oInfo = (System.Data.DataRowView)lstNoteType.CheckedItems[i];
                DataRow dr = dtbCategory.NewRow();
                dr["NoteTypeID"] = oInfo["NoteTypeID"];
                dr["NoteType"] = oInfo["NoteType"];
                dtbCategory.Rows.Add(dr);
            }

            // Marks the new rows as Unchanged.
            dtbCategory.AcceptChanges();
        }

        /// <summary>
        /// SelectedValue is the CONST_VAL of the chosen entry and Text is its displayed CONST_NAME.
        /// </summary>
        private void GetOrderBy()
        {
            dtbSortOrder.Clear();
            DataRow dr = dtbSortOrder.NewRow();
            dr["OrderBy"] = lcgSortOrder.SelectedValue;
            dr["OrderByDisplay"] = lcgSortOrder.Text;
            dtbSortOrder.Rows.Add(dr);
        }
        #endregion Methods
        #region AbstractMethodImplementation
        public override void FormLoad()
        {
            // Load init
            CreateTables();
            // Replaces the designer's 1900-01-01 default, so by default the From date is today at
            // midnight.
            ldpDateRangeInitial.DatePickerValue = DateTime.Today;
        }
        /// <summary>
        /// Runs in a fixed order: document name, then the filter tables, then the combined DataSet,
        /// then the data request. It returns true unless an exception escapes, because no step here
        /// reports failure.
        /// </summary>
        protected override bool PrepareReport()
        {
            // The third argument passed to GetReportDocumentName is a fixed 0.
            PrepareReportDocumentName(r => r.GetReportDocumentName(int.Parse(ReportID), NORDABEXInit.CompanyID, 0));
            //assign the table data to the tables
            GetOrderBy();
            GetCategory();
            GetDates();

            //Params used by limit controls
            DataSet dtsBaseSource = GetLimitOptions(true);
            // The three filter tables join the limit options, so a single DataSet carries every
            // filter.
            dtsBaseSource.Tables.Add(dtbSortOrder);
            dtsBaseSource.Tables.Add(dtbCategory);
            dtsBaseSource.Tables.Add(dtbNote);

            SetDataSource(dtsBaseSource);
            // GetXml serializes every table in the DataSet, including the three filter tables,
            // into the query sent with ReportID and the company.
            PrepareReportData(r => r.GetReportData(int.Parse(ReportID), NORDABEXInit.CompanyID, dtsBaseSource.GetXml(), Utilities.ReportQueryID));

            return true;
        }
        /// <summary>
        /// Parameters are looked up by name in the report; a report without one of them simply
        /// skips that value.
        /// </summary>
        protected override void SetParams()
        {
            //NOTE: ParameterField name comes from crystal report

            ParameterField fldParam = Report.ParameterFields.Find("prmFromDate", null);
            if (fldParam != null)
            {
                // Clearing first keeps a value from an earlier run from staying next to the new
                // one.
                fldParam.CurrentValues.Clear();
                objDiscerete = null;
                // A fresh value object keeps the From value already added separate from the To
                // value set next.
                objDiscerete = new ParameterDiscreteValue();

                objDiscerete.Value = ldpDateRangeInitial.DatePickerValue;
                fldParam.CurrentValues.Add(objDiscerete);
            }
            fldParam = null;
            fldParam = Report.ParameterFields.Find("prmToDate", null);
            if (fldParam != null)
            {
                fldParam.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();

                objDiscerete.Value = ldpDateRangeTo.DatePickerValue;
                fldParam.CurrentValues.Add(objDiscerete);
            }
        }
        #endregion AbstractMethodImplementation
        #region Events
        private void CategoryMouseLeave(object sender, EventArgs e)
        {
            try
            {
                if (lstNoteType.CheckedIndices.Count > 0 && blnIsCategoryChecked)
                {
                }
            }
            catch (Exception appEx)
            {
                MessageBox.Show(this, CustomMessage.Get(appEx, ErrorType.Generic), Text, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
            }
        }
        /// <summary>
        /// ItemCheck fires before the check state changes, so any check or uncheck sets the flag.
        /// </summary>
        private void CategoryItemCheck(object sender, ItemCheckEventArgs e)
        {
            try
            {
                blnIsCategoryChecked = true;
            }
            catch (Exception appEx)
            {
                MessageBox.Show(this, CustomMessage.Get(appEx, ErrorType.Generic), Text, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
            }
        }
        #endregion Events
    }
}
