using System.Runtime.Serialization;
using System;

namespace NORDABEX.UMS.Shared.Models.PaymentImport
{
    /// <summary>
    /// Each error has its own bit, so one record can carry several errors at once. For example,
    /// DuplicatePayment with OutOfBalance gives 384. Test single errors with HasFlag or a bitwise
    /// and.
    /// </summary>
    [Serializable]
    [DataContract]
    [Flags]
    public enum ImportErrorType
    {
        [EnumMember]
        None = 0,

        /// <summary>
        /// One and two are written as plain numbers but are the same as 1 &lt;&lt; 0 and 1 &lt;&lt;
        /// 1, so they stay separate bits.
        /// </summary>
        [EnumMember]
        FieldsMismatch = 1,
        [EnumMember]
        InvalidFormat = 2,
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
        OverPayFinalAccount = 1 << 15,
         [EnumMember]
        IsOnShutOff = 1 << 16,
         [EnumMember]
        IsDisallowedPayMethod = 1 << 17,
         [EnumMember]
        IsNoPayments = 1 << 18,
        [EnumMember]
        MissingPayMethod = 1 << 19,
        /// <summary>
        /// A new error must take the next free shift, 1 &lt;&lt; 21, and must stay under 1 &lt;&lt;
        /// 31 to fit in an int.
        /// </summary>
        [EnumMember]
        IsSQLException = 1 << 20

    }
}
