using System.Collections;
using NORDABEX.UMS.Client.Controls.Rates;
using NORDABEX.UMS.FWK.UI.Button;
namespace NORDABEX.UMS.Client.Forms.Rates
{
    public partial class EditMultipleFixedItemandConsumptionRateDetails : RateBase
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        #region Generated UI Elements

        private FWK.UI.TabPage.NordabexTabPage tpgBillZero;
        private FWK.UI.TabPage.NordabexTabPage tpgAverageBilling;
        private FWK.UI.TabPage.NordabexTabPage tpgConsumptionDetails;
        private FWK.UI.TabPage.NordabexTabPage tpMultipleFixed;
        private FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp lcgBaseUsageCCMID;
        private FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgUsageGLCodeID;
        private FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgBaseGLCodeID;
        private FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp lcgAltServiceID;
        private FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgMeasureUnitID;
        private FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp lcgSupplimentalRateID;
        private FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp lcgUsageCalcMethodID;
        private FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp lcgAvgRangeMethodID;
        private FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp lcgRoundDirectionID;
        private FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp lcgRoundIncrementID;
        private FWK.UI.ComboBox.NordabexComboBox lcgAvgCCMID;
        private FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp lcgNoUsageOptionID;
        private FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp lcgFirstUsageOptionID;
        private FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp lcgRegularUsageOptionID;
        private FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp lcgFinalUsageOptionID;
        private FWK.UI.DataGrid.NordabexDataGrid grdChargeCalculation;
        private FWK.UI.Button.ImageButton btnMoveDown;
        private FWK.UI.Button.ImageButton btnMoveUp;
        private FWK.UI.NordabexBtnGrp.NordabexTriBtnGrp tbgAddEditDelete;
        private FWK.UI.NordabexBtnGrp.NordabexTriBtnGrp btnAddEditDeleteMfItems;
        private FWK.UI.DataGrid.NordabexDataGrid grdMFIChargeCalculation;
        private FWK.UI.GroupBox.NordabexGroupBox grpMFIandConsumptionChargeCalc;
        private FWK.UI.GroupBox.NordabexGroupBox grpAmountDetails;
        private FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp ltgMinAmount;
        private FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp ltgMaxAmount;
        private FWK.UI.CheckBox.NordabexCheckBox chkIsAmtOverride;
        private FWK.UI.CheckBox.NordabexCheckBox chkIsUsageOverride;
        private FWK.UI.GroupBox.NordabexGroupBox grpConsumptionChargeCalc;
        private FWK.UI.GroupBox.NordabexGroupBox grpConsumptionSetup;
        private FWK.UI.CheckBox.NordabexCheckBox chkIsStairStep;
        private FWK.UI.GroupBox.NordabexGroupBox grpAvgConsumptionSetup;
        private FWK.UI.CheckBox.NordabexCheckBox chkIsDailyRate;
        private FWK.UI.CheckBox.NordabexCheckBox chkInAdvance;
        private FWK.UI.GroupBox.NordabexGroupBox grpMFIChargeCalculation;
        private FWK.UI.GroupBox.NordabexGroupBox grpProrateType;
        private FWK.UI.DateTimePicker.NordabexDateTimePicker ldpDateRangeMax;
        private FWK.UI.DateTimePicker.NordabexDateTimePicker ldpDateRangeMin;
        private FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp ltgPriorMonths;
        private FWK.UI.GroupBox.NordabexGroupBox grpSpecialCases;
        private FWK.UI.GroupBox.NordabexGroupBox grpRounding;
        private FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp ltgAvgCostNone;
        private FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp ltgAvgPercentNone;
        private FWK.UI.GroupBox.NordabexGroupBox grpBillZeroOption;
        private FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp ltgBillZeroMaxUsage;
        private FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp ltgBillZeroServiceDays;
        private FWK.UI.GroupBox.NordabexGroupBox grpGeneralLedger;
        private FWK.UI.Label.NordabexLabel lblThrough;
        private FWK.UI.GroupBox.NordabexGroupBox grpAvgConsumptionMethod;
        private FWK.UI.Button.NordabexButtonBase btnMeasureUnit;
        private FWK.UI.Button.NordabexButtonBase btnMFICode;
        private FWK.UI.Button.NordabexButtonBase btnConCode;
        private FWK.UI.TabPage.NordabexTabPage tpEstimation;
        private FWK.UI.GroupBox.NordabexGroupBox grpRegBillEstimate;
        private FWK.UI.GroupBox.NordabexGroupBox grpFinalBillEstimate;
        private FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp lcgProrateFinalID;
        private FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp lcgProrateRegularID;
        private FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp lcgProrateFirstID;
        private FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp ltgFinalNoEstimateFixedUsage;
        private FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp lcgFinalNoEstimateOptionID;
        private FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp ltgFinalPriorMonths;
        private FWK.UI.NordabexBtnGrp.NordabexLblDatePicker ldpFinalDateTo;
        private FWK.UI.NordabexBtnGrp.NordabexLblDatePicker ldpFinalDateFrom;
        private FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp lcgFinalEstimateOptionID;
        private FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp ltgRegularNoEstimateFixedUsage;
        private FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp lcgRegularNoEstimateOptionID;
        private FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp ltgRegularPriorMonths;
        private FWK.UI.NordabexBtnGrp.NordabexLblDatePicker ldpRegularDateTo;
        private FWK.UI.NordabexBtnGrp.NordabexLblDatePicker ldpRegularDateFrom;
        private FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp lcgRegularEstimateOptionID;
        private FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp lcgBillDateID;
        private FWK.UI.GroupBox.NordabexGroupBox grpProprateChange;
        private FWK.UI.CheckBox.NordabexCheckBox chkProrateChange;
        private FWK.UI.GroupBox.NordabexGroupBox grpbxRounding;
        private FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp lcgRoundUsageIncrementID;
        private FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp lcgRoundUsageDirectionID;
        private NORDABEXUsageFactor tpUsageFactor;
        private FWK.UI.CheckBox.NordabexCheckBox chkIsCreditedOnFinalBill;
        private FWK.UI.CheckBox.NordabexCheckBox chkResetQuantityToZeroOnFinalBill;
        private FWK.UI.CheckBox.NordabexCheckBox chkResetQuantityToZeroOnEveryBill;
        private FWK.UI.CheckBox.NordabexCheckBox chkRoundToNearUnit;
        private Controls.Rates.UsageAllowanceTabPage tpUsageAllowance;
        private FWK.UI.GroupBox.NordabexGroupBox grpRateUsageMeasurement;
        private FWK.UI.CheckedListBox.NordabexCheckedListBox lstRateUsageMeasurementType;
        private FWK.UI.Button.NordabexButtonBase objAdvancedTierOptions;
        private FWK.UI.NordabexPanelEx pnlDateRange;
        private FWK.UI.NordabexPanelEx pnlAverageFlags;
        private FWK.UI.CheckBox.NordabexCheckBox chkIsDailyAverage;
        private FWK.UI.CheckBox.NordabexCheckBox chkIgnoreZeroUsage;
        private FWK.UI.CheckBox.NordabexCheckBox chkIncludeCurrentUsage;
        private FWK.UI.CheckBox.NordabexCheckBox chkUsePrimaryServiceUsage;
        private FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgCustomAveragingRoutine;
        private FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp ltgTopN;
        private FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgAverageAggregationOptionID;
        private FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp ltgMaxUsage;
        private FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp ltgMinUsage;
        private FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp ltgMinBills;
        private FWK.UI.Button.NordabexButtonBase btnRateUsageChange;
        private FWK.UI.Button.NordabexButtonBase btnRateCodeTestingTool;
        private FWK.UI.Button.NordabexButtonBase btnNetMeteringOption;
        #endregion

        #region Non generated fields
        private bool ViewOnly;
        private NORDABEX.UMS.ELDATO.Rates.RateSLIP[] objRateFeeArr;
        private NORDABEX.UMS.ELDATO.Rates.RateTax[] objRateTaxArr;
        private ClientValidator.Validator validator;
        int intMedianDays;
        ArrayList arlMfiDelList;
        ArrayList arlConDelList;
        System.Data.DataSet dsRateUsageMeasurementType;
        System.Data.DataTable dtbRateUsageMeasurementType;
        #endregion
    }
}
