/*
 * Holds one phone number and its country code for a Twilio lookup.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.AMS
{
    [Serializable]
    [DataContract]
    public class TwilioLookupPhone
    {
        [DataMember]
        public string Phone { get; set; }
        [DataMember]
        public string CountryCode { get; set; }
    }
}
