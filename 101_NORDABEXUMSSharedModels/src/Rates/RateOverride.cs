/*
 * A described rate override option, referenced from RateUsage, whose RateOverrideID is the
 * inherited ModelID.
 */
using NORDABEX.UMS.Shared.Models.Common;
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Rates
{
    [Serializable]
    [DataContract]
    public class RateOverride : DescriptionBase
    {
        [DataMember]
        public int RateOverrideID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }
    }
}
