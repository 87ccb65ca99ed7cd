/*
 * Describes an average aggregation option as a serializable description model whose
 * AverageAggregationOptionID reads and writes the inherited ModelID, so both names share one
 * value.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Shared.Models.Rates
{
    [Serializable]
    [DataContract]
    public class AverageAggregationOption : DescriptionBase
    {
        [DataMember]
        public virtual int AverageAggregationOptionID
        {
            get
            {
                return this.ModelID;
            }
            set
            {
                this.ModelID = value;
            }
        }

    }
}
