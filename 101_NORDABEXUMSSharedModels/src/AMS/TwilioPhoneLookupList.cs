/*
 * Wraps a collection of phone numbers to look up through Twilio.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.AMS
{
    [Serializable]
    [DataContract]
    public class TwilioPhoneLookupList
    {
        [DataMember]
        public ModelCollection<TwilioLookupPhone> PhoneNumbers { get; set; }
    }
}
