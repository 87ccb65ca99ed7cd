/*
 * Destinations for deposit interest, numbered 1 to 4. Refund is the only member without a
 * Description. The alias at the end equals Service (4), so a switch can have a case for only one
 * of the two.
 */
using System.ComponentModel;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Deposits
{
    [DataContract]
    public enum InterestApplication
    {
        [EnumMember]
        [Description("To Account")]
        Account = 1,

        [EnumMember]
        [Description("To Deposit")]
        Deposit = 2,

        [EnumMember]
        Refund = 3,

        [EnumMember]
        [Description("Apply to service")]
        Service = 4,

        // Service under the name the deposit code view model uses.
        PerTransactionOrSpecificServicesInCycle = Service
    }
}
