/*
 * Links a field's ID to one FileConfigContext; the ID here is a plain int property, separate from
 * the base model ID and from the long ID on AvailableFileConfigField.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.FileConfiguration {
    [Serializable]
    [DataContract]
    public class AvailableFileConfigFieldContext : ModelBase{
        [DataMember]
        public int AvailableFileConfigFieldID {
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
