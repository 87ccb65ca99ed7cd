/*
 * A described averaging range method, referenced by RateAvg, whose AvgRangeMethodID is the
 * inherited ModelID.
 */
using NORDABEX.UMS.Shared.Models.Common;
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Rates
{
    [Serializable]
    [DataContract]
    public class AvgRangeMethod : DescriptionBase
    {
        [DataMember]
        public int AvgRangeMethodID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }
    }
}
