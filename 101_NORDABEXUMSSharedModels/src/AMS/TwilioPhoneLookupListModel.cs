/*
 * Pairs a company ID with the list of phone numbers to look up for that company.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.AMS
{
    [Serializable]
    [DataContract]
    public class TwilioPhoneLookupListModel
    {
        [DataMember]
        public int CompanyID { get; set; }
        [DataMember]
        public TwilioPhoneLookupList List { get; set; }
    }
}
