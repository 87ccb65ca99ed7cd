/*
 * Loads and prepares the edit form for a rate that combines multiple fixed items with consumption
 * tiers. The constructor sets mandatory GL fields, default date ranges and shared lookup handlers.
 * The Load handler then fills combos and fetches the rate data for the mode carried by
 * ELDATOProperty. Add with a CloneRateID copies an existing rate and clears its IDs, plain Add
 * builds blank tables with defaults, and Change loads the rate itself. In each case, Formatter
 * copies fetched tables into form/entity pairs and then into the controls. Permission, mode and
 * grid position finally decide which controls stay editable.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.ELDATO.Rates;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.ELDATO.Rates;
using NORDABEX.UMS.Shared.Models.Rates;

namespace NORDABEX.UMS.Client.Forms.Rates
{
    using RateAvg = NORDABEX.UMS.ELDATO.Rates.RateAvg;
    using RateUsage = NORDABEX.UMS.ELDATO.Rates.RateUsage;
    public partial class EditMultipleFixedItemandConsumptionRateDetails : RateBase
    {
        /// <summary>
        /// Blank tier table whose columns Formatter builds from RateDetail properties in Load; the
        /// clone and Change paths replace it with the fetched "tblRateTier" table.
        /// </summary>
        private DataTable dtbRateDetail = new DataTable();
        /// <summary>
        /// Blank fixed-item table built the same way; the clone and Change paths replace it with
        /// the fetched "tblMFI" table.
        /// </summary>
        private DataTable dtbRateDetailMFI = new DataTable();
        /// <summary>
        /// Shared helper that builds tables from entity properties, copies fetched rows into
        /// form/entity pairs, and pushes form objects into the controls.
        /// </summary>
        private Formatter objFormatter = new Formatter();
        private DataSet dsmficPrePopulate = new DataSet();
        /// <summary>
        /// Each Form* object below is paired with the entity after it; CloneDatasetToEntity fills
        /// both from one fetched table, and PopulateForm then reads the Form* side.
        /// </summary>
        private FormRateDetail objFormRateDetail = new FormRateDetail();
        private RateDetail objRateDetail = new RateDetail();
        private FormRateDetail objFormRateDetailMFI = new FormRateDetail();
        private RateDetail objRateDetailMFI = new RateDetail();
        private FormNordabexRate objFormRates = new FormNordabexRate();
        private NordabexRate objRatesEldato = new NordabexRate();
        private FormRateAvg objFormRateAvg = new FormRateAvg();
        private RateAvg objRateAvg = new RateAvg();
        private FormRateUsage objFormRateUsage = new FormRateUsage();
        private RateUsage objRateUsage = new RateUsage();
        private FormNordabexRateBase objFormRateBase = new FormNordabexRateBase();
        private NordabexRateBase objRateBase = new NordabexRateBase();
        /// <summary>
        /// Three phase slots, filled by the row order of "tblRatePhase" and not by PhaseID.
        /// </summary>
        private FormRatePhase[] objFormRatePhase = new FormRatePhase[3];
        private RatePhase[] objRatePhase = new RatePhase[3];
        /// <summary>
        /// Company and user IDs are read once when the form is constructed, and the later remote
        /// calls use these copies.
        /// </summary>
        private readonly int intCompanyId = NORDABEX.UMS.Client.Common.NORDABEXInit.CompanyID;
        private readonly int intUserId = NORDABEX.UMS.Client.Common.NORDABEXInit.UserIDNo;
        // need true
        private bool blnHasMoved = true;
        /// <summary>
        /// Replaced in the clone and Change paths by the multiplier fetched for the source rate.
        /// </summary>
        private RateTierMultiplier objRateTierMultiplier = new RateTierMultiplier();

        public EditMultipleFixedItemandConsumptionRateDetails()
        {
            InitializeComponent();

            // GL codes are mandatory only when the accounting interface is licensed, not expired,
            // and GL is required to post; the same rule applies to the usage and base GL combos.
            this.lcgUsageGLCodeID.IsMandatory = NORDABEXInit.AccountingInterface.IsLicensed && !NORDABEXInit.AccountingInterface.IsExpired && NORDABEXInit.WillRequireGLToPost;
            this.lcgBaseGLCodeID.IsMandatory = NORDABEXInit.AccountingInterface.IsLicensed && !NORDABEXInit.AccountingInterface.IsExpired && NORDABEXInit.WillRequireGLToPost;
            try {
                Utils.Globalization.GetCaptions(this);
                RemoteObjects.Invoke((IRatesUtils objRatesUtils) => {
                    return objRatesUtils.PrepopulateMinimumConsumptionRate(
                        NORDABEXInit.CompanyID,
                        1,
                        (int)NORDABEXEnumeration.RateBase.Usage,
                        (int)NORDABEXEnumeration.UsageType.Standard);
                });


                // Deletion lists for fixed-item and consumption rows start empty for each new form
                // instance.
                arlMfiDelList = new ArrayList();
                arlConDelList = new ArrayList();

                //Earliest date in the past and current date in future
                //Final tab
                ldpFinalDateFrom.DatePickerValue = DateTime.Today.AddYears(-1);
                ldpFinalDateTo.DatePickerValue = DateTime.Today;
                //Regular tab
                ldpRegularDateFrom.DatePickerValue = DateTime.Today.AddYears(-1);
                ldpRegularDateTo.DatePickerValue = DateTime.Today;

                // Penalty, shutoff and interest share one handler, and the five tax buttons share
                // TaxCodesLookUp, so those handlers must work out which button raised the event.
                btnDiscount.Click += DiscountLookUp;
                btnPenalty.Click += PenaltyInterestShutoff;
                btnLien.Click += LienLookUp;
                btnShutoff.Click += PenaltyInterestShutoff;
                btnInterest.Click += PenaltyInterestShutoff;

                btnCityTx.Click += TaxCodesLookUp;
                btnCountyTx.Click += TaxCodesLookUp;
                btnStateTx.Click += TaxCodesLookUp;
                btnFedTX.Click += TaxCodesLookUp;
                btnOtherTX.Click += TaxCodesLookUp;

                //Rate Tiers
                tbgAddEditDelete.AddBtnVisible = true;
                tbgAddEditDelete.EditBtnVisible = true;
                tbgAddEditDelete.DeleteBtnVisible = true;

                btnAddEditDeleteMfItems.AddBtnVisible = true;
                btnAddEditDeleteMfItems.EditBtnVisible = true;
                btnAddEditDeleteMfItems.DeleteBtnVisible = true;

            } catch (FacadeException ex) {
                MessageBox.Show(Owner, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                // Error code 90017 also clears InsufficientData; other facade errors only show the
                // message.
                if (ex.ErrorCode == 90017) {
                    InsufficientData = false;
                }
            }

            // Set outside the try so the cancel button is wired even when the remote calls fail.
            CancelButton = this.ocgRateBase.NordabexCancelBtn;
        }

        protected override void Dispose(bool blDisposing)
        {
            // Designer components are disposed only on explicit disposal, not from a finalizer.
            if (blDisposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(blDisposing);
        }

        private void EditMultipleFixedItemandConsumptionRateDetails_Load(object sender, EventArgs e)
        {

            // The usage factor panel is given a fixed size on every load.
            tpUsageFactor.UsageFactorSize = new Size(594, 229);

            this.lcgRoundUsageIncrementID.ComboBoxEnabled = false;

            // enable round to nearest unit if is stairstep
            this.chkIsStairStep.CheckedChanged += (s, ev) => {
                chkRoundToNearUnit.Enabled = chkIsStairStep.Checked;
                chkRoundToNearUnit.Visible = chkIsStairStep.Checked;
            };


            try {
                // Get Captions from CPLDB
                Utils.Globalization.GetCaptions(this);

                // The cast throws if ELDATOProperty is not a NordabexRate; the general catch at
                // the end of Load reports that.
                objRatesEldato = (NordabexRate)ELDATOProperty;
                objFormRates.FormMode = objRatesEldato.FormMode.ToString();

                //PopulateCombos as normal
                dsmficPrePopulate = RemoteObjects.Invoke((IRatesUtils objRateUtils) => {
                    return objRateUtils.PrepopulateMultipleFixedItemConsumptionRate(
                        intCompanyId,
                        (int)NORDABEXEnumeration.FormPrePopulationType.PopulateCombos,
                        (int)NORDABEXEnumeration.RateBase.Usage,
                        (int)NORDABEXEnumeration.UsageType.Standard);
                });
                PopulateCombos(intCompanyId.ToString());
                PopulateCombos(dsmficPrePopulate);

                // The rate type combo is always set to "5", whatever the mode.
                lcgRateTypeID.ComboBoxSelectedValue = "5";

                // Builds empty tables whose columns mirror the detail entity properties. The
                // new-rate path binds these to the grids, and the other paths overwrite them.
                objFormatter.CreateDataTableFromProperty(objRateDetail, dtbRateDetail);
                objFormatter.CreateDataTableFromProperty(objRateDetailMFI, dtbRateDetailMFI);

                // Surcharge choices are loaded with all three arguments zero.
                var dtbSurCharge = RemoteObjects.Invoke((IRatesUtils objRateUtils) => {
                    return objRateUtils.PrepopulateSurchargeRate2(0, 0, 0);
                });
                PopulateSurCharge(dtbSurCharge);
                // Grid styles are applied before any data source is assigned.
                this.ApplyGridStyle();
                this.ApplyMFIGridStyle();

                // The rate usage change button is enabled only when the rate is opened in Change
                // mode.
                btnRateUsageChange.Enabled = (objRatesEldato.FormMode == (int)NORDABEXEnumeration.RateFormMode.Change);

                // ViewOnly is true when the permission ID is at or above the view-only value and
                // the rate's mode is not View. For example, view-only permission with Change mode
                // gives true. It later gates the move buttons.
                ViewOnly = ((intPermissionID >= (int)NORDABEXEnumeration.Client.ViewOnlyPermissions) && (!(objRatesEldato.FormMode == (int)NORDABEXEnumeration.RateFormMode.View)));

                // FormMode add/copy/change
                if (objRatesEldato.FormMode == (int)NORDABEXEnumeration.RateFormMode.Add) {
                    if (objRatesEldato.CloneRateID > 0) {
                        // The usage allowance panel is pointed at the source rate so it can copy
                        // its allowances.
                        tpUsageAllowance.CloneRateID = objRatesEldato.CloneRateID;

                        var dataSet = RemoteObjects.Invoke((Interfaces.IRates2 objRates) => {
                            return objRates.FetchMFIConsumptionRate(objRatesEldato.CloneRateID, NORDABEXInit.HideOldRateTiers);
                        });

                        // IDs are cleared from the fetched data before anything is copied, so the
                        // form does not hold the source rate's identifiers.
                        CloneRateHelper.ClearCoreIDs(dataSet);

                        // Clone the RateDataset to the ELDATO
                        objFormatter.CloneDatasetToEntity(dataSet.Tables["tblRateDetail"], objFormRates, objRatesEldato);
                        objFormatter.CloneDatasetToEntity(dataSet.Tables["tblRateUsage"], objFormRateUsage, objRateUsage);
                        objFormatter.CloneDatasetToEntity(dataSet.Tables["tblRateAvg"], objFormRateAvg, objRateAvg);
                        objFormatter.CloneDatasetToEntity(dataSet.Tables["tblRateBase"], objFormRateBase, objRateBase);
                        objFormatter.CloneDatasetToEntity(dataSet.Tables["tblProrateEstimation"], objFormRates, objRatesEldato);

                        tpUsageFactor.UsageFactor = dataSet.Tables["tblRateUsageFactor"];
                        // Set the forms properties with the ELDATO values
                        objFormatter.PopulateForm(objFormRates, this);

                        // The prorate checkbox mirrors whether any change method is set; for
                        // example, RateChangeMethodID 2 checks it and 0 clears it.
                        chkProrateChange.Checked = (objRatesEldato.RateChangeMethodID != 0); // True if value > 0

                        objFormatter.PopulateForm(objFormRateUsage, this);
                        objFormatter.PopulateForm(objFormRateAvg, this);
                        objFormatter.PopulateForm(objFormRateBase, this);

                        //Populate Fees
                        PopulateFees(dataSet.Tables["tblRateSLIP"]);

                        //Populate Taxes
                        PopulateTaxes(dataSet.Tables["tblRateTax"]);

                        objFormatter.CloneDatasetToEntity(dataSet.Tables["tblRateTier"], objFormRateDetail, objRateDetail);
                        // The grid binds to the fetched table itself, not to a copy.
                        dtbRateDetail = dataSet.Tables["tblRateTier"];
                        // Add culture neutral version of grid value to the table
                        dtbRateDetail.Columns.Add("LocalRow");

                        objFormRateDetail.FormMode = objRatesEldato.FormMode.ToString();
                        // The clone path passes true here, while the Change path passes false for
                        // the same call.
                        PopulateChargeCalculationGrid(objFormRateDetail, true);

                        objFormatter.CloneDatasetToEntity(dataSet.Tables["tblMFI"], objFormRateDetailMFI, objRateDetailMFI);

                        dtbRateDetailMFI = dataSet.Tables["tblMFI"];
                        // Add culture neutral version of grid value to the table
                        dtbRateDetailMFI.Columns.Add("LocalRow");

                        objFormRateDetailMFI.FormMode = objRatesEldato.FormMode.ToString();
                        PopulateMFIChargeCalculationGrid(objFormRateDetailMFI, true);

                        // The seasonal table is renamed and its IDs are cleared before it is
                        // wrapped in a new DataSet for SeasonalRate.
                        var dtbSeasonalRate = RemoteObjects.Invoke((Interfaces.IRates2 objRates) => {
                            return objRates.FetchSeasonalRate(objRatesEldato.CloneRateID);
                        });
                        dtbSeasonalRate.TableName = "SeasonalRate";
                        CloneRateHelper.ClearCoreIDs(dtbSeasonalRate);

                        var dsSeasonalRate = new DataSet();
                        dsSeasonalRate.Tables.Add(dtbSeasonalRate);
                        SeasonalRate = dsSeasonalRate;

                        var dtbRatePhase = dataSet.Tables["tblRatePhase"];
                        // Rate Phase Tab
                        if (dtbRatePhase.Rows.Count > 0) {
                            // Slot i follows row order. A row whose PhaseID matches none of the
                            // three phases gets empty objects. Version_No is cast to byte[] and
                            // stored as Base64, so a null value throws into the general catch.
                            for (int i = 0; i < dtbRatePhase.Rows.Count; i++) {
                                objFormRatePhase[i] = new FormRatePhase();
                                objRatePhase[i] = new RatePhase();

                                if (dtbRatePhase.Rows[i]["PhaseID"].ToString() == (((int)NORDABEXEnumeration.Phase.Phase1)).ToString()) {
                                    // Phase 1
                                    objFormRatePhase[i].RatePhaseID = dtbRatePhase.Rows[i]["RatePhaseID"].ToString();
                                    objFormRatePhase[i].Version_No = Convert.ToBase64String((byte[])dtbRatePhase.Rows[i]["Version_No"]);
                                }
                                if (dtbRatePhase.Rows[i]["PhaseID"].ToString() == (((int)NORDABEXEnumeration.Phase.Phase2)).ToString()) {
                                    // Phase 2
                                    objFormRatePhase[i].RatePhaseID = dtbRatePhase.Rows[i]["RatePhaseID"].ToString();
                                    objFormRatePhase[i].Version_No = Convert.ToBase64String((byte[])dtbRatePhase.Rows[i]["Version_No"]);
                                }
                                if (dtbRatePhase.Rows[i]["PhaseID"].ToString() == (((int)NORDABEXEnumeration.Phase.Phase3)).ToString()) {
                                    // Phase 3
                                    objFormRatePhase[i].RatePhaseID = dtbRatePhase.Rows[i]["RatePhaseID"].ToString();
                                    objFormRatePhase[i].Version_No = Convert.ToBase64String((byte[])dtbRatePhase.Rows[i]["Version_No"]);
                                }
                            }
                        }

                        // Measurement types are read from the source rate, and then
                        // dtbRateUsageMeasurementType has its IDs cleared like the other cloned
                        // data.
                        PopulateRateUsageReadMeasurementType(objRatesEldato.CloneRateID);
                        CloneRateHelper.ClearCoreIDs(dtbRateUsageMeasurementType);

                        objRateTierMultiplier = RemoteObjects.Invoke((Interfaces.IRates2 objRates) => {
                            return objRates.FetchRateTierMultiplier(objRatesEldato.CloneRateID);
                        });
                        // RateID is reset to 0 so the multiplier fetched from the source rate is
                        // no longer tied to that rate.
                        objRateTierMultiplier.RateID = 0;


                    } else {

                        // The blank tables are given the same names the fetch returns, so later
                        // code can treat new and loaded tables alike.
                        dtbRateDetail.TableName = "tblRateTier";
                        dtbRateDetailMFI.TableName = "tblMFI";

                        // Default Prior months used in estimating to one year
                        this.ltgPriorMonths.TextBoxText = "12";

                        // Default AvgCostsNone to 0
                        this.ltgAvgCostNone.TextBoxText = "0";

                        // Default AvgPercentNone to 100%
                        this.ltgAvgPercentNone.TextBoxText = "100";

                        //Default date altered to current date.
                        objRatesEldato.DateAltered = DateTime.Now;

                        grdChargeCalculation.DataSource = dtbRateDetail; //will be blank the first time, need to show blank table
                        grdMFIChargeCalculation.DataSource = dtbRateDetailMFI;

                        // Chage the tab index to go to ratedetailgrid then to Add Buttons
                        lcgRateTypeID.TabStop = false; // Tab from Rate Type ID to the data table ratedetail

                        // A new rate has no usage factor rows, so the panel gets null before
                        // PopulateFactorData runs.
                        tpUsageFactor.UsageFactor = (System.Data.DataTable)null;

                        // 0 stands for a rate that does not yet exist when loading measurement
                        // types.
                        PopulateRateUsageReadMeasurementType(0);
                    }
                } else if (objRatesEldato.FormMode == (int)NORDABEXEnumeration.RateFormMode.Change) // Form mode Change
                    {
                    // Change uses RateID where the clone path uses CloneRateID; the usage
                    // allowance panel reads whichever was set.
                    tpUsageAllowance.RateID = objRatesEldato.RateID;

                    // The service cannot be changed on an existing rate. The rate code stays
                    // enabled, but both controls are removed from the tab order.
                    lcgServiceID.ComboBoxEnabled = false;
                    ltgRateCode.TextBoxEnabled = true;

                    lcgServiceID.TabStop = false;
                    ltgRateCode.TabStop = false;

                    // Net metering options are enabled only in this branch; the view-only block
                    // below disables them again.
                    btnNetMeteringOption.Enabled = true;

                    // Unlike the clone path, this data is not passed through ClearCoreIDs, so the
                    // entities keep the rate's own IDs and Version_No values.
                    var dataSet = RemoteObjects.Invoke((Interfaces.IRates2 objRates) => {
                        return objRates.FetchMFIConsumptionRate(objRatesEldato.RateID, NORDABEXInit.HideOldRateTiers);
                    });
                    // Clone the RateDataset to the ELDATO
                    objFormatter.CloneDatasetToEntity(dataSet.Tables["tblRateDetail"], objFormRates, objRatesEldato);
                    objFormatter.CloneDatasetToEntity(dataSet.Tables["tblRateUsage"], objFormRateUsage, objRateUsage);
                    objFormatter.CloneDatasetToEntity(dataSet.Tables["tblRateAvg"], objFormRateAvg, objRateAvg);
                    objFormatter.CloneDatasetToEntity(dataSet.Tables["tblRateBase"], objFormRateBase, objRateBase);
                    objFormatter.CloneDatasetToEntity(dataSet.Tables["tblProrateEstimation"], objFormRates, objRatesEldato);
                    tpUsageFactor.UsageFactor = dataSet.Tables["tblRateUsageFactor"];

                    //needs to remain incase the above codes do not collect
                    //values from tblLookUpValue and displays them in forms:

                    objFormatter.PopulateForm(objFormRates, this);

                    chkProrateChange.Checked = (objRatesEldato.RateChangeMethodID != 0); // True if value > 0

                    objFormatter.PopulateForm(objFormRateUsage, this);
                    objFormatter.PopulateForm(objFormRateAvg, this);
                    objFormatter.PopulateForm(objFormRateBase, this);

                    //Populate Fees
                    PopulateFees(dataSet.Tables["tblRateSLIP"]);

                    //Populate Taxes
                    PopulateTaxes(dataSet.Tables["tblRateTax"]);

                    //This populates the grid based on the RateCalculationType property
                    objFormatter.CloneDatasetToEntity(dataSet.Tables["tblRateTier"], objFormRateDetail, objRateDetail);
                        dtbRateDetail = dataSet.Tables["tblRateTier"];
                        // Add culture neutral version of grid value to the table
                        dtbRateDetail.Columns.Add("LocalRow");

                        objFormRateDetail.FormMode = objRatesEldato.FormMode.ToString();
                    // false here versus true in the clone path; the grid is otherwise filled the
                    // same way.
                    PopulateChargeCalculationGrid(objFormRateDetail, false);


                    objFormatter.CloneDatasetToEntity(dataSet.Tables["tblMFI"], objFormRateDetailMFI, objRateDetailMFI);
                    dtbRateDetailMFI = dataSet.Tables["tblMFI"];
                    // Add culture neutral version of grid value to the table
                    dtbRateDetailMFI.Columns.Add("LocalRow");

                    objFormRateDetailMFI.FormMode = objRatesEldato.FormMode.ToString();
                    PopulateMFIChargeCalculationGrid(objFormRateDetailMFI, false);

                    // The seasonal table is used as returned, without renaming or clearing IDs.
                    var dtbSeasonalRate = RemoteObjects.Invoke((Interfaces.IRates2 objRates) => {
                        return objRates.FetchSeasonalRate(objRatesEldato.RateID);
                    });

                    var dsSeasonalRate = new DataSet();
                    dsSeasonalRate.Tables.Add(dtbSeasonalRate);
                    SeasonalRate = dsSeasonalRate;

                    var dtbRatePhase = dataSet.Tables["tblRatePhase"];
                    // Rate Phase Tab
                    if (dtbRatePhase.Rows.Count > 0) {

                        for (int i = 0; i < dtbRatePhase.Rows.Count; i++) {

                            objFormRatePhase[i] = new FormRatePhase();
                            objRatePhase[i] = new RatePhase();

                            if (dtbRatePhase.Rows[i]["PhaseID"].ToString() == (((int)NORDABEXEnumeration.Phase.Phase1)).ToString()) {
                                // Phase 1
                                objFormRatePhase[i].RatePhaseID = dtbRatePhase.Rows[i]["RatePhaseID"].ToString();
                                objFormRatePhase[i].Version_No = Convert.ToBase64String((byte[])dtbRatePhase.Rows[i]["Version_No"]);
                            }
                            if (dtbRatePhase.Rows[i]["PhaseID"].ToString() == (((int)NORDABEXEnumeration.Phase.Phase2)).ToString()) {
                                // Phase 2
                                objFormRatePhase[i].RatePhaseID = dtbRatePhase.Rows[i]["RatePhaseID"].ToString();
                                objFormRatePhase[i].Version_No = Convert.ToBase64String((byte[])dtbRatePhase.Rows[i]["Version_No"]);
                            }
                            if (dtbRatePhase.Rows[i]["PhaseID"].ToString() == (((int)NORDABEXEnumeration.Phase.Phase3)).ToString()) {
                                // Phase 3
                                objFormRatePhase[i].RatePhaseID = dtbRatePhase.Rows[i]["RatePhaseID"].ToString();
                                objFormRatePhase[i].Version_No = Convert.ToBase64String((byte[])dtbRatePhase.Rows[i]["Version_No"]);
                            }
                        }
                    }

                    // Measurement types are loaded for the rate itself and keep their IDs.
                    PopulateRateUsageReadMeasurementType(objRatesEldato.RateID);

                    objRateTierMultiplier = RemoteObjects.Invoke((Interfaces.IRates2 objRates) => {
                        return objRates.FetchRateTierMultiplier(objRatesEldato.RateID);
                    });
                }

                //Removes the default value of "0" to avoid having double zeros
                if (ltgPriorMonths.TextBoxText == "0") {
                    // Only the prior-months box is blanked. A loaded value of "0" shows as empty,
                    // while the new-rate default "12" is kept.
                    ltgPriorMonths.TextBoxText = "";
                }

                // Must run after UsageFactor is set by whichever branch ran, including the null
                // set for a new rate.
                tpUsageFactor.PopulateFactorData();

                // Runs after RateID or CloneRateID has been given to the panel, which Initialize
                // can then use.
                tpUsageAllowance.Initialize();

                // This logic should disable controls if the form is opened view only or change form mode with view only permission.
                if (((objRatesEldato.FormMode == (int)NORDABEXEnumeration.RateFormMode.Change) && (FormMode == (int)NORDABEXEnumeration.RateFormMode.View) && (PermissionID == (int)NORDABEXEnumeration.Client.ViewOnlyPermissions)) || ((PermissionID != (int)NORDABEXEnumeration.Client.ViewOnlyPermissions) && (FormMode == (int)NORDABEXEnumeration.RateFormMode.View))) {
                    ldpDateRangeMin.Enabled = false;
                    ldpDateRangeMax.Enabled = false;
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
                    btnRateUsageChange.Enabled = false;

                    ltgMaxUsage.TextBoxEnabled = false;
                    ltgMinUsage.TextBoxEnabled = false;
                    ltgMinBills.TextBoxEnabled = false;
                    ltgAvgPercentNone.TextBoxEnabled = false;
                    ltgAvgCostNone.TextBoxEnabled = false;
                    ltgCustomAveragingRoutine.TextBoxEnabled = false;
                    ltgTopN.TextBoxEnabled = false;
                    ltgPriorMonths.TextBoxEnabled = false;
                    tpUsageAllowance.Enable(false);
                    btnNetMeteringOption.Enabled = false;

                    if (FormMode == (int)NORDABEXEnumeration.RateFormMode.View) {
                        lcgSupplimentalRateID.Enabled = false;
                    }
                }

                // The CurrencyManager tracks which grid row is current, and its Position selects
                // the row compared below.
                var grdBindingContext = (CurrencyManager)grdChargeCalculation.BindingContext[grdChargeCalculation.DataSource];

                // Move down is possible only for an existing rate whose tier grid has more than
                // one row and a current row. It is enabled when that row's EffectiveDate equals
                // the next row's. For example, rows 0 and 1 sharing an EffectiveDate with Position
                // 0 enable it, and different dates disable it.
                if (grdChargeCalculation != null && grdChargeCalculation.DataSource != null && ((DataTable)grdChargeCalculation.DataSource).Rows.Count > 1 && objRatesEldato.FormMode == (int)NORDABEXEnumeration.RateFormMode.Change && grdBindingContext.Position != -1) {
                    if (((DataTable)grdChargeCalculation.DataSource).Rows[grdBindingContext.Position]["EffectiveDate"].Equals(((DataTable)grdChargeCalculation.DataSource).Rows[grdBindingContext.Position + 1]["EffectiveDate"])) {
                        btnMoveDown.Enabled = true;
                    } else {
                        btnMoveDown.Enabled = false;
                    }
                } else{
                    btnMoveDown.Enabled = false;
                }

                // Both move buttons end up enabled only if they already were and ViewOnly is true.
                // Move up keeps its designer state apart from this gate.
                btnMoveDown.Enabled = btnMoveDown.Enabled && ViewOnly;
                btnMoveUp.Enabled = btnMoveUp.Enabled && ViewOnly;

                // Runs last so it sees the loaded values.
                SetIsCreditedOnFinalBillVisibility();
            } catch (FacadeException fex) {
                MessageBox.Show(this, fex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            } catch (Exception ex) {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }
    }
}
