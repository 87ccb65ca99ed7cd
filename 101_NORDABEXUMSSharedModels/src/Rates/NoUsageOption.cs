/*
 * A described option for the no-usage case, referenced by RateAvg; NoUsageOptionID reads and
 * writes the inherited ModelID.
 */
using NORDABEX.UMS.Shared.Models.Common;
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Rates
{
    [Serializable]
    [DataContract]
    public class NoUsageOption : DescriptionBase
    {
        [DataMember]
        public int NoUsageOptionID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }
    }
}
