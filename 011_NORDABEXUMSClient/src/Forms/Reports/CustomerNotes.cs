/*
 * Builds a customer notes report from a date range, a note category and a sort order. PreLoadData
 * fills the limit options and both combos from remote calls. FormLoad builds the sort and category
 * tables and sets the start date. PrepareReport turns the current picks into one-row tables, adds
 * them to the base limit-options DataSet and sends its XML for the report data. SetParams then
 * passes the two dates and the grace-note flag to the report.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CrystalDecisions.Shared;
using System.Resources;
using System.Reflection;
using System.Linq.Expressions;
using NORDABEX.UMS.Interfaces;
using static NORDABEX.UMS.Client.Utils.Enumerations;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    public class CustomerNotes : NORDABEX.UMS.FWK.UI.NordabexReportBaseForm
    {
        #region Declaration
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpDateRange;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpDateRangeInitial;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpDateRangeTo;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpCategory;
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo lcgNoteType;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpSortOrder;
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo lcgSortOrder;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Built once in CreateTables and refilled with one row by GetOrderBy on each report run.
        /// </summary>
        private System.Data.DataTable dtbSortOrder;
        /// <summary>
        /// Holds the chosen category. PrepareReport leaves it out of the DataSet when the "all" row
        /// is chosen.
        /// </summary>
        private System.Data.DataTable dtbCategory;
        /// <summary>
        /// Rebuilt by GetDates on every run, because its column names depend on the grace-note
        /// checkbox.
        /// </summary>
        private System.Data.DataTable dtbNote;
        /// <summary>
        /// Scratch holder that SetParams replaces for each report parameter it fills.
        /// </summary>
        private CrystalDecisions.Shared.ParameterDiscreteValue objDiscerete;
        #endregion
        /// <summary>
        /// Static, so each new form replaces the manager for every open instance. PreLoadData reads
        /// the "all" label from it.
        /// </summary>
        private static ResourceManager labelResource;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkGraceNote;     
        #region Constructor
        public CustomerNotes()
		{
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            // Add any constructor code after InitializeComponent call
            labelResource = new ResourceManager("NORDABEX.UMS.FCL.Resource.ClientLabels", Assembly.Load("NORDABEX.UMS.Shared.FCL.Resource"));
        }
        #endregion

        #region Disposal
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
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
             this.grpDateRange = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
             this.ldpDateRangeTo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
             this.ldpDateRangeInitial = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
             this.grpCategory = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
             this.lcgNoteType = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
             this.grpSortOrder = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
             this.lcgSortOrder = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
             this.chkGraceNote = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox();
             this.grpDateRange.SuspendLayout();
             this.grpCategory.SuspendLayout();
             this.grpSortOrder.SuspendLayout();
             this.SuspendLayout();
             // 
             // rbgReportBar
             // 
             this.rbgReportBar.CloseBtnVisible = true;
             this.rbgReportBar.ExportBtnVisible = true;
             this.rbgReportBar.Name = "rbgReportBar";
             this.rbgReportBar.PreviewBtnVisible = true;
             this.rbgReportBar.PrintBtnVisible = true;
             // 
             // grpLimitDetails
             // 
             this.grpLimitDetails.Name = "grpLimitDetails";
             this.grpLimitDetails.Tag = "grpLimitDetails";
             // 
             // lcgLimitOptions
             // 
             this.lcgLimitOptions.Name = "lcgLimitOptions";
             this.lcgLimitOptions.Tag = "lcgLimitOptions";
             // 
             // grpSearchLocationCustomer
             // 
             this.grpSearchLocationCustomer.Name = "grpSearchLocationCustomer";
             // 
             // ltgLocation
             // 
             this.ltgLocation.Name = "ltgLocation";
             // 
             // ltgCustomer
             // 
             this.ltgCustomer.Name = "ltgCustomer";
             // 
             // btnSearchLocation
             // 
             this.btnSearchLocation.Name = "btnSearchLocation";
             // 
             // btnSearchCustomer
             // 
             this.btnSearchCustomer.Name = "btnSearchCustomer";
             // 
             // grpCodeFilters
             // 
             this.grpCodeFilters.Name = "grpCodeFilters";
             this.grpCodeFilters.Tag = "grpCodeFilters";
             // 
             // lstCodeFilters
             // 
             this.lstCodeFilters.Name = "lstCodeFilters";
             // 
             // grpSearchRoutes
             // 
             this.grpSearchRoutes.Name = "grpSearchRoutes";
             // 
             // lstSearchRoutes
             // 
             this.lstSearchRoutes.Name = "lstSearchRoutes";
             // 
             // grpSearchCycles
             // 
             this.grpSearchCycles.Name = "grpSearchCycles";
             // 
             // lstSearchCycles
             // 
             this.lstSearchCycles.Name = "lstSearchCycles";
             // 
             // btnSelectCycles
             // 
             this.btnSelectCycles.Name = "btnSelectCycles";
             // 
             // grpSearchBillGroup
             // 
             this.grpSearchBillGroup.Name = "grpSearchBillGroup";
             // 
             // btnSearchBillGroup
             // 
             this.btnSearchBillGroup.Name = "btnSearchBillGroup";
             // 
             // ltgBillGroup
             // 
             this.ltgBillGroup.Name = "ltgBillGroup";
             // 
             // grpCompany
             // 
             this.grpCompany.Name = "grpCompany";
             // 
             // btnSelectRoutes
             // 
             this.btnSelectRoutes.Name = "btnSelectRoutes";
             // 
             // pbrProcess
             // 
             this.pbrProcess.Name = "pbrProcess";
             // 
             // ocgOKCancel
             // 
             this.ocgOKCancel.Name = "ocgOKCancel";
             // 
             // btnClose
             // 
             this.btnClose.Name = "btnClose";
             // 
             // grpDateRange
             // 
             this.grpDateRange.Controls.Add(this.ldpDateRangeTo);
             this.grpDateRange.Controls.Add(this.ldpDateRangeInitial);
             this.grpDateRange.Controls.Add(this.chkGraceNote);
             this.grpDateRange.FlatStyle = System.Windows.Forms.FlatStyle.System;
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
             this.ldpDateRangeTo.CompareWith = null;
             this.ldpDateRangeTo.DatePickerCausesValidation = true;
             this.ldpDateRangeTo.DatePickerEnabled = true;
             this.ldpDateRangeTo.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
             this.ldpDateRangeTo.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
             this.ldpDateRangeTo.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
             this.ldpDateRangeTo.DatePickerValue = System.DateTime.Today.AddDays(1).AddMilliseconds(-1);
             this.ldpDateRangeTo.DatePickerWidth = 90;
             this.ldpDateRangeTo.IsMandatory = false;
             this.ldpDateRangeTo.IsRequired = false;
             this.ldpDateRangeTo.LabelText = "To:";
             this.ldpDateRangeTo.LabelWidth = 20;
             this.ldpDateRangeTo.Location = new System.Drawing.Point(110, 20);
             this.ldpDateRangeTo.Name = "ldpDateRangeTo";
             this.ldpDateRangeTo.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.EqualTo;
             this.ldpDateRangeTo.ShowUpDown = false;
             this.ldpDateRangeTo.Size = new System.Drawing.Size(90, 36);
             this.ldpDateRangeTo.TabIndex = 220;
             this.ldpDateRangeTo.Tag = "ldpDateRangeTo";
             this.ldpDateRangeTo.ValueToCompare = null;
             // 
             // ldpDateRangeInitial
             // 
             this.ldpDateRangeInitial.CompareWith = this.ldpDateRangeTo;
             this.ldpDateRangeInitial.DatePickerCausesValidation = true;
             this.ldpDateRangeInitial.DatePickerEnabled = true;
             this.ldpDateRangeInitial.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
             this.ldpDateRangeInitial.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
             this.ldpDateRangeInitial.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
             this.ldpDateRangeInitial.DatePickerValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
             this.ldpDateRangeInitial.DatePickerWidth = 90;
             this.ldpDateRangeInitial.IsMandatory = false;
             this.ldpDateRangeInitial.IsRequired = false;
             this.ldpDateRangeInitial.LabelText = "From:";
             this.ldpDateRangeInitial.LabelWidth = 33;
             this.ldpDateRangeInitial.Location = new System.Drawing.Point(10, 20);
             this.ldpDateRangeInitial.Name = "ldpDateRangeInitial";
             this.ldpDateRangeInitial.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThanEqualTo;
             this.ldpDateRangeInitial.ShowUpDown = false;
             this.ldpDateRangeInitial.Size = new System.Drawing.Size(90, 36);
             this.ldpDateRangeInitial.TabIndex = 210;
             this.ldpDateRangeInitial.Tag = "ldpDateRangeInitial";
             this.ldpDateRangeInitial.ValueToCompare = null;
             // 
             // chkGraceNote
             // 
             this.chkGraceNote.Checked = false;
             this.chkGraceNote.CheckState = System.Windows.Forms.CheckState.Unchecked;
             this.chkGraceNote.FlatStyle = System.Windows.Forms.FlatStyle.System;
             this.chkGraceNote.Location = new System.Drawing.Point(210, 38);
             this.chkGraceNote.Name = "chkGraceNote";
             this.chkGraceNote.Size = new System.Drawing.Size(78, 15);
             this.chkGraceNote.TabIndex = 230;
             this.chkGraceNote.Tag = "chkGraceNote";
             this.chkGraceNote.Text = "Grace note";
             // 
             // grpCategory
             // 
             this.grpCategory.Controls.Add(this.lcgNoteType);
             this.grpCategory.FlatStyle = System.Windows.Forms.FlatStyle.System;
             this.grpCategory.Location = new System.Drawing.Point(368, 86);
             this.grpCategory.Name = "grpCategory";
             this.grpCategory.Size = new System.Drawing.Size(298, 51);
             this.grpCategory.TabIndex = 240;
             this.grpCategory.TabStop = false;
             this.grpCategory.Tag = "grpCategory";
             this.grpCategory.Text = "Category";
             // 
             // lcgNoteType
             // 
             this.lcgNoteType.AddBlankRow = false;
             this.lcgNoteType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
             this.lcgNoteType.IsMandatory = false;
             this.lcgNoteType.IsValid = true;
             this.lcgNoteType.Location = new System.Drawing.Point(10, 20);
             this.lcgNoteType.MessageKey = null;
             this.lcgNoteType.Name = "lcgNoteType";
             this.lcgNoteType.Size = new System.Drawing.Size(278, 21);
             this.lcgNoteType.TabIndex = 250;
             this.lcgNoteType.ViewEnabled = false;
             // 
             // grpSortOrder
             // 
             this.grpSortOrder.Controls.Add(this.lcgSortOrder);
             this.grpSortOrder.FlatStyle = System.Windows.Forms.FlatStyle.System;
             this.grpSortOrder.Location = new System.Drawing.Point(368, 147);
             this.grpSortOrder.Name = "grpSortOrder";
             this.grpSortOrder.Size = new System.Drawing.Size(298, 51);
             this.grpSortOrder.TabIndex = 260;
             this.grpSortOrder.TabStop = false;
             this.grpSortOrder.Tag = "grpSortOrder";
             this.grpSortOrder.Text = "Sort order";
             // 
             // lcgSortOrder
             // 
             this.lcgSortOrder.AddBlankRow = false;
             this.lcgSortOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
             this.lcgSortOrder.IsMandatory = false;
             this.lcgSortOrder.IsValid = true;
             this.lcgSortOrder.Location = new System.Drawing.Point(10, 20);
             this.lcgSortOrder.MessageKey = null;
             this.lcgSortOrder.Name = "lcgSortOrder";
             this.lcgSortOrder.Size = new System.Drawing.Size(278, 21);
             this.lcgSortOrder.TabIndex = 270;
             this.lcgSortOrder.ViewEnabled = false;
             // 
             // CustomerNotes
             // 
             this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
             this.ClientSize = new System.Drawing.Size(676, 458);
             this.Controls.Add(this.grpSortOrder);
             this.Controls.Add(this.grpCategory);
             this.Controls.Add(this.grpDateRange);
             this.Name = "CustomerNotes";
             this.Tag = "CustomerNotes";
             this.Text = "Customer Notes List";
             this.Controls.SetChildIndex(this.btnClose, 0);
             this.Controls.SetChildIndex(this.pbrProcess, 0);
             this.Controls.SetChildIndex(this.rbgReportBar, 0);
             this.Controls.SetChildIndex(this.grpDateRange, 0);
             this.Controls.SetChildIndex(this.grpCategory, 0);
             this.Controls.SetChildIndex(this.grpLimitDetails, 0);
             this.Controls.SetChildIndex(this.grpCodeFilters, 0);
             this.Controls.SetChildIndex(this.grpSortOrder, 0);
             this.grpDateRange.ResumeLayout(false);
             this.grpCategory.ResumeLayout(false);
             this.grpSortOrder.ResumeLayout(false);
             this.ResumeLayout(false);

		}
		#endregion

        #region Methods & Functions
        /// <summary>
        /// Returns false only on general failures. A FacadeException shows its message but still
        /// returns true.
        /// </summary>
        public override bool PreLoadData()
        {            
            bool bStatus = true;

            try
            {
                // Prepopulate limit options
                base.PreloadBaseLimitData(
                    RemoteObjects.Invoke((ICommonUtils objCommonUtils) => objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID))
                    );

                //Prepopulate Values
                DataSet result = RemoteObjects.Invoke((IReport objReportUtils) => objReportUtils.LocationNotesPrepopulate());

                //Sort Order
                lcgSortOrder.DataSource = result.Tables["SortOrder"];
                // The sort-order columns are bound by the upper-case names "CONST_NAME" and
                // "CONST_VAL".
                lcgSortOrder.DisplayMember = "const_name".ToUpper();
                lcgSortOrder.ValueMember = "const_val".ToUpper();

                //Category
                DataRow drw = result.Tables["NoteType"].NewRow();
                // Sentinel row for every category. PrepareReport compares the selected value with
                // "-1" to drop the category filter.
                drw["NoteTypeID"] = -1;
                drw["NoteType"] = labelResource.GetString("chkAll1");
                // Inserting at index 0 makes the "all" row the first entry in the list.
                result.Tables["NoteType"].Rows.InsertAt(drw, 0);
                lcgNoteType.DataSource = result.Tables["NoteType"];
                lcgNoteType.DisplayMember = "NoteType";
                lcgNoteType.ValueMember = "NoteTypeID";
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException exMgr)
            {
                MessageBox.Show(this, exMgr.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Business), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                bStatus = false;
            }
            return bStatus;
        }

        /// <summary>
        /// The table names "SortBy" and "tblNoteType" become element names in the XML that
        /// PrepareReport sends. GetOrderBy and GetCategory clear these tables, so this must run
        /// before them.
        /// </summary>
        private void CreateTables()
        {
            dtbSortOrder = new System.Data.DataTable("SortBy");
            dtbSortOrder.Columns.Add("OrderBy", typeof(string));
            dtbSortOrder.Columns.Add("OrderByDisplay", typeof(string));

            dtbCategory = new System.Data.DataTable("tblNoteType");
            dtbCategory.Columns.Add("NoteTypeID", typeof(Int32));
            dtbCategory.Columns.Add("NoteType", typeof(string));
        }

        /// <summary>
        /// The same two picker values go into either the grace-date or the creation-date columns.
        /// The XML therefore shows which date the range filters by through its element names alone.
        /// </summary>
        private void GetDates()
        {
            dtbNote = new System.Data.DataTable("tblNote");
                       
            if (chkGraceNote.Checked)
            {
                dtbNote.Columns.Add("GraceDateFrom", typeof(DateTime));
                dtbNote.Columns.Add("GraceDateThrough", typeof(DateTime));
            }
            else
            {
                dtbNote.Columns.Add("DateCreatedFrom", typeof(DateTime));
                dtbNote.Columns.Add("DateCreatedThrough", typeof(DateTime));
            }
                

            DataRow dr = dtbNote.NewRow();                       
            // Positional indexes follow the order the columns were added: 0 is the start, 1 is the
            // end.
            dr[0] = ldpDateRangeInitial.DatePickerValue;
            dr[1] = ldpDateRangeTo.DatePickerValue;
            dtbNote.Rows.Add(dr);
        }

        private void GetCategory()
        {
            // Clearing first keeps the table at exactly one row across repeated report runs.
            dtbCategory.Clear();

            DataRow dr = dtbCategory.NewRow();
            dr["NoteTypeID"] = lcgNoteType.SelectedValue;
            // Takes the display text from the second column of the selected row in the bound
            // NoteType table.
            dr["NoteType"] = ((System.Data.DataRowView)(lcgNoteType.SelectedItem)).Row.ItemArray[1].ToString();

            dtbCategory.Rows.Add(dr);
        }

        private void GetOrderBy()
        {
            dtbSortOrder.Clear();
            DataRow dr = dtbSortOrder.NewRow();
            dr["OrderBy"] = lcgSortOrder.SelectedValue;
            // Keeps the visible caption next to the value, for display.
            dr["OrderByDisplay"] = lcgSortOrder.Text;
            dtbSortOrder.Rows.Add(dr);
        }

        public override void FormLoad()
        {
            CreateTables();                      
            // Replaces the designer's 1900-01-01 start with today. The end picker defaults to the
            // last millisecond of today, so the default range covers only today's notes.
            ldpDateRangeInitial.DatePickerValue = System.DateTime.Today;       
        }

        /// <summary>
        /// The order matters: the three Get methods must fill the tables before they are added to
        /// the DataSet whose XML is sent.
        /// </summary>
        protected override bool PrepareReport()
        {             
            base.PrepareReportDocumentName(
                    r => r.GetReportDocumentName(Int32.Parse(ReportID), NORDABEXInit.CompanyID, 0)
                );
            GetOrderBy();           
            GetCategory();
            GetDates();

            DataSet dtsBaseSource = base.GetLimitOptions(true);
            dtsBaseSource.Tables.Add(dtbSortOrder);
            // "-1" is the sentinel for every category, so no category table is sent and all types
            // are included.
            if (lcgNoteType.SelectedValue.ToString() != "-1")
            {
                dtsBaseSource.Tables.Add(dtbCategory);
            }
            dtsBaseSource.Tables.Add(dtbNote);
             
            // The same DataSet is given to the base form and, as XML, to the remote report-data
            // call.
            base.SetDataSource(dtsBaseSource);
            base.PrepareReportData(
                r => r.GetReportData(Int32.Parse(ReportID), NORDABEXInit.CompanyID,
                    dtsBaseSource.GetXml(), Utilities.ReportQueryID)
                );             
            return true;
        }

        /// <summary>
        /// Each parameter is set only if the report defines it. Find returns null otherwise, and
        /// that parameter is skipped.
        /// </summary>
        protected override void SetParams()
        {
            ParameterField param;

            // prmFromDate
            param = base.Report.ParameterFields.Find("prmFromDate", null);
            if (param != null)
            {
                // Clearing first leaves each parameter with exactly one discrete value.
                param.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                objDiscerete.Value = ldpDateRangeInitial.DatePickerValue;
                param.CurrentValues.Add(objDiscerete);
            }

            // prmToDate
            param = null;
            param = base.Report.ParameterFields.Find("prmToDate", null);
            if (param != null)
            {
                param.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                objDiscerete.Value = ldpDateRangeTo.DatePickerValue;
                param.CurrentValues.Add(objDiscerete);
            }

            // prmGraceNote
            param = null;
            param = base.Report.ParameterFields.Find("prmGraceNote", null);
            if (param != null)
            {
                param.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                // Sent as a boolean, so the report can tell a grace-date range from a
                // creation-date range.
                objDiscerete.Value = chkGraceNote.Checked;
                param.CurrentValues.Add(objDiscerete);
            }
        }

        #endregion
    }
}
