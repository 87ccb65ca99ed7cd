/*
 * The same vendor can carry a different number in other enums. GIACT is 5 here but 4 in
 * GatewayVendor, so convert by name.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway
{
    [Serializable, DataContract]
    public enum ProviderVendor
    {
        [EnumMember] None = 0,
        [EnumMember] AuthNet = 1,
        [EnumMember] USAePay = 2,
        [EnumMember] NPS = 3,
        [EnumMember] AllianceACH = 4,
        [EnumMember] GIACT = 5,
        [EnumMember] Soltera = 6,
        [EnumMember] LormeRex = 7
    }
}
