/*
 * Names one no-estimate option, exposing the inherited ModelID as NoEstimateOptionID alongside the
 * inherited description.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    using Common;
    
    [Serializable]
    [DataContract]
    public class NoEstimateOption : DescriptionBase
    {
        [DataMember]
        public int NoEstimateOptionID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }
    }
}
