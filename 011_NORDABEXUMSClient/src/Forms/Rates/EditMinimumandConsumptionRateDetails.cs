/*
 * Declares the private state of a partial form class derived from RateBase: the controls (group
 * boxes, tab pages, grids, check boxes, label-and-input groups and buttons) and the data objects,
 * arrays, tables and helpers it works with. Because the class is partial, these fields belong to
 * one compiled type with every other declaration of EditMinimumandConsumptionRateDetails in this
 * namespace and assembly, so every part reads and writes the same fields. Apart from the explicit
 * null on components, nothing here assigns them: each reference field starts as null, the int as
 * zero and the bool as false until other code sets them.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Controls.Rates;
using NORDABEX.UMS.Client.ELDATO.Rates;
using NORDABEX.UMS.ELDATO.Rates;
using Formatter = NORDABEX.UMS.Client.Common.Formatter;

namespace NORDABEX.UMS.Client.Forms.Rates
{
    public partial class EditMinimumandConsumptionRateDetails : RateBase
    {
        /// <summary>
        /// Starts null, so any call on it, such as Dispose, needs a null check first or it throws
        /// NullReferenceException.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Written fully qualified even though NORDABEX.UMS.Client.Common is imported above; both
        /// forms name the same type.
        /// </summary>
        private NORDABEX.UMS.Client.Common.AddNewButton btnAddNewMeasurementType;
        private FWK.UI.GroupBox.NordabexGroupBox grpProrate;
        private FWK.UI.GroupBox.NordabexGroupBox grpMinAndConsChargeCal;
        private FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp lcgBaseUsageCCMID;
        private FWK.UI.GroupBox.NordabexGroupBox grpAmountDetails;
        private FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp ltgMinAmount;
        private FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp ltgMaxAmount;
        private FWK.UI.CheckBox.NordabexCheckBox chkIsAmtOverride;
        private FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgUsageGLCodeID;
        private FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgBaseGLCodeID;
        private FWK.UI.CheckBox.NordabexCheckBox chkInAdvance;
        private FWK.UI.CheckBox.NordabexCheckBox chkIsProrateAllowance;
        private FWK.UI.GroupBox.NordabexGroupBox grpMinimumChargeCal;
        private FWK.UI.GroupBox.NordabexGroupBox grpConsumptionSetup;
        private FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp lcgSupplimentalRateID;
        private FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgMeasureUnitID;
        private FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp lcgAltServiceID;
        private FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp lcgUsageCalcMethodID;
        private FWK.UI.CheckBox.NordabexCheckBox chkIsUsageOverride;
        private FWK.UI.GroupBox.NordabexGroupBox grpChargeCalculation;
        private FWK.UI.CheckBox.NordabexCheckBox chkIsStairStep;
        private FWK.UI.CheckBox.NordabexCheckBox chkIsDailyRate;
        private FWK.UI.DataGrid.NordabexDataGrid grdMinChargeCalculation;
        private FWK.UI.Button.ImageButton btnMoveDown;
        private FWK.UI.Button.ImageButton btnMoveUp;
        private FWK.UI.DataGrid.NordabexDataGrid grdConsChargeCalculation;
        private FWK.UI.GroupBox.NordabexGroupBox grpAvgConsumptionSetup;
        private FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp lcgAvgRangeMethodID;
        private FWK.UI.Label.NordabexLabel lblThrough;
        private FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp ltgPriorMonths;
        private FWK.UI.GroupBox.NordabexGroupBox grpRounding;
        private FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp lcgRoundDirectionID;
        private FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp lcgRoundIncrementID;
        private FWK.UI.GroupBox.NordabexGroupBox grpAvgComparison;
        private FWK.UI.ComboBox.NordabexComboBox cmbAvgCCMID;
        private FWK.UI.GroupBox.NordabexGroupBox grpSpecialCases;
        private FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp lcgNoUsageOptionID;
        private FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp ltgAvgCostNone;
        private FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp ltgAvgPercentNone;
        private FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp lcgFirstUsageOptionID;
        private FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp lcgRegularUsageOptionID;
        private FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp lcgFinalUsageOptionID;
        private FWK.UI.GroupBox.NordabexGroupBox grpBillCustomerZero;
        private FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp ltgBillZeroMaxUsage;
        private FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp ltgBillZeroServiceDays;
        /// <summary>
        /// The two tri-button groups share one control type, and the minimum and consumption sides
        /// keep separate instances, so a change to one does not reach the other.
        /// </summary>
        private FWK.UI.NordabexBtnGrp.NordabexTriBtnGrp tbgMinimumTier;
        private FWK.UI.NordabexBtnGrp.NordabexTriBtnGrp tbgConsumptionTier;
        private FWK.UI.GroupBox.NordabexGroupBox grpGeneralLedger;
        private FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp lcgBillDateID;
        private FWK.UI.DateTimePicker.NordabexDateTimePicker dtpDateRangeMax;
        private FWK.UI.DateTimePicker.NordabexDateTimePicker dtpDateRangeMin;
        private FWK.UI.TabPage.NordabexTabPage tpgMinimumDetails;
        private FWK.UI.TabPage.NordabexTabPage tpgAverageBilling;
        private FWK.UI.TabPage.NordabexTabPage tpgBillZero;
        private FWK.UI.TabPage.NordabexTabPage tpgConsumptionDetails;
        private FWK.UI.Button.NordabexButtonBase btnMeasurement;
        private FWK.UI.Button.NordabexButtonBase btnConCode;
        private FWK.UI.Button.NordabexButtonBase btnMinCode;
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
        private FWK.UI.GroupBox.NordabexGroupBox grpProprateChange;
        private FWK.UI.CheckBox.NordabexCheckBox chkProrateChange;
        private FWK.UI.GroupBox.NordabexGroupBox nordabexGroupBox1;
        private FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp lcgRoundUsageDirectionID;
        private FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp lcgRoundUsageIncrementID;
        private NORDABEXUsageFactor tpUsageFactor;
        private FWK.UI.CheckBox.NordabexCheckBox chkIsCreditedOnFinalBill;
        private FWK.UI.CheckBox.NordabexCheckBox chkRoundToNearUnit;
        /// <summary>
        /// Fully qualified although NORDABEX.UMS.Client.Controls.Rates is imported, so it resolves
        /// to the same type the short name would.
        /// </summary>
        private NORDABEX.UMS.Client.Controls.Rates.UsageAllowanceTabPage tpUsageAllowance;
        private FWK.UI.GroupBox.NordabexGroupBox grpRateUsageMeasurement;
        private FWK.UI.CheckedListBox.NordabexCheckedListBox lstRateUsageMeasurementType;
        private FWK.UI.Button.NordabexButtonBase btnAdvancedTierOptions;
        private FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp ltgMaxUsage;
        private FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp ltgMinUsage;
        private FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp ltgMinBills;
        private FWK.UI.NordabexPanelEx pnlDateRange;
        private FWK.UI.NordabexPanelEx pnlAverageFlags;
        private FWK.UI.CheckBox.NordabexCheckBox chkIsDailyAverage;
        private FWK.UI.CheckBox.NordabexCheckBox chkIgnoreZeroUsage;
        private FWK.UI.CheckBox.NordabexCheckBox chkIncludeCurrentUsage;
        private FWK.UI.CheckBox.NordabexCheckBox chkUsePrimaryServiceUsage;
        private FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgCustomAveragingRoutine;
        private FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp ltgTopN;
        private FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgAverageAggregationOptionID;
        private FWK.UI.Button.NordabexButtonBase btnRateUsageChange;
        private FWK.UI.Button.NordabexButtonBase btnRateMinChargeChange;
        private FWK.UI.Button.NordabexButtonBase btnRateCodeTestingTool;
        private FWK.UI.Button.NordabexButtonBase btnNetMeteringOption;

        /// <summary>
        /// Defaults to zero until assigned, so any integer division by it before assignment would
        /// throw DivideByZeroException.
        /// </summary>
        private int intMedianDays;
        /// <summary>
        /// Defaults to false until assigned.
        /// </summary>
        private bool ViewOnly;
        /// <summary>
        /// These single data objects each have a Form-prefixed counterpart declared below
        /// (objFormRate, objFormRateUsage, objFormRateAvg, objFormRateBase); they are separate
        /// fields, so each one has to be assigned on its own.
        /// </summary>
        private NordabexRate objRate;
        private RateUsage objRateUsage;
        private RateAvg objRateAvg;
        private NordabexRateBase objRateBase;
        /// <summary>
        /// Array fields are null until allocated, and a .NET array has a fixed length, so adding an
        /// element means building a new array and assigning it here.
        /// </summary>
        private RateTax[] objRateTaxArr;
        private RateSLIP[] objRateFeeArr;
        private RatePhase[] objRatePhase;
        private RateDetail[] objRateDetails;
        /// <summary>
        /// Same element type as objRateDetails but a separate field, so the two arrays can differ
        /// in length and contents.
        /// </summary>
        private RateDetail[] objRateMinTier;
        private FormNordabexRate objFormRate;
        private FormRateUsage objFormRateUsage;
        private FormRateAvg objFormRateAvg;
        private FormNordabexRateBase objFormRateBase;
        /// <summary>
        /// Matched by name with objRateDetails and objRateMinTier, but the type system does not tie
        /// their lengths together; code that indexes one array by positions in the other has to
        /// keep the counts equal itself.
        /// </summary>
        private FormRateDetail[] objFormRateDetails;
        private FormRateDetail[] objFormRateMinTier;
        /// <summary>
        /// A non-generic ArrayList stores elements as object, so every read needs a cast, and a
        /// wrong cast fails only at run time with InvalidCastException.
        /// </summary>
        private System.Collections.ArrayList arlDelList;
        /// <summary>
        /// Separate tables for the minimum and consumption tiers; both stay null until created.
        /// </summary>
        private System.Data.DataTable dtbMinTier;
        private System.Data.DataTable dtbConsTier;
        /// <summary>
        /// The type resolves through the file's using alias to
        /// NORDABEX.UMS.Client.Common.Formatter, because an alias takes precedence over a type of
        /// the same simple name from the imported namespaces.
        /// </summary>
        private Formatter objFormatter;
        /// <summary>
        /// If dtbRateUsageMeasurementType is one of this DataSet's tables, both fields refer to the
        /// same object. A DataTable can belong to only one DataSet at a time, so adding a table
        /// that already has an owner throws ArgumentException.
        /// </summary>
        private System.Data.DataSet dsRateUsageMeasurementType;
        private System.Data.DataTable dtbRateUsageMeasurementType;
    }
}
