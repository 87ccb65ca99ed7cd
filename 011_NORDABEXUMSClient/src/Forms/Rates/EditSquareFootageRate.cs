/*
 * Edits a square-footage occupancy rate. It builds on the shared rate form by adding an Allocation
 * tab, which holds a read-only percentage field and a grid of rate demographics. PreLoadData fills
 * RateSource in one of three ways: by cloning another rate, by building a blank row, or by
 * fetching the rate in intRateID. Save sends the bound data as XML to create or edit the rate.
 * When IsSaveClicked is set, Save then reloads the rate in EDIT mode and unlocks the grid. The
 * grid's Add and Delete actions change demographics on the server and then refetch table 1 of
 * FetchOccupancyRate. The GL combo is filled from PrePopulateSQFootageRate and is refilled after
 * the GL lookup dialog closes.
 */
namespace NORDABEX.UMS.Client.Forms.Rates
{
    using NORDABEX.UMS.ExceptionManager;
    using NORDABEX.UMS.FWK.UI;
    using NORDABEX.UMS.FWK.UI.CheckBox;
    using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
    using NORDABEX.UMS.FWK.UI.NordabexForms;
    using NORDABEX.UMS.FWK.UI.DataGrid;
    using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
    using NORDABEX.UMS.FWK.UI.GroupBox;
    using NORDABEX.UMS.FWK.UI.TabPage;
    using NORDABEX.UMS.Interfaces;
    using NORDABEX.UMS.Client.Common.ViewModels.Accounting;
    using NORDABEX.UMS.Client.Common.Windows.Accounting;
    using NORDABEX.UMS.Client.Forms.CodeLibrary;
    using NORDABEX.UMS.Client.Utils;
    using static NORDABEX.UMS.Client.Utils.Enumerations;
    using NORDABEX.UMS.Client.ViewModels.Accounting;
    using NORDABEX.UMS.Shared.Models;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Windows.Forms;
    using NORDABEX.UMS.Client.Common;
    using NordabexFormMode = NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm.FormModes;

    public class EditSquareFootageRate : EditRateBaseEstimateForm
    {
        private NordabexTabPage tpAllocation;
        private NordabexGroupBox grpSquareFootage;
        private NordabexLblPrcTxtGrp ltgSquareFootagePerc;
        private NordabexDataGridTbg grdSquareFootage;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Key used by every FetchOccupancyRate call and by the demographic dialog. Callers set it
        /// through RateID before an EDIT load. For a new rate it is filled only by
        /// CreateOccupancyRate in Save.
        /// </summary>
        private int intRateID;
        /// <summary>
        /// Company captured once at construction and used by PopulateGlCombo.
        /// </summary>
        private int intCompanyId = NORDABEXInit.CompanyID;

        public EditSquareFootageRate()
        {
            this.InitializeComponent();
            this.grdSquareFootage.EditBtnVisible = false;

            // The Edit button is hidden, so the first tri-button group found has its Add button
            // moved into the Edit button's slot. The loop then stops.
            foreach (Control itrButtonGroup in this.grdSquareFootage.Controls)
            {
                if (itrButtonGroup is NordabexTriBtn)
                {
                    NordabexTriBtn triBtn = (NordabexTriBtn)itrButtonGroup;
                    triBtn.NordabexAddBtn.Location = triBtn.NordabexEditBtn.Location;
                    break;
                }
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Most lines only rename controls inherited from the base form; the new work is building
        /// the Allocation tab. Each SetChildIndex call moves a page to index 0. Running them in the
        /// order Estimate, Allocation, FeesAndTaxes, General leaves the page order as General,
        /// FeesAndTaxes, Allocation, Estimate. The grid starts read-only with full-row selection.
        /// The percentage box is read-only, mandatory and limited to 0 through 100.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tpAllocation = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(components);
            this.grpSquareFootage = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
            this.grdSquareFootage = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg();
            this.ltgSquareFootagePerc = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblPrcTxtGrp();
            this.tpcEditOccupancyRate.SuspendLayout();
            this.tpAllocation.SuspendLayout();
            this.grpSquareFootage.SuspendLayout();
            // 
            // tpEstimate
            // 
            this.tpEstimate.Name = "tpEstimate";
            // 
            // grpProrate
            // 
            this.grpProrate.Name = "grpProrate";
            // 
            // lcgProrateFirstID
            // 
            this.lcgProrateFirstID.Name = "lcgProrateFirstID";
            // 
            // lcgProrateRegularID
            // 
            this.lcgProrateRegularID.Name = "lcgProrateRegularID";
            // 
            // lcgProrateFinalID
            // 
            this.lcgProrateFinalID.Name = "lcgProrateFinalID";
            // 
            // lcgFinalEstimateOptionID
            // 
            this.lcgFinalEstimateOptionID.Name = "lcgFinalEstimateOptionID";
            // 
            // ldpFinalDateFromEx
            // 
            this.ldpFinalDateFromEx.Name = "ldpFinalDateFromEx";
            // 
            // ldpFinalDateToEx
            // 
            this.ldpFinalDateToEx.Name = "ldpFinalDateToEx";
            // 
            // lcgFinalNoEstimateOptionID
            // 
            this.lcgFinalNoEstimateOptionID.Name = "lcgFinalNoEstimateOptionID";
            // 
            // ltgFinalNoEstimateFixedUsage
            // 
            this.ltgFinalNoEstimateFixedUsage.Name = "ltgFinalNoEstimateFixedUsage";
            // 
            // ltgFinalPriorMonths
            // 
            this.ltgFinalPriorMonths.Name = "ltgFinalPriorMonths";
            // 
            // grpFinalEstimate
            // 
            this.grpFinalEstimate.Name = "grpFinalEstimate";
            // 
            // grpRegularEstimate
            // 
            this.grpRegularEstimate.Name = "grpRegularEstimate";
            // 
            // ltgRegularNoEstimateFixedUsage
            // 
            this.ltgRegularNoEstimateFixedUsage.Name = "ltgRegularNoEstimateFixedUsage";
            // 
            // lcgRegularNoEstimateOptionID
            // 
            this.lcgRegularNoEstimateOptionID.Name = "lcgRegularNoEstimateOptionID";
            // 
            // ldpRegularDateToEx
            // 
            this.ldpRegularDateToEx.Name = "ldpRegularDateToEx";
            // 
            // ldpRegularDateFromEx
            // 
            this.ldpRegularDateFromEx.Name = "ldpRegularDateFromEx";
            // 
            // lcgRegularEstimateOptionID
            // 
            this.lcgRegularEstimateOptionID.Name = "lcgRegularEstimateOptionID";
            // 
            // ltgRegularPriorMonths
            // 
            this.ltgRegularPriorMonths.Name = "ltgRegularPriorMonths";
            // 
            // grpServiceDetails
            // 
            this.grpServiceDetails.Name = "grpServiceDetails";
            // 
            // lcgServiceID
            // 
            this.lcgServiceID.Name = "lcgServiceID";
            // 
            // lcgRateTypeID
            // 
            this.lcgRateTypeID.Name = "lcgRateTypeID";
            // 
            // tpcEditOccupancyRate
            // 
            this.tpcEditOccupancyRate.Controls.Add(this.tpAllocation);
            this.tpcEditOccupancyRate.Name = "tpcEditOccupancyRate";
            this.tpcEditOccupancyRate.Controls.SetChildIndex(this.tpEstimate, 0);
            this.tpcEditOccupancyRate.Controls.SetChildIndex(this.tpAllocation, 0);
            this.tpcEditOccupancyRate.Controls.SetChildIndex(this.tpFeesAndTaxes, 0);
            this.tpcEditOccupancyRate.Controls.SetChildIndex(this.tpGeneral, 0);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Name = "tpGeneral";
            // 
            // tpFeesAndTaxes
            // 
            this.tpFeesAndTaxes.Name = "tpFeesAndTaxes";
            // 
            // btnSave
            // 
            this.btnSave.Name = "btnSave";
            // 
            // grpRateDetails
            // 
            this.grpRateDetails.Name = "grpRateDetails";
            // 
            // ltgRateCode
            // 
            this.ltgRateCode.Name = "ltgRateCode";
            // 
            // chkIsActive
            // 
            this.chkIsActive.Name = "chkIsActive";
            // 
            // ltgRate
            // 
            this.ltgRate.Name = "ltgRate";
            // 
            // lcgBillPeriodID
            // 
            this.lcgBillPeriodID.Name = "lcgBillPeriodID";
            // 
            // grpGeneralLedger
            // 
            this.grpGeneralLedger.Location = new System.Drawing.Point(10, 271);
            this.grpGeneralLedger.Name = "grpGeneralLedger";
            // 
            // lcgBaseGLCodeID
            // 
            this.lcgBaseGLCodeID.Name = "lcgBaseGLCodeID";
            // 
            // btnGLLookup
            // 
            this.btnGLLookup.Name = "btnGLLookup";
            this.btnGLLookup.Click += new System.EventHandler(this.btnGLLookup_Click);
            // 
            // grpFees
            // 
            this.grpFees.Name = "grpFees";
            // 
            // grpTaxes
            // 
            this.grpTaxes.Name = "grpTaxes";
            // 
            // lcgDiscountID
            // 
            this.lcgDiscountID.Name = "lcgDiscountID";
            // 
            // lcgLienCodeID
            // 
            this.lcgLienCodeID.Name = "lcgLienCodeID";
            // 
            // lcgInterestCodeID
            // 
            this.lcgInterestCodeID.Name = "lcgInterestCodeID";
            // 
            // btnDiscountLookup
            // 
            this.btnDiscountLookup.Name = "btnDiscountLookup";
            // 
            // lcgPenaltyCodeID
            // 
            this.lcgPenaltyCodeID.Name = "lcgPenaltyCodeID";
            // 
            // lcgShutoffCodeID
            // 
            this.lcgShutoffCodeID.Name = "lcgShutoffCodeID";
            // 
            // lcgSurchargeID
            // 
            this.lcgSurchargeID.Name = "lcgSurchargeID";
            // 
            // btnLienLookup
            // 
            this.btnLienLookup.Name = "btnLienLookup";
            // 
            // btnInterestLookup
            // 
            this.btnInterestLookup.Name = "btnInterestLookup";
            // 
            // btnPenaltyLookup
            // 
            this.btnPenaltyLookup.Name = "btnPenaltyLookup";
            // 
            // btnShutoffLookup
            // 
            this.btnShutoffLookup.Name = "btnShutoffLookup";
            // 
            // lcgCityTaxID
            // 
            this.lcgCityTaxID.Name = "lcgCityTaxID";
            // 
            // lcgCountyTaxID
            // 
            this.lcgCountyTaxID.Name = "lcgCountyTaxID";
            // 
            // lcgStateTaxID
            // 
            this.lcgStateTaxID.Name = "lcgStateTaxID";
            // 
            // lcgFederalTaxID
            // 
            this.lcgFederalTaxID.Name = "lcgFederalTaxID";
            // 
            // lcgOtherTaxID
            // 
            this.lcgOtherTaxID.Name = "lcgOtherTaxID";
            // 
            // btnCityLookup
            // 
            this.btnCityLookup.Name = "btnCityLookup";
            // 
            // btnCountryLookup
            // 
            this.btnCountryLookup.Name = "btnCountryLookup";
            // 
            // btnStateLookup
            // 
            this.btnStateLookup.Name = "btnStateLookup";
            // 
            // btnFederalLookup
            // 
            this.btnFederalLookup.Name = "btnFederalLookup";
            // 
            // btnOtherLookup
            // 
            this.btnOtherLookup.Name = "btnOtherLookup";
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Name = "ocgOKCancel";
            // 
            // tpAllocation
            // 
            this.tpAllocation.Controls.Add(this.grpSquareFootage);
            this.tpAllocation.Location = new System.Drawing.Point(4, 22);
            this.tpAllocation.Name = "tpAllocation";
            this.tpAllocation.Size = new System.Drawing.Size(424, 357);
            this.tpAllocation.TabIndex = 2;
            this.tpAllocation.Text = "Allocation";
            // 
            // grpSquareFootage
            // 
            this.grpSquareFootage.Controls.Add(this.grdSquareFootage);
            this.grpSquareFootage.Controls.Add(this.ltgSquareFootagePerc);
            this.grpSquareFootage.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpSquareFootage.Location = new System.Drawing.Point(10, 20);
            this.grpSquareFootage.Name = "grpSquareFootage";
            this.grpSquareFootage.Size = new System.Drawing.Size(406, 327);
            this.grpSquareFootage.TabIndex = 0;
            this.grpSquareFootage.TabStop = false;
            this.grpSquareFootage.Text = "Square footage";
            // 
            // grdSquareFootage
            // 
            this.grdSquareFootage.AddBtnTag = "NordabexAddBtn";
            this.grdSquareFootage.AddBtnText = "Add...";
            this.grdSquareFootage.AddBtnVisible = true;
            this.grdSquareFootage.DataMember = "";
            this.grdSquareFootage.DataSource = null;
            this.grdSquareFootage.DeleteBtnTag = "NordabexDeleteBtn";
            this.grdSquareFootage.DeleteBtnText = "Delete";
            this.grdSquareFootage.DeleteBtnVisible = true;
            this.grdSquareFootage.DeleteDialogResult = System.Windows.Forms.DialogResult.None;
            this.grdSquareFootage.DeleteTitleID = 101;
            this.grdSquareFootage.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
            this.grdSquareFootage.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
            this.grdSquareFootage.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
            this.grdSquareFootage.EditBtnTag = "NordabexEditBtn";
            this.grdSquareFootage.EditBtnText = "Edit...";
            this.grdSquareFootage.EditBtnVisible = false;
            this.grdSquareFootage.EnableAddBtn = true;
            this.grdSquareFootage.EnableDeleteBtn = true;
            this.grdSquareFootage.EnableEditBtn = true;
            this.grdSquareFootage.EnableMultipleSelection = true;
            this.grdSquareFootage.FlatMode = false;
            this.grdSquareFootage.FormId = 0;
            this.grdSquareFootage.GridSize = new System.Drawing.Size(386, 218);
            this.grdSquareFootage.HeaderKey = null;
            this.grdSquareFootage.HeaderTextID = 0;
            this.grdSquareFootage.IsColumnResized = false;
            this.grdSquareFootage.Location = new System.Drawing.Point(10, 66);
            this.grdSquareFootage.MessageID = 132;
            this.grdSquareFootage.Name = "grdSquareFootage";
            this.grdSquareFootage.Position = -1;
            this.grdSquareFootage.PrimaryKey = null;
            this.grdSquareFootage.ReadOnly = true;
            this.grdSquareFootage.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.FullRowSelect;
            this.grdSquareFootage.Size = new System.Drawing.Size(386, 251);
            this.grdSquareFootage.TabIndex = 1;
            this.grdSquareFootage.TableName = null;
            this.grdSquareFootage.TriBtnLocation = new System.Drawing.Point(151, 228);
            this.grdSquareFootage.TriButtonAlignment = NORDABEX.UMS.FWK.UI.ButtonAlignment.Bottom;
            this.grdSquareFootage.WillNotifyStateChange = false;
            this.grdSquareFootage.AddClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.AddClickedHandler(this.grdSquareFootage_AddClick);
            this.grdSquareFootage.DeleteClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.DeleteClickedHandler(this.grdSquareFootage_DeleteClick);
            // 
            // ltgSquareFootagePerc
            // 
            this.ltgSquareFootagePerc.AllowNegative = false;
            this.ltgSquareFootagePerc.compareValidation = false;
            this.ltgSquareFootagePerc.ControlToCompare = null;
            this.ltgSquareFootagePerc.IsMandatory = true;
            this.ltgSquareFootagePerc.IsRequired = false;
            this.ltgSquareFootagePerc.LabelTabIndex = 0;
            this.ltgSquareFootagePerc.LabelText = "Percentage of rate billed from Square Footage:";
            this.ltgSquareFootagePerc.LabelWidth = 240;
            this.ltgSquareFootagePerc.Location = new System.Drawing.Point(10, 20);
            this.ltgSquareFootagePerc.MaximumValue = 100F;
            this.ltgSquareFootagePerc.MinimumValue = 0F;
            this.ltgSquareFootagePerc.Name = "ltgSquareFootagePerc";
            this.ltgSquareFootagePerc.Size = new System.Drawing.Size(230, 36);
            this.ltgSquareFootagePerc.TabIndex = 0;
            this.ltgSquareFootagePerc.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgSquareFootagePerc.TextBoxCausesValidation = true;
            this.ltgSquareFootagePerc.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgSquareFootagePerc.TextBoxEnabled = true;
            this.ltgSquareFootagePerc.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgSquareFootagePerc.TextBoxHeight = 20;
            this.ltgSquareFootagePerc.TextBoxMaxLength = 32767;
            this.ltgSquareFootagePerc.TextBoxMultiline = false;
            this.ltgSquareFootagePerc.TextBoxPasswordChar = '\0';
            this.ltgSquareFootagePerc.TextBoxReadOnly = true;
            this.ltgSquareFootagePerc.TextBoxTabIndex = 2;
            this.ltgSquareFootagePerc.TextBoxText = "";
            this.ltgSquareFootagePerc.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgSquareFootagePerc.TextBoxWidth = 67;
            this.ltgSquareFootagePerc.ValueToCompare = null;
            // 
            // EditSquareFootageRate
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(454, 520);
            this.Name = "EditSquareFootageRate";
            this.tpcEditOccupancyRate.ResumeLayout(false);
            this.tpAllocation.ResumeLayout(false);
            this.grpSquareFootage.ResumeLayout(false);

        }

        /// <summary>
        /// Returns false, and loads nothing, when the base preload fails. In every mode the service
        /// and rate type combos end up disabled.
        /// </summary>
        public override bool PreLoadData()
        {
            if (!base.PreLoadData())
            {
                return false;
            }

            // The grid style must exist before data arrives, because in NEW mode it also builds
            // the grid's empty source. The GL combo is bound before SetDataBindings so the bound
            // GL code can find its item.
            this.ApplyGridStyle();
            this.PopulateGlCombo();

            if (this.FormMode == NordabexFormMode.NEW)
            {
                if (this.CloneRateID > 0)
                {
                    // Cloning fetches the source rate and clears its core IDs through
                    // CloneRateHelper. Only table 0 is copied into RateSource, so the cloned row
                    // is saved as a new rate.
                    DataSet cloneDataSource = RemoteObjects.Invoke<IRates, DataSet>(objRates => objRates.FetchOccupancyRate(this.CloneRateID));
                    CloneRateHelper.ClearCoreIDs(cloneDataSource);
                    this.RateSource = cloneDataSource.Tables[0].Copy();

                    // When the fetched rate has no SquareFootagePerc column, one is added and its
                    // only row is set to 100. This gives the percentage field a column to bind to.
                    // Row 0 must exist.
                    if (!this.RateSource.Columns.Contains("SquareFootagePerc"))
                    {
                        this.RateSource.Columns.Add("SquareFootagePerc", typeof(System.Decimal));
                        this.RateSource.Rows[0]["SquareFootagePerc"] = 100;
                    }

                    this.RateSource.TableName = "OccupancyRate";
                    this.DataSource = this.RateSource;
                    this.SetDataBindings();
                    this.lcgServiceID.EnableControl(false);

                    cloneDataSource.Tables[1].TableName = "RateDemographic";
                    // In NEW mode ApplyGridStyle has already given the grid a source. That source
                    // is cleared before the cloned set and its RateDemographic member are
                    // assigned.
                    this.grdSquareFootage.DataSource = null;
                    this.grdSquareFootage.DataMember = "RateDemographic";
                    this.grdSquareFootage.DataSource = cloneDataSource;
                }
                else
                {
                    // A fresh rate gets a default of 100 percent, the current user in a new
                    // UserAltered column, and the square-footage rate type.
                    this.RateSource = this.BuildDataSource("OccupancyRate");
                    this.RateSource.Rows[0]["SquareFootagePerc"] = 100;
                    this.RateSource.Columns.Add("UserAltered", typeof(System.Int32));
                    this.RateSource.Rows[0]["UserAltered"] = NORDABEXInit.UserIDNo;
                    this.RateSource.Rows[0]["RateTypeID"] = (int)Enumerations.RateType.SquareFootage;
                }
                // A new rate has no ID yet, so the demographic grid stays disabled. Save enables
                // it after the reload that follows creation.
                this.grdSquareFootage.EnableControl(false, true);
            }
            else
            {
                // EDIT mode relies on RateID having been set before the form loads. Table 0 holds
                // the rate row and table 1 holds its demographics.
                DataSet objData = RemoteObjects.Invoke<IRates, DataSet>(objRates => objRates.FetchOccupancyRate(this.intRateID));

                this.RateSource = objData.Tables[0].Copy();

                if (!this.RateSource.Columns.Contains("SquareFootagePerc"))
                {
                    this.RateSource.Columns.Add("SquareFootagePerc", typeof(System.Decimal));
                    this.RateSource.Rows[0]["SquareFootagePerc"] = 100;
                }

                this.RateSource.TableName = "OccupancyRate";
                this.DataSource = this.RateSource;
                this.SetDataBindings();
                this.lcgServiceID.EnableControl(false);

                objData.Tables[1].TableName = "RateDemographic";
                this.grdSquareFootage.DataMember = "RateDemographic";
                this.grdSquareFootage.DataSource = objData;
            }
            this.lcgRateTypeID.EnableControl(false);
            return true;
        }
        /// <summary>
        /// Maps three read-only columns onto the RateDemographic table. Their widths, 127 + 127 +
        /// 128 = 382, fit inside the grid's width of 386.
        /// </summary>
        private void ApplyGridStyle()
        {
            DataGridTableStyle dtsRates = new DataGridTableStyle();
            dtsRates.MappingName = "RateDemographic";
            dtsRates.RowHeadersVisible = false;
            dtsRates.ReadOnly = true;

            DataGridStringColumn dghDemographicType = new DataGridStringColumn();
            dghDemographicType.MappingName = "DemographicType";
            dghDemographicType.Width = 127;
            dtsRates.GridColumnStyles.Add(dghDemographicType);

            DataGridStringColumn dghDemographicDesc = new DataGridStringColumn();
            dghDemographicDesc.MappingName = "DemographicDesc";
            dghDemographicDesc.Width = 127;
            dtsRates.GridColumnStyles.Add(dghDemographicDesc);

            DataGridStringColumn dghDemographicFactor = new DataGridStringColumn();
            dghDemographicFactor.MappingName = "DemographicFactor";
            dghDemographicFactor.Width = 128;
            dtsRates.GridColumnStyles.Add(dghDemographicFactor);

            this.grdSquareFootage.TableStyles.Add(dtsRates);

            // Only NEW mode asks the grid to build an empty source from this style. EDIT mode gets
            // real data right after.
            if (this.FormMode == NordabexFormMode.NEW)
            {
                this.grdSquareFootage.BuildDataSourceFromGridStyle(dtsRates);
            }
        }
        /// <summary>
        /// Returns false when the create, the edit, or the reload after saving throws. Each failure
        /// is first shown in a message box.
        /// </summary>
        protected override bool Save()
        {
            try
            {
                // UserAltered is stamped before the XML is taken, so the save carries the current user.
                this.RateSource.Rows[0]["UserAltered"] = NORDABEXInit.UserIDNo;
                // The XML is taken from the bound data after the user stamp, so it includes that
                // stamp.
                string rateXML = this.GetXML();

                if (this.FormMode == NordabexFormMode.NEW)
                {
                    // The new rate's ID is kept. Later fetches, demographic adds and the reload
                    // below all depend on it.
                    this.intRateID = RemoteObjects.Invoke<IRates, int>(objRates => objRates.CreateOccupancyRate(rateXML));

                    if (this.CloneRateID > 0)
                    {
                        // A cloned rate's demographics are copied server-side from the source rate
                        // ID to the new one. Clearing IDs on the client handled only the rate row.
                        CloneRateHelper.CloneOccupancyDemographics(this.CloneRateID, this.intRateID);
                    }
                }
                else
                {
                    RemoteObjects.Invoke<IRates>(objRates => objRates.EditOccupancyRate(rateXML));
                }
            }
            catch (FacadeException FEX)
            {
                MessageBox.Show(this, CustomMessage.Get(FEX, this.eprValidate, this), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            catch (Exception EX)
            {
                MessageBox.Show(this, CustomMessage.Get(EX, ErrorType.Save), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }

            //DO NOT USE ELSEIF
            if (this.IsSaveClicked)
            {
                try
                {
                    // Switching to EDIT first means a later Save edits this rate instead of
                    // creating another one.
                    this.FormMode = NordabexFormMode.EDIT;
                    DataSet objDataSetRates = RemoteObjects.Invoke<IRates, DataSet>(objRates => objRates.FetchOccupancyRate(this.intRateID));
                    DataSet objDataSource = new DataSet(this.Name);

                    // A DataTable can belong to only one DataSet. The fetched table is therefore
                    // copied before it is added to objDataSource.
                    this.RateSource = objDataSetRates.Tables[0].Copy();
                    this.RateSource.TableName = "OccupancyRate";

                    objDataSource.Tables.Add(this.RateSource);

                    this.DataMember = "OccupancyRate";
                    this.SetDataSource(objDataSource);
                    this.SetDataBindings();
                    this.lcgServiceID.EnableControl(false);

                    objDataSetRates.Tables[1].TableName = "RateDemographic";
                    this.grdSquareFootage.DataSource = objDataSetRates;
                    this.grdSquareFootage.DataMember = "RateDemographic";
                    // The grid becomes usable only now, because intRateID finally holds a saved
                    // rate.
                    this.grdSquareFootage.EnableControl(true, true);
                    this.grdSquareFootage.TabStop = true;
                }
                catch (FacadeException FEX)
                {
                    MessageBox.Show(this, FEX.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return false;
                }
                catch (Exception EX)
                {
                    MessageBox.Show(this, CustomMessage.Get(EX, ErrorType.GetOperation), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Lets callers choose which rate an EDIT load fetches. After a NEW save it exposes the
        /// created ID.
        /// </summary>
        protected internal int RateID
        {
            set { this.intRateID = value; }
            get { return this.intRateID; }
        }
        /// <summary>
        /// Opens the demographic dialog for this rate with the square-footage type. The list is
        /// refetched no matter how the dialog closes. Fetch errors are shown but not passed on.
        /// </summary>
        private void grdSquareFootage_AddClick()
        {
            using (EditRateDemographic editRateDemographicForm = new EditRateDemographic())
            {
                editRateDemographicForm.RateID = this.intRateID;
                editRateDemographicForm.RDTypeID = (int)NORDABEX.UMS.FCL.Utils.Enumerations.RDType.SQF;
                editRateDemographicForm.ShowDialog(this);
            }

            try
            {
                this.PopulateRateDemographic(null);
            }
            catch (FacadeException FEX)
            {
                MessageBox.Show(this, FEX.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (Exception EX)
            {
                MessageBox.Show(this, CustomMessage.Get(EX, ErrorType.GetOperation), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }
        /// <summary>
        /// Deleting the selected rows and refetching share one remote call. The same proxy is
        /// handed to PopulateRateDemographic, which saves a second Invoke.
        /// </summary>
        private void grdSquareFootage_DeleteClick()
        {
            try
            {
                RemoteObjects.Invoke<IRates>(objRates => {
                    objRates.DeleteRateDemographic(this.grdSquareFootage.GetDeleteXML());

                    this.PopulateRateDemographic(objRates);
                });
            }
            catch (FacadeException FEX)
            {
                MessageBox.Show(this, FEX.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            catch (Exception EX)
            {
                MessageBox.Show(this, CustomMessage.Get(EX, ErrorType.Delete), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
        }
        /// <summary>
        /// With a null proxy, the method opens its own remote call. Otherwise it reuses the
        /// caller's proxy. In both cases table 1 is renamed so the grid's RateDemographic member
        /// can find it.
        /// </summary>
        private void PopulateRateDemographic(IRates objRates)
        {
            DataSet objDataSetRates = null;

            if (objRates == null)
            {
                objDataSetRates = RemoteObjects.Invoke<IRates, DataSet>(objRate => objRate.FetchOccupancyRate(this.intRateID));
            }
            else
            {
                objDataSetRates = objRates.FetchOccupancyRate(this.intRateID);
            }

            objDataSetRates.Tables[1].TableName = "RateDemographic";
            this.grdSquareFootage.DataMember = "RateDemographic";
            this.grdSquareFootage.DataSource = objDataSetRates;
        }
        /// <summary>
        /// The blank row is always turned on. The combo is bound only when the company has GL
        /// codes, and its index is reset to -1 so nothing is selected until the bindings set a
        /// value. Errors are shown, not thrown, so PreLoadData continues.
        /// </summary>
        private void PopulateGlCombo()
        {
            DataTable dataTable = null;
            try
            {
                dataTable = RemoteObjects.Invoke<IRatesUtils, DataTable>(objRateUtils => objRateUtils.PrePopulateSQFootageRate(this.intCompanyId));

                this.lcgBaseGLCodeID.AddBlankRow = true;
                if (dataTable.Rows.Count > 0)
                {
                    this.lcgBaseGLCodeID.Bind(dataTable.Copy(), "GLCode", "GLCodeID", "GLCodeDesc");
                    this.lcgBaseGLCodeID.ComboBoxSelectedIndex = -1;
                }
            }
            catch (FacadeException FEX)
            {
                MessageBox.Show(this, FEX.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (Exception EX)
            {
                MessageBox.Show(this, CustomMessage.Get(EX, ErrorType.GetOperation), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            finally
            {
                dataTable = null;
            }
        }

        /// <summary>
        /// In advanced accounting, the codes are refreshed after the dialog whatever the user did.
        /// Otherwise an Income GL code form opens in NEW mode. A refresh follows only when it
        /// returns OK and its chkIsActive box, if found, is checked.
        /// </summary>
        private void btnGLLookup_Click(object sender, EventArgs e)
        {
            try
            {
                if (GetAccountingType() == AccountingType.Advanced)
                {
                    ShowAdvancedAccountingEditGLCodeDialog(GLCodeTypeType.Regular);
                    this.RefreshGLCodes();
                }
                else
                {
                    using (EditGLCodeDetails gLCodeDetailsForm = new EditGLCodeDetails())
                    {
                        gLCodeDetailsForm.FormMode = NordabexFormMode.NEW;
                        gLCodeDetailsForm.GLType = (int)GLCodeTypeType.Income;

                        if (gLCodeDetailsForm.ShowDialog(this) == DialogResult.OK)
                        {
                            if (gLCodeDetailsForm.Controls.Find("chkIsActive", true).Length > 0 && !((NordabexCheckBox)(gLCodeDetailsForm.Controls.Find("chkIsActive", true)[0])).Checked)
                            {
                                return;
                            }
                            this.RefreshGLCodes();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Rebinds the combo, then selects the highest GLCodeID. For example, with IDs 3, 7 and 12
        /// it selects 12 and moves focus to the combo. An empty table leaves the selection as the
        /// bind left it.
        /// </summary>
        private void RefreshGLCodes()
        {
            // This reads NORDABEXInit.CompanyID directly, while PopulateGlCombo uses intCompanyId,
            // which was captured when the form was built.
            DataTable dt = RemoteObjects.Invoke<IRatesUtils, DataTable>(objRateUtils => objRateUtils.PrePopulateSQFootageRate(NORDABEXInit.CompanyID));

            this.lcgBaseGLCodeID.AddBlankRow = true;
            this.lcgBaseGLCodeID.Bind(dt, "GLCode", "GLCodeID", "GLCodeDesc");

            if (dt.Rows.Count > 0)
            {
                var maxValueObj = dt.Compute("Max(GLCodeID)", "");
                this.lcgBaseGLCodeID.ComboBoxSelectedValue = Convert.ToInt32(maxValueObj);
                this.lcgBaseGLCodeID.Focus();
            }
        }

        /// <summary>
        /// Opens the advanced GL code window modally, owned by this form. Its view model starts
        /// with a blank code of the given type.
        /// </summary>
        private void ShowAdvancedAccountingEditGLCodeDialog(GLCodeTypeType GLCodeType)
        {
            using (EditAdvancedAccountingGLCodeWindow win = new EditAdvancedAccountingGLCodeWindow())
            {
                win.OwnerForm = this;
                var vm = new EditAdvancedAccountingGLCodeViewModel(new AdvancedAccountingGLCodeViewModel { GLCodeType = GLCodeType });
                win.DataContext = vm;
                win.ShowDialog();
            }
        }
        /// <summary>
        /// Asks the code library which accounting mode applies to AccessManager.CompanyID. That
        /// value, not intCompanyId, decides which GL dialog btnGLLookup opens.
        /// </summary>
        private AccountingType GetAccountingType()
        {
            return RemoteObjects.Invoke<ICodeLibrary, AccountingType>(objCodeLib => objCodeLib.GetAccountingType(AccessManager.CompanyID));
        }
    }
}
