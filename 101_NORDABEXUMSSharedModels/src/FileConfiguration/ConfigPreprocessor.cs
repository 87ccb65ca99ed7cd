/*
 * Attaches one Preprocessor to a file configuration, with a Seq number alongside; its own ID maps
 * onto the inherited LongModelID while FileConfigID names the owning FileConfig.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.FileConfiguration {
    [Serializable]
    [DataContract]
    public class ConfigPreprocessor : ModelBase{
        [DataMember]
        public virtual long ConfigPreprocessorID {
            get => LongModelID;
            set => LongModelID = value;
        }
        [DataMember]
        public long FileConfigID {
            get;
            set;
        }

        [DataMember]
        public Preprocessor Preprocessor {
            get;
            set;
        }

        [DataMember]
        public int Seq {
            get;
            set;
        }
    }
}
