/*
 * Model for a frequency whose ID is stored in ModelID, with its own Description.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Common
{
    [Serializable]
    [DataContract]
    public class Frequency : ModelBase
    {
        [DataMember]
        public int FrequencyID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        [DataMember]
        public string Description { get; set; }
    }
}
