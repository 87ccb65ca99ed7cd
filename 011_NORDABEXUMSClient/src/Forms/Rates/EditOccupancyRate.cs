/*
 * A Windows Forms editor for an occupancy rate. It builds on the shared rate-estimate form by
 * adding an Allocation tab that holds an occupancy percentage and a grid of demographic rows.
 * PreLoadData fills the form in one of three ways: a blank row for a new rate, a copy of another
 * rate for a clone, or the stored rate when editing. It then binds the data and locks controls
 * according to the form mode and the user's permission. Save sends the rate XML to the remote
 * rates service and, for save-and-edit, refetches the rate and switches to edit mode. The grid's
 * Add and Delete buttons act on the server right away and then reload the grid from a fresh fetch.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.ViewModels.Accounting;
using NORDABEX.UMS.Client.Common.Windows.Accounting;
using NORDABEX.UMS.Client.Forms.CodeLibrary;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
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
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Client.ViewModels.Accounting;
using NORDABEX.UMS.Client.Presentation;
using EFormEditMode = NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm.FormModes;
using EPermissions = NORDABEX.UMS.FWK.UI.AccessPermission;

namespace NORDABEX.UMS.Client.Forms.Rates
{
    /// <summary>
    /// Summary description for EditOccupancyRate.
    /// </summary>
    public class EditOccupancyRate : EditRateBaseEstimateForm
    {
        #region "Windows Designer Generated Variables"

        private NordabexTabPage tpAllocation;
        private NordabexGroupBox grpOccupancy;
        /// <summary>
        /// The designer limits this field to values from 0 to 100 and makes its text box read-only.
        /// </summary>
        private NordabexLblPrcTxtGrp ltgOccupancyPerc;
        /// <summary>
        /// This grid is read-only and is populated only from the "RateDemographic" table. Its Add
        /// and Delete clicks are wired to the handlers below, and its Edit button is hidden in the
        /// constructor.
        /// </summary>
        private NordabexDataGridTbg grdOccupancy;
        private IContainer components;

        #endregion


        /// <summary>
        /// The rate key. Callers set it through RateID before an edit or delete load. After an ADD
        /// save it holds the new ID returned by the server, which the refetch and the demographic
        /// dialog then use.
        /// </summary>
        private int intRateID;
        /// <summary>
        /// This value is captured once, when the form is created, and is used by PopulateGlCombo.
        /// RefreshGLCodes reads NORDABEXInit.CompanyID again at call time instead.
        /// </summary>
        int intCompanyId = NORDABEXInit.CompanyID;

        public EditOccupancyRate()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // With the Edit button hidden, the loop finds the first tri-button group and moves Add
            // into Edit's slot so no gap is left. The break stops it after that first match.
            grdOccupancy.EditBtnVisible = false;
            foreach (Control ctrl in grdOccupancy.Controls)
            {
                if (ctrl is NordabexTriBtn)
                {
                    NordabexTriBtn addEditDelete;
                    addEditDelete = (NordabexTriBtn)ctrl;
                    addEditDelete.NordabexAddBtn.Location = addEditDelete.NordabexEditBtn.Location;
                    break;
                }

            }
        }

        #region Windows Form Designer generated code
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tpAllocation = new NordabexTabPage(this.components);
            this.grpOccupancy = new NordabexGroupBox(this.components);
            this.grdOccupancy = new NordabexDataGridTbg();
            this.ltgOccupancyPerc = new NordabexLblPrcTxtGrp();
            this.tpcEditOccupancyRate.SuspendLayout();
            this.tpAllocation.SuspendLayout();
            this.grpOccupancy.SuspendLayout();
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
            this.grpGeneralLedger.Name = "grpGeneralLedger";
            this.grpGeneralLedger.Location = new System.Drawing.Point(10, 271);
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
            this.tpAllocation.Controls.Add(this.grpOccupancy);
            this.tpAllocation.Location = new System.Drawing.Point(4, 22);
            
            this.tpAllocation.Name = "tpAllocation";
            this.tpAllocation.Size = new System.Drawing.Size(424, 357);
            this.tpAllocation.TabIndex = 2;
            this.tpAllocation.Text = "Allocation";
            // 
            // grpOccupancy
            // 
            this.grpOccupancy.Controls.Add(this.grdOccupancy);
            this.grpOccupancy.Controls.Add(this.ltgOccupancyPerc);
            this.grpOccupancy.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpOccupancy.Location = new System.Drawing.Point(10, 20);
            this.grpOccupancy.Name = "grpOccupancy";
            this.grpOccupancy.Size = new System.Drawing.Size(406, 327);
            this.grpOccupancy.TabIndex = 0;
            this.grpOccupancy.TabStop = false;
            this.grpOccupancy.Text = "Occupancy";
            // 
            // grdOccupancy
            // 
            this.grdOccupancy.AddBtnTag = "NordabexAddBtn";
            this.grdOccupancy.AddBtnText = "Add...";
            this.grdOccupancy.DataMember = "";
            this.grdOccupancy.DataSource = null;
            this.grdOccupancy.DeleteBtnTag = "NordabexDeleteBtn";
            this.grdOccupancy.DeleteBtnText = "Delete";
            this.grdOccupancy.DeleteDialogResult = System.Windows.Forms.DialogResult.None;
            this.grdOccupancy.DeleteTitleID = 100;
            this.grdOccupancy.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
            this.grdOccupancy.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
            this.grdOccupancy.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
            this.grdOccupancy.EditBtnTag = "NordabexEditBtn";
            this.grdOccupancy.EditBtnText = "Edit...";
            this.grdOccupancy.EnableAddBtn = true;
            this.grdOccupancy.EnableDeleteBtn = true;
            this.grdOccupancy.EnableEditBtn = true;
            this.grdOccupancy.EnableMultipleSelection = true;
            this.grdOccupancy.FlatMode = false;
            this.grdOccupancy.FormId = 0;
            this.grdOccupancy.GridSize = new System.Drawing.Size(386, 218);
            this.grdOccupancy.HeaderKey = null;
            this.grdOccupancy.HeaderTextID = 0;
            this.grdOccupancy.IsColumnResized = false;
            this.grdOccupancy.Location = new System.Drawing.Point(10, 66);
            this.grdOccupancy.MessageID = 132;
            this.grdOccupancy.Name = "grdOccupancy";
            this.grdOccupancy.Position = -1;
            this.grdOccupancy.PrimaryKey = null;
            this.grdOccupancy.ReadOnly = true;
            this.grdOccupancy.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.None;
            this.grdOccupancy.Size = new System.Drawing.Size(386, 251);
            this.grdOccupancy.TabIndex = 1;
            this.grdOccupancy.TableName = null;
            this.grdOccupancy.TriBtnLocation = new System.Drawing.Point(151, 228);
            this.grdOccupancy.TriButtonAlignment = NORDABEX.UMS.FWK.UI.ButtonAlignment.Center;
            this.grdOccupancy.WillNotifyStateChange = false;
            this.grdOccupancy.AddClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.AddClickedHandler(this.grdOccupancy_AddClick);
            this.grdOccupancy.DeleteClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.DeleteClickedHandler(this.grdOccupancy_DeleteClick);
            // 
            // ltgOccupancyPerc
            // 
            this.ltgOccupancyPerc.AllowNegative = false;
            this.ltgOccupancyPerc.compareValidation = false;
            this.ltgOccupancyPerc.ControlToCompare = null;
            this.ltgOccupancyPerc.IsMandatory = true;
            this.ltgOccupancyPerc.IsRequired = false;
            this.ltgOccupancyPerc.LabelTabIndex = 0;
            this.ltgOccupancyPerc.LabelText = "";
            this.ltgOccupancyPerc.LabelWidth = 0;
            this.ltgOccupancyPerc.Location = new System.Drawing.Point(10, 20);
            this.ltgOccupancyPerc.MaximumValue = 100F;
            this.ltgOccupancyPerc.MinimumValue = 0F;
            this.ltgOccupancyPerc.Name = "ltgOccupancyPerc";
            this.ltgOccupancyPerc.Size = new System.Drawing.Size(230, 36);
            this.ltgOccupancyPerc.TabIndex = 0;
            this.ltgOccupancyPerc.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgOccupancyPerc.TextBoxCausesValidation = true;
            this.ltgOccupancyPerc.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgOccupancyPerc.TextBoxEnabled = true;
            this.ltgOccupancyPerc.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgOccupancyPerc.TextBoxHeight = 20;
            this.ltgOccupancyPerc.TextBoxMaxLength = 32767;
            this.ltgOccupancyPerc.TextBoxMultiline = false;
            this.ltgOccupancyPerc.TextBoxPasswordChar = '\0';
            this.ltgOccupancyPerc.TextBoxReadOnly = true;
            this.ltgOccupancyPerc.TextBoxTabIndex = 2;
            this.ltgOccupancyPerc.TextBoxText = "";
            this.ltgOccupancyPerc.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgOccupancyPerc.TextBoxWidth = 67;
            this.ltgOccupancyPerc.ValueToCompare = null;
            // 
            // EditOccupancyRate
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(454, 520);
            this.Name = "EditOccupancyRate";
            this.tpcEditOccupancyRate.ResumeLayout(false);
            this.tpAllocation.ResumeLayout(false);
            this.grpOccupancy.ResumeLayout(false);
        }
        #endregion

        #region "Other Methods"

        /// <summary>
        /// Loads data into form
        /// </summary>
        /// <returns>bool</returns>
        public override bool PreLoadData()
        {
            // If the base load fails, nothing below runs and the caller receives false.
            if (!base.PreLoadData())
            {
                return false;
            }
            // The table style is registered before any data is bound so the grid's
            // "RateDemographic" columns take effect. In ADD mode it also gives the grid an empty
            // source.
            ApplyGridStyle();

            PopulateGlCombo();

            if (FormMode == (int)EFormEditMode.ADD)
            {
                // A positive CloneRateID means this new rate copies an existing one. The fetched
                // set goes through CloneRateHelper.ClearCoreIDs before it becomes the new rate's
                // source.
                if (CloneRateID > 0)
                {
                    DataSet dstRate = RemoteObjects.Invoke<IRates, DataSet>(objRates => objRates.FetchOccupancyRate(CloneRateID));
                    CloneRateHelper.ClearCoreIDs(dstRate);
                    var dstSource = new DataSet(Name);

                    // Tables[0] is copied because a DataTable can belong to only one DataSet, so
                    // adding the fetched table to dstSource directly would throw.
                    RateSource = dstRate.Tables[0].Copy();
                    RateSource.TableName = "OccupancyRate";
                    dstSource.Tables.Add(RateSource);

                    DataMember = "OccupancyRate";
                    SetDataSource(dstSource);
                    SetDataBindings();
                    lcgServiceID.EnableControl(false);

                    // The demographic table is renamed to match the style's MappingName; under any
                    // other name the three styled columns would not apply. The grid source is
                    // cleared first, then the member is set, then the set is attached.
                    dstRate.Tables[1].TableName = "RateDemographic";
                    grdOccupancy.DataSource = null;
                    grdOccupancy.DataMember = "RateDemographic";
                    grdOccupancy.DataSource = dstRate;
                }
                else
                {
                    // For a fresh rate, the single built row defaults to 100 percent and the
                    // Occupancy rate type. The UserAltered column is added here, and Columns.Add
                    // would throw if the built table already had a column of that name.
                    RateSource = BuildDataSource("OccupancyRate");
                    RateSource.Rows[0]["OccupancyPerc"] = 100;
                    RateSource.Columns.Add("UserAltered", typeof(int));
                    RateSource.Rows[0]["UserAltered"] = NORDABEXInit.UserIDNo;
                    RateSource.Rows[0]["RateTypeID"] = (int)Enumerations.RateType.Occupancy;
                }
                // The grid stays disabled in ADD mode because the demographic dialog is given
                // intRateID, which is still 0 until the first save returns an ID.
                grdOccupancy.EnableControl(false, true);
            }
            else
            {
                // Edit and delete modes load by intRateID, so RateID must be set before
                // PreLoadData runs.
                DataSet dstRate = RemoteObjects.Invoke<IRates, DataSet>(objRates => objRates.FetchOccupancyRate(intRateID));

                var dstSource = new DataSet(Name);

                RateSource = dstRate.Tables[0].Copy();
                RateSource.TableName = "OccupancyRate";
                dstSource.Tables.Add(RateSource);

                DataMember = "OccupancyRate";
                SetDataSource(dstSource);
                SetDataBindings();
                lcgServiceID.EnableControl(false);

                dstRate.Tables[1].TableName = "RateDemographic";
                grdOccupancy.DataMember = "RateDemographic";
                grdOccupancy.DataSource = dstRate;

            }

            lcgRateTypeID.EnableControl(false);

            // Users below edit permission, or any user in delete mode, get all eleven fee and tax
            // combos disabled. Other controls are left to the base form.
            if (PermissionID < (int)EPermissions.EDIT || FormMode == (int)EFormEditMode.Delete)
            {

                lcgCityTaxID.ComboBoxEnabled = false;
                lcgCountyTaxID.ComboBoxEnabled = false;
                lcgDiscountID.ComboBoxEnabled = false;
                lcgFederalTaxID.ComboBoxEnabled = false;
                lcgInterestCodeID.ComboBoxEnabled = false;
                lcgLienCodeID.ComboBoxEnabled = false;
                lcgOtherTaxID.ComboBoxEnabled = false;
                lcgPenaltyCodeID.ComboBoxEnabled = false;
                lcgShutoffCodeID.ComboBoxEnabled = false;
                lcgStateTaxID.ComboBoxEnabled = false;
                lcgSurchargeID.ComboBoxEnabled = false;
            }

            return true;
        }

        /// <summary>
        /// Applies style to grid
        /// </summary>
        private void ApplyGridStyle()
        {
            // A single read-only style keyed to "RateDemographic" supplies three string columns.
            // Their widths of 127, 127 and 128 add up to 382, which fits inside the grid's 386
            // width.
            var defaultStyle = new DataGridTableStyle();
            defaultStyle.MappingName = "RateDemographic";
            defaultStyle.RowHeadersVisible = false;
            defaultStyle.ReadOnly = true;

            var strDemVar = new DataGridStringColumn();
            strDemVar.MappingName = "DemographicType";
            strDemVar.Width = 127;
            defaultStyle.GridColumnStyles.Add(strDemVar);

            var strDemTypeDesc = new DataGridStringColumn();
            strDemTypeDesc.MappingName = "DemographicDesc";
            strDemTypeDesc.Width = 127;
            defaultStyle.GridColumnStyles.Add(strDemTypeDesc);

            var strDemFactor = new DataGridStringColumn();
            strDemFactor.MappingName = "DemographicFactor";
            strDemFactor.Width = 128;
            defaultStyle.GridColumnStyles.Add(strDemFactor);

            grdOccupancy.TableStyles.Add(defaultStyle);

            // Only ADD mode asks the grid to shape an empty source from this style, because other
            // modes bind a fetched table right away.
            if (FormMode == (int)EFormEditMode.ADD)
            {
                grdOccupancy.BuildDataSourceFromGridStyle(defaultStyle);
            }
        }

        /// <summary>
        /// Saves the data through the remote rates service
        /// </summary>
        /// <returns>Boolean: True - Successfully added/modified. 
        /// False - Otherwise </returns>
        protected override bool Save()
        {
            try
            {
                // UserAltered is stamped before the XML is taken, so the save carries the current user.
                RateSource.Rows[0]["UserAltered"] = NORDABEXInit.UserIDNo;
                string strRateEstXML = GetXML();

                if (FormMode == (int)EFormEditMode.ADD)
                {
                  
                    // The ID returned by the create call replaces intRateID. The clone copy and
                    // the save-and-edit refetch below both depend on it.
                    intRateID = RemoteObjects.Invoke<IRates, int>(objRates => objRates.CreateOccupancyRate(strRateEstXML));


                    // Demographic rows are not part of the rate XML, so for a clone they are
                    // copied on the server afterwards, from CloneRateID to the new ID.
                    if (CloneRateID > 0)
                    {
                        CloneRateHelper.CloneOccupancyDemographics(CloneRateID, intRateID);
                    }
                }
                else
                {
                    RemoteObjects.Invoke<IRates>(objRates => objRates.EditOccupancyRate(strRateEstXML));
                }
            }
            catch (FacadeException uHandler)
            {
                MessageBox.Show(this, CustomMessage.Get(uHandler, eprValidate, this),
                                Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            catch (Exception sysErr)
            {
                MessageBox.Show(this, CustomMessage.Get(sysErr, ErrorType.Edit),
                                Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }

            // On save-and-edit the form switches to EDIT mode, so a later save calls
            // EditOccupancyRate rather than creating the rate again. It rebinds from a fresh fetch
            // and enables the grid now that a rate ID exists.
            if (IsSaveClicked) //save and edit clicked
            {
                try
                {
                    FormMode = (int)EFormEditMode.EDIT;

                    var dstRate = RemoteObjects.Invoke<IRates, DataSet>(objRates => objRates.FetchOccupancyRate(intRateID));

                    var dstSource = new DataSet(Name);

                    RateSource = dstRate.Tables[0].Copy();
                    RateSource.TableName = "OccupancyRate";
                    dstSource.Tables.Add(RateSource);

                    DataMember = "OccupancyRate";
                    SetDataSource(dstSource);
                    SetDataBindings();
                    lcgServiceID.EnableControl(false);

                    dstRate.Tables[1].TableName = "RateDemographic";
                    grdOccupancy.DataSource = dstRate;
                    grdOccupancy.DataMember = "RateDemographic";
                    grdOccupancy.EnableControl(true, true);
                    grdOccupancy.TabStop = true;
                }
                catch (FacadeException uHandler)
                {
                    // At this point the rate has already been stored, and only the reload failed.
                    MessageBox.Show(this, uHandler.Message, Text,
                                    MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return false;
                }
                catch (Exception sysErr)
                {
                    MessageBox.Show(this, CustomMessage.Get(sysErr, ErrorType.EXCEPTION),
                                    Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return false;

                }
            }

            return true;
        }

        

        #endregion

        #region "Property Accessors"
        /// <summary>
        /// Sets/gets the RateID
        /// </summary>
        protected internal int RateID
        {
            // Setting this after PreLoadData does not reload the form; it only changes which ID
            // later saves, refetches and the add dialog use.
            get { return intRateID; }
            set { intRateID = value; }
        }

        #endregion

        #region "Control Events"

        /// <summary>
        /// Add button in Occupancy grid
        /// </summary>
        private void grdOccupancy_AddClick()
        {
            // The dialog is given this rate's ID and the occupancy demographic type, and it is
            // disposed by the using block. The grid is then reloaded whatever the dialog returned.
            using (var frmOccupancyDemographic = new EditRateDemographic())
            {
                frmOccupancyDemographic.RateID = intRateID;
                frmOccupancyDemographic.RDTypeID = (int)NORDABEX.UMS.FCL.Utils.Enumerations.RDType.Occ;
                frmOccupancyDemographic.ShowDialog(this);
            }

            try
            {
                PopulateRateDemographic();
            }
            catch (FacadeException uHandler)
            {
                MessageBox.Show(this, uHandler.Message, Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (Exception sysErr)
            {
                MessageBox.Show(this, CustomMessage.Get(sysErr, ErrorType.EXCEPTION),
                    Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Delete button in Occupancy grid
        /// </summary>
        private void grdOccupancy_DeleteClick()
        {
            try
            {
                // The grid builds the delete XML from its own rows. The server deletes them, and
                // the grid is then rebuilt from a fresh fetch rather than by removing rows
                // locally.
                RemoteObjects.Invoke<IRates>(objRates => objRates.DeleteRateDemographic(grdOccupancy.GetDeleteXML()));

                PopulateRateDemographic();
            }
            catch (FacadeException uHandler)
            {
                MessageBox.Show(this, uHandler.Message, Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (Exception sysErr)
            {
                MessageBox.Show(this, CustomMessage.Get(sysErr, ErrorType.DELETE),
                        Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// This refetches the whole rate but uses only Tables[1], so the bound header fields keep
        /// any unsaved edits. Exceptions are not caught here; each caller reports them.
        /// </summary>
        private void PopulateRateDemographic()
        {
            var dstRate = RemoteObjects.Invoke<IRates, DataSet>(objRates => objRates.FetchOccupancyRate(intRateID));

            dstRate.Tables[1].TableName = "RateDemographic";
            grdOccupancy.DataMember = "RateDemographic";
            grdOccupancy.DataSource = dstRate;
        }
        /// <summary>
        /// Populates the base GL code combo box
        /// </summary>
        private void PopulateGlCombo()
        {
            DataTable dstSource = null;
         
            try
            {
                // Failures are shown but do not stop PreLoadData, which continues with an unbound
                // GL combo. A blank row is requested, and binding happens only when rows come
                // back. A copy of the table is bound, and the selection is then cleared.
                dstSource = RemoteObjects.Invoke<IRatesUtils, DataTable>(objRateUtils => objRateUtils.PrePopulateOccupancyRate(intCompanyId));
                lcgBaseGLCodeID.AddBlankRow = true;
                if (dstSource.Rows.Count > 0)
                {
                    lcgBaseGLCodeID.Bind(dstSource.Copy(), "GLCode", "GLCodeID",
                                                   "GLCodeDesc");
                    lcgBaseGLCodeID.ComboBoxSelectedIndex = -1;
                }
            }
            catch (FacadeException uHandler)
            {
                MessageBox.Show(this, uHandler.Message, Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (Exception sysErr)
            {
                MessageBox.Show(this, CustomMessage.Get(sysErr, ErrorType.EXCEPTION),
                    Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            finally
            {
                dstSource = null;
            }
        }

        private void btnGLLookup_Click(object sender, EventArgs e)
        {
            try
            {
                // The accounting type is fetched from the server on every click. The advanced path
                // always refreshes the codes after its dialog closes.
                if (GetAccountingType() == AccountingType.Advanced)
                {
                    ShowAdvancedAccountingEditGLCodeDialog(GLCodeTypeType.Base);
                    RefreshGLCodes();
                }
                else
                {
                    using (var frmEditGLCodeDetails = new EditGLCodeDetails())
                    {
                        frmEditGLCodeDetails.FormMode = (int)EFormEditMode.ADD;
                        frmEditGLCodeDetails.GLType = (int)GLCodeTypeType.ChargeRelated;
                        // In the basic path, a refresh happens only when the dialog returns OK. If
                        // the dialog contains a chkIsActive box that is unchecked, the handler
                        // returns and the combo keeps its current list.
                        if (frmEditGLCodeDetails.ShowDialog(this) == DialogResult.OK)
                        {
                            if (frmEditGLCodeDetails.Controls.Find("chkIsActive", true).Length > 0 && !((NordabexCheckBox)frmEditGLCodeDetails.Controls.Find("chkIsActive", true)[0]).Checked)
                            {
                                return;
                            }
                            RefreshGLCodes();
                        }
                    }
                }
            }
            catch (Exception uhException)
            {
                // This catch also reports errors from RefreshGLCodes and GetAccountingType, which
                // have no handlers of their own.
                MessageBox.Show(this, uhException.Message, Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        private void RefreshGLCodes()
        {
            // The combo is rebound with the full code list. When rows exist, the highest GLCodeID
            // is selected. For example, codes 4, 9 and 12 select 12. The empty filter passed to
            // Compute covers every row.
            var dstSource = RemoteObjects.Invoke<IRatesUtils, DataTable>(objRateUtils => objRateUtils.PrePopulateOccupancyRate(NORDABEXInit.CompanyID));
            lcgBaseGLCodeID.AddBlankRow = true;
            lcgBaseGLCodeID.Bind(dstSource, "GLCode", "GLCodeID",
                                           "GLCodeDesc");

            if (dstSource.Rows.Count > 0)
            {
                var intMax = dstSource.Compute("Max(GLCodeID)", "");
                lcgBaseGLCodeID.ComboBoxSelectedValue = Convert.ToInt32(intMax);
                lcgBaseGLCodeID.Focus();
            }
        }

        /// <summary>
        /// The window receives this form as its owner and a view model that carries the requested
        /// GL code type, which is Base from the lookup click. The dialog's result is not read.
        /// </summary>
        private void ShowAdvancedAccountingEditGLCodeDialog(GLCodeTypeType GLCodeType)
        {
            using (var form = new EditAdvancedAccountingGLCodeWindow())
            {
                form.OwnerForm = this;
              
                var viewModel = new EditAdvancedAccountingGLCodeViewModel(new AdvancedAccountingGLCodeViewModel() { GLCodeType = GLCodeType });
                form.DataContext = viewModel;
                form.ShowDialog();
            }
        }

        /// <summary>
        /// This reads the company from AccessManager.CompanyID, not from NORDABEXInit, and makes a
        /// remote call on every use.
        /// </summary>
        private AccountingType GetAccountingType()
        {
            return RemoteObjects.Invoke<ICodeLibrary, AccountingType>(objCodeLib => objCodeLib.GetAccountingType(AccessManager.CompanyID));
        }
        #endregion

    }
}
