/*
 * Payment import errors stored as bit flags in a long, so one value can carry many errors at once:
 * set them with | and test them with & or HasFlag. None is 0 and means no error, and HasFlag(None)
 * is true for any value. Each other member owns a single bit, from 1 up to 1L << 56. Because the
 * type has the Flags attribute, data contract serialization writes a combined value as its member
 * names separated by spaces.
 */
using System.Runtime.Serialization;
using System;

namespace NORDABEX.UMS.Shared.Models.PaymentImport
{
    [Serializable]
    [DataContract]
    [Flags]
    public enum ImportErrorType : long
    {
        [EnumMember]
        None = 0,

        /// <summary>
        /// FieldsMismatch (1) and InvalidFormat (2) are bits 0 and 1, written as plain numbers;
        /// they fit the shift sequence that follows.
        /// </summary>
        [EnumMember]
        FieldsMismatch = 1,
        [EnumMember]
        InvalidFormat = 2,
        /// <summary>
        /// Example: TrailerMissing | InvalidTrailerData is 4 + 8 = 12, and 12 &amp; TrailerMissing
        /// is 4, which is nonzero, so that error is present.
        /// </summary>
        [EnumMember]
        TrailerMissing = 1 << 2,
        [EnumMember]
        InvalidTrailerData = 1 << 3,
        [EnumMember]
        NotLoginCompany = 1 << 4,
        [EnumMember]
        InvalidPaymentAccount = 1 << 5,
        [EnumMember]
        DuplicateRecord = 1 << 6,
        [EnumMember]
        DuplicatePayment = 1 << 7,
        [EnumMember]
        OutOfBalance = 1 << 8,
        [EnumMember]
        MissingCompanyID = 1 << 9,
        [EnumMember]
        DataIndexMismatch = 1 << 10,
        [EnumMember]
        InvalidPaymentLocation = 1 << 11,
        [EnumMember]
        BadDebtCustomer = 1 << 12,
        [EnumMember]
        CustomerLocationNotExists = 1 << 13,
        [EnumMember]
        Exception = 1 << 14,
        [EnumMember]
        OverpayOnFinalAcct = 1 << 15,
         [EnumMember]
        IsOnShutOff = 1 << 16,
         [EnumMember]
        IsDisallowedPayMethod = 1 << 17,
         [EnumMember]
        IsNoPayments = 1 << 18,
        [EnumMember]
        PaymentMethodMissing = 1 << 19,
        /// <summary>
        /// The highest bit written as an int shift; constants up to 1 &lt;&lt; 20 stay positive as
        /// int and widen to long unchanged.
        /// </summary>
        [EnumMember]
        IsSQLException = 1 << 20,
        /// <summary>
        /// The import screens name more errors than an int has bits, so the type is a long and
        /// these take the next shifts, 1L &lt;&lt; 21 and up; a new error takes the next free one.
        /// </summary>
        [EnumMember]
        AccountNumberTooLong = 1L << 21,
        [EnumMember]
        BadAccountNumber = 1L << 22,
        [EnumMember]
        BadDebtRecovery = 1L << 23,
        [EnumMember]
        BadLocationNumber = 1L << 24,
        [EnumMember]
        BatchHaveBeenQueued = 1L << 25,
        [EnumMember]
        CreditCardPaymentNotAllowed = 1L << 26,
        [EnumMember]
        DataServiceFailedWarning = 1L << 27,
        [EnumMember]
        DuplicateInFile = 1L << 28,
        [EnumMember]
        EndDateExceedBatchDate = 1L << 29,
        [EnumMember]
        EndDateExceedCurrentDate = 1L << 30,
        [EnumMember]
        InvalidAccountOwner = 1L << 31,
        [EnumMember]
        InvalidAmount = 1L << 32,
        [EnumMember]
        InvalidAutoPayAccount = 1L << 33,
        [EnumMember]
        InvalidBankLockbox = 1L << 34,
        [EnumMember]
        InvalidBankPayment = 1L << 35,
        [EnumMember]
        InvalidCheckPayment = 1L << 36,
        [EnumMember]
        InvalidDirectPayment = 1L << 37,
        [EnumMember]
        InvalidOnlinePayment = 1L << 38,
        [EnumMember]
        IsPossibleDuplicatePayment = 1L << 39,
        [EnumMember]
        LocationNumberTooLong = 1L << 40,
        [EnumMember]
        MissingAccountAccessRight = 1L << 41,
        [EnumMember]
        MissingLocationAccessRight = 1L << 42,
        [EnumMember]
        MissingPaymentCategoryAccessRight = 1L << 43,
        [EnumMember]
        MissingWorkflowRight = 1L << 44,
        [EnumMember]
        PayMethodIsProhibited = 1L << 45,
        [EnumMember]
        PaymentAccountCannotBeFound = 1L << 46,
        [EnumMember]
        PaymentAmountNegativeRequired = 1L << 47,
        [EnumMember]
        PaymentAmountPositiveRequired = 1L << 48,
        [EnumMember]
        PaymentAmountRequired = 1L << 49,
        [EnumMember]
        PossibleDuplicateFullPayment = 1L << 50,
        [EnumMember]
        ReferenceRequiredForUnionCheck = 1L << 51,
        [EnumMember]
        RefundRequiresReference = 1L << 52,
        [EnumMember]
        ShutoffPossible = 1L << 53,
        [EnumMember]
        VerificationProcessFailed = 1L << 54,
        [EnumMember]
        WillCauseOverpayOnFinal = 1L << 55,
        /// <summary>
        /// Bit 56 is the highest bit used; a long keeps values positive up to bit 62, and 1L
        /// &lt;&lt; 63 would be negative.
        /// </summary>
        [EnumMember]
        WillCauseShutoff = 1L << 56

    }
}
