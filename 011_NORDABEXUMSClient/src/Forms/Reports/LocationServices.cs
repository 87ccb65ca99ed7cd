/*
 * Builds the filter screen for a location services report. It loads shared limit options plus
 * sort-order and report-type lists from remote services, then turns the user's choices into report
 * inputs. FormLoad creates a one-row sort table and PreLoadData fills the controls; PrepareReport
 * needs both done first. PrepareReport resolves the document name, packs the limit options and the
 * sort row into a DataSet, and requests report data with that XML and a typed limits object. It
 * also hooks SetRentalParam so the report's rental parameter follows the Rentals only box.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CrystalDecisions.Shared;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.ComboBox;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.RadioButton;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models.Common.Limits;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    public class LocationServices : NordabexReportBaseForm
    {
        private NordabexGroupBox grpSortOrder;
        private NordabexCombo lcgSortOrder;
        private NordabexGroupBox grpReportType;
        private NordabexCombo lcgReportType;
        private NordabexGroupBox grpServicesToInclude;
        private NordabexRadioButton crbActive;
        private NordabexRadioButton crbInactive;
        private NordabexRadioButton crbBoth;
        /// <summary>
        /// Its checked state is read twice per run: once into RentalsOnly of the limits object and
        /// once into the prmIsRental report parameter.
        /// </summary>
        private NordabexCheckBox chkRentalsOnly;


        /// <summary>
        /// Single-row table holding the chosen sort value and its display text; CreateTables
        /// creates it and each PrepareReport refills it.
        /// </summary>
        private DataTable dtbSortOrder;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public LocationServices()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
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

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpSortOrder = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lcgSortOrder = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpReportType = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lcgReportType = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpServicesToInclude = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.crbActive = new NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton(this.components);
            this.crbInactive = new NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton(this.components);
            this.crbBoth = new NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton(this.components);
            this.chkRentalsOnly = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.grpSortOrder.SuspendLayout();
            this.grpReportType.SuspendLayout();
            this.grpServicesToInclude.SuspendLayout();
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
            // grpSortOrder
            // 
            this.grpSortOrder.Controls.Add(this.lcgSortOrder);
            this.grpSortOrder.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpSortOrder.Location = new System.Drawing.Point(368, 10);
            this.grpSortOrder.Name = "grpSortOrder";
            this.grpSortOrder.Size = new System.Drawing.Size(298, 51);
            this.grpSortOrder.TabIndex = 200;
            this.grpSortOrder.TabStop = false;
            this.grpSortOrder.Tag = "grpSortOrder";
            this.grpSortOrder.Text = "Sort order";
            // 
            // lcgSortOrder
            // 
            this.lcgSortOrder.AddBlankRow = false;
            this.lcgSortOrder.DropDownStyle = ComboBoxStyle.DropDownList;
            this.lcgSortOrder.IsMandatory = false;
            this.lcgSortOrder.IsValid = true;
            this.lcgSortOrder.Location = new System.Drawing.Point(10, 20);
            this.lcgSortOrder.MessageKey = null;
            this.lcgSortOrder.Name = "lcgSortOrder";
            this.lcgSortOrder.Size = new System.Drawing.Size(278, 21);
            this.lcgSortOrder.TabIndex = 210;
            this.lcgSortOrder.ViewEnabled = false;
            // 
            // grpReportType
            // 
            this.grpReportType.Controls.Add(this.lcgReportType);
            this.grpReportType.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpReportType.Location = new System.Drawing.Point(368, 71);
            this.grpReportType.Name = "grpReportType";
            this.grpReportType.Size = new System.Drawing.Size(298, 51);
            this.grpReportType.TabIndex = 220;
            this.grpReportType.TabStop = false;
            this.grpReportType.Tag = "cboReportType";
            this.grpReportType.Text = "Report type";
            // 
            // lcgReportType
            // 
            this.lcgReportType.AddBlankRow = false;
            this.lcgReportType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.lcgReportType.IsMandatory = false;
            this.lcgReportType.IsValid = true;
            this.lcgReportType.Location = new System.Drawing.Point(10, 20);
            this.lcgReportType.MessageKey = null;
            this.lcgReportType.Name = "lcgReportType";
            this.lcgReportType.Size = new System.Drawing.Size(278, 21);
            this.lcgReportType.TabIndex = 230;
            this.lcgReportType.ViewEnabled = false;
            // 
            // grpServicesToInclude
            // 
            this.grpServicesToInclude.Controls.Add(this.crbActive);
            this.grpServicesToInclude.Controls.Add(this.crbInactive);
            this.grpServicesToInclude.Controls.Add(this.crbBoth);
            this.grpServicesToInclude.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpServicesToInclude.Location = new System.Drawing.Point(368, 132);
            this.grpServicesToInclude.Name = "grpServicesToInclude";
            this.grpServicesToInclude.Size = new System.Drawing.Size(298, 45);
            this.grpServicesToInclude.TabIndex = 240;
            this.grpServicesToInclude.TabStop = false;
            this.grpServicesToInclude.Tag = "grpServicesToInclude";
            this.grpServicesToInclude.Text = "Include Services";
            // 
            // crbActive
            // 
            this.crbActive.AutoSize = true;
            this.crbActive.Location = new System.Drawing.Point(10, 17);
            this.crbActive.Name = "crbActive";
            this.crbActive.Size = new System.Drawing.Size(63, 17);
            this.crbActive.TabIndex = 230;
            this.crbActive.Tag = "crbActive";
            this.crbActive.Text = "Active";
            // 
            // crbInactive
            // 
            this.crbInactive.AutoSize = true;
            this.crbInactive.Location = new System.Drawing.Point(95, 17);
            this.crbInactive.Name = "crbInactive";
            this.crbInactive.Size = new System.Drawing.Size(63, 17);
            this.crbInactive.TabIndex = 240;
            this.crbInactive.Tag = "crbInactive";
            this.crbInactive.Text = "Inactive";
            // 
            // crbBoth
            // 
            this.crbBoth.AutoSize = true;
            this.crbBoth.Checked = true;
            this.crbBoth.Location = new System.Drawing.Point(180, 17);
            this.crbBoth.Name = "crbBoth";
            this.crbBoth.Size = new System.Drawing.Size(63, 17);
            this.crbBoth.TabIndex = 250;
            this.crbBoth.Tag = "crbBoth";
            this.crbBoth.Text = "Both";
            // 
            // chkRentalsOnly
            // 
            this.chkRentalsOnly.AutoSize = true;
            this.chkRentalsOnly.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkRentalsOnly.Location = new System.Drawing.Point(378, 183);
            this.chkRentalsOnly.Name = "chkRentalsOnly";
            this.chkRentalsOnly.Size = new System.Drawing.Size(90, 18);
            this.chkRentalsOnly.TabIndex = 10000;
            this.chkRentalsOnly.Tag = "chkRentalsOnly";
            this.chkRentalsOnly.Text = "Rentals only";
            this.chkRentalsOnly.UseVisualStyleBackColor = false;
            // 
            // LocationServices
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(676, 458);
            this.Controls.Add(this.grpReportType);
            this.Controls.Add(this.grpSortOrder);
            this.Controls.Add(this.grpServicesToInclude);
            this.Controls.Add(this.chkRentalsOnly);
            this.Name = "LocationServices";
            this.Tag = "LocationServices";
            this.Text = "Location Services";
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.rbgReportBar, 0);
            this.Controls.SetChildIndex(this.grpSortOrder, 0);
            this.Controls.SetChildIndex(this.grpReportType, 0);
            this.Controls.SetChildIndex(this.grpServicesToInclude, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.Controls.SetChildIndex(this.chkRentalsOnly, 0);
            this.grpSortOrder.ResumeLayout(false);
            this.grpReportType.ResumeLayout(false);
            this.grpServicesToInclude.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        #region Form methods
        /// <summary>
        /// Returns false instead of throwing when either remote call fails, after showing the
        /// error; a failure midway leaves the later combos unbound.
        /// </summary>
        public override bool PreLoadData()
        {
            var blnExceptionFree = true;
            try
            {
                IsExcludeEnabled = false;

                var dstLimitOptions =
                    RemoteObjects.Invoke<ICommonUtils, DataSet>(
                        objCommonUtils => objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID));

                this.PreloadBaseLimitData(dstLimitOptions);

                // prepopulate dropdowns
                var dstReportDropdownSource =
                    RemoteObjects.Invoke<IReport, DataSet>(objReport => objReport.LocationServicesPrepopulate());
                //sort by
                this.lcgSortOrder.DataSource = dstReportDropdownSource.Tables["SortOrder"];
                // Upper-casing gives the column names CONST_NAME for display and CONST_VAL for
                // value in the SortOrder table.
                this.lcgSortOrder.DisplayMember = "const_name".ToUpper();
                this.lcgSortOrder.ValueMember = "const_val".ToUpper();

                //report type
                this.lcgReportType.DataSource = dstReportDropdownSource.Tables["ReportType"];
                this.lcgReportType.DisplayMember = "const_name".ToUpper();
                this.lcgReportType.ValueMember = "const_val".ToUpper();
            }
            catch (ExceptionManager.FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                blnExceptionFree = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                blnExceptionFree = false;
            }
            return blnExceptionFree;
        }
        /// <summary>
        /// Create the Report tables
        /// 
        /// update dtbSortOrder with sort by items
        /// </summary>
        private void CreateTables()
        {
            dtbSortOrder = new DataTable("SortBy");
            dtbSortOrder.Columns.Add("OrderBy", typeof(string));
            dtbSortOrder.Columns.Add("OrderByDisplay", typeof(string));
        }

        /// <summary>
        /// Gets the Order By for the report
        /// </summary>
        private void GetOrderBy()
        {
            //Clear the table of any previous selection
            dtbSortOrder.Clear();

            // The table was just cleared, so this row is the only one, and a second report run
            // replaces the sort choice rather than appending to it.
            DataRow dr = dtbSortOrder.NewRow();

            // SelectedValue is the CONST_VAL of the chosen item and Text is its CONST_NAME, so the
            // report gets both the key and a printable label.
            dr["OrderBy"] = lcgSortOrder.SelectedValue;
            dr["OrderByDisplay"] = lcgSortOrder.Text;

            dtbSortOrder.Rows.Add(dr);
        }
        #endregion

        #region Crystal Reports Methods
        public override void FormLoad()
        {
            // PrepareReport depends on this, because GetOrderBy calls Clear on dtbSortOrder, which
            // would throw while it is still null.
            CreateTables();
        }

        protected override bool PrepareReport()
        {
            // The report type combo must have a selection whose value parses as an int; a null
            // SelectedValue or non-numeric value throws here before any data is fetched.
            PrepareReportDocumentName(r => r.GetReportDocumentName(int.Parse(ReportID),
                NORDABEXInit.CompanyID, int.Parse(lcgReportType.SelectedValue.ToString())));

            //Get Order By
            GetOrderBy();

            var dtsBaseSource = GetLimitOptions();

            // GetXml writes each table's rows as elements named after the table, so the sort
            // choice travels as SortBy in the XML sent below.
            dtsBaseSource.Tables.Add(dtbSortOrder);
            SetDataSource(dtsBaseSource);
            PrepareReportData(r => r.GetReportDataForLocationServicesReport(dtsBaseSource.GetXml(), GetLimits()));

            var setRentalParams = new SetObjectParams(SetRentalParam);
            // SetRentalParam runs when the base form raises SetParameters and reads the checkbox
            // at that moment.
            SetParameters += setRentalParams;

            return true;
        }
        private LocationServicesLimitOption GetLimits()
        {
            LocationServicesLimitOption objLmtOption = GetLimitOptions<LocationServicesLimitOption>();
            // ReportTypeID takes the form's ReportID, not the report type combo's value, which
            // only feeds the document name above.
            objLmtOption.ReportTypeID = Convert.ToInt32(ReportID);
            objLmtOption.ReportQueryID = Utilities.ReportQueryID;

            // The buttons are tested in order Active, then Inactive, falling back to Both, which
            // is also the designer default; with Inactive checked, for example, the option becomes
            // Inactive.
            if (crbActive.Checked)
                objLmtOption.ActiveServicesOption = ActiveServicesOption.Active;
            else if (crbInactive.Checked)
                objLmtOption.ActiveServicesOption = ActiveServicesOption.Inactive;
            else
                objLmtOption.ActiveServicesOption = ActiveServicesOption.Both;

            objLmtOption.SortOrder = lcgSortOrder.SelectedValue.ToString();

            if (chkRentalsOnly.Checked)
                objLmtOption.RentalsOnly = true;
            else
                objLmtOption.RentalsOnly = false;
            return objLmtOption;
        }

        private void SetRentalParam()
        {
            var discreteValue = new ParameterDiscreteValue();
            // When the report has no prmIsRental parameter the method does nothing, so reports
            // without it still run.
            var isRentalField = Report.ParameterFields.Find("prmIsRental", null);
            if (isRentalField != null)
            {
                // Clearing first leaves the parameter with exactly one value, the current checkbox
                // state, even if this handler runs more than once.
                isRentalField.CurrentValues.Clear();
                discreteValue.Value = chkRentalsOnly.Checked;
                isRentalField.CurrentValues.Add(discreteValue);
            }
        }
        #endregion
    }
}
