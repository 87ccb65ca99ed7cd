/*
 * Limit options for address correction: the limits as an XML string, plus which addresses to
 * include.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Common.Limits
{
    [Serializable]
    [DataContract]
    public class AddressCorrectionLimitOption : LimitOption
    {
        [DataMember]
        public string LimitsXml { get; set; }

        [DataMember]
        public AddressesToInclude AddressesToInclude { get; set; }
    }
}
