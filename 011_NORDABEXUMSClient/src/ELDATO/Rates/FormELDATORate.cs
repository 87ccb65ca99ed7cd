/*
 * Holds a rate's editable values in simple data classes: a main rate record, a base record,
 * averaging settings, usage factors, a contract record, tier details and a flat charge. Every
 * value is kept as a string, including IDs, flags, amounts and dates, so callers parse and format
 * at their own boundary. The classes do not reference each other, and each one has its own RateID
 * property. Each class has a Refresh method that writes default values ("0" for IDs, "0.0" for
 * amounts, "false" for flags, a formatted fixed date for dates). Before Refresh or a setter runs,
 * most fields of a new instance are null, so call Refresh first when a blank record is needed.
 */
namespace NORDABEX.UMS.Client.ELDATO.Rates
{
    #region RATES

    #region RATEMAIN
    //  *********Description of Program***********
    //   Program Name : FormNordabexRate
    //   Purpose : Form class for creating a rate for Water and Sewer.
    //   ***********************************
    public class FormNordabexRate
    {
        #region DECLARATIONS

        /// <summary>
        /// Backing fields for the main rate record, all strings. On a new instance every one of
        /// them is null except strRateChangeMethodID, until Refresh or a setter assigns it.
        /// </summary>
        private string strRateID;
        private string strServiceID;
        private string strBillPeriodID;
        private string strRateCode;
        private string strRateTypeID;
        private string strMeasureUnitID;
        private string strSurchargeID;
        private string strRate;
        private string strIsActive;
        private string strDiscountID;
        private string strIsAmtOverride;
        private string strIsUsageOverride;
        private string strBillZeroServiceDays;
        private string strBillZeroMaxUsage;
        private string strMaxAmount;
        private string strMinAmount;
        private string strDateAltered;
        private string strUserAltered;
        private string strFormMode;
        private string strVersion_No;
        private string strIsOverrideBillPeriod;
        private string strRateMaxDays;
        private string strRateMinDays;
        private string strBillDateID;
        private string strPrimeServiceID;
        private string strAllocationTypeID;
        /// <summary>
        /// Starts as "1" at construction, the same value Refresh writes. RateChangeMethodID
        /// therefore returns "1" even on an instance that was never refreshed.
        /// </summary>
        private string strRateChangeMethodID = "1";
        private string strProrateFirstID;
        private string strProrateRegularID;
        private string strProrateFinalID;

        /// <summary>
        /// The estimate settings come in two parallel groups, Regular and Final. Each group has an
        /// option ID, a date range, a prior-months count, a no-estimate option and a fixed usage.
        /// These fields are protected, unlike the private fields above, so a derived class can read
        /// or replace them directly.
        /// </summary>
        protected string _strRegularEstimateOptionID;
        protected string _strRegularDateFrom;
        protected string _strRegularDateTo;
        protected string _strRegularPriorMonths;
        protected string _strRegularNoEstimateOptionID;
        protected string _strRegularNoEstimateFixedUsage;
        protected string _strFinalEstimateOptionID;
        protected string _strFinalDateFrom;
        protected string _strFinalDateTo;
        protected string _strFinalPriorMonths;
        protected string _strFinalNoEstimateOptionID;
        protected string _strFinalNoEstimateFixedUsage;

        #endregion

        #region PUBLIC PROPERTIES

        /// <summary>
        /// The three prorate IDs are plain pass-through properties, and Refresh sets each to "0".
        /// </summary>
        public string ProrateFirstID
        {
            get { return strProrateFirstID; }
            set { strProrateFirstID = value; }
        }

        public string ProrateRegularID
        {
            get { return strProrateRegularID; }
            set { strProrateRegularID = value; }
        }

        public string ProrateFinalID
        {
            get { return strProrateFinalID; }
            set { strProrateFinalID = value; }
        }

        /// <summary>
        /// Virtual, as are the other estimate properties, so a derived class can override get and
        /// set. Code that writes the protected field directly, as Refresh does, bypasses any such
        /// override.
        /// </summary>
        public virtual string RegularEstimateOptionID
        {
            get { return _strRegularEstimateOptionID; }
            set { _strRegularEstimateOptionID = value; }
        }

        /// <summary>
        /// Holds a date in text form, and set does no parsing or validation. Refresh writes the
        /// year-1 date in the current culture's short date pattern, for example "1/1/0001" under
        /// en-US.
        /// </summary>
        public virtual string RegularDateFrom
        {
            get { return _strRegularDateFrom; }
            set { _strRegularDateFrom = value; }
        }

        public virtual string RegularDateTo
        {
            get { return _strRegularDateTo; }
            set { _strRegularDateTo = value; }
        }

        public virtual string RegularPriorMonths
        {
            get { return _strRegularPriorMonths; }
            set { _strRegularPriorMonths = value; }
        }

        public virtual string RegularNoEstimateOptionID
        {
            get { return _strRegularNoEstimateOptionID; }
            set { _strRegularNoEstimateOptionID = value; }
        }

        /// <summary>
        /// Fixed usage as text, with "0.0" as the Refresh default. Any string is accepted, so a
        /// non-numeric value only shows up where a caller parses it.
        /// </summary>
        public virtual string RegularNoEstimateFixedUsage
        {
            get { return _strRegularNoEstimateFixedUsage; }
            set { _strRegularNoEstimateFixedUsage = value; }
        }

        public virtual string FinalEstimateOptionID
        {
            get { return _strFinalEstimateOptionID; }
            set { _strFinalEstimateOptionID = value; }
        }

        public virtual string FinalDateFrom
        {
            get { return _strFinalDateFrom; }
            set { _strFinalDateFrom = value; }
        }

        public virtual string FinalDateTo
        {
            get { return _strFinalDateTo; }
            set { _strFinalDateTo = value; }
        }

        public virtual string FinalPriorMonths
        {
            get { return _strFinalPriorMonths; }
            set { _strFinalPriorMonths = value; }
        }

        public virtual string FinalNoEstimateOptionID
        {
            get { return _strFinalNoEstimateOptionID; }
            set { _strFinalNoEstimateOptionID = value; }
        }

        public virtual string FinalNoEstimateFixedUsage
        {
            get { return _strFinalNoEstimateFixedUsage; }
            set { _strFinalNoEstimateFixedUsage = value; }
        }

        /// <summary>
        /// Refresh does not touch this property, so it keeps its last value across resets.
        /// </summary>
        public string Version_No
        {
            get { return strVersion_No; }
            set { strVersion_No = value; }
        }

        public string RateID
        {
            get { return strRateID; }
            set { strRateID = value; }
        }

        public string ServiceID
        {
            get { return strServiceID; }
            set { strServiceID = value; }
        }

        public string BillPeriodID
        {
            get { return strBillPeriodID; }
            set { strBillPeriodID = value; }
        }

        public string RateCode
        {
            get { return strRateCode; }
            set { strRateCode = value; }
        }

        public string RateTypeID
        {
            get { return strRateTypeID; }
            set { strRateTypeID = value; }
        }

        public string MeasureUnitID
        {
            get { return strMeasureUnitID; }
            set { strMeasureUnitID = value; }
        }

        public string SurchargeID
        {
            get { return strSurchargeID; }
            set { strSurchargeID = value; }
        }

        /// <summary>
        /// Stored as given. Refresh sets it to an empty string rather than "0.0", so anything that
        /// parses it must handle empty text.
        /// </summary>
        public string Rate
        {
            get { return strRate; }
            set { strRate = value; }
        }

        /// <summary>
        /// Flag kept as text. The setter turns null, empty or whitespace-only input into "false",
        /// so after any assignment the field is never null or blank. Any other text, such as "True"
        /// or "1", is stored unchanged without checking.
        /// </summary>
        public string IsActive
        {
            get { return strIsActive; }
            set
            {
                // Trim only runs when value is non-null because || short-circuits. For example, "
                // " trims to length 0 and is stored as "false".
                if ((value == null || value.Trim().Length == 0))
                {
                    strIsActive = "false";
                }
                else
                {
                    strIsActive = value;
                }
            }
        }

        public string DiscountID
        {
            get { return strDiscountID; }
            set { strDiscountID = value; }
        }

        /// <summary>
        /// Same normalization as IsActive: blank input becomes "false", and other text is kept as
        /// given.
        /// </summary>
        public string IsAmtOverride
        {
            get { return strIsAmtOverride; }
            set
            {
                if ((value == null || value.Trim().Length == 0))
                {
                    strIsAmtOverride = "false";
                }
                else
                {
                    strIsAmtOverride = value;
                }
            }
        }

        /// <summary>
        /// Same trim-based blank-to-"false" normalization as IsActive.
        /// </summary>
        public string IsUsageOverride
        {
            get { return strIsUsageOverride; }
            set
            {
                if ((value == null || value.Trim().Length == 0))
                {
                    strIsUsageOverride = "false";
                }
                else
                {
                    strIsUsageOverride = value;
                }
            }
        }

        /// <summary>
        /// Refresh defaults this to "0", while BillZeroMaxUsage defaults to "0.0". One is written
        /// as a whole number and the other with a decimal point.
        /// </summary>
        public string BillZeroServiceDays
        {
            get { return strBillZeroServiceDays; }
            set { strBillZeroServiceDays = value; }
        }

        public string BillZeroMaxUsage
        {
            get { return strBillZeroMaxUsage; }
            set { strBillZeroMaxUsage = value; }
        }

        /// <summary>
        /// MaxAmount and MinAmount are independent strings. Nothing here checks that either is
        /// numeric or that MinAmount stays at or below MaxAmount.
        /// </summary>
        public string MaxAmount
        {
            get { return strMaxAmount; }
            set { strMaxAmount = value; }
        }

        public string MinAmount
        {
            get { return strMinAmount; }
            set { strMinAmount = value; }
        }

        public string DateAltered
        {
            get { return strDateAltered; }
            set { strDateAltered = value; }
        }

        public string UserAltered
        {
            get { return strUserAltered; }
            set { strUserAltered = value; }
        }

        /// <summary>
        /// Stored as text without checking; Refresh sets "0".
        /// </summary>
        public string FormMode
        {
            get { return strFormMode; }
            set { strFormMode = value; }
        }

        /// <summary>
        /// Unlike the other flags in this class, this setter does no blank-input normalization, so
        /// null or "" is stored as is. Refresh sets "false".
        /// </summary>
        public string IsOverrideBillPeriod
        {
            get { return strIsOverrideBillPeriod; }
            set { strIsOverrideBillPeriod = value; }
        }

        /// <summary>
        /// RateMaxDays and RateMinDays are independent, with no ordering enforced between them.
        /// Refresh sets both to "0".
        /// </summary>
        public string RateMaxDays
        {
            get { return strRateMaxDays; }
            set { strRateMaxDays = value; }
        }

        public string RateMinDays
        {
            get { return strRateMinDays; }
            set { strRateMinDays = value; }
        }

        public string BillDateID
        {
            get { return strBillDateID; }
            set { strBillDateID = value; }
        }

        public string PrimeServiceID
        {
            get { return strPrimeServiceID; }
            set { strPrimeServiceID = value; }
        }

        public string AllocationTypeID
        {
            get { return strAllocationTypeID; }
            set { strAllocationTypeID = value; }
        }

        /// <summary>
        /// Backed by the field that starts at "1", so a new instance returns "1" here before
        /// Refresh runs.
        /// </summary>
        public string RateChangeMethodID
        {
            get { return strRateChangeMethodID; }
            set { strRateChangeMethodID = value; }
        }
        #endregion

        #region METHODS

        /// <summary>
        /// Writes defaults into every field except strVersion_No. IDs and counts get "0", amounts
        /// and usages "0.0", flags "false", RateCode and Rate an empty string, and dates the year-1
        /// date. It assigns the private and protected fields directly, so the normalizing setters
        /// and any overridden estimate properties are not invoked.
        /// </summary>
        public void Refresh()
        {
            strRateID = "0";
            strServiceID = "0";
            strBillPeriodID = "0";
            strRateCode = string.Empty;
            strRateTypeID = "0";
            strMeasureUnitID = "0";
            strSurchargeID = "0";
            strRate = string.Empty;
            strIsActive = "false";
            strDiscountID = "0";
            strIsAmtOverride = "false";
            strIsUsageOverride = "false";
            strBillZeroServiceDays = "0";
            strBillZeroMaxUsage = "0.0";
            strMaxAmount = "0.0";
            strMinAmount = "0.0";
            // DateTime(1, 1, 1) equals DateTime.MinValue, and ToShortDateString uses the current
            // thread culture. The stored text therefore depends on locale, for example "1/1/0001"
            // under en-US and "01.01.0001" under de-DE.
            strDateAltered = new System.DateTime(1, 1, 1).ToShortDateString();
            strUserAltered = "0";
            strFormMode = "0";
            strBillDateID = "0";
            strRateMinDays = "0";
            strRateMaxDays = "0";
            strPrimeServiceID = "0";
            strAllocationTypeID = "0";
            strRateChangeMethodID = "1";
            strIsOverrideBillPeriod = "false";
            strProrateFirstID = "0";
            strProrateRegularID = "0";
            // strVersion_No is not reset here. It keeps whatever was last
            // assigned, or null on a new instance.
            strProrateFinalID = "0";

            // The Regular and Final estimate groups get the same defaults through their protected
            // fields, and both date ranges collapse to the year-1 date.
            _strRegularEstimateOptionID = "0";
            _strRegularDateFrom = new System.DateTime(1, 1, 1).ToShortDateString();
            _strRegularDateTo = new System.DateTime(1, 1, 1).ToShortDateString();
            _strRegularPriorMonths = "0";
            _strRegularNoEstimateOptionID = "0";
            _strRegularNoEstimateFixedUsage = "0.0";
            _strFinalEstimateOptionID = "0";
            _strFinalDateFrom = new System.DateTime(1, 1, 1).ToShortDateString();
            _strFinalDateTo = new System.DateTime(1, 1, 1).ToShortDateString();
            _strFinalPriorMonths = "0";
            _strFinalNoEstimateOptionID = "0";
            _strFinalNoEstimateFixedUsage = "0.0";
        }

        #endregion

    }
    #endregion
    #region RATEBASE
    //  *********Description of Program***********
    //   Program Name : FormNordabexRateBase
    //   Purpose : Form class for creating a rate base for Water and Sewer.
    //   ***********************************
    public class FormNordabexRateBase
    {
        #region Initialise

        /// <summary>
        /// Backing fields for the base record, all strings. Each is null on a new instance until
        /// Refresh or a setter assigns it.
        /// </summary>
        private string strRateID;
        private string strBaseGLCodeID;
        private string strInAdvance;
        private string strBaseUsageCCMID;
        private string strIsProrateAllowance;
        private string strDateAltered;
        private string strUserAltered;
        private string strFormMode;
        private string strVersion_No;
        private string strIsCreditedOnFinalBill;
        private string strResetQuantityToZeroOnFinalBill;
        private string strResetQuantityToZeroOnEveryBill;

        #endregion

        #region Initialise public properties

        public string Version_No
        {
            get { return strVersion_No; }
            set { strVersion_No = value; }
        }

        public string RateID
        {
            get { return strRateID; }
            set { strRateID = value; }
        }

        public string BaseGLCodeID
        {
            get { return strBaseGLCodeID; }
            set { strBaseGLCodeID = value; }
        }

        /// <summary>
        /// Null, empty or whitespace-only input becomes "false", and other text is kept unchanged.
        /// </summary>
        public string InAdvance
        {
            get { return strInAdvance; }
            set
            {
                if ((value == null || value.Trim().Length == 0))
                {
                    strInAdvance = "false";
                }
                else
                {
                    strInAdvance = value;
                }
            }
        }

        public string BaseUsageCCMID
        {
            get { return strBaseUsageCCMID; }
            set { strBaseUsageCCMID = value; }
        }

        /// <summary>
        /// Same trim-based normalization as InAdvance.
        /// </summary>
        public string IsProrateAllowance
        {
            get { return strIsProrateAllowance; }
            set
            {
                if ((value == null || value.Trim().Length == 0))
                {
                    strIsProrateAllowance = "false";
                }
                else
                {
                    strIsProrateAllowance = value;
                }
            }
        }

        public string DateAltered
        {
            get { return strDateAltered; }
            set { strDateAltered = value; }
        }

        public string UserAltered
        {
            get { return strUserAltered; }
            set { strUserAltered = value; }
        }

        public string FormMode
        {
            get { return strFormMode; }
            set { strFormMode = value; }
        }

        /// <summary>
        /// Defaults to "true", unlike every other flag in this file. The check is
        /// string.IsNullOrEmpty with no Trim, so " " is stored as a single space instead of
        /// becoming "true". InAdvance and IsProrateAllowance would turn that same input into
        /// "false".
        /// </summary>
        public string IsCreditedOnFinalBill
        {
            get { return strIsCreditedOnFinalBill; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    strIsCreditedOnFinalBill = "true";
                }
                else
                {
                    strIsCreditedOnFinalBill = value;
                }
            }
        }

        /// <summary>
        /// Uses the same blank-only check without Trim as IsCreditedOnFinalBill, but null or ""
        /// becomes "false".
        /// </summary>
        public string ResetQuantityToZeroOnFinalBill
        {
            get { return strResetQuantityToZeroOnFinalBill; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    strResetQuantityToZeroOnFinalBill = "false";
                }
                else
                {
                    strResetQuantityToZeroOnFinalBill = value;
                }
            }
        }

        public string ResetQuantityToZeroOnEveryBill
        {
            get { return strResetQuantityToZeroOnEveryBill; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    strResetQuantityToZeroOnEveryBill = "false";
                }
                else
                {
                    strResetQuantityToZeroOnEveryBill = value;
                }
            }
        }
        #endregion

        #region METHODS

        /// <summary>
        /// Resets every field except strVersion_No. IsCreditedOnFinalBill goes back to "true", so a
        /// refreshed record matches what its setter would store for null input.
        /// </summary>
        public void Refresh()
        {
            strRateID = "0";
            strBaseGLCodeID = "0";
            strInAdvance = "false";
            strBaseUsageCCMID = "0";
            strIsProrateAllowance = "false";
            strDateAltered = new System.DateTime(1, 1, 1).ToShortDateString();
            strUserAltered = "0";
            strFormMode = "0";
            strIsCreditedOnFinalBill = "true";
            strResetQuantityToZeroOnFinalBill = "false";
            strResetQuantityToZeroOnEveryBill = "false";
        }

        #endregion
    }
    #endregion
    #region RATEAVG
    //  *********Description of Program***********
    //   Program Name : FormRateAvg
    //   Purpose : Form class for creating a rate average
    //      for Water.
    //   ***********************************
    public class FormRateAvg
    {
        #region Initialise

        /// <summary>
        /// Backing fields for the averaging settings. The ten auto-properties declared further down
        /// have their own implicit storage, and Refresh also resets them.
        /// </summary>
        private string strRateID;
        private string strAvgRangeMethodID;
        private string strRoundDirectionID;
        private string strRoundIncrementID;
        private string strNoUsageOptionID;
        private string strFirstUsageOptionID;
        private string strRegularUsageOptionID;
        private string strFinalUsageOptionID;
        private string strAvgCCMID;
        private string strDateRangeMax;
        private string strDateRangeMin;
        private string strPriorMonths;
        private string strAvgCostNone;
        private string strAvgPercentNone;
        private string strAvgPercentFirst;
        private string strDateAltered;
        private string strUserAltered;
        private string strFormMode;
        private string strVersion_No;
        #endregion
        #region Initialise public properties

        public string Version_No
        {
            get { return strVersion_No; }
            set { strVersion_No = value; }
        }

        public string RateID
        {
            get { return strRateID; }
            set { strRateID = value; }
        }

        public string AvgRangeMethodID
        {
            get { return strAvgRangeMethodID; }
            set { strAvgRangeMethodID = value; }
        }

        public string RoundDirectionID
        {
            get { return strRoundDirectionID; }
            set { strRoundDirectionID = value; }
        }

        public string RoundIncrementID
        {
            get { return strRoundIncrementID; }
            set { strRoundIncrementID = value; }
        }

        public string NoUsageOptionID
        {
            get { return strNoUsageOptionID; }
            set { strNoUsageOptionID = value; }
        }

        public string FirstUsageOptionID
        {
            get { return strFirstUsageOptionID; }
            set { strFirstUsageOptionID = value; }
        }

        public string RegularUsageOptionID
        {
            get { return strRegularUsageOptionID; }
            set { strRegularUsageOptionID = value; }
        }

        public string FinalUsageOptionID
        {
            get { return strFinalUsageOptionID; }
            set { strFinalUsageOptionID = value; }
        }

        public string AvgCCMID
        {
            get { return strAvgCCMID; }
            set { strAvgCCMID = value; }
        }

        /// <summary>
        /// DateRangeMax and DateRangeMin hold date text, and nothing checks their order. Refresh
        /// sets both to the same year-1 date, so a fresh record has a zero-length range.
        /// </summary>
        public string DateRangeMax
        {
            get { return strDateRangeMax; }
            set { strDateRangeMax = value; }
        }

        public string DateRangeMin
        {
            get { return strDateRangeMin; }
            set { strDateRangeMin = value; }
        }

        public string PriorMonths
        {
            get { return strPriorMonths; }
            set { strPriorMonths = value; }
        }

        /// <summary>
        /// AvgCostNone and the two percent values are text with "0.0" as the Refresh default.
        /// Nothing limits the percentages to a range.
        /// </summary>
        public string AvgCostNone
        {
            get { return strAvgCostNone; }
            set { strAvgCostNone = value; }
        }

        public string AvgPercentNone
        {
            get { return strAvgPercentNone; }
            set { strAvgPercentNone = value; }
        }

        public string AvgPercentFirst
        {
            get { return strAvgPercentFirst; }
            set { strAvgPercentFirst = value; }
        }

        public string DateAltered
        {
            get { return strDateAltered; }
            set { strDateAltered = value; }
        }

        public string UserAltered
        {
            get { return strUserAltered; }
            set { strUserAltered = value; }
        }

        public string FormMode
        {
            get { return strFormMode; }
            set { strFormMode = value; }
        }

        /// <summary>
        /// Auto-property with no initializer, so it is null on a new instance. Refresh writes
        /// bool.FalseString, which is "False" with a capital F, while flags in the other classes
        /// default to lowercase "false". Code that compares these strings must ignore case or use
        /// bool.Parse, which accepts both.
        /// </summary>
        public string IsDailyAverage { get; set; }

        public string IncludeCurrentUsage { get; set; }

        public string AverageAggregationOptionID { get; set; }

        /// <summary>
        /// TopN is text. Refresh sets "0", and nothing here checks that it is a non-negative
        /// number.
        /// </summary>
        public string TopN { get; set; }

        /// <summary>
        /// This is the only value Refresh leaves null, so readers must handle null here even after
        /// a reset.
        /// </summary>
        public string CustomAveragingRoutine { get; set; }

        public string IgnoreZeroUsage { get; set; }

        /// <summary>
        /// MinUsage and MaxUsage are unrelated strings with "0.0" defaults, and no min-below-max
        /// check exists.
        /// </summary>
        public string MinUsage { get; set; }

        public string MaxUsage { get; set; }

        public string MinBills { get; set; }

        public string UsePrimaryServiceUsage { get; set; }

        #endregion
        #region METHODS

        /// <summary>
        /// Resets the private fields and the ten auto-properties. As in most Refresh methods in
        /// this file, strVersion_No keeps its last value.
        /// </summary>
        public void Refresh()
        {
            strRateID = "0";
            strAvgRangeMethodID = "0";
            // RoundDirectionID and RoundIncrementID default to "4" and "1" rather than "0". A
            // fresh record therefore does not carry the zero used by the other ID fields here.
            strRoundDirectionID = "4";
            strRoundIncrementID = "1";
            strNoUsageOptionID = "0";
            strFirstUsageOptionID = "0";
            strRegularUsageOptionID = "0";
            strFinalUsageOptionID = "0";
            strAvgCCMID = "0";
            strDateRangeMax = new System.DateTime(1, 1, 1).ToShortDateString();
            strDateRangeMin = new System.DateTime(1, 1, 1).ToShortDateString();
            strPriorMonths = "0";
            strAvgCostNone = "0.0";
            strAvgPercentNone = "0.0";
            strAvgPercentFirst = "0.0";
            strDateAltered = new System.DateTime(1, 1, 1).ToShortDateString();
            strUserAltered = "0";
            strFormMode = "0";

            IsDailyAverage = bool.FalseString;
            IncludeCurrentUsage = bool.FalseString;
            // AverageAggregationOptionID defaults to "1", not "0" like the option IDs above.
            AverageAggregationOptionID = "1";
            TopN = "0";
            CustomAveragingRoutine = null;
            IgnoreZeroUsage = bool.FalseString;
            MinUsage = "0.0";
            MaxUsage = "0.0";
            MinBills = "0";
            UsePrimaryServiceUsage = bool.FalseString;
        }

        #endregion
    }
    #endregion
    #region RATEFACTOR
    /// <summary>
    /// Internal, so only code in the same assembly can use it, unlike the public classes around it.
    /// </summary>
    internal class FormRateFactor
    {
        #region DECLARATION
        private string strRateUsageFactorID;
        private string strUsageFactorID;
        private string strUsageFactorTypeID;
        private string strUsageFactorType;
        private string strUsageFactor;
        private string strIsDelete;
        private string strFactorOrder;
        private string strUserAltered;
        private string strFormMode;
        private string strVersion_No;
        private string strRateID;
        #endregion

        #region PUBLIC PROPERTIES

        public string RateID
        {
            get { return strRateID; }
            set { strRateID = value; }
        }
        public string RateUsageFactorID
        {
            get { return strRateUsageFactorID; }
            set { strRateUsageFactorID = value; }
        }

        public string UsageFactorID
        {
            get { return strUsageFactorID; }
            set { strUsageFactorID = value; }
        }

        public string UsageFactorTypeID
        {
            get { return strUsageFactorTypeID; }
            set { strUsageFactorTypeID = value; }
        }

        public string UsageFactorType
        {
            get { return strUsageFactorType; }
            set { strUsageFactorType = value; }
        }

        public string UsageFactor
        {
            get { return strUsageFactor; }
            set { strUsageFactor = value; }
        }

        /// <summary>
        /// Blank input becomes "false" through the same trim-based check as IsActive, and other
        /// text is kept.
        /// </summary>
        public string IsDelete
        {
            get { return strIsDelete; }
            set
            {
                if ((value == null || value.Trim().Length == 0))
                {
                    strIsDelete = "false";
                }
                else
                {
                    strIsDelete = value;
                }
            }
        }

        /// <summary>
        /// FactorOrder is text. Comparing it as strings would put "10" before "2", so ordering
        /// needs the parsed number.
        /// </summary>
        public string FactorOrder
        {
            get { return strFactorOrder; }
            set { strFactorOrder = value; }
        }

        public string UserAltered
        {
            get { return strUserAltered; }
            set { strUserAltered = value; }
        }

        public string FormMode
        {
            get { return strFormMode; }
            set { strFormMode = value; }
        }

        public string Version_No
        {
            get { return strVersion_No; }
            set { strVersion_No = value; }
        }


        #endregion

        #region METHODS

        /// <summary>
        /// Unlike the other Refresh methods here, this one resets Version_No, and it sets it to an
        /// empty string rather than "0". RateID is not reset and keeps its last value.
        /// </summary>
        public void Refresh()
        {
            strRateUsageFactorID = "0";
            strUsageFactorID = "0";
            strUsageFactorTypeID = "0";
            strUsageFactorType = string.Empty;
            strUsageFactor = string.Empty;
            strIsDelete = "false";
            strFactorOrder = "0";
            strUserAltered = "0";
            strFormMode = "0";
            strVersion_No = string.Empty;
        }
        #endregion
    }
    #endregion
    #region RATECONTRACT
    /// <summary>
    /// Contract record holding two GL code IDs and a rate percent, all as strings.
    /// </summary>
    public class FormRateContract
    {
        #region Initialise

        private string strRateID;
        private string strBaseGLCodeID;
        private string strInterestGLCodeID;
        private string strRatePercent;
        private string strDateAltered;
        private string strUserAltered;
        private string strFormMode;
        private string strVersion_No;
        #endregion
        #region Initialise public properties

        public string Version_No
        {
            get { return strVersion_No; }
            set { strVersion_No = value; }
        }
        public string RateID
        {
            get { return strRateID; }
            set { strRateID = value; }
        }

        public string BaseGLCodeID
        {
            get { return strBaseGLCodeID; }
            set { strBaseGLCodeID = value; }
        }

        public string InterestGLCodeID
        {
            get { return strInterestGLCodeID; }
            set { strInterestGLCodeID = value; }
        }

        /// <summary>
        /// Percent as text with "0.0" as the Refresh default, and no range is enforced.
        /// </summary>
        public string RatePercent
        {
            get { return strRatePercent; }
            set { strRatePercent = value; }
        }

        public string DateAltered
        {
            get { return strDateAltered; }
            set { strDateAltered = value; }
        }

        public string UserAltered
        {
            get { return strUserAltered; }
            set { strUserAltered = value; }
        }

        public string FormMode
        {
            get { return strFormMode; }
            set { strFormMode = value; }
        }

        /// <summary>
        /// Writes "0" to the IDs and user field, "0.0" to RatePercent and the year-1 date to
        /// DateAltered, leaving strVersion_No as it was.
        /// </summary>
        public void Refresh()
        {
            strRateID = "0";
            strBaseGLCodeID = "0";
            strInterestGLCodeID = "0";
            strRatePercent = "0.0";
            strDateAltered = new System.DateTime(1, 1, 1).ToShortDateString();
            strUserAltered = "0";
            strFormMode = "0";
        }

        #endregion
    }
    #endregion
    #region RATEDETAIL
    //  *********Description of Program***********
    //   Program Name : FormRateDetail
    //   Purpose : Form class to build the tiers for the Rate.
    //      Rates can have multiple tiers based on the
    //      value of the rate
    //   ***********************************
    public class FormRateDetail
    {
        #region DECLARATIONS

        /// <summary>
        /// Backing fields for one tier row: tier values, an allocation percentage and twelve
        /// monthly values. All are strings, and all are null until Refresh or a setter assigns
        /// them.
        /// </summary>
        private string strRateDetailID;
        private string strRateID;
        private string strRDTypeID;
        private string strMFItemID;
        private string strMeterSizeID;
        private string strMeterSize;
        private string strUnitVolume;
        private string strCostPerUnit;
        private string strVolumeAllocation;
        private string strTierNo;
        private string strEffectiveDate;
        private string strDateAltered;
        private string strUserAltered;
        private string strFormMode;
        private string strMFItemCode;
        private string strVersion_No;
        private string strAllocationDetailID;
        private string strPercentage;
        private string strJanuary;
        private string strFebruary;
        private string strMarch;
        private string strApril;
        private string strMay;
        private string strJune;
        private string strJuly;
        private string strAugust;
        private string strSeptember;
        private string strOctober;
        private string strNovember;
        private string strDecember;
        private string strTierMultiplierExcluded;

        #endregion

        #region PUBLIC PROPERTIES

        public string Version_No
        {
            get { return strVersion_No; }
            set { strVersion_No = value; }
        }

        public string RateDetailID
        {
            get { return strRateDetailID; }
            set { strRateDetailID = value; }
        }

        public string RateID
        {
            get { return strRateID; }
            set { strRateID = value; }
        }

        public string RDTypeID
        {
            get { return strRDTypeID; }
            set { strRDTypeID = value; }
        }

        public string MFItemID
        {
            get { return strMFItemID; }
            set { strMFItemID = value; }
        }

        public string MeterSizeID
        {
            get { return strMeterSizeID; }
            set { strMeterSizeID = value; }
        }

        public string MeterSize
        {
            get { return strMeterSize; }
            set { strMeterSize = value; }
        }

        public string UnitVolume
        {
            get { return strUnitVolume; }
            set { strUnitVolume = value; }
        }

        public string CostPerUnit
        {
            get { return strCostPerUnit; }
            set { strCostPerUnit = value; }
        }

        public string VolumeAllocation
        {
            get { return strVolumeAllocation; }
            set { strVolumeAllocation = value; }
        }

        /// <summary>
        /// TierNo is text, and Refresh sets "0". Nothing here checks that tier numbers are unique
        /// or ordered across rows.
        /// </summary>
        public string TierNo
        {
            get { return strTierNo; }
            set { strTierNo = value; }
        }

        public string AllocationDetailID
        {
            get { return strAllocationDetailID; }
            set { strAllocationDetailID = value; }
        }

        /// <summary>
        /// Percentage and the twelve month properties are independent strings. Nothing requires the
        /// months to add up to a total or to stay within a range.
        /// </summary>
        public string Percentage
        {
            get { return strPercentage; }
            set { strPercentage = value; }
        }

        public string January
        {
            get { return strJanuary; }
            set { strJanuary = value; }
        }

        public string February
        {
            get { return strFebruary; }
            set { strFebruary = value; }
        }

        public string March
        {
            get { return strMarch; }
            set { strMarch = value; }
        }

        public string April
        {
            get { return strApril; }
            set { strApril = value; }
        }

        public string May
        {
            get { return strMay; }
            set { strMay = value; }
        }

        public string June
        {
            get { return strJune; }
            set { strJune = value; }
        }

        public string July
        {
            get { return strJuly; }
            set { strJuly = value; }
        }

        public string August
        {
            get { return strAugust; }
            set { strAugust = value; }
        }

        public string September
        {
            get { return strSeptember; }
            set { strSeptember = value; }
        }

        public string October
        {
            get { return strOctober; }
            set { strOctober = value; }
        }

        public string November
        {
            get { return strNovember; }
            set { strNovember = value; }
        }

        public string December
        {
            get { return strDecember; }
            set { strDecember = value; }
        }
        /// <summary>
        /// EffectiveDate is date text. Refresh uses 1 January 1900 here, unlike the year-1 date the
        /// other classes in this file use.
        /// </summary>
        public string EffectiveDate
        {
            get { return strEffectiveDate; }
            set { strEffectiveDate = value; }
        }
        /// <summary>
        /// Stored exactly as given, without the blank-to-"false" normalization other flags use.
        /// Only Refresh writes "false".
        /// </summary>
        public string TierMultiplierExcluded
        {
            get { return strTierMultiplierExcluded; }
            set { strTierMultiplierExcluded = value; }
        }
        public string DateAltered
        {
            get { return strDateAltered; }
            set { strDateAltered = value; }
        }

        public string UserAltered
        {
            get { return strUserAltered; }
            set { strUserAltered = value; }
        }

        public string FormMode
        {
            get { return strFormMode; }
            set { strFormMode = value; }
        }

        public string MFItemCode
        {
            get { return strMFItemCode; }
            set { strMFItemCode = value; }
        }

        #endregion

        #region METHODS

        /// <summary>
        /// Resets every field except strVersion_No. EffectiveDate and DateAltered both get the 1900
        /// date, MeterSize and MFItemCode become empty strings, and numeric fields become "0" or
        /// "0.0".
        /// </summary>
        public void Refresh()
        {
            strRateDetailID = "0";
            strRateID = "0";
            strRDTypeID = "0";
            strMFItemID = "0";
            strMeterSizeID = "0";
            strAllocationDetailID = "0";
            strPercentage = "0.0";
            strJanuary = "0.0";
            strFebruary = "0.0";
            strMarch = "0.0";
            strApril = "0.0";
            strMay = "0.0";
            strJune = "0.0";
            strJuly = "0.0";
            strAugust = "0.0";
            strSeptember = "0.0";
            strOctober = "0.0";
            strNovember = "0.0";
            strDecember = "0.0";
            strMeterSize = string.Empty;
            strUnitVolume = "0.0";
            strCostPerUnit = "0.0";
            strVolumeAllocation = "0.0";
            strTierNo = "0";
            // Formatted with the current culture, for example "1/1/1900" under en-US. If the text
            // is parsed under a different culture, day and month can swap. For 1 January both are
            // 1, so this default reads the same either way.
            strEffectiveDate = new System.DateTime(1900, 1, 1).ToShortDateString();
            strDateAltered = new System.DateTime(1900, 1, 1).ToShortDateString();
            strUserAltered = "0";
            strFormMode = "0";
            strMFItemCode = string.Empty;
            strTierMultiplierExcluded = "false";
        }

        #endregion
    }
    #endregion

    #region RATEFLAT
    /// <summary>
    /// Flat charge record with a cost, a GL code, a phase and a prorate ID, all strings.
    /// </summary>
    public class FormRateFlat
    {

        #region Initialise

        private string strRateFlatID;
        private string strRateID;
        private string strRateCost;
        private string strBaseGLCodeID;
        private string strPhaseID;
        private string strDateAltered;
        private string strUserAltered;
        private string strFormMode;
        private string strVersion_No;
        private string strProrateID;
        #endregion
        #region Initialise public properties

        public string Version_No
        {
            get { return strVersion_No; }
            set { strVersion_No = value; }
        }
        public string RateFlatID
        {
            get { return strRateFlatID; }
            set { strRateFlatID = value; }
        }

        public string RateID
        {
            get { return strRateID; }
            set { strRateID = value; }
        }

        /// <summary>
        /// Cost as text with "0.0" as the Refresh default, and no numeric check on set.
        /// </summary>
        public string RateCost
        {
            get { return strRateCost; }
            set { strRateCost = value; }
        }

        public string BaseGLCodeID
        {
            get { return strBaseGLCodeID; }
            set { strBaseGLCodeID = value; }
        }

        public string PhaseID
        {
            get { return strPhaseID; }
            set { strPhaseID = value; }
        }

        public string DateAltered
        {
            get { return strDateAltered; }
            set { strDateAltered = value; }
        }

        public string UserAltered
        {
            get { return strUserAltered; }
            set { strUserAltered = value; }
        }
        public string FormMode
        {
            get { return strFormMode; }
            set { strFormMode = value; }
        }

        public string ProrateID
        {
            get { return strProrateID; }
            set { strProrateID = value; }
        }

        /// <summary>
        /// Resets every field except strVersion_No. IDs get "0", RateCost gets "0.0" and
        /// DateAltered gets the year-1 date.
        /// </summary>
        public void Refresh()
        {
            strRateFlatID = "0";
            strRateID = "0";
            strRateCost = "0.0";
            strBaseGLCodeID = "0";
            strPhaseID = "0";
            strDateAltered = new System.DateTime(1, 1, 1).ToShortDateString();
            strUserAltered = "0";
            strFormMode = "0";
            strProrateID = "0";
        }

        #endregion
    }
    #endregion
    #endregion

}
