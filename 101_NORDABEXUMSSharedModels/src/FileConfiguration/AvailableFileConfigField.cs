/*
 * Describes a field that file configurations can use, with a name, a description and the contexts
 * it is offered in; its ID lives in the inherited LongModelID.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.FileConfiguration {
    [Serializable]
    [DataContract]
    public class AvailableFileConfigField : ModelBase {
        [DataMember]
        public long AvailableFileConfigFieldID {
            get => LongModelID;
            set => LongModelID = value;
        }

        [DataMember]
        public string Name {
            get;
            set;
        }

        [DataMember]
        public string Description {
            get;
            set;
        }

        [DataMember]
        public ModelCollection<FileConfigContext> FileConfigContexts {
            get;
            set;
        }
    }
}
