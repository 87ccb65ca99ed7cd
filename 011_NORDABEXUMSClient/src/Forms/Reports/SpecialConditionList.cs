/*
 * A Windows Forms filter screen for a special condition list report, built on a shared report base
 * form. PreLoadData fetches limit options and the sort, report type and condition lists from
 * remote services and binds them to controls. FormLoad then creates two local tables, sets both
 * dates to today and applies the "All" check state. PrepareReport passes base validation first,
 * then picks the report document from the chosen report type. It copies the checked conditions and
 * the sort choice into the local tables and adds them to the base limit dataset. Finally it
 * requests report data with that dataset's XML, the radio states and the date range, while
 * SetParams pushes dates, the chosen radio flag and Yes/No labels into Crystal Reports parameter
 * fields.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq.Expressions;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    /// <summary>
    /// Report filter form; InitializeComponent configures controls inherited from the base form
    /// (limit groups, report bar, OK/cancel) alongside its own.
    /// </summary>
    public class SpecialConditionList : NORDABEX.UMS.FWK.UI.NordabexReportBaseForm
    {

        #region Controls and Variables
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpDateRange;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpSpecialConditions;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpSortOrder;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpReportType;
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo cboSortOrder;
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo cboReportType;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpTo;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpFrom;
        private System.Windows.Forms.CheckedListBox lstSpecialConditions;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkAllConditions;
        private NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton rbtIsActive;
        private NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton rbtEffective;
        private NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton rbtExpiration;       

        /// <summary>
        /// Variable to get values for Param.
        /// </summary>
        DataTable dtbSortOrder;
        /// <summary>
        /// Created in CreateTables and refilled on every PrepareReport before being added to the
        /// dataset whose XML goes to the report data request; PrepareReport throws if FormLoad has
        /// not created them.
        /// </summary>
        DataTable dtbSpecialConditions;
        /// <summary>
        /// Shared holder for parameter values in SetParams; a fresh instance is made for each
        /// parameter field filled.
        /// </summary>
        CrystalDecisions.Shared.ParameterDiscreteValue objDiscerete;
        /// <summary>
        /// Comma-separated codes of the checked conditions; checking codes X and Y yields "X, Y".
        /// It is reset only when at least one item is checked, so with none checked it keeps its
        /// earlier value.
        /// </summary>
        string strSelectedConditions = "";
        #endregion

        #region Constructor
        public SpecialConditionList()
        {
            InitializeComponent();
        }
        #endregion

        #region Form Level Events
        /// <summary>
        /// A FacadeException shows its message and stops the load, as do other exceptions.
        /// </summary>
        public override bool PreLoadData()
        {
            // Stays true unless a catch block runs; returning false stops the form from loading.
            bool blnPreLoadSuccess = true;
            try
            {
                // Limit options for the current company are handed to the base form before the
                // form's own lists are bound.
                var result = RemoteObjects.Invoke<ICommonUtils, DataSet>((objCommonUtils) =>
                {
                    return objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID);
                });
                base.PreloadBaseLimitData(result);

                // The returned dataset must contain the tables SortOrder, ReportView and
                // SpecialConditionList, looked up by name below.
                var records = RemoteObjects.Invoke<IReport, DataSet>((objReportUtils) =>
                {
                    return objReportUtils.SpecialConditionListPrepopulate();
                });

                //Sort Order
                cboSortOrder.DataSource = records.Tables["SortOrder"];
                // ToUpper turns these into the column names "CONST_VAL" and "CONST_NAME", which
                // the returned tables must use.
                cboSortOrder.ValueMember = ("const_val".ToUpper());
                cboSortOrder.DisplayMember = ("const_name".ToUpper());

                //Report Type (View / Print)
                cboReportType.DataSource = records.Tables["ReportView"];
                cboReportType.DisplayMember = ("const_name".ToUpper());
                cboReportType.ValueMember = ("const_val".ToUpper());

                //Special Condition Types
                lstSpecialConditions.DataSource = records.Tables["SpecialConditionList"];
                // Binds by column position: column 1 is displayed and column 0 is the value.
                // GetSpecialConditions also reads columns 0 to 2 by position, so the table needs
                // at least three columns in that order.
                lstSpecialConditions.DisplayMember = records.Tables["SpecialConditionList"].Columns[1].ColumnName;
                lstSpecialConditions.ValueMember = records.Tables["SpecialConditionList"].Columns[0].ColumnName;

            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                blnPreLoadSuccess = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.System), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                blnPreLoadSuccess = false;
            }
            return blnPreLoadSuccess;
        }

        /// <summary>
        /// Every column is a string, and the table names become element names in the dataset XML
        /// sent for report data.
        /// </summary>
        private void CreateTables()
        {
            dtbSortOrder = new DataTable("SortBy");
            dtbSortOrder.Columns.Add("OrderBy", typeof(System.String));
            dtbSortOrder.Columns.Add("OrderByDisplay", typeof(System.String));

            dtbSpecialConditions = new DataTable("tblSpecialCondition");
            dtbSpecialConditions.Columns.Add("SpecialConditionID", typeof(System.String));
            dtbSpecialConditions.Columns.Add("SpecialConditionCode", typeof(System.String));
            dtbSpecialConditions.Columns.Add("SpecialConditionDesc", typeof(System.String));
        }

        /// <summary>
        /// A field is set only when the report defines it, because Find returns null otherwise.
        /// Each field is cleared before its new value is added, so repeated runs never stack
        /// values.
        /// </summary>
        protected override void SetParams() // Function Is Used To Pass Parameters.
        {

            CrystalDecisions.Shared.ParameterField prmFromDate = base.Report.ParameterFields.Find("prmFromDate", null);
            if (prmFromDate != null)
            {
                prmFromDate.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new CrystalDecisions.Shared.ParameterDiscreteValue();
                // The picker value goes through Convert.ToDateTime before it becomes the parameter
                // value.
                objDiscerete.Value = Convert.ToDateTime(ldpFrom.DatePickerValue);
                prmFromDate.CurrentValues.Add(objDiscerete);
            }

            prmFromDate = base.Report.ParameterFields.Find("prmToDate", null);
            if (prmFromDate != null)
            {
                prmFromDate.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new CrystalDecisions.Shared.ParameterDiscreteValue();
                objDiscerete.Value = Convert.ToDateTime(ldpTo.DatePickerValue);
                prmFromDate.CurrentValues.Add(objDiscerete);
            }

            // Only the flag of a checked radio button is set to "1"; the flags of the other two
            // are left as they were.
            if (rbtIsActive.Checked == true)
            {
                prmFromDate = null;
                prmFromDate = base.Report.ParameterFields.Find("prmActive", null);
                if (prmFromDate != null)
                {
                    prmFromDate.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new CrystalDecisions.Shared.ParameterDiscreteValue();
                    objDiscerete.Value = "1";
                    prmFromDate.CurrentValues.Add(objDiscerete);
                }
            }

            if (rbtEffective.Checked == true)
            {
                prmFromDate = null;
                prmFromDate = base.Report.ParameterFields.Find("prmEffective", null);
                if (prmFromDate != null)
                {
                    prmFromDate.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new CrystalDecisions.Shared.ParameterDiscreteValue();
                    objDiscerete.Value = "1";
                    prmFromDate.CurrentValues.Add(objDiscerete);
                }
            }

            if (rbtExpiration.Checked == true)
            {
                prmFromDate = null;
                prmFromDate = base.Report.ParameterFields.Find("prmExpiration", null);
                if (prmFromDate != null)
                {
                    prmFromDate.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new CrystalDecisions.Shared.ParameterDiscreteValue();
                    objDiscerete.Value = "1";
                    prmFromDate.CurrentValues.Add(objDiscerete);
                }
            }

            // These two parameters always get the fixed labels "No" and "Yes", whatever the
            // selections.
            prmFromDate = null;
            prmFromDate = base.Report.ParameterFields.Find("prmNo", null);
            if (prmFromDate != null)
            {
                prmFromDate.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new CrystalDecisions.Shared.ParameterDiscreteValue();
                objDiscerete.Value = "No";
                prmFromDate.CurrentValues.Add(objDiscerete);
            }

            prmFromDate = null;
            prmFromDate = base.Report.ParameterFields.Find("prmYes", null);
            if (prmFromDate != null)
            {
                prmFromDate.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new CrystalDecisions.Shared.ParameterDiscreteValue();
                objDiscerete.Value = "Yes";
                prmFromDate.CurrentValues.Add(objDiscerete);
            }
        }

        /// <summary>
        /// Clearing first keeps exactly one row, the selected sort value and its displayed text,
        /// however often the report is prepared.
        /// </summary>
        private void GetOrderBy()
        {
            dtbSortOrder.Clear();

            DataRow dtrRow = dtbSortOrder.NewRow();
            dtrRow["OrderBy"] = cboSortOrder.SelectedValue;
            dtrRow["OrderByDisplay"] = cboSortOrder.Text;

            dtbSortOrder.Rows.Add(dtrRow);
        }

        private void GetSpecialConditions()
        {
            // Cleared on every run; with nothing checked the table stays empty.
            dtbSpecialConditions.Clear();

            if (lstSpecialConditions.CheckedItems.Count > 0)
            {
                DataRow row = null;
                strSelectedConditions = string.Empty;

                for (int intCtr = 0; intCtr < lstSpecialConditions.CheckedItems.Count; intCtr++)
                {
                    // CheckedIndices gives the list position of the i-th checked item, which is
                    // used as the row position in the bound DataTable to read the full row.
                    row = ((DataTable)this.lstSpecialConditions.DataSource).Rows[lstSpecialConditions.CheckedIndices[intCtr]];

                    DataRow dtrRow = dtbSpecialConditions.NewRow();

                    dtrRow["SpecialConditionID"] = row[0];
                    dtrRow["SpecialConditionCode"] = row[1];
                    dtrRow["SpecialConditionDesc"] = row[2];
                    // Builds the summary string: the first code is added bare and later ones get a
                    // ", " prefix, so codes X, Y, Z give "X, Y, Z".
                    strSelectedConditions += (((strSelectedConditions == "") ? row[1] : ", " + row[1]));

                    dtbSpecialConditions.Rows.Add(dtrRow);
                }
            }
        }

        /// <summary>
        /// CreateTables must run first because later steps clear and fill those tables.
        /// </summary>
        public override void FormLoad()
        {
            CreateTables();
            // Both dates start at today, replacing the values set in InitializeComponent.
            ldpFrom.DatePickerValue = System.DateTime.Today;
            ldpTo.DatePickerValue = System.DateTime.Today;

            // Applies the initial "All" state: with it checked, every item is checked and the list
            // is disabled.
            SetSpecialConditionsChecks();
        }

        protected override bool PrepareReport()
        {
            // A failed base check stops the report before any data is requested.
            if (!base.PrepareReport())
                return false;

            // ReportID and the report type value are parsed as integers, and a non-numeric value
            // throws here.
            PrepareReportDocumentName(r => r.GetReportDocumentName(int.Parse(ReportID), NORDABEXInit.CompanyID, int.Parse(cboReportType.SelectedValue.ToString())));

            // Both tables are refilled before being added, so the XML carries the current
            // selections.
            GetSpecialConditions();
            GetOrderBy();
            var dtsBaseSource = base.GetLimitOptions(true);

            dtsBaseSource.Tables.Add(dtbSpecialConditions);

            dtsBaseSource.Tables.Add(dtbSortOrder);

            base.SetDataSource(dtsBaseSource);

            // The combined dataset travels as XML together with the three radio states and the
            // date range.
            PrepareReportData(r => r.GetReportDataForSpecialConditionList(int.Parse(ReportID), NORDABEXInit.CompanyID,
                dtsBaseSource.GetXml(), rbtIsActive.Checked, rbtEffective.Checked, rbtExpiration.Checked,
                ldpFrom.DatePickerValue, ldpTo.DatePickerValue, Utilities.ReportQueryID));

            return true;// Report Is Ready To Load

        }

        /// <summary>
        /// Wired to the "All" check box in InitializeComponent.
        /// </summary>
        private void chkAllConditions_CheckedChanged(object sender, EventArgs e)
        {
            SetSpecialConditionsChecks();
        }

        /// <summary>
        /// With "All" checked, every item is checked and the list is disabled so the selection
        /// cannot change. With it unchecked, every item is cleared and the list is re-enabled. The
        /// finally blocks update Enabled even if setting a check throws.
        /// </summary>
        private void SetSpecialConditionsChecks()
        {
            if (chkAllConditions.Checked == true)
            {
                try
                {
                    //Check all of the items in the check list box                
                    for (int intCounter = 0; intCounter < lstSpecialConditions.Items.Count; intCounter++)
                    {
                        if (lstSpecialConditions.GetItemChecked(intCounter) == false)
                        {
                            lstSpecialConditions.SetItemChecked(intCounter, true);
                        }
                    }
                }
                finally
                {
                    lstSpecialConditions.Enabled = false;
                }
            }
            else if (chkAllConditions.Checked == false)
            {
                try
                {
                    //Uncheck all of the items in the check list box            
                    for (int intCounter = 0; intCounter < lstSpecialConditions.Items.Count; intCounter++)
                    {
                        if (lstSpecialConditions.GetItemChecked(intCounter) == true)
                        {
                            lstSpecialConditions.SetItemChecked(intCounter, false);
                        }
                    }
                }
                finally
                {
                    lstSpecialConditions.Enabled = true;
                }
            }
        }
        #endregion

        #region IDisposable Members
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Disposes the designer component container only on explicit disposal, then defers to the
        /// base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Designer Code

        /// <summary>
        /// Lays out the four group boxes and also suspends and resumes the base form's groups.
        /// Active is preselected, "All" starts checked with the list disabled, and From is linked
        /// to To through CompareWith.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpDateRange = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
            this.rbtIsActive = new NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton(components);
            this.rbtEffective = new NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton(components);
            this.rbtExpiration = new NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton(components);
            this.ldpTo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.ldpFrom = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.grpSpecialConditions = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
            this.lstSpecialConditions = new System.Windows.Forms.CheckedListBox();
            this.chkAllConditions = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(components);
            this.grpSortOrder = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
            this.cboSortOrder = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(components);
            this.grpReportType = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
            this.cboReportType = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(components);
            this.grpLimitDetails.SuspendLayout();
            this.grpSearchLocationCustomer.SuspendLayout();
            this.grpCodeFilters.SuspendLayout();
            this.grpSearchRoutes.SuspendLayout();
            this.grpSearchCycles.SuspendLayout();
            this.grpSearchCommunities.SuspendLayout();
            this.grpSearchBillGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpDateRange.SuspendLayout();
            this.grpSpecialConditions.SuspendLayout();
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
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnVisible = true;
            // 
            // grpDateRange
            // 
            this.grpDateRange.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpDateRange.Controls.Add(this.rbtIsActive);
            this.grpDateRange.Controls.Add(this.rbtEffective);
            this.grpDateRange.Controls.Add(this.rbtExpiration);
            this.grpDateRange.Controls.Add(this.ldpTo);
            this.grpDateRange.Controls.Add(this.ldpFrom);
            this.grpDateRange.Location = new System.Drawing.Point(368, 10);
            this.grpDateRange.Name = "grpDateRange";
            this.grpDateRange.Size = new System.Drawing.Size(338, 94);
            this.grpDateRange.TabIndex = 200;
            this.grpDateRange.TabStop = false;
            this.grpDateRange.Tag = "grpDateRange";
            this.grpDateRange.Text = "Date range";
            // 
            // rbtIsActive
            // 
            this.rbtIsActive.AutoSize = true;
            this.rbtIsActive.Checked = true;
            this.rbtIsActive.Location = new System.Drawing.Point(6, 19);
            this.rbtIsActive.Name = "rbtIsActive";
            this.rbtIsActive.Size = new System.Drawing.Size(55, 17);
            this.rbtIsActive.TabIndex = 20;
            this.rbtIsActive.TabStop = true;
            this.rbtIsActive.Text = "Active";
            this.rbtIsActive.UseVisualStyleBackColor = true;
            this.rbtIsActive.ViewEnabled = false;
            // 
            // rbtEffective
            // 
            this.rbtEffective.AutoSize = true;
            this.rbtEffective.Checked = false;
            this.rbtEffective.Location = new System.Drawing.Point(67, 19);
            this.rbtEffective.Name = "rbtEffective";
            this.rbtEffective.Size = new System.Drawing.Size(67, 17);
            this.rbtEffective.TabIndex = 20;
            this.rbtEffective.TabStop = true;
            this.rbtEffective.Text = "Effective";
            this.rbtEffective.UseVisualStyleBackColor = true;
            this.rbtEffective.ViewEnabled = false;
            // 
            // rbtExpiration
            // 
            this.rbtExpiration.AutoSize = true;
            this.rbtExpiration.Checked = false;
            this.rbtExpiration.Location = new System.Drawing.Point(140, 19);
            this.rbtExpiration.Name = "rbtExpiration";
            this.rbtExpiration.Size = new System.Drawing.Size(71, 17);
            this.rbtExpiration.TabIndex = 20;
            this.rbtExpiration.TabStop = true;
            this.rbtExpiration.Text = "Expiration";
            this.rbtExpiration.UseVisualStyleBackColor = true;
            this.rbtExpiration.ViewEnabled = false;
            // 
            // ldpTo
            // 
            this.ldpTo.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpTo.DatePickerValue = new System.DateTime(2013, 3, 19, 14, 15, 41, 273);
            this.ldpTo.LabelText = "To:";
            this.ldpTo.Location = new System.Drawing.Point(106, 42);
            this.ldpTo.Name = "ldpTo";
            this.ldpTo.Operator = ValidationCompareOperator.CompareTo;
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
            this.ldpFrom.Location = new System.Drawing.Point(6, 42);
            this.ldpFrom.Name = "ldpFrom";
            this.ldpFrom.Operator = ValidationCompareOperator.CompareFrom;
            this.ldpFrom.Size = new System.Drawing.Size(90, 36);
            this.ldpFrom.TabIndex = 210;
            this.ldpFrom.Tag = "ldpDateRangeInitial";
            // 
            // grpSpecialConditions
            // 
            this.grpSpecialConditions.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpSpecialConditions.Controls.Add(this.lstSpecialConditions);
            this.grpSpecialConditions.Controls.Add(this.chkAllConditions);
            this.grpSpecialConditions.Location = new System.Drawing.Point(368, 110);
            this.grpSpecialConditions.Name = "grpSpecialConditions";
            this.grpSpecialConditions.Size = new System.Drawing.Size(340, 180);
            this.grpSpecialConditions.TabIndex = 230;
            this.grpSpecialConditions.TabStop = false;
            this.grpSpecialConditions.Tag = "grpSpecialConditions";
            this.grpSpecialConditions.Text = "Special Conditions";
            // 
            // lstSpecialConditions
            // 
            this.lstSpecialConditions.CheckOnClick = true;
            this.lstSpecialConditions.Enabled = false;
            this.lstSpecialConditions.Location = new System.Drawing.Point(10, 22);
            this.lstSpecialConditions.Name = "lstSpecialConditions";
            this.lstSpecialConditions.ScrollAlwaysVisible = true;
            this.lstSpecialConditions.Size = new System.Drawing.Size(278, 124);
            this.lstSpecialConditions.TabIndex = 270;
            // 
            // chkAllConditions
            // 
            this.chkAllConditions.AutoSize = true;
            this.chkAllConditions.Checked = true;
            this.chkAllConditions.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAllConditions.FlatStyle = FlatStyle.System;
            this.chkAllConditions.Location = new System.Drawing.Point(10, 152);
            this.chkAllConditions.Name = "chkAllConditions";
            this.chkAllConditions.Size = new System.Drawing.Size(133, 18);
            this.chkAllConditions.TabIndex = 300;
            this.chkAllConditions.Tag = "chkAllConditions";
            this.chkAllConditions.Text = "All";
            this.chkAllConditions.UseVisualStyleBackColor = false;
            this.chkAllConditions.CheckedChanged += new System.EventHandler(this.chkAllConditions_CheckedChanged);
            // 
            // grpSortOrder
            // 
            this.grpSortOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpSortOrder.Controls.Add(this.cboSortOrder);
            this.grpSortOrder.Location = new System.Drawing.Point(368, 296);
            this.grpSortOrder.Name = "grpSortOrder";
            this.grpSortOrder.Size = new System.Drawing.Size(340, 51);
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
            this.cboSortOrder.Location = new System.Drawing.Point(10, 20);
            this.cboSortOrder.MessageKey = null;
            this.cboSortOrder.Name = "cboSortOrder";
            this.cboSortOrder.ShowDescription = false;
            this.cboSortOrder.Size = new System.Drawing.Size(278, 21);
            this.cboSortOrder.TabIndex = 340;
            this.cboSortOrder.ViewEnabled = false;
            // 
            // grpReportType
            // 
            this.grpReportType.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpReportType.Controls.Add(this.cboReportType);
            this.grpReportType.Location = new System.Drawing.Point(368, 357);
            this.grpReportType.Name = "grpReportType";
            this.grpReportType.Size = new System.Drawing.Size(340, 51);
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
            this.cboReportType.Location = new System.Drawing.Point(10, 20);
            this.cboReportType.MessageKey = null;
            this.cboReportType.Name = "cboReportType";
            this.cboReportType.ShowDescription = false;
            this.cboReportType.Size = new System.Drawing.Size(278, 21);
            this.cboReportType.TabIndex = 360;
            this.cboReportType.ViewEnabled = false;
            // 
            // SpecialConditionList
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(718, 458);
            this.Controls.Add(this.grpReportType);
            this.Controls.Add(this.grpSpecialConditions);
            this.Controls.Add(this.grpDateRange);
            this.Controls.Add(this.grpSortOrder);
            this.Name = "SpecialConditionList";
            this.Tag = "SpecialConditionList";
            this.Text = "Special Condition List";
            this.Controls.SetChildIndex(this.btnClear, 0);
            this.Controls.SetChildIndex(this.grpSortOrder, 0);
            this.Controls.SetChildIndex(this.grpDateRange, 0);
            this.Controls.SetChildIndex(this.grpSpecialConditions, 0);
            this.Controls.SetChildIndex(this.grpReportType, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.rbgReportBar, 0);
            this.grpLimitDetails.ResumeLayout(false);
            this.grpSearchLocationCustomer.ResumeLayout(false);
            this.grpCodeFilters.ResumeLayout(false);
            this.grpSearchRoutes.ResumeLayout(false);
            this.grpSearchCycles.ResumeLayout(false);
            this.grpSearchCommunities.ResumeLayout(false);
            this.grpSearchBillGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpDateRange.ResumeLayout(false);
            this.grpDateRange.PerformLayout();
            this.grpSpecialConditions.ResumeLayout(false);
            this.grpSpecialConditions.PerformLayout();
            this.grpSortOrder.ResumeLayout(false);
            this.grpReportType.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

    }
}
