/*
 * A named section parsing type, serialized as a data contract. Id is another name for the
 * inherited ModelID.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.FileConfiguration
{
    [Serializable]
    [DataContract]
    public class SectionParsingType : ModelBase
    {
        [DataMember]
        public int Id
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        [DataMember]
        public string Name { get; set; }
    }
}
