using System.Runtime.Serialization;
using System;
namespace NORDABEX.UMS.Shared.Models.Payments.RecurringPayments
{
    /// <summary>
    /// Unset, at zero, is kept apart from None, at one, so a record that was never configured can
    /// be told from one that chose no option.
    /// </summary>
    [Serializable]
    [DataContract]
    public enum RecurringPayOptionType
    {
        [EnumMember]
        Unset = 0,
        [EnumMember]
        None = 1,
        [EnumMember]
        MaximumAmount = 2,
        [EnumMember]
        FixedAmount = 3,
        [EnumMember]
        RequiredAmount = 4,
        [EnumMember]
        EntirePaymentAmount = 5,
        [EnumMember]
        BalanceDue = 6,
        // The control panel's fallback when the customer or owner picks no option (umsclient):
        // the bill paid in full, the entire payment amount.
        BillAmount = EntirePaymentAmount,
        PayInFullMinAmt = EntirePaymentAmount
    }
}
