/*
 * Names one estimate option by exposing the inherited ModelID as EstimateOptionID beside the
 * inherited description.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    using Common;
    
    [Serializable]
    [DataContract]
    public class EstimateOption : DescriptionBase
    {
        [DataMember]
        public int EstimateOptionID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }
    }
}
