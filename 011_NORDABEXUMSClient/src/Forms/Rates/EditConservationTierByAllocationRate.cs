/*
 * A rate entry form, built on RateBase, whose controls cover consumption setup, charge calculation
 * tiers, averaging, rounding, estimation, taxes and general-ledger codes. The constructor builds
 * the controls first and loads captions and tooltips. It then fetches a DataSet of combo data
 * through the remote IRatesUtils service, sets default estimation date ranges and decides whether
 * the usage GL code is mandatory. It also wires the lookup buttons to shared handlers and shows
 * the Add, Edit and Delete buttons. A FacadeException during this setup is shown to the user
 * instead of ending construction. Dispose releases the component container before handing off to
 * the base class.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.Client.ClientValidator;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.ELDATO.Rates;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.CheckedListBox;
using NORDABEX.UMS.FWK.UI.ComboBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.DateTimePicker;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.Label;
using NORDABEX.UMS.FWK.UI.TabPage;
using NORDABEX.UMS.FWK.UI.TextBox;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models.Rates;
using NORDABEXRate = NORDABEX.UMS.ELDATO.Rates.NordabexRate;
using RateAvg = NORDABEX.UMS.ELDATO.Rates.RateAvg;
using RateDetail = NORDABEX.UMS.ELDATO.Rates.RateDetail;
using RateSLIP = NORDABEX.UMS.ELDATO.Rates.RateSLIP;
using RateTax = NORDABEX.UMS.ELDATO.Rates.RateTax;
using RateUsage = NORDABEX.UMS.ELDATO.Rates.RateUsage;

namespace NORDABEX.UMS.Client.Forms.Rates
{
    /// <summary>
    ///This Form is used to enter / display rates
    /// </summary>
    public partial class EditConservationTierByAllocationRate : RateBase
    {
        /// <summary>
        /// Container for designer components; Dispose releases it only when it is not null.
        /// </summary>
        private IContainer components;
        #region Class-Level Variables

        //* Object Instantiation ******/
        private FormNordabexRate objFormRates = new FormNordabexRate();
        private NORDABEXRate objRatesEldato = new NORDABEXRate();
        private FormRateAvg objFormRateAvg = new FormRateAvg();
        private RateAvg objRateAvg = new RateAvg();
        private FormRateSLIP objFormRateSLIP = new FormRateSLIP();
        private RateSLIP objRateSLIP = new RateSLIP();
        private FormRateTax objFormRateTax = new FormRateTax();
        private RateTax objRateTax = new RateTax();
        private FormRateUsage objFormRateUsage = new FormRateUsage();
        private RateUsage objRateUsage = new RateUsage();
        private FormRateDetail objFormRateDetail = new FormRateDetail();
        private RateDetail objRateDetail = new RateDetail();
        private Formatter objFormatter = new Formatter();
        private NordabexGroupBox grpConsumptionSetUp;
        private NordabexLblComboGrp lcgMeasureUnitID;
        private NordabexLblCmbGrp lcgAltServiceID;
        private NordabexLblCmbGrp lcgUsageCalcMethodID;
        private NordabexGroupBox grpChargeCalculation;
        private NordabexCheckBox chkIsStairStep;
        private NordabexCheckBox chkIsDailyRate;
        private NordabexDataGrid grdChargeCalculation;
        private ImageButton btnMoveUp;
        private ImageButton btnMoveDown;
        private NordabexTriBtnGrp tbgAddEditDelete;
        private NordabexGroupBox grpAvgConsumptionSetup;
        private NordabexLblCmbGrp lcgAvgRangeMethodID;
        private NordabexLblTxtGrp ltgPriorMonths;
        private NordabexGroupBox grpDetailRounding;
        private NordabexLblCmbGrp lcgRoundUsageIncrementID;
        private NordabexLblCmbGrp lcgRoundUsageDirectionID;
        private NordabexLblCmbGrp lcgAllocationTypeID;
        private NordabexGroupBox grpRounding;
        private NordabexLblCmbGrp lcgRoundIncrementID;
        private NordabexLblCmbGrp lcgRoundDirectionID;
        private NordabexGroupBox grpAvgComparison;
        private NordabexComboBox lcgAvgCCMID;
        private NordabexGroupBox grpSpecialCases;
        private NordabexLblCmbGrp lcgNoUsageOptionID;
        private NordabexLblTxtGrp ltgAvgCostNone;
        private NordabexLblTxtGrp ltgAvgPercentNone;
        private NordabexGroupBox grpGeneralLedger;
        private NordabexLblComboGrp lcgUsageGLCodeID;
        private NordabexLblCmbGrp lcgBillDateID;

        private Validator validator;
        /// <summary>
        /// Starts at zero for every new form instance.
        /// </summary>
        private int intAllocationDetailCount = 0;
        private RateSLIP[] objRateFeeArr;
        private NordabexDateTimePicker dtpDateRangeMin;
        private NordabexDateTimePicker dtpDateRangeMax;
        private bool ViewOnly;
        private NordabexLblTxtGrp ltgMaxAmount;
        private NordabexCheckBox chkIsUsageOverride;
        private NordabexCheckBox chkIsAmtOverride;
        private NordabexLblCmbGrp lcgFirstUsageOptionID;
        private NordabexLblCmbGrp lcgRegularUsageOptionID;
        private NordabexLblCmbGrp lcgFinalUsageOptionID;
        private NordabexLblCmbGrp lcgSupplimentalRateID;
        private NordabexGroupBox grpAmountDetails;
        private NordabexLabel lblThrough;
        private NordabexTabPage tpConsumptionDetails;
        private NordabexTabPage tpAvgBilling;
        private RateTax[] objRateTaxArr;

        #endregion Class-Level Variables
        #region Private Controls

        private NordabexButtonBase btnMeasureUnit;
        private ArrayList arlDelList;
        private NordabexButtonBase btnGlCode;
        private NordabexTabPage tpEstimation;
        private NordabexGroupBox grpFinalBillEstimate;
        private NordabexGroupBox grpRegBillEstimate;
        private NordabexLblCmbGrp lcgFinalEstimateOptionID;
        private NordabexLblTxtGrp ltgFinalNoEstimateFixedUsage;
        private NordabexLblCmbGrp lcgFinalNoEstimateOptionID;
        private NordabexLblTxtGrp ltgFinalPriorMonths;
        private NordabexLblDatePicker ldpFinalDateTo;
        private NordabexLblDatePicker ldpFinalDateFrom;
        private NordabexLblTxtGrp ltgRegularNoEstimateFixedUsage;
        private NordabexLblCmbGrp lcgRegularNoEstimateOptionID;
        private NordabexLblTxtGrp ltgRegularPriorMonths;
        private NordabexLblDatePicker ldpRegularDateTo;
        private NordabexLblDatePicker ldpRegularDateFrom;
        private NordabexLblCmbGrp lcgRegularEstimateOptionID;
        private NordabexGroupBox grpProprateChange;
        private NordabexCheckBox chkProrateChange;
        private NORDABEXUsageFactor tpUsageFactor;
        private NordabexCheckBox chkRoundToNearUnit;
        /// <summary>
        /// Both are created empty here. The constructor replaces dsConsumptionCombo with the remote
        /// result, so if that call throws, the empty DataSet stays in place.
        /// </summary>
        private DataTable dtbRateDetail = new DataTable();
        private DataSet dsConsumptionCombo = new DataSet();
        private DataSet dsRateUsageMeasurementType;
        private NordabexGroupBox grpRateUsageMeasurement;
        private NordabexCheckedListBox lstRateUsageMeasurementType;
        private DataTable dtbRateUsageMeasurementType;
        private NordabexButtonBase btnAdvancedTierOptions;
        /// <summary>
        /// Starts as true, unlike the other bool fields, which default to false.
        /// </summary>
        private bool blnHasMoved = true;
        /// <summary>
        /// Company and user are read once, when the form is built. A later change in NORDABEXInit
        /// does not reach an open form.
        /// </summary>
        private int intCompanyId = NORDABEX.UMS.Client.Common.NORDABEXInit.CompanyID;
        private int intUserId = NORDABEX.UMS.Client.Common.NORDABEXInit.UserIDNo;
        private NordabexPanelEx pnlDateRange;
        private NordabexPanelEx pnlAverageFlags;
        private NordabexCheckBox chkIsDailyAverage;
        private NordabexCheckBox chkIgnoreZeroUsage;
        private NordabexCheckBox chkIncludeCurrentUsage;
        private NordabexCheckBox chkUsePrimaryServiceUsage;
        private NordabexLblStrTxtGrp ltgCustomAveragingRoutine;
        private NordabexLblIntTxtGrp ltgTopN;
        private NordabexLblComboGrp lcgAverageAggregationOptionID;
        private NordabexLblDecTxtGrp ltgMaxUsage;
        private NordabexLblDecTxtGrp ltgMinUsage;
        private NordabexLblIntTxtGrp ltgMinBills;
        /// <summary>
        /// Created with the form, like the rate data objects above.
        /// </summary>
        private RateTierMultiplier objRateTierMultiplier = new RateTierMultiplier();

        #endregion Private Controls

        #region Constructor
        public EditConservationTierByAllocationRate()
        {

            // Must run first: every control referenced below is assigned here, and touching one
            // earlier would throw a NullReferenceException.
            InitializeComponent();

            // Only FacadeException is caught, so any other exception leaves the constructor.
            // Because the remote call comes first, a failure there skips the date defaults, the GL
            // flag, the button wiring and the Add/Edit/Delete visibility below.
            try
            {
                //Read the controls Caption & tooltip from DB Table
                Globalization.GetCaptions(this);

                //Read partial records so that population of combobox works.
                dsConsumptionCombo =
                    RemoteObjects.Invoke<IRatesUtils, DataSet>((objRateUtils) => objRateUtils.PrepopulateConsumptionRate(intCompanyId, 1, 2, 4));

                // Final and regular estimates both default to a window from one year before today
                // through today. AddYears moves a leap day back to 28 February of the prior year.
                ldpFinalDateFrom.DatePickerValue = System.DateTime.Today.AddYears(-1);
                ldpFinalDateTo.DatePickerValue = System.DateTime.Today;
                ldpRegularDateFrom.DatePickerValue = System.DateTime.Today.AddYears(-1);
                ldpRegularDateTo.DatePickerValue = System.DateTime.Today;

                // The usage GL code is required only when all three conditions hold: the
                // accounting interface is licensed, it is not expired, and posting requires a GL
                // code. If any one is false, the field is optional.
                lcgUsageGLCodeID.IsMandatory = NORDABEXInit.AccountingInterface.IsLicensed && !NORDABEXInit.AccountingInterface.IsExpired && NORDABEXInit.WillRequireGLToPost;

                // Handlers are shared across buttons. Penalty, shutoff and interest all go to
                // PenaltyInterestShutoff, and the five tax buttons all go to TaxCodesLookUp.
                btnDiscount.Click += new System.EventHandler(DiscountLookUp);
                btnPenalty.Click += new System.EventHandler(PenaltyInterestShutoff);
                btnLien.Click += new System.EventHandler(LienLookUp);
                btnShutoff.Click += new System.EventHandler(PenaltyInterestShutoff);
                btnInterest.Click += new System.EventHandler(PenaltyInterestShutoff);
                btnCityTx.Click += new System.EventHandler(TaxCodesLookUp);
                btnCountyTx.Click += new System.EventHandler(TaxCodesLookUp);
                btnStateTx.Click += new System.EventHandler(TaxCodesLookUp);
                btnFedTX.Click += new System.EventHandler(TaxCodesLookUp);
                btnOtherTX.Click += new System.EventHandler(TaxCodesLookUp);

                // All three grid action buttons are made visible here, but only after a successful
                // remote load.
                tbgAddEditDelete.AddBtnVisible = true;
                tbgAddEditDelete.EditBtnVisible = true;
                tbgAddEditDelete.DeleteBtnVisible = true;

            }
            catch (FacadeException crex)
            {
                // Every FacadeException is shown with this form's title and base.Owner as the
                // dialog owner before its error code is checked.
                MessageBox.Show(base.Owner, crex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // For any other error code, InsufficientData keeps whatever value it had.
                if (crex.ErrorCode == 90017)
                {
                    //prevent close down of form since no data means rate does not exist yet
                    InsufficientData = false;
                }
            }

            // Set outside the try, so pressing Escape triggers the base cancel button even when
            // loading failed.
            this.CancelButton = this.ocgRateBase.NordabexCancelBtn;

            // Created after the try block, so the list exists whether or not the remote load
            // succeeded.
            arlDelList = new ArrayList();
        }
        #endregion Constructor

        #region Dispose
        /// <summary>
        /// Component cleanup happens only on an explicit dispose (disposing true) and only if
        /// components was set. The base Dispose is called in every case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion Dispose
    }
}
