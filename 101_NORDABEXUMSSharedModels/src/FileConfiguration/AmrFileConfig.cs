/*
 * Carries the AMR-specific part of a file configuration: a dial count, a decimal count and a
 * nullable usage flag, tied to its owning FileConfig through FileConfigID.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.FileConfiguration {
    [Serializable]
    [DataContract]
    public class AmrFileConfig : ModelBase {
        [DataMember]
        public virtual long AmrFileConfigID {
            get => LongModelID;
            set => LongModelID = value;
        }
        [DataMember]
        public long FileConfigID {
            get;
            set;
        }

        [DataMember]
        public int Dials {
            get;
            set;
        }

        [DataMember]
        public int Decimals {
            get;
            set;
        }

        [DataMember]
        public bool? IsUsed {
            get;
            set;
        }
    }
}
