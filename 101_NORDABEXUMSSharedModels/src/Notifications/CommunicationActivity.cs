/*
 * Communication activities, serialized under the names of the members marked EnumMember. The
 * unmarked aliases at the end reuse the values of Nsf, Statements and Delinquency. Value 3 has no
 * name. Some Description texts differ from the member names, for example STMTinterest is described
 * as Interest Notice.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using System;

namespace NORDABEX.UMS.Shared.Models.Notifications
{
    [Serializable]
    [DataContract]
    public enum CommunicationActivity
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        Statements = 1,
        [EnumMember]
        Delinquency = 2,
        [EnumMember]
        [Description("Payment Received")]
        PaymentReceived = 4,
        [EnumMember]
        [Description("AutoPay Notices")]
        AutoPayNotices = 5,
        [EnumMember]
        [Description("NSF")]
        Nsf = 6,
        [EnumMember]
        [Description("SMS Subscribed")]
        SMSSubscribed = 7,
        [EnumMember]
        [Description("Broken Arrangement")]
        BrokenArrangement = 8,
        [EnumMember]
        [Description("High Usage Notifications")]
        HighUsageNotifications = 9,
        [EnumMember]
        [Description("Interest Notice")]
        STMTinterest = 10,
        [EnumMember]
        [Description("Penalty Notice")]
        PenaltyNotice = 11,
        [EnumMember]
        [Description("Letter")]
        Letter = 12,
        [EnumMember]
        [Description("Certify Address")]
        CertifyAddress = 13,
        [EnumMember]
        [Description("Bill Email")]
        BillEmail = 14,
        // The account wizard's general-information and notification activities.
        [EnumMember]
        Informational = 15,
        [EnumMember]
        Notifications = 16,
        // The entries above under the names their callers use.
        NSF = Nsf,
        /// <summary>
        /// Manual_Statement and Print both equal Statements (1), so code cannot tell these three
        /// names apart, and a switch can have a case for only one of them.
        /// </summary>
        Manual_Statement = Statements,
        /// <summary>
        /// Equals Delinquency (2); on comparison it behaves exactly like Delinquency.
        /// </summary>
        DisconnectionNotice = Delinquency,
        // The statement process's address export (printed statements).
        Print = Statements
    }
}
