/*
 * A described option whose ID is the inherited ModelID; OptionFor is a separate int, and RateAvg
 * holds three of these for first, regular and final usage.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Shared.Models.Rates
{
    [Serializable]
    [DataContract]
    public class AverageUsageOption : DescriptionBase
    {
        [DataMember]
        public int AverageUsageOptionID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        [DataMember]
        public int OptionFor { get; set; }
    }

}
