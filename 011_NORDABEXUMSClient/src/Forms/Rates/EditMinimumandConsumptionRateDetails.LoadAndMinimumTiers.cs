/*
 * Loads a minimum-and-consumption rate into this editor and manages its minimum tier rows. The
 * constructor sets default date ranges and turns on the tier toolbar buttons. The Load handler
 * casts ELDATOProperty to the rate and builds form-side and entity objects that share its mode. It
 * then fills them and the controls from the stored rate: in Add mode only when a source rate is
 * being cloned, in Edit mode from the rate itself. The minimum and consumption tiers live in
 * dtbMinTier and dtbConsTier, which are bound to two grids whose table styles map to those tables'
 * names. The minimum tier add, edit and delete handlers change dtbMinTier through an
 * EditMinimumDetail child form and Formatter, and queue removed rows in arlDelList.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.ELDATO.Rates;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ELDATO.Rates;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models.Rates;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using RateAvg = NORDABEX.UMS.ELDATO.Rates.RateAvg;
using RateUsage = NORDABEX.UMS.ELDATO.Rates.RateUsage;
using FormModes = NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm.FormModes;
using Permission = NORDABEX.UMS.FWK.UI.AccessPermission;

namespace NORDABEX.UMS.Client.Forms.Rates
{
    public partial class EditMinimumandConsumptionRateDetails:RateBase
    {
        /// <summary>
        /// Releases the designer-created components only on an explicit dispose, then lets the base
        /// form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);

        }
        private DataSet dsMinAndCon = new DataSet();
        private DataTable dtbGLCode = new DataTable();
        private bool blnHasMoved = true;
        /// <summary>
        /// Starts empty and is replaced by the fetched multiplier when a rate is cloned or edited;
        /// for a clone its RateID is reset to 0 afterwards.
        /// </summary>
        private RateTierMultiplier objRateTierMultiplier = new RateTierMultiplier();
    

        #region Constructor

        /// <summary>
        /// Runs before ELDATOProperty is known, so it only prepares controls; all rate-specific
        /// loading happens in the Load handler.
        /// </summary>
        public EditMinimumandConsumptionRateDetails()
        {
            InitializeComponent();
            btnAddNewMeasurementType.Image = NORDABEX.UMS.FWK.UI.Properties.Resources.add_24;
            try
            {
                Globalization.GetCaptions(this);

                RemoteObjects.Invoke<IRatesUtils, DataSet>
                (objRatesUtils => objRatesUtils.PrepopulateMinimumConsumptionRate
                (NORDABEXInit.CompanyID, 1, 2, 4));
                // Both date ranges default to one year back up to today.
                ldpFinalDateFrom.DatePickerValue = DateTime.Today.AddYears(-1);
                ldpFinalDateTo.DatePickerValue = DateTime.Today;
                ldpRegularDateFrom.DatePickerValue = DateTime.Today.AddYears(-1);
                ldpRegularDateTo.DatePickerValue = DateTime.Today;
                // Add, edit and delete buttons are shown on both tier toolbars; the minimum tier
                // handlers below react to their clicks.
                tbgConsumptionTier.AddBtnVisible = true;
                tbgConsumptionTier.EditBtnVisible = true;
                tbgConsumptionTier.DeleteBtnVisible = true;
                tbgMinimumTier.AddBtnVisible = true;
                tbgMinimumTier.EditBtnVisible = true;
                tbgMinimumTier.DeleteBtnVisible = true;

                PreLoadEvents();
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this.Owner, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                // Only this one error code clears InsufficientData; other facade errors just show
                // their message.
                if (ex.ErrorCode == 90017)
                    InsufficientData = false;
            }
            // Created outside the try so the list exists even if the calls above throw; the
            // minimum tier delete handler appends to it.
            arlDelList = new ArrayList();
        }

        #endregion
        /// <summary>
        /// Control flow is: cast the rate, build fresh form and entity objects carrying its mode,
        /// fill them by mode (clone, plain Add, Edit or View), bind the tier grids, lock controls
        /// for read-only cases, and finally set the move buttons.
        /// </summary>
        private void EditMinimumandConsumptionRateDetails_Load(object sender, EventArgs e)
        {
            tpUsageFactor.UsageFactorSize = new System.Drawing.Size(584, 229);
            lcgRoundUsageIncrementID.ComboBoxEnabled = false;
            // Rounding to the nearest unit is offered only while stair-step is checked; unchecking
            // it both disables and hides the rounding box.
            chkIsStairStep.CheckedChanged += (s, ev) => {

                chkRoundToNearUnit.Enabled = chkIsStairStep.Checked;
                chkRoundToNearUnit.Visible = chkIsStairStep.Checked;
            };

            try
            {

                // ELDATOProperty must be a NordabexRate. Any other type throws here and falls into
                // the generic error handler.
                objRate = (NordabexRate)ELDATOProperty;
                PopulateFormCombos();
                Globalization.GetCaptions(this);
                // Each of these labels keeps its resource key in Tag; a missing Tag throws here
                // and ends in the generic error message, skipping the remaining labels.
                ltgTopN.LabelText = ResourceHolder.GetString(ltgTopN.Tag.ToString());
                ltgCustomAveragingRoutine.LabelText = ResourceHolder.GetString(ltgCustomAveragingRoutine.Tag.ToString());
                ltgMinBills.LabelText = ResourceHolder.GetString(ltgMinBills.Tag.ToString());
                ltgMinUsage.LabelText = ResourceHolder.GetString(ltgMinUsage.Tag.ToString());
                ltgMaxUsage.LabelText = ResourceHolder.GetString(ltgMaxUsage.Tag.ToString());
            }

            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);

            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, Utils.Enumerations.ErrorType.GenericError), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Set after the try so the rate type combo gets its fixed value even if the captions
            // or combo fill failed.
            lcgRateTypeID.ComboBoxSelectedValue = 4;
            // Every mode starts with new objects; the form-side ones get the rate's FormMode as a
            // string, the entities get the enum value itself.
            objFormRate = new FormNordabexRate();
            objFormRateAvg = new FormRateAvg();
            objFormRateBase = new FormNordabexRateBase();
            objFormRateUsage = new FormRateUsage();

            objRateAvg = new RateAvg();
            objRateBase = new NordabexRateBase();
            objRateUsage = new RateUsage();

            objFormRate.FormMode = objRate.FormMode.ToString();
            objFormRateAvg.FormMode = objFormRate.FormMode;
            objFormRateBase.FormMode = objFormRate.FormMode;
            objFormRateUsage.FormMode = objFormRate.FormMode;

            objRateAvg.FormMode = objRate.FormMode;
            objRateBase.FormMode = objRate.FormMode;
            objRateUsage.FormMode = objRate.FormMode;

            // The consumption tier table's columns are derived from the RateDetail properties. The
            // minimum tier table is a copy of that empty schema renamed "MinTier" so each grid can
            // map its own style by table name.
            RateDetail objRateDetail = new RateDetail();
            objFormatter = new Formatter();
          
            dtbConsTier = new DataTable("ConsTier");
            objFormatter.CreateDataTableFromProperty(objRateDetail, dtbConsTier);
            dtbMinTier = dtbConsTier.Copy();
            dtbMinTier.TableName = "MinTier";
            lcgRateTypeID.TabStop = false;

            DataTable dtbSurchage = RemoteObjects.Invoke<IRatesUtils, DataTable>(objRateUtilsPop => objRateUtilsPop.PrepopulateSurchargeRate2(0, 0, 0));
            PopulateSurCharge(dtbSurchage);
       

            // Changing rate usage is allowed only when an existing rate is edited.
            btnRateUsageChange.Enabled = objRate.FormMode == FormModes.Edit;
            // ViewOnly ends up true when the permission is at least View and the rate is not
            // opened in View mode. Both move buttons are masked with it at the end of Load.
            ViewOnly = intPermissionID >= (int)Permission.View && !(objRate.FormMode == FormModes.View);

            if (objRate.FormMode == FormModes.Add)
            {
                // A positive CloneRateID means the new rate is copied from an existing one;
                // otherwise the Add form starts empty.
                if (objRate.CloneRateID > 0)
                {
                    tpUsageAllowance.RateID = objRate.CloneRateID;
                    DataSet dsAllRateDetails = RemoteObjects.Invoke<IRates2, DataSet>(objRates => objRates.FetchMinimumConsumptionRate(objRate.CloneRateID, NORDABEXInit.HideOldRateTiers));
                    // The fetched dataset goes through CloneRateHelper.ClearCoreIDs before it is
                    // copied into this new rate's entities.
                    CloneRateHelper.ClearCoreIDs(dsAllRateDetails);
                    //clone form properties from selected rateID
                    objFormatter.CloneDatasetToEntity(dsAllRateDetails.Tables["tblRateDetail"], objFormRate, objRate);
                    objFormatter.CloneDatasetToEntity(dsAllRateDetails.Tables["tblRateAvg"], objFormRateAvg, objRateAvg);
                    objFormatter.CloneDatasetToEntity(dsAllRateDetails.Tables["tblRateUsage"], objFormRateUsage, objRateUsage);
                    objFormatter.CloneDatasetToEntity(dsAllRateDetails.Tables["tblRateBase"], objFormRateBase, objRateBase);
                    // The prorate estimation table fills the same objFormRate and objRate as
                    // tblRateDetail, so it is copied after it and adds to those objects.
                    objFormatter.CloneDatasetToEntity(dsAllRateDetails.Tables["tblProrateEstimation"], objFormRate, objRate);
                    tpUsageFactor.UsageFactor = dsAllRateDetails.Tables["tblRateUsageFactor"];
                    objFormatter.PopulateForm(objFormRate, this);
                    // Set after objFormRate is pushed into the controls: a RateChangeMethodID of 0
                    // leaves prorate change unchecked, and any other value checks it.
                    chkProrateChange.Checked = objRate.RateChangeMethodID != 0;
                    objFormatter.PopulateForm(objFormRateAvg, this);
                    objFormatter.PopulateForm(objFormRateUsage, this);
                    objFormatter.PopulateForm(objFormRateBase, this);
                    //Fill Taxes and Fees Tables
                    PopulateFees(dsAllRateDetails.Tables["tblRateSLIP"]);
                    PopulateTaxes(dsAllRateDetails.Tables["tblRateTax"]);
                    PopulateRatePhase(dsAllRateDetails.Tables["tblRatePhase"]);
                    //Hold Tables to be saved globally
                    dtbMinTier = dsAllRateDetails.Tables["tblRateMininum"];
                    dtbMinTier.Columns.Add("LocalRow");
                    dtbConsTier = dsAllRateDetails.Tables["tblRateTier"];
                    dtbConsTier.Columns.Add("LocalRow");

                    // Seasonal rates are fetched from the source rate, renamed and stripped by
                    // ClearCoreIDs, then wrapped in a one-table DataSet for the SeasonalRate
                    // property.
                    DataTable dtbSeasonalRate = RemoteObjects.Invoke<IRates2, DataTable>(objRates => objRates.FetchSeasonalRate(objRate.CloneRateID));
                    dtbSeasonalRate.TableName = "SeasonalRate";
                    CloneRateHelper.ClearCoreIDs(dtbSeasonalRate);
                    DataSet dsSeasonalRate = new DataSet();
                    dsSeasonalRate.Tables.Add(dtbSeasonalRate);
                    SeasonalRate = dsSeasonalRate;

                    // Measurement types are loaded for the source rate first, and then the loaded
                    // table is passed through ClearCoreIDs.
                    PopulateRateUsageReadMeasurementType(objRate.CloneRateID);
                    CloneRateHelper.ClearCoreIDs(this.dtbRateUsageMeasurementType);
                    objRateTierMultiplier = RemoteObjects.Invoke<IRates2, RateTierMultiplier>(objRates => objRates.FetchRateTierMultiplier(objRate.CloneRateID));
                    // The copied multiplier is detached from the source rate by zeroing its
                    // RateID.
                    objRateTierMultiplier.RateID = 0;

                }
                else
                {
                    // A plain Add loads measurement types for rate 0.
                    PopulateRateUsageReadMeasurementType(0);
                }
            }
            else if (objRate.FormMode == FormModes.Edit)
            {
                // Edit has its own handler, so a failed fetch shows a message and Load goes on
                // with the empty tier tables built above.
                try
                {

                    tpUsageAllowance.RateID = objRate.RateID;

                    // Same fetch and fill sequence as the clone branch, but with the rate's own ID
                    // and without clearing IDs or renaming the seasonal table.
                    DataSet dsAllRateDetails = RemoteObjects.Invoke<IRates2, DataSet>(objRates => objRates.FetchMinimumConsumptionRate(objRate.RateID, NORDABEXInit.HideOldRateTiers));

                    //Fill Rates Data Into Forms
                    objFormatter.CloneDatasetToEntity(dsAllRateDetails.Tables["tblRateDetail"], objFormRate, objRate);
                    objFormatter.CloneDatasetToEntity(dsAllRateDetails.Tables["tblRateAvg"], objFormRateAvg, objRateAvg);
                    objFormatter.CloneDatasetToEntity(dsAllRateDetails.Tables["tblRateUsage"], objFormRateUsage, objRateUsage);
                    objFormatter.CloneDatasetToEntity(dsAllRateDetails.Tables["tblRateBase"], objFormRateBase, objRateBase);
                    objFormatter.CloneDatasetToEntity(dsAllRateDetails.Tables["tblProrateEstimation"], objFormRate, objRate);
                    tpUsageFactor.UsageFactor = dsAllRateDetails.Tables["tblRateUsageFactor"];
                    objFormatter.PopulateForm(objFormRate, this);
                    chkProrateChange.Checked = objRate.RateChangeMethodID != 0;
                    objFormatter.PopulateForm(objFormRateAvg, this);
                    objFormatter.PopulateForm(objFormRateUsage, this);
                    objFormatter.PopulateForm(objFormRateBase, this);
                    //Fill Taxes and Fees Tables
                    PopulateFees(dsAllRateDetails.Tables["tblRateSLIP"]);
                    PopulateTaxes(dsAllRateDetails.Tables["tblRateTax"]);
                    PopulateRatePhase(dsAllRateDetails.Tables["tblRatePhase"]);
                    //Hold Tables to be saved globally
                    dtbMinTier = dsAllRateDetails.Tables["tblRateMininum"];
                    dtbMinTier.Columns.Add("LocalRow");
                    dtbConsTier = dsAllRateDetails.Tables["tblRateTier"];
                    dtbConsTier.Columns.Add("LocalRow");

                    DataTable dtbSeasonalRate = RemoteObjects.Invoke<IRates2, DataTable>(objRates => objRates.FetchSeasonalRate(objRate.RateID));
                    DataSet dsSeasonalRate = new DataSet();
                    dsSeasonalRate.Tables.Add(dtbSeasonalRate);
                    SeasonalRate = dsSeasonalRate;
                    //Lock fields that cannot be edited.
                    lcgServiceID.ComboBoxEnabled = false;
                    ltgRateCode.TextBoxEnabled = true;
                    lcgServiceID.TabStop = false;
                    ltgRateCode.TabStop = false;
                    btnNetMeteringOption.Enabled = true;


                    PopulateRateUsageReadMeasurementType(objRate.RateID);

                    objRateTierMultiplier = RemoteObjects.Invoke<IRates2, RateTierMultiplier>(objRates => objRates.FetchRateTierMultiplier(objRate.RateID));

                }
                catch (FacadeException ex)
                {
                    MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);

                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, CustomMessage.Get(ex, Utils.Enumerations.ErrorType.GenericError), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                //formmode == view
                tpUsageFactor.UsageFactor = null;
            }

            try
            {
                // Runs in every mode, after UsageFactor has been set or cleared above.
                tpUsageFactor.PopulateFactorData();
                tpUsageAllowance.Initialize();
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, Utils.Enumerations.ErrorType.GenericError), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Styles are built only after the tier tables are final, because each style's
            // MappingName comes from the current table's TableName.
            ApplyConsumptionTierGridStyle();
            ApplyMinimumTierGridStyle();

            // Setting the source to null first forces each grid to rebind even if it already
            // pointed at the same table.
            grdMinChargeCalculation.DataSource = null;
            grdMinChargeCalculation.DataSource = dtbMinTier;

            grdConsChargeCalculation.DataSource = null;
            grdConsChargeCalculation.DataSource = dtbConsTier;


            // Locks the inputs when the base form is in View mode and either the rate is in Edit
            // mode with exactly View permission, or the permission is something other than View.
            // For example, base View with View permission on an Add rate matches neither clause,
            // and the inputs stay enabled.
            if ((objRate.FormMode == FormModes.Edit && base.FormMode == FormModes.View
    && base.PermissionID == (int)Permission.View)
    || (base.PermissionID != (int)Permission.View && base.FormMode == FormModes.View)
    )
            {
                dtpDateRangeMin.Enabled = false;
                dtpDateRangeMax.Enabled = false;
                ltgAvgCostNone.TextBoxEnabled = false;
                ltgAvgPercentNone.TextBoxEnabled = false;
                ltgPriorMonths.TextBoxEnabled = false;
                lcgCity.ComboBoxEnabled = false;
                lcgCounty.ComboBoxEnabled = false;
                lcgDiscountID.ComboBoxEnabled = false;
                lcgFederal.ComboBoxEnabled = false;
                lcgInterestCode.ComboBoxEnabled = false;
                lcgLienCode.ComboBoxEnabled = false;
                lcgOther.ComboBoxEnabled = false;
                lcgPenaltyCode.ComboBoxEnabled = false;
                lcgShutoffCode.ComboBoxEnabled = false;
                lcgState.ComboBoxEnabled = false;
                lcgSurchargeID.ComboBoxEnabled = false;
                ltgMaxUsage.TextBoxEnabled = false;
                ltgMinUsage.TextBoxEnabled = false;
                ltgMinBills.TextBoxEnabled = false;
                ltgAvgPercentNone.TextBoxEnabled = false;
                ltgAvgCostNone.TextBoxEnabled = false;
                ltgCustomAveragingRoutine.TextBoxEnabled = false;
                ltgTopN.TextBoxEnabled = false;
                ltgPriorMonths.TextBoxEnabled = false;

                btnRateUsageChange.Enabled = false;

                tpUsageAllowance.Enable(false);
                btnNetMeteringOption.Enabled = false;

                if (base.FormMode == FormModes.View)
                {
                    lcgSupplimentalRateID.Enabled = false;
                }
            }

            // The binding's CurrencyManager gives the consumption grid's current row position, or
            // -1 when there is none.
            CurrencyManager cm = (CurrencyManager)grdConsChargeCalculation.BindingContext[grdConsChargeCalculation.DataSource];
            // Move down is offered only in Edit mode with more than one tier, a current row, and
            // the same EffectiveDate on that row and the next. For example, at position 0 with
            // rows 0 and 1 both effective on the same day, it is enabled.
            if ((grdConsChargeCalculation != null) && (grdConsChargeCalculation.DataSource != null) && ((grdConsChargeCalculation.DataSource as DataTable).Rows.Count > 1) && objRate.FormMode == FormModes.Edit && cm.Position != -1)
            {
                if (((grdConsChargeCalculation.DataSource as DataTable).Rows[cm.Position]["EffectiveDate"]).Equals((grdConsChargeCalculation.DataSource as DataTable).Rows[cm.Position + 1]["EffectiveDate"]))
                {
                    btnMoveDown.Enabled = true;
                }
                else
                {
                    btnMoveDown.Enabled = false;
                }
            }
            else
            {
                btnMoveDown.Enabled = false;
            }
            // Both move buttons keep their state only while ViewOnly is true; otherwise they are
            // forced off.
            btnMoveDown.Enabled = btnMoveDown.Enabled & ViewOnly;
            btnMoveUp.Enabled = btnMoveUp.Enabled & ViewOnly;
            SetIsCreditedOnFinalBillVisibility();
        }

        #region Consumption
        //Set Consumption Tier Style
        private void ApplyConsumptionTierGridStyle()
        {
            // The grid applies this style only while MappingName equals the bound table's
            // TableName, so it must be built after dtbConsTier is assigned.
            DataGridTableStyle gridTableStyle = new DataGridTableStyle();
            gridTableStyle.RowHeadersVisible = false;
            gridTableStyle.MappingName = dtbConsTier.TableName;

            DataGridColumnStyle dgTierRateDetailID = new DataGridIntegerColumn();
            dgTierRateDetailID.MappingName = "RateDetailID";
            dgTierRateDetailID.HeaderText = "RateDetailID";
            // A width of 0 keeps RateDetailID in the style while hiding it from the user.
            dgTierRateDetailID.Width = 0;
            gridTableStyle.GridColumnStyles.Add(dgTierRateDetailID);

            DataGridColumnStyle dgTierNo = new DataGridIntegerColumn();
            dgTierNo.MappingName = "TierNo";
            dgTierNo.HeaderText = "Tier No.";
            dgTierNo.Width = 54;
            gridTableStyle.GridColumnStyles.Add(dgTierNo);

            DataGridCurrencyColumn dgTierCostMoney = new DataGridCurrencyColumn();
            dgTierCostMoney.MappingName = "CostPerUnit";
            dgTierCostMoney.HeaderText = "Charge ";
            dgTierCostMoney.Width = 78;
            // Charges display eight decimal places, so per-unit prices smaller than a cent are not
            // rounded away in the grid.
            dgTierCostMoney.CurrencyDecimalDigits = 8;
            gridTableStyle.GridColumnStyles.Add(dgTierCostMoney);

            DataGridColumnStyle dgTierUnitVolume = new DataGridDecimalColumn();
            dgTierUnitVolume.MappingName = "UnitVolume";
            dgTierUnitVolume.HeaderText = "Number Of Units ";
            dgTierUnitVolume.Width = 105;
            gridTableStyle.GridColumnStyles.Add(dgTierUnitVolume);

            DataGridColumnStyle dgTierVolume = new DataGridDecimalColumn();
            dgTierVolume.MappingName = "VolumeAllocation";
            dgTierVolume.HeaderText = "Max Number Of Units ";
            dgTierVolume.Width = 118;
            gridTableStyle.GridColumnStyles.Add(dgTierVolume);

            DataGridColumnStyle dgTierEffective = new DataGridDateTimeColumn();
            dgTierEffective.MappingName = "EffectiveDate";
            dgTierEffective.HeaderText = "Effective Date";
            dgTierEffective.Width = 119;
            gridTableStyle.GridColumnStyles.Add(dgTierEffective);

            DataGridColumnStyle dgTierMultiplierExcluded = new DataGridCheckBoxColumn();
            dgTierMultiplierExcluded.MappingName = "TierMultiplierExcluded";
            dgTierMultiplierExcluded.HeaderText = "TierMultiplierExcluded";
            dgTierMultiplierExcluded.Width = 142;
            gridTableStyle.GridColumnStyles.Add(dgTierMultiplierExcluded);
            // Sorting is turned off on the first style in the collection, which is the one just
            // added when the grid had no style before.
            grdConsChargeCalculation.TableStyles.Add(gridTableStyle);
            grdConsChargeCalculation.TableStyles[0].AllowSorting = false;
        }
        #endregion

        #region Minimum
        //Set Minimum Tier Style
        private void ApplyMinimumTierGridStyle()
        {
            // Same mapping rule as the consumption style. RateDetailID, MeterSizeID and
            // DateAltered stay in the style at width 0, so they remain hidden.
            DataGridTableStyle gridTableStyle = new DataGridTableStyle();
            gridTableStyle.RowHeadersVisible = false;
            gridTableStyle.MappingName = dtbMinTier.TableName;

            DataGridColumnStyle dgTierRateDetailID = new DataGridIntegerColumn();
            dgTierRateDetailID.MappingName = "RateDetailID";
            dgTierRateDetailID.HeaderText = "RateDetailID";
            dgTierRateDetailID.Width = 0;
            gridTableStyle.GridColumnStyles.Add(dgTierRateDetailID);

            DataGridColumnStyle dgTierMeterSizeID = new DataGridStringColumn();
            dgTierMeterSizeID.MappingName = "MeterSizeID";
            dgTierMeterSizeID.HeaderText = "MeterSizeID";
            dgTierMeterSizeID.Width = 0;
            gridTableStyle.GridColumnStyles.Add(dgTierMeterSizeID);

            DataGridColumnStyle dgTierMeterSize = new DataGridStringColumn();
            dgTierMeterSize.MappingName = "MeterSize";
            dgTierMeterSize.HeaderText = "Meter Size";
            dgTierMeterSize.Width = 109;
            gridTableStyle.GridColumnStyles.Add(dgTierMeterSize);

            DataGridCurrencyColumn dgTierCostMoney = new DataGridCurrencyColumn();
            dgTierCostMoney.MappingName = "CostPerUnit";
            dgTierCostMoney.HeaderText = "Charge ";
            dgTierCostMoney.Width = 111;
            dgTierCostMoney.CurrencyDecimalDigits = 8;
            gridTableStyle.GridColumnStyles.Add(dgTierCostMoney);

            DataGridColumnStyle dgTierEffective = new DataGridDateTimeColumn();
            dgTierEffective.MappingName = "EffectiveDate";
            dgTierEffective.HeaderText = "Effective Date";
            dgTierEffective.Width = 126;
            gridTableStyle.GridColumnStyles.Add(dgTierEffective);

            DataGridColumnStyle dgTierVolume = new DataGridDecimalColumn();
            dgTierVolume.MappingName = "VolumeAllocation";
            dgTierVolume.HeaderText = "Consumption Allowance ";
            dgTierVolume.Width = 136;
            gridTableStyle.GridColumnStyles.Add(dgTierVolume);

            DataGridColumnStyle dgTierDateAltered = new DataGridDateTimeColumn();
            dgTierDateAltered.MappingName = "DateAltered";
            dgTierDateAltered.HeaderText = "DateAltered";
            dgTierDateAltered.Width = 0;
            gridTableStyle.GridColumnStyles.Add(dgTierDateAltered);
            grdMinChargeCalculation.TableStyles.Add(gridTableStyle);

        }

        // when clicking "add" in the Minimum section
        private void tbgMinimumTier_AddClicked()
        {
            // Opens the minimum detail dialog in Add mode; a cancel leaves dtbMinTier unchanged,
            // while save appends the returned row and refreshes the grid.
            try
            {
                FormRateDetail objFormRateDetailMin = new FormRateDetail();

                // The mode is passed as the enum's integer rendered as a string, the format the
                // form-side objects use.
                objFormRateDetailMin.FormMode = ((int)FormModes.Add).ToString();
                FormNavigatorClass objFormNav = new FormNavigatorClass();
                using (EditMinimumDetail frmMin = new EditMinimumDetail())
                {
                    frmMin.ELDATOProperty = objFormRateDetailMin;
                    // initialize the local Min data table
                    frmMin.MinDetail = dtbMinTier;

                    // show the MinimumDetail Form. Save Click will show the results. exit, cancel does nothing.
                    if (objFormNav.ShowChildForm(frmMin, this) == DialogResult.Cancel)
                        return;
                    // This grabs the form data upon save click.
                    objFormRateDetailMin = (FormRateDetail)frmMin.ELDATOProperty;
                    objFormatter.AddRowToDataTable(objFormRateDetailMin, dtbMinTier, grdMinChargeCalculation, (int)FormModes.Add);
                    PopulateMinTierGrid();
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, Utils.Enumerations.ErrorType.GenericError), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        // when clicking "edit" in the Minimum section
        private void tbgMinimumTier_EditClicked()
        {
            try
            {
                // Loads the grid's selected row into a form object, edits it in the dialog, and
                // writes the result back into dtbMinTier.
                FormRateDetail objFormRateDetailMin = new FormRateDetail();
                // stores the selected row ino objFormRateDetailMin
                objFormatter.CloneGridToFormProperty(grdMinChargeCalculation, objFormRateDetailMin);
                objFormRateDetailMin.FormMode = ((int)FormModes.Edit).ToString();
                FormNavigatorClass objFormNav = new FormNavigatorClass();
                using (EditMinimumDetail frmMin = new EditMinimumDetail())
                {
                    // initialize the local Min data table
                    frmMin.MinDetail = dtbMinTier;
                    frmMin.ELDATOProperty = objFormRateDetailMin;
                    // show the MinimumDetail Form. Save Click will show the results. exit, cancel does nothing.
                    if (objFormNav.ShowChildForm(frmMin, this) == DialogResult.Cancel)
                        return;
                    // Save click version. grabs form data and puts it back in the datatable.
                    objFormRateDetailMin = (FormRateDetail)frmMin.ELDATOProperty;
                    // The mode passed to Formatter is read back from the dialog's returned object,
                    // so the dialog decides how the row is applied; a non-numeric value throws and
                    // ends in the generic error message.
                    objFormatter.AddRowToDataTable(objFormRateDetailMin, dtbMinTier, grdMinChargeCalculation, Convert.ToInt32(objFormRateDetailMin.FormMode));
                    PopulateMinTierGrid();
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, Utils.Enumerations.ErrorType.GenericError), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // when clicking "delete" in the Minimum section
        private void tbgMinimumTier_DeleteClicked()
        {
            try
            {
                // Acts only when the toolbar has flagged a delete; the flag is cleared afterwards
                // even when no row is removed.
                if (tbgMinimumTier.deleteStatus == true)
                {
                    // check the dtbMinTier data table for rows. if there is only 1 row, we can't delete don't.
                    if (dtbMinTier.Rows.Count == 1)
                    {
                        MessageBox.Show(Globalization.GetMessage(229.ToString()),
this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                    else
                    {
                        // The row is removed only when Formatter.DeleteRow returns true.
                        if (objFormatter.DeleteRow(dtbMinTier, grdMinChargeCalculation, 3) == true)
                        {
                            int intRow = grdMinChargeCalculation.CurrentRowIndex;
                            // string containing info to pass out. used in arlDelList
                            string strOut = dtbMinTier.Rows[intRow]["RateDetailID"].ToString() + "ß" +
Convert.ToBase64String((byte[])dtbMinTier.Rows[intRow]["Version_No"]) +
"ß" + NORDABEXInit.UserIDNo;
                            // arlDelList is an arraylist.
                            arlDelList.Add(strOut);
                            // delete the selected row
                            dtbMinTier.Rows.RemoveAt(intRow);
                        }
                    }
                }
                // Refreshes the grid after every click, including refused or declined deletes.
                PopulateMinTierGrid();
                tbgMinimumTier.deleteStatus = false;
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, Utils.Enumerations.ErrorType.DeleteError), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion
    }
}
