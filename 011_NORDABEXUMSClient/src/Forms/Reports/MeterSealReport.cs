/*
 * Filter screen for the meter seal report, built on the shared report base form. PreLoadData fills
 * the base limit controls, then the sort-order and report-type combos and the meter-size list,
 * using two remote calls. FormLoad creates three local DataTables, and PrepareReport needs them to
 * exist. PrepareReport picks the report document from the chosen report type and fills those
 * tables from the checkboxes and size list. It then appends copies of them to the base limit
 * DataSet and sends that DataSet as XML, with the checkbox flags and as-of date, to the report
 * service. SetParams copies the date and flag values into Crystal parameters, and preview, print
 * and export each re-sync the size list's enabled state afterwards.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CrystalDecisions.Shared;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;

using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.ComboBox;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Interfaces;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
	#region Class MeterSealReport

	/// <summary>
	/// Summary description for MeterSealReport.
	/// </summary>
	public class MeterSealReport : NordabexReportBaseForm
    {
        private NordabexGroupBox grpDateAsOf;
        private NordabexGroupBox grpSortOrder;
        private NordabexGroupBox grpMetersToInclude;
        private NordabexGroupBox grpReportType;
        private NordabexCombo cboSortOrder;
        private NordabexCombo cboReportType;
        private NordabexCheckBox chkMeterOn;
        private NordabexCheckBox chkMeterOff;
        private NordabexCheckBox chkMeterSize;
        private NordabexCheckBox chkAllMeters;
        private System.Windows.Forms.CheckedListBox lstMeterSizes;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Holds exactly one row, the sort value and its display text, rebuilt by GetOrderBy on
        /// each PrepareReport.
        /// </summary>
        private DataTable dtbSortOrder;
        /// <summary>
        /// Holds at most one row, and only when All meters is checked; GetMetersToInclude fills
        /// only its IsActive column.
        /// </summary>
        private DataTable dtbInstallation;	// To Bind All the Meter Billing Type
        /// <summary>
        /// One row per checked meter size, with the id and description copied from the bound list's
        /// first two columns.
        /// </summary>
        private DataTable dtbMeterSize;  // To Bind All the Meter Sizes
        string strSelectedApertures = "";
        /// <summary>
        /// Shared scratch reference; SetParams assigns a fresh instance for every parameter, so
        /// each parameter gets its own value object.
        /// </summary>
        private CrystalDecisions.Shared.ParameterDiscreteValue objDiscerete;
        private NordabexLblDatePickerControl dtpAsOf;

		#region Constructor / Destructor

		/// <summary>
		/// Constructor
		/// </summary>
		public MeterSealReport()
		{
            // The base form's controls are set up in here as well, so the toolbar move below must
            // come after this call.
            InitializeComponent();

            //Move the report toolbar
            rbgReportBar.Location = new Point(395, 428);
		}

		/// <summary>
		/// Cleans up any resources being used
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
                {
                    components.Dispose();
                }
			}
			// Runs whether or not disposing is true, so the base form always gets its cleanup.
			base.Dispose( disposing );
		}
		#endregion

		#region IMPLEMENTED METHODS

		#region InitializeComponent

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.grpSortOrder = new NordabexGroupBox(this.components);
            this.cboSortOrder = new NordabexCombo(this.components);
            this.grpMetersToInclude = new NordabexGroupBox(this.components);
            this.lstMeterSizes = new System.Windows.Forms.CheckedListBox();
            this.chkAllMeters = new NordabexCheckBox(this.components);
            this.chkMeterSize = new NordabexCheckBox(this.components);
            this.chkMeterOff = new NordabexCheckBox(this.components);
            this.chkMeterOn = new NordabexCheckBox(this.components);
            this.grpReportType = new NordabexGroupBox(this.components);
            this.cboReportType = new NordabexCombo(this.components);
            this.grpDateAsOf = new NordabexGroupBox(this.components);
            this.dtpAsOf = new NordabexLblDatePickerControl();
            this.grpLimitDetails.SuspendLayout();
            this.grpSearchLocationCustomer.SuspendLayout();
            this.grpCodeFilters.SuspendLayout();
            this.grpSearchRoutes.SuspendLayout();
            this.grpSearchCycles.SuspendLayout();
            this.grpSearchCommunities.SuspendLayout();
            this.grpSearchBillGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpSortOrder.SuspendLayout();
            this.grpMetersToInclude.SuspendLayout();
            this.grpReportType.SuspendLayout();
            this.grpDateAsOf.SuspendLayout();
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
            // grpMetersToInclude
            // 
            this.grpMetersToInclude.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpMetersToInclude.Controls.Add(this.lstMeterSizes);
            this.grpMetersToInclude.Controls.Add(this.chkAllMeters);
            this.grpMetersToInclude.Controls.Add(this.chkMeterSize);
            this.grpMetersToInclude.Controls.Add(this.chkMeterOff);
            this.grpMetersToInclude.Controls.Add(this.chkMeterOn);
            this.grpMetersToInclude.Location = new System.Drawing.Point(368, 86);
            this.grpMetersToInclude.Name = "grpMetersToInclude";
            this.grpMetersToInclude.Size = new System.Drawing.Size(340, 200);
            this.grpMetersToInclude.TabIndex = 230;
            this.grpMetersToInclude.TabStop = false;
            this.grpMetersToInclude.Tag = "grpMeterstoInclude";
            this.grpMetersToInclude.Text = "Meters to include";
            // 
            // lstMeterSizes
            // 
            this.lstMeterSizes.CheckOnClick = true;
            this.lstMeterSizes.Enabled = false;
            this.lstMeterSizes.Location = new System.Drawing.Point(10, 65);
            this.lstMeterSizes.Name = "lstMeterSizes";
            this.lstMeterSizes.ScrollAlwaysVisible = true;
            this.lstMeterSizes.Size = new System.Drawing.Size(278, 124);
            this.lstMeterSizes.TabIndex = 270;
            // 
            // chkAllMeters
            // 
            this.chkAllMeters.AutoSize = true;
            this.chkAllMeters.Checked = true;
            this.chkAllMeters.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAllMeters.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkAllMeters.Location = new System.Drawing.Point(110, 44);
            this.chkAllMeters.Name = "chkAllMeters";
            this.chkAllMeters.Size = new System.Drawing.Size(77, 18);
            this.chkAllMeters.TabIndex = 300;
            this.chkAllMeters.Tag = "chkAllMeters";
            this.chkAllMeters.Text = "All meters";
            this.chkAllMeters.UseVisualStyleBackColor = false;
            // 
            // chkMeterSize
            // 
            this.chkMeterSize.AutoSize = true;
            this.chkMeterSize.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkMeterSize.Location = new System.Drawing.Point(10, 44);
            this.chkMeterSize.Name = "chkMeterSize";
            this.chkMeterSize.Size = new System.Drawing.Size(80, 18);
            this.chkMeterSize.TabIndex = 260;
            this.chkMeterSize.Tag = "chkMeterSize";
            this.chkMeterSize.Text = "Meter size";
            this.chkMeterSize.UseVisualStyleBackColor = false;
            this.chkMeterSize.CheckedChanged += new System.EventHandler(this.chkMeterSize_CheckedChanged);
            // 
            // chkMeterOff
            // 
            this.chkMeterOff.AutoSize = true;
            this.chkMeterOff.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkMeterOff.Location = new System.Drawing.Point(110, 20);
            this.chkMeterOff.Name = "chkMeterOff";
            this.chkMeterOff.Size = new System.Drawing.Size(74, 18);
            this.chkMeterOff.TabIndex = 250;
            this.chkMeterOff.Tag = "chkMeteroff";
            this.chkMeterOff.Text = "Meter off";
            this.chkMeterOff.UseVisualStyleBackColor = false;
            // 
            // chkMeterOn
            // 
            this.chkMeterOn.AutoSize = true;
            this.chkMeterOn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkMeterOn.Location = new System.Drawing.Point(10, 20);
            this.chkMeterOn.Name = "chkMeterOn";
            this.chkMeterOn.Size = new System.Drawing.Size(74, 18);
            this.chkMeterOn.TabIndex = 240;
            this.chkMeterOn.Tag = "chkMeteron";
            this.chkMeterOn.Text = "Meter on";
            this.chkMeterOn.UseVisualStyleBackColor = false;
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
            // grpDateAsOf
            // 
            this.grpDateAsOf.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpDateAsOf.Controls.Add(this.dtpAsOf);
            this.grpDateAsOf.Location = new System.Drawing.Point(368, 10);
            this.grpDateAsOf.Name = "grpDateAsOf";
            this.grpDateAsOf.Size = new System.Drawing.Size(340, 66);
            this.grpDateAsOf.TabIndex = 200;
            this.grpDateAsOf.TabStop = false;
            this.grpDateAsOf.Tag = "MSC_DATE";
            this.grpDateAsOf.Text = "Date";
            // 
            // dtpAsOf
            // 
            this.dtpAsOf.CompareWith = null;
            this.dtpAsOf.DatePickerCausesValidation = true;
            this.dtpAsOf.DatePickerEnabled = true;
            this.dtpAsOf.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpAsOf.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.dtpAsOf.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtpAsOf.DatePickerValue = System.DateTime.Now;
            this.dtpAsOf.DatePickerWidth = 90;
            this.dtpAsOf.IsMandatory = false;
            this.dtpAsOf.IsRequired = false;
            this.dtpAsOf.LabelText = "As of:";
            this.dtpAsOf.LabelWidth = 33;
            this.dtpAsOf.Location = new System.Drawing.Point(10, 20);
            this.dtpAsOf.Name = "dtpAsOf";
            this.dtpAsOf.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LesserEqual;
            this.dtpAsOf.ShowUpDown = false;
            this.dtpAsOf.Size = new System.Drawing.Size(90, 36);
            this.dtpAsOf.TabIndex = 210;
            this.dtpAsOf.Tag = "dtpAsOf";
            this.dtpAsOf.ValueToCompare = null;
            // 
            // MeterSealReport
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(718, 458);
            this.Controls.Add(this.grpDateAsOf);
            this.Controls.Add(this.grpReportType);
            this.Controls.Add(this.grpMetersToInclude);
            this.Controls.Add(this.grpSortOrder);
            this.Name = "MeterSealReport";
            this.Tag = "MeterSealReport";
            this.Text = "Meter Seal Report";
            this.Controls.SetChildIndex(this.grpSortOrder, 0);
            this.Controls.SetChildIndex(this.grpMetersToInclude, 0);
            this.Controls.SetChildIndex(this.grpReportType, 0);
            this.Controls.SetChildIndex(this.grpDateAsOf, 0);
            this.Controls.SetChildIndex(this.btnClear, 0);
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
            this.grpSortOrder.ResumeLayout(false);
            this.grpMetersToInclude.ResumeLayout(false);
            this.grpMetersToInclude.PerformLayout();
            this.grpReportType.ResumeLayout(false);
            this.grpDateAsOf.ResumeLayout(false);
            this.ResumeLayout(false);

        }

		#endregion

        #region PreLoadData

        /// <summary>
        /// This prepopulates all the info and bind it to combo boxes, etc
        /// </summary>
        /// <returns>True/False</returns>
        public override bool PreLoadData()
        {
            // Stays true unless one of the catch blocks below runs.
            bool blnRetVal; // Return value... 
            blnRetVal = true;

            try
            {

                #region Pull SP

                // Limit options for the current company; the base class uses this DataSet to fill
                // the shared limit controls.
                DataSet ds = RemoteObjects.Invoke<ICommonUtils, DataSet>(objCommonUtils => objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID));

                #endregion


                #region Populate Limit Controls

                base.PreloadBaseLimitData(ds);

                #endregion

                #region Pull SP
                // This DataSet must hold tables named SortOrder, ReportView and ApertureList. A
                // missing ApertureList table makes the Columns access below throw, which ends in
                // the general catch.
                DataSet dsS = RemoteObjects.Invoke<IReport, DataSet>(objReport => objReport.MeterSealReportPrepopulate(AccessManager.CompanyID));

                #endregion

                #region populate controls
                cboSortOrder.DataSource = dsS.Tables["SortOrder"];
                // The member names are written in upper case, so the bound table is expected to
                // expose its columns under those names.
                cboSortOrder.ValueMember = ("const_val").ToUpper();
                cboSortOrder.DisplayMember = ("const_name").ToUpper();

                cboReportType.DataSource = dsS.Tables["ReportView"];
                cboReportType.DisplayMember = ("const_name").ToUpper();
                cboReportType.ValueMember = ("const_val").ToUpper();

                #endregion

                #region merter sizes

                lstMeterSizes.DataSource = dsS.Tables["ApertureList"];
                // Columns are taken by position: column 1 is displayed and column 0 is the value.
                // GetMetersToInclude reads the same positions.
                lstMeterSizes.DisplayMember = dsS.Tables["ApertureList"].Columns[1].ColumnName;
                lstMeterSizes.ValueMember = dsS.Tables["ApertureList"].Columns[0].ColumnName;

                #endregion
            }

            catch (FacadeException exp)
            {
                // Facade errors show their own message, while other errors go through
                // CustomMessage; either way the method reports failure.
                MessageBox.Show(this, exp.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                blnRetVal = false;
            }
            catch (Exception exp)
            {
                MessageBox.Show(this, CustomMessage.Get(exp), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                blnRetVal = false;
            }

            return blnRetVal;

        }

        #endregion

        #region CreateTables
        /// <summary>
		/// This creates tables for meter installation type, aperture
		/// and sort order.
		/// </summary>
		private void CreateTables()
		{
			// Billing Type Selection DataTable
			dtbInstallation = new DataTable("tblInstallation");
			// All three columns are strings, but GetMetersToInclude stores the integer 1 in
			// IsActive, so it is kept as the text "1".
			dtbInstallation.Columns.Add("InstallationID",typeof(string));
			dtbInstallation.Columns.Add("IsActive",typeof(string));
			dtbInstallation.Columns.Add("IsShutOff",typeof(string));

			// Aperature  Type Selection DataTable
			dtbMeterSize = new DataTable("tblMeterSize");
			dtbMeterSize.Columns.Add("MeterSizeID", typeof(string));
			dtbMeterSize.Columns.Add("MeterSizeDesc", typeof(string));

			//OrderBy Type Selection DataTable
			dtbSortOrder = new DataTable("SortBy");
			dtbSortOrder.Columns.Add("OrderBy", typeof(string));
			dtbSortOrder.Columns.Add("OrderByDisplay", typeof(string));
		}

		#endregion

        #region SetParams

        /// <summary>
		/// It sets the parameters to pass to crystal report.
		/// </summary>
		protected override void SetParams()
		{
            // Find returns null when the loaded report has no such parameter, so each block is
            // skipped for reports that lack it.
            ParameterField objPrm = Report.ParameterFields.Find("prmDate", null);

            if (objPrm != null)
            {
                // Clearing first stops repeated previews from piling up values on the same
                // parameter.
                objPrm.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new CrystalDecisions.Shared.ParameterDiscreteValue();
                objDiscerete.Value = dtpAsOf.DatePickerValue;
                objPrm.CurrentValues.Add(objDiscerete);
            }

            // The four flag parameters are set to "1" only when their box is checked. An unchecked
            // box leaves that parameter untouched.
            if (chkMeterOn.Checked == true)
            {
                objPrm = null;
                objPrm = Report.ParameterFields.Find("prmMeterOn", null);
                if (objPrm != null)
                {
                    objPrm.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new CrystalDecisions.Shared.ParameterDiscreteValue();
                    objDiscerete.Value = "1";
                    objPrm.CurrentValues.Add(objDiscerete);
                }
            }

            if (chkMeterOff.Checked == true)
            {
                objPrm = null;
                objPrm = Report.ParameterFields.Find("prmMeterOff", null);
                if (objPrm != null)
                {
                    objPrm.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new CrystalDecisions.Shared.ParameterDiscreteValue();
                    objDiscerete.Value = "1";
                    objPrm.CurrentValues.Add(objDiscerete);
                }
            }

            if (chkAllMeters.Checked == true)
            {
                objPrm = null;
                objPrm = Report.ParameterFields.Find("prmAllMeters", null);
                if (objPrm != null)
                {
                    objPrm.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new CrystalDecisions.Shared.ParameterDiscreteValue();
                    objDiscerete.Value = "1";
                    objPrm.CurrentValues.Add(objDiscerete);
                }
            }

            if (chkMeterSize.Checked == true)
            {
                objPrm = null;
                objPrm = Report.ParameterFields.Find("prmMeterSize", null);
                if (objPrm != null)
                {
                    objPrm.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new CrystalDecisions.Shared.ParameterDiscreteValue();
                    objDiscerete.Value = "1";
                    objPrm.CurrentValues.Add(objDiscerete);
                }
            }

            // These two are always set, when present, to the literal text No and Yes.
            objPrm = null;
            objPrm = Report.ParameterFields.Find("prmNo", null);
            if (objPrm != null)
            {
                objPrm.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new CrystalDecisions.Shared.ParameterDiscreteValue();
                objDiscerete.Value = "No";
                objPrm.CurrentValues.Add(objDiscerete);
            }

            objPrm = null;
            objPrm = Report.ParameterFields.Find("prmYes", null);
            if (objPrm != null)
            {
                objPrm.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new CrystalDecisions.Shared.ParameterDiscreteValue();
                objDiscerete.Value = "Yes";
                objPrm.CurrentValues.Add(objDiscerete);
            }
        }

        #endregion

        #region GetOrderBy

        /// <summary>
		/// It gets the Order by from combobox.
		/// </summary>
		private void GetOrderBy()
		{
			// Clearing keeps exactly one row in the table, whatever the number of earlier calls.
			dtbSortOrder.Clear();
			DataRow dtbOrderBy = dtbSortOrder.NewRow();
			// SelectedValue is the const_val column bound in PreLoadData, and Text is the shown
			// const_name.
			dtbOrderBy["OrderBy"] = cboSortOrder.SelectedValue;
			dtbOrderBy["OrderByDisplay"] = cboSortOrder.Text;

			dtbSortOrder.Rows.Add(dtbOrderBy);
		}

		#endregion

        #region GetMetersToInclude

        /// <summary>
        /// This function is used to get meters to include
        /// </summary>
        private void GetMetersToInclude()
        {
            // Both tables are rebuilt from scratch on each call, so nothing left over from a
            // previous report run is sent again.
            dtbInstallation.Clear();
            dtbMeterSize.Clear();
            DataRow toAdd = null;

            // Size rows are added only when Meter size is checked, All meters is not, and at least
            // one size is ticked. For example, ticking sizes at list positions 0 and 2 gives two
            // rows, but with All meters also checked the size table stays empty.
            if ((chkMeterSize.Checked == true) && (chkAllMeters.Checked == false) && (lstMeterSizes.CheckedItems.Count > 0)) //Add only non Empty data
            {
                DataRow selectedRow = null;
                strSelectedApertures = string.Empty;
                for (int intCounter = 0; intCounter < lstMeterSizes.CheckedItems.Count; intCounter++)
                {
                    // CheckedIndices turns the k-th ticked item into its list index. That index is
                    // used as a row index into the bound table, which relies on the list showing
                    // rows in table order.
                    selectedRow = ((DataTable)lstMeterSizes.DataSource).Rows[lstMeterSizes.CheckedIndices[intCounter]];
                    DataRow toAdd2 = dtbMeterSize.NewRow();
                    toAdd2["MeterSizeID"] = selectedRow[0];
                    toAdd2["MeterSizeDesc"] = selectedRow[1];
                    strSelectedApertures = strSelectedApertures + (strSelectedApertures == "" ? selectedRow[1] : ", " + selectedRow[1]);
                    dtbMeterSize.Rows.Add(toAdd2);
                }
            }
            // Checking All meters adds a single row with IsActive set and the other columns left
            // null.
            if ((chkAllMeters.Checked == true)) //Add only non Empty data
            {
                dtbInstallation.Clear();
                toAdd = dtbInstallation.NewRow();
                toAdd["IsActive"] = 1;
                dtbInstallation.Rows.Add(toAdd);
            }
        }
        #endregion

        #region FormLoad
        /// <summary>
        /// Form load method
        /// </summary>
        public override void FormLoad()
        {
            // Must run before PrepareReport, which clears and fills these tables and would
            // otherwise meet null fields.
            CreateTables();
            dtpAsOf.DatePickerValue = DateTime.Now;
        }

        #endregion

        #region EventHandlers

        private void chkMeterSize_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps the size list editable only while Meter size is checked.
            EnableDisableControls();
        }

        #endregion

        #region Override

        #region Export
        /// <summary>
        /// Method to export the report
        /// </summary>
        protected override void Export()
        {
            // After the base export, the size list's enabled state is matched to the checkbox
            // again; Print and PreviewReport do the same.
            base.Export();
            EnableDisableControls();
        }

        #endregion


        #region Print
        /// <summary>
        /// Method to print the report
        /// </summary>
        protected override void Print()
        {
            base.Print();
            EnableDisableControls();

        }

        #endregion


        #region Preview
        /// <summary>
        /// Method to preview the report
        /// </summary>
        protected override void PreviewReport()
        {
            base.PreviewReport();
            EnableDisableControls();
        }

        #endregion


        #region PrepareReport
        /// <summary>
        /// Method to prepare the report
        /// </summary>
        /// <returns></returns>
        protected override bool PrepareReport()
        {
            // ReportID and the selected report type are parsed as integers, and a non-numeric
            // value throws a FormatException. The report type chooses which report document is
            // loaded.
            PrepareReportDocumentName(r => r.GetReportDocumentName(int.Parse(ReportID), NORDABEXInit.CompanyID, int.Parse(cboReportType.SelectedValue.ToString())));

            // These calls must run before the tables are copied below, or the copies would hold
            // stale or empty rows.
            GetMetersToInclude();
            GetOrderBy();

            DataSet dtsBaseSource = GetLimitOptions(true);
            // Copies are added because a DataTable can belong to only one DataSet; adding the
            // originals again on a second run would throw.
            dtsBaseSource.Tables.Add(dtbMeterSize.Copy());
            dtsBaseSource.Tables.Add(dtbInstallation.Copy());
            dtsBaseSource.Tables.Add(dtbSortOrder.Copy());

            // The same DataSet is serialized to XML for the service call, together with the
            // checkbox flags and the as-of date.
            SetDataSource(dtsBaseSource);

            //Call report service
            PrepareReportData(r => r.GetReportDataForMeterSealReport(int.Parse(ReportID), NORDABEXInit.CompanyID, dtsBaseSource.GetXml(),
                                                       chkMeterOn.Checked, chkAllMeters.Checked, chkMeterOff.Checked,
                                                       chkMeterSize.Checked, Utilities.ReportQueryID, dtpAsOf.DatePickerValue));
            // Always returns true; failures surface as exceptions from the calls above.
            return true;
        }
        #endregion

        #endregion

        #region Private Functions

        /// <summary>
        /// Enable or diaable controls
        /// </summary>
        private void EnableDisableControls()
        {
            // The list is only enabled while Meter size is checked, matching the rule
            // GetMetersToInclude uses to read it.
            if (chkMeterSize.Checked)
            {
                lstMeterSizes.Enabled = true;
            }
            else
            {
                lstMeterSizes.Enabled = false;
            }
        }
        #endregion

        #endregion
    }
	#endregion
}
