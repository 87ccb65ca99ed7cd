/*
 * Sets up a Windows Forms dialog for editing a conservation tier-by-month rate, holding the
 * controls and helper objects the dialog works with. The constructor builds the controls, applies
 * captions and calls the rates service through RemoteObjects. It then sets default estimate date
 * ranges, decides whether the usage GL code is mandatory, and attaches click handlers to the
 * discount, penalty, lien, shutoff, interest and tax buttons. A FacadeException at any step stops
 * the remaining setup in the try block, but the cancel button and the delete list are still set
 * afterwards. Dispose releases the components container before handing off to the base class.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ELDATO.Rates;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.DateTimePicker;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Rates;
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.Client.ClientValidator;
using NORDABEX.UMS.Client.ELDATO.Rates;
using NORDABEX.UMS.FWK.UI.CheckedListBox;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.Label;
using NORDABEX.UMS.FWK.UI.TabPage;

namespace NORDABEX.UMS.Client.Forms.Rates
{
    using RateAvg = NORDABEX.UMS.ELDATO.Rates.RateAvg;
    using RateDetail = NORDABEX.UMS.ELDATO.Rates.RateDetail;
    using RateSLIP = NORDABEX.UMS.ELDATO.Rates.RateSLIP;
    using RateTax = NORDABEX.UMS.ELDATO.Rates.RateTax;
    using RateUsage = NORDABEX.UMS.ELDATO.Rates.RateUsage;
    public partial class EditConservationTierByMonthRate : RateBase
    {
        /// <summary>  
        /// Required designer variable.  
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// The company and user ids are read once, when the form is created. Later changes to
        /// NORDABEXInit do not reach an open form.
        /// </summary>
        private int intCompanyId = NORDABEXInit.CompanyID;
        private int intUserId = NORDABEXInit.UserIDNo;
        /// <summary>
        /// Each form instance creates its own set of rate helper and data objects when it is
        /// constructed, so two open forms never share these instances.
        /// </summary>
        private FormRateDetail objFormRateDetail = new FormRateDetail();
        private RateDetail objRateDetail = new RateDetail();
        private FormNordabexRate objFormRates = new FormNordabexRate();
        private NordabexRate objRatesEldato = new NordabexRate();
        private FormRateAvg objFormRateAvg = new FormRateAvg();
        private RateAvg objRateAvg = new RateAvg();
        private FormRateSLIP objFormRateSLIP = new FormRateSLIP();
        private RateSLIP objRateSLIP = new RateSLIP();
        private FormRateTax objFormRateTax = new FormRateTax();
        private RateTax objRateTax = new RateTax();
        private FormRateUsage objFormRateUsage = new FormRateUsage();
        private RateUsage objRateUsage = new RateUsage();
        private Formatter objFormatter = new Formatter();
        /// <summary>
        /// Both start empty, with no tables or columns, until they are filled later.
        /// </summary>
        private DataTable dtbRateDetail = new DataTable();
        private DataSet dsConsumptionCombo = new DataSet();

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
        private NordabexGroupBox grpRounding;
        private NordabexLblCmbGrp lcgRoundIncrementID;
        private NordabexLblCmbGrp lcgRoundDirectionID;
        private NordabexGroupBox grpAvgComparison;
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexComboBox lcgAvgCCMID;
        private NordabexGroupBox grpSpecialCases;
        private NordabexLblCmbGrp lcgNoUsageOptionID;
        private NordabexLblTxtGrp ltgAvgCostNone;
        private NordabexLblTxtGrp ltgAvgPercentNone;
        private NordabexGroupBox grpGeneralLedger;
        private NordabexLblComboGrp lcgUsageGLCodeID;
        private NordabexLblCmbGrp lcgBillDateID;
        private Validator validator;
        private RateSLIP[] objRateFeeArr;
        private NordabexDateTimePicker dtpDateRangeMin;
        private NordabexDateTimePicker dtpDateRangeMax;
        private NordabexLblTxtGrp ltgMaxAmount;
        /// <summary>
        /// Starts false, so the form is editable unless this flag is changed.
        /// </summary>
        private bool ViewOnly = false;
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
        private NordabexGroupBox grpRateUsageMeasurementType;
        private NordabexCheckedListBox lstRateUsageMeasurementType;
        private NordabexCheckBox chkRoundToNearUnit;
        private DataSet dsRateUsageMeasurementType;
        private DataTable dtbRateUsageMeasurementType;
        private NordabexButtonBase btnAdvancedTierOptions;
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
        /// Starts true, unlike ViewOnly.
        /// </summary>
        private bool blnHasMoved = true;
        private RateTierMultiplier objRateTierMultiplier = new RateTierMultiplier();

        public EditConservationTierByMonthRate()
        {
            // Runs outside the try, so an exception while building controls goes to the caller
            // instead of the message box below. The controls must exist before the try block uses
            // them.
            this.InitializeComponent();
            try
            {
                // Captions are applied first, so text is already in place if the service call
                // below throws and the form is still shown.
                Globalization.GetCaptions(this);
                // If this remote call throws a FacadeException, the date defaults, GL rule, click
                // handlers and button visibility below are all skipped. Control then jumps to the
                // catch block.
                RemoteObjects.Invoke<IRatesUtils, DataSet>(objRateUtils => objRateUtils.PrepopulateConsumptionRate(this.intCompanyId, 1, 2, 4));

                // Both estimate ranges default to one year back through today.
                // DateTime.AddYears(-1) maps a 29 February to 28 February of the prior year, so
                // the range is never invalid.
                ldpFinalDateFrom.DatePickerValue = DateTime.Today.AddYears(-1);
                ldpFinalDateTo.DatePickerValue = DateTime.Today;
                ldpRegularDateFrom.DatePickerValue = DateTime.Today.AddYears(-1);
                ldpRegularDateTo.DatePickerValue = DateTime.Today;

                // The GL code is mandatory only when all three checks pass: the accounting
                // interface is licensed, it is not expired, and posting needs a GL code. If any
                // one of them fails, the field is optional.
                if (NORDABEXInit.AccountingInterface.IsLicensed && !NORDABEXInit.AccountingInterface.IsExpired && NORDABEXInit.WillRequireGLToPost)
                {
                    lcgUsageGLCodeID.IsMandatory = true;
                }
                else
                {
                    lcgUsageGLCodeID.IsMandatory = false;
                }

                // PenaltyInterestShutoff serves three buttons and TaxCodesLookUp serves five, so
                // one handler runs no matter which of its buttons is clicked.
                this.btnDiscount.Click += new EventHandler(DiscountLookUp);
                this.btnPenalty.Click += new EventHandler(PenaltyInterestShutoff);
                this.btnLien.Click += new EventHandler(LienLookUp);
                this.btnShutoff.Click += new EventHandler(PenaltyInterestShutoff);
                this.btnInterest.Click += new EventHandler(PenaltyInterestShutoff);
                this.btnCityTx.Click += new EventHandler(TaxCodesLookUp);
                this.btnCountyTx.Click += new EventHandler(TaxCodesLookUp);
                this.btnStateTx.Click += new EventHandler(TaxCodesLookUp);
                this.btnFedTX.Click += new EventHandler(TaxCodesLookUp);
                this.btnOtherTX.Click += new EventHandler(TaxCodesLookUp);

                // All three grid action buttons are made visible, but only when the setup above
                // finished without an exception.
                this.tbgAddEditDelete.AddBtnVisible = true;
                this.tbgAddEditDelete.EditBtnVisible = true;
                this.tbgAddEditDelete.DeleteBtnVisible = true;
            }
            catch (FacadeException FacadeEx)
            {
                // The message shows the error text with the form's caption as its title. The form
                // itself is still constructed afterwards.
                MessageBox.Show(this.Owner, FacadeEx.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                // Only error code 90017 clears InsufficientData. Other facade errors leave it at
                // its current value.
                if (FacadeEx.ErrorCode == 90017)
                    this.InsufficientData = false;
            }

            // Set after the try/catch, so Escape maps to the cancel button even when setup failed
            // partway.
            this.CancelButton = this.ocgRateBase.NordabexCancelBtn;
            // The list is created here and starts empty, so it exists even after a caught
            // exception.
            this.arlDelList = new ArrayList();
        }

        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit dispose, not during
            // finalization, and only when the container was created. base.Dispose runs in either
            // case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
