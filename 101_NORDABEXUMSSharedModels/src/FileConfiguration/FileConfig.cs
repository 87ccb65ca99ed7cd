/*
 * Describes one file configuration: naming, type, delimiter, line count, record-ID length settings
 * and flags, together with a root FileConfigSection, a FileConfigContext, its ConfigPreprocessor
 * list and an AmrFileConfig. The constructor fills every nested object and the collection, so a
 * newly built instance has no null children. The nested AmrFileConfig and ConfigPreprocessor items
 * carry their own FileConfigID, which nothing in this class keeps in step with FileConfigID.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Shared.Models.FileConfiguration {
    [Serializable]
    [DataContract]
    public class FileConfig : ModelBase {
        /// <summary>
        /// DataContractSerializer does not run constructors when it rebuilds an object, so
        /// deserialized instances get these defaults only if the payload carries them.
        /// </summary>
        public FileConfig() {
            AmrFileConfig = new AmrFileConfig();
            RootFileConfigSection = new FileConfigSection();
            FileConfigContext = new FileConfigContext();
            ConfigPreprocessors = new ModelCollection<ConfigPreprocessor>();
            Lines = 1;
        }

        [DataMember]
        public virtual long FileConfigID {
            get => LongModelID;
            set => LongModelID = value;
        }

        [DataMember]
        public string Name {
            get;
            set;
        }

        [DataMember]
        public FileConfigType FileConfigType {
            get;
            set;
        }

        [DataMember]
        public bool IsSystem {
            get;
            set;
        }

        [DataMember]
        public string Delimiter {
            get;
            set;
        }

        [DataMember]
        public int Lines {
            get;
            set;
        }

        [DataMember]
        public bool? IsResequence {
            get;
            set;
        }

        [DataMember]
        public string Client {
            get;
            set;
        }

        [DataMember]
        public int? RecordIdLengthValue {
            get;
            set;
        }

        [DataMember]
        public string RecordIdLengthValidValues {
            get;
            set;
        }

        [DataMember]
        public FileConfigSection RootFileConfigSection {
            get;
            set;
        }

        [DataMember]
        public FileConfigContext FileConfigContext {
            get;
            set;
        }

        [DataMember]
        public ModelCollection<ConfigPreprocessor> ConfigPreprocessors {
            get;
            set;
        }

        [DataMember]
        public AmrFileConfig AmrFileConfig {
            get;
            set;
        }

        [DataMember]
        public bool? AutoFillMissingRange {
            get;
            set;
        }

        [DataMember]
        public bool? AlwaysUseCarriageReturn {
            get;
            set;
        }

        [DataMember]
        public bool IsEnabled {
            get;
            set;
        }
    }
}
