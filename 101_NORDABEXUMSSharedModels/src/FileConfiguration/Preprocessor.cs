/*
 * A preprocessor lookup row with a description, serialized as a data contract. PreprocessorID is
 * another name for the inherited ModelID.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.FileConfiguration
{
    [Serializable]
    [DataContract]
    public class Preprocessor : ModelBase
    {
        public Preprocessor()
        {
        }

        [DataMember]
        public virtual int PreprocessorID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        [DataMember]
        public string Description { get; set; }
    }
}
