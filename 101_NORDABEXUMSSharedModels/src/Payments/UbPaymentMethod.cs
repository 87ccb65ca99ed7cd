/*
 * Payment methods numbered 0 to 16, with None at 0. Online credit card, online check and online
 * cash are separate values from CreditCard, Check and Cash, so a test for card payments must list
 * both CreditCard and OnlineCreditCard. Multiple and ScheduledACH are values of their own.
 */
using System;
using System.Runtime.Serialization;
namespace NORDABEX.UMS.Shared.Models.Payments
{
    [Serializable]
    public enum UbPaymentMethod
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        CertifiedCheck = 1,
        [EnumMember]
        CreditCard = 2,
        [EnumMember]
        Cash = 3,
        [EnumMember]
        MoneyOrder = 4,
        [EnumMember]
        WireTransfer = 5,
        [EnumMember]
        TravelersCheck = 6,
        [EnumMember]
        Other = 7,
        [EnumMember]
        Check = 8,
        [EnumMember]
        Draft = 9,
        [EnumMember]
        OnlineCreditCard = 10,
        [EnumMember]
        OnlineCheck = 11,
        [EnumMember]
        OnlineCommunityManager = 12,
        [EnumMember]
        OnlineCash = 13,
        [EnumMember]
        ECheck = 14,
        [EnumMember]
        Multiple = 15,
        [EnumMember]
        ScheduledACH = 16
    }
}
