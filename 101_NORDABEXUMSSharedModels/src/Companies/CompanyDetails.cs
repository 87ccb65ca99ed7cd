/*
 * Carries one company's settings as a flat serializable set of values: mostly on/off flags, a few
 * length and day counts, a date pair, and references to status, payment method and gateway
 * objects. The class has no logic of its own, since other code sets and reads each value, and it
 * declares no property over the inherited ModelID. Value-type members cannot be null, so an unset
 * flag reads false, an unset count reads 0 and an unset date reads DateTime.MinValue. Readers
 * cannot tell these apart from stored values.
 */
using System;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Shared.Models.Companies
{
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class CompanyDetails : ModelBase
    {
        #region Properties

        /// <summary>
        /// PayOffPriorityID is a plain int key rather than an object reference, so the 0 of an
        /// unset field reads like any other ID.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public int PayOffPriorityID { get; set; }

        /// <summary>
        /// The WillCalc flags are independent booleans, and nothing here checks combinations. For
        /// example, WillCalcInterestDaily may be true while WillCalcInterest is false.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public bool WillCalcCityTax { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool WillCalcCountyTax { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool WillCalcDiscount { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool WillCalcFedTax { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool WillCalcInterest { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool WillCalcInterestDaily { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool WillCalcLien { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool WillCalcOtherTax { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool WillCalcPenalty { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool WillCalcShutOff { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool WillCalcStateTax { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool WillCalcSurcharge { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool WillCalcSupplimental { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool EnableCreditCardProcessing { get; set; }

        /// <summary>
        /// AutoGenerateAccountNo and AutoGenerateLocationNo sit apart from AccountNoLength and
        /// LocationNoLength further down. CompanyLimitDetails carries the same two lengths together
        /// with a CompanyID.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public bool AutoGenerateAccountNo { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool AutoGenerateLocationNo { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool IsTextUpperCase { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool WillCreateExcessAsOpenCredit { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool WillRequireGLToPost { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool IsAssociateCommunityLocation { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool IsLocationDescRequired { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool RequireBatchForPayments { get; set; }

        /// <summary>
        /// AccountNoLength and LocationNoLength are ints with no range check here, so 0 or a
        /// negative value is accepted as set.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public int AccountNoLength { get; set; }

        [System.Runtime.Serialization.DataMember]
        public int LocationNoLength { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool IsPaymentArrangementEnabled { get; set; }

        /// <summary>
        /// DateRangeInitial and DateRangeFinal are two separate values, with no check that the
        /// initial one comes first. PostDateRange holds the same kind of pair as Initial and Final.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public DateTime DateRangeInitial { get; set; }

        [System.Runtime.Serialization.DataMember]
        public DateTime DateRangeFinal { get; set; }

        /// <summary>
        /// WindowDays, CashOnlyAfter and CashOnlyAfterDisconnects are plain int counts, with no
        /// bounds enforced here.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public int WindowDays { get; set; }

        [System.Runtime.Serialization.DataMember]
        public int CashOnlyAfter { get; set; }

        [System.Runtime.Serialization.DataMember]
        public int CashOnlyAfterDisconnects { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool MakeFinalBillInactive { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool WillAutomateReading { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool ExemptInterestAndPenalty { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool WillApplyCredit { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool WillApplyOverPaymentToUnbilledContract { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool ShowCustBalance { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool ShowLocBalance { get; set; }

        /// <summary>
        /// CreditReviewProviderID is a plain int, so an unset value reads as 0.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public int CreditReviewProviderID { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool AutoPostExternalPayments { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool AutoPostCreditCards { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool WillPopulateHPF { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool WillPopulateAddr { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool WillAllowServFeeOnAutopay { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool UseChallengeQuestions { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool AlwaysShowChallengeAnswers { get; set; }

        /// <summary>
        /// Held as a decimal, so fractional values keep exact precision. The class places no limit
        /// on its range.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public decimal MinimumChallengePercentage { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool WillSuspendCCProcess { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool WillCreateBillingCreditAsOC { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool UseAdvancedAccounting { get; set; }

        /// <summary>
        /// DefaultAccountStatus and the PaymentMethod and Gateway references below are objects, so
        /// unlike the flags above they read null until assigned.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public AccountStatus DefaultAccountStatus { get; set; }

        [System.Runtime.Serialization.DataMember]
        public PaymentMethod AMSCreditCardPaymentMethod { get; set; }

        [System.Runtime.Serialization.DataMember]
        public PaymentMethod AMSCheckPaymentMethod { get; set; }

        /// <summary>
        /// Card and e-check processing use two separate Gateway references, so they may point to
        /// different gateways or to the same one.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public Gateway CardGateway { get; set; }

        [System.Runtime.Serialization.DataMember]
        public Gateway ECheckGateway { get; set; }
            
        /// <summary>
        /// EBillTypeID and EBillPasswordTypeID are plain int keys, not objects, so no description
        /// travels with them.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public int EBillTypeID { get; set; }

        [System.Runtime.Serialization.DataMember]
        public int EBillPasswordTypeID { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool WillAllowBillSuppression { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool SendCardDraftNotification { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool SendBankDraftNotification { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool RequireAdjustmentReasonCodes { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string ResetCustomerLoginText { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool IsReferenceFieldMandatory { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool AutoGenerateDepositNo { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool EnableDepositArrangements { get; set; }

        /// <summary>
        /// MaxInstallments is a byte, so it can only hold 0 to 255.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public byte MaxInstallments { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool WillSortByRouteReadSequence { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool UseAccountBudgets { get; set; }

        /// <summary>
        /// Nullable, unlike the other IDs here, so null can stand for no item while 0 stays a
        /// distinct value. UseAccountBudgets sits beside it, but no check ties the two together.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public int? AccountBudgetsDemographicItemID { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool WillEmailOnShutOffPayment { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool WillEmailOnAutoPaySignUp { get; set; }

        /// <summary>
        /// Allow to create/view miscellaneous statements
        ///		individually, without any post processes.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public bool AllowMiscStmtPostCreate { get; set; }

        /// <summary>
        /// The time zone of this company.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string TimeZone { get; set; }

        /// <summary>
        /// Prevents payment on locations with invalid payment status - Added for AD-12162
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public bool RestrictPaymentsOnShutoffAcc { get; set; }

        /// <summary>
        /// Removes recurring payment details if one is set up in a location being finalled
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public bool RemoveRecurringPaymentDetailsOnFinalBill { get; set; }

        /// <summary>
        /// Hide Expiration cycle's old revision rates
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public bool HideOldRateTiers { get; set; }
        #endregion
    }
}
