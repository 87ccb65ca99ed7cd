/*
 * Declares the control fields and private state of a partial form class that derives from
 * RateBase. The controls are framework UI types: group boxes and tab pages as containers,
 * label-and-editor groups for combo, text, integer, decimal, string and date input, check boxes, a
 * data grid, a checked list box, several button types and a validator. The private state is a
 * view-only flag, two rate arrays that start as null, an untyped list, and a DataSet and DataTable
 * pair. None of the control fields has an initializer, so each stays null until it is assigned.
 */
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows.Forms;

using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.ClientValidator;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Common;
using NORDABEX.UMS.ELDATO.Rates;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.DateTimePicker;

namespace NORDABEX.UMS.Client.Forms.Rates
{
    public partial class EditConsumptionRateDetails : RateBase
    {
        #region designer controls

        /// <summary>
        /// With no initializer this container is null until assigned, so any code that disposes
        /// through it has to allow for null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpConsumptionSetUp;
        /// <summary>
        /// This uses NordabexLblComboGrp, a different type from the NordabexLblCmbGrp used by most
        /// lcg fields. Only lcgMeasureUnitID, lcgUsageGLCodeID and lcgAverageAggregationOptionID
        /// use it, so do not assume the two group types share members.
        /// </summary>
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgMeasureUnitID;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp lcgAltServiceID;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp lcgUsageCalcMethodID;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpChargeCalculation;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIsStairStep;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIsDailyRate;
        /// <summary>
        /// The grid is a NordabexDataGrid and the two move buttons below it are ImageButton
        /// controls, a different button type from the NordabexButtonBase buttons declared further
        /// down.
        /// </summary>
        private NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGrid grdChargeCalculation;
        private NORDABEX.UMS.FWK.UI.Button.ImageButton btnMoveUp;
        private NORDABEX.UMS.FWK.UI.Button.ImageButton btnMoveDown;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexTriBtnGrp tbgAddEditDelete;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpAvgConsumptionSetup;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp lcgAvgRangeMethodID;
        /// <summary>
        /// This is a general NordabexLblTxtGrp, not the integer-typed NordabexLblIntTxtGrp used by
        /// ltgTopN and ltgMinBills, so its text is not constrained to whole numbers by its type.
        /// </summary>
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp ltgPriorMonths;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpDetailRounding;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp lcgRoundUsageIncrementID;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp lcgRoundUsageDirectionID;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpRounding;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp lcgRoundIncrementID;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp lcgRoundDirectionID;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpAvgComparison;
        /// <summary>
        /// Despite its lcg prefix, this field is a plain NordabexComboBox, not a label-and-combo
        /// group. Code that treats the lcg fields alike has to handle this one separately.
        /// </summary>
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexComboBox lcgAvgCCMID;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpSpecialCases;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp lcgNoUsageOptionID;
        /// <summary>
        /// Both "None" fields are general text groups rather than the decimal-typed
        /// NordabexLblDecTxtGrp used by ltgMinUsage and ltgMaxUsage, so their content is not held
        /// as a decimal by their type.
        /// </summary>
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp ltgAvgCostNone;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp ltgAvgPercentNone;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpGeneralLedger;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgUsageGLCodeID;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp lcgBillDateID;
        /// <summary>
        /// The two range pickers are bare NordabexDateTimePicker controls, unlike the ldp fields,
        /// which are NordabexLblDatePicker groups that carry their own label.
        /// </summary>
        private NORDABEX.UMS.FWK.UI.DateTimePicker.NordabexDateTimePicker dtpDateRangeMin;
        private NORDABEX.UMS.FWK.UI.DateTimePicker.NordabexDateTimePicker dtpDateRangeMax;
        /// <summary>
        /// ltgMaxAmount is a general text group, while ltgMaxUsage is a decimal text group, so the
        /// two maximums are held by different control types.
        /// </summary>
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp ltgMaxAmount;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIsUsageOverride;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIsAmtOverride;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp lcgFirstUsageOptionID;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp lcgRegularUsageOptionID;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp lcgFinalUsageOptionID;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp lcgSupplimentalRateID;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpAmountDetails;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel lblThrough;
        private NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage tpConsumptionDetails;
        private NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage tpAvgBilling;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnMeasureUnit;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnGlCode;
        private NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage tpEstimation;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpFinalBillEstimate;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpRegBillEstimate;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp lcgFinalEstimateOptionID;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp ltgFinalNoEstimateFixedUsage;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp lcgFinalNoEstimateOptionID;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp ltgFinalPriorMonths;
        /// <summary>
        /// Each estimate box has its own From and To date group and its own prior months, option
        /// and fixed usage fields, so the Final and Regular sets are separate controls.
        /// </summary>
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePicker ldpFinalDateTo;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePicker ldpFinalDateFrom;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp ltgRegularNoEstimateFixedUsage;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp lcgRegularNoEstimateOptionID;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp ltgRegularPriorMonths;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePicker ldpRegularDateTo;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePicker ldpRegularDateFrom;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp lcgRegularEstimateOptionID;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpProprateChange;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkProrateChange;
        /// <summary>
        /// Despite its tp prefix, this field's declared type is NORDABEXUsageFactor, not
        /// NordabexTabPage. Members of the other tab page fields may not be available on it.
        /// </summary>
        private NORDABEXUsageFactor tpUsageFactor;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkRoundToNearUnit;
        /// <summary>
        /// The declared type is the rates-specific UsageAllowanceTabPage rather than the generic
        /// NordabexTabPage used by the other tab pages.
        /// </summary>
        private NORDABEX.UMS.Client.Controls.Rates.UsageAllowanceTabPage tpUsageAllowance;
        /// <summary>
        /// This button type comes from the client's Common namespace rather than from the FWK.UI
        /// button types used by the other buttons.
        /// </summary>
        private NORDABEX.UMS.Client.Common.AddNewButton btnAddNewMeasurementType;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpRateUsageMeasurement;
        /// <summary>
        /// A checked list box, so each item carries its own checked state separately from the item
        /// list.
        /// </summary>
        private NORDABEX.UMS.FWK.UI.CheckedListBox.NordabexCheckedListBox lstRateUsageMeasurementType;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnAdvancedTierOptions;
        private NORDABEX.UMS.FWK.UI.NordabexPanelEx pnlDateRange;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgAverageAggregationOptionID;
        /// <summary>
        /// A string-typed text group, distinct from the general, integer and decimal text groups
        /// elsewhere in the class.
        /// </summary>
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgCustomAveragingRoutine;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp ltgTopN;
        private NORDABEX.UMS.FWK.UI.NordabexPanelEx pnlAverageFlags;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIncludeCurrentUsage;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIsDailyAverage;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIgnoreZeroUsage;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkUsePrimaryServiceUsage;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp ltgMaxUsage;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp ltgMinUsage;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp ltgMinBills;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnRateUsageChange;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnRateCodeTestingTool;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnNetMeteringOption;
        /// <summary>
        /// The validator's type is from the imported ClientValidator namespace; like the controls,
        /// this field is null until assigned.
        /// </summary>
        private NORDABEX.UMS.Client.ClientValidator.Validator validator;

        #endregion

        #region private variables

        /// <summary>
        /// A bool field with no initializer, so it is false until something sets it.
        /// </summary>
        private bool ViewOnly;

        /// <summary>
        /// Both arrays are explicitly null, so any reader has to check for null before taking
        /// Length or indexing.
        /// </summary>
        private RateSLIP[] objRateFeeArr = null;
        private RateTax[] objRateTaxArr = null;

        /// <summary>
        /// An untyped ArrayList, so its items come back as object and need a cast; with no
        /// initializer it is null until created.
        /// </summary>
        private ArrayList arlDelList;

        /// <summary>
        /// Nothing in these declarations links this DataSet to the DataTable below; they are two
        /// separate fields and either can be null on its own.
        /// </summary>
        private DataSet dsRateUsageMeasurementType;

        private DataTable dtbRateUsageMeasurementType;

        #endregion
    }
}
