/*
 * Pairs a file configuration's ID with a FileConfigContext; FileConfigID is its own stored value,
 * not the inherited model ID.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.FileConfiguration {
    [Serializable]
    [DataContract]
    public class AssocFileConfigContext : ModelBase {
        [DataMember]
        public long FileConfigID {
            get;
            set;
        }

        [DataMember]
        public FileConfigContext FileConfigContext {
            get;
            set;
        }
    }
}
