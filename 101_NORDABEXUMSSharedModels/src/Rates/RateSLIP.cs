/*
 * Pairs a SLIPCode with a SLIPTypeEnum value; RateSLIPID reads and writes the inherited ModelID,
 * so it is this row's identity.
 */
using NORDABEX.UMS.Shared.Models.ConfigureStatements;
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Rates
{
    [Serializable]
    [DataContract]
    public class RateSLIP : ModelBase
    {
        [DataMember]
        public int RateSLIPID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        [DataMember]
        public SLIPCode SLIPCode { get; set; }

        [DataMember]
        public SLIPTypeEnum SLIPType { get; set; }
    }
}
