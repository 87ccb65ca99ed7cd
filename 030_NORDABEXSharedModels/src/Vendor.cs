using System;
using System.Runtime.Serialization;

namespace NORDABEX.Shared.Models
{
    /// <summary>
    /// Serialized by member name; None is the default value 0, so an unset vendor reads as None.
    /// </summary>
    [DataContract, Serializable]
    public enum Vendor
    {
        [EnumMember]
        None,
        [EnumMember]
        AuthorizeNet,
        [EnumMember]
        USAePay,
        [EnumMember]
        NPS,
        [EnumMember]
        AllianceAch,
        [EnumMember]
        Giact,
        [EnumMember]
        Soltera,
        [EnumMember]
        NORDABEX,
        [EnumMember]
        PlugNPay,
        [EnumMember]
        SelectPayment,
        [EnumMember]
        USAePayHPF,
        [EnumMember]
        TyleriPayments,
        [EnumMember]
        ElementPayments,
        [EnumMember]
        FreedomPayments,
        // The same gateways under the names their display texts and the card payment code use;
        // serialized as the names above.
        SelectRealTime = SelectPayment,
        AuthorizeNetAIM = AuthorizeNet,
        PaymentServices = NORDABEX,
        SolteraPayments = Soltera
    }
}
