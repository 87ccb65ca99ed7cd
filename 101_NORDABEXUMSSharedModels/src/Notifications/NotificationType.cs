/*
 * Shutoff-payment notification kinds at 1 and 5; no other number has a name.
 */
using System.Runtime.Serialization;
using System;

namespace NORDABEX.UMS.Shared.Models.Notifications
{
    [Serializable]
    [DataContract]
    public enum NotificationType
    {
        [EnumMember]
        CompanyOnShutoffPayment = 1,

        [EnumMember]
        CommunityOnShutOffPayment = 5
    }
}
