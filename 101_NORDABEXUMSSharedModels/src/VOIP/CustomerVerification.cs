/*
 * Serializable pair of a customer verification type and the value given for it; it maps no ID onto
 * ModelID.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.VOIP
{
    [Serializable]
    [DataContract]
    public class CustomerVerification : ModelBase
    {
        [DataMember] public CustomerVerificationType CustomerVerificationType { get; set; }
        [DataMember] public String Value { get; set; }
    }
}
