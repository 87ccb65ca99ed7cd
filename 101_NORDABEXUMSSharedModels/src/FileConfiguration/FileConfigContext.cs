/*
 * Models a file-configuration context as an ID plus display name, convertible to and from
 * FileConfigContextEnum. The ID is the enum's integer, so Equals(enum) and ToEnum both work by
 * casting, and a context built from AmrImport answers Equals(AmrImport) true and ToEnum()
 * AmrImport.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.FileConfiguration {
    [Serializable]
    [DataContract]
    public class FileConfigContext : ModelBase, IEquatable<FileConfigContextEnum> {
        [DataMember]
        public int FileConfigContextID {
            get => ModelID;
            set => ModelID = value;
        }

        [DataMember]
        public string Name {
            get;
            set;
        }

        public bool Equals(FileConfigContextEnum enumeration) {
            return FileConfigContextID == (int) enumeration;
        }

        public FileConfigContext() {
        }

        public FileConfigContext(FileConfigContextEnum enumeration) {
            FileConfigContextID = (int) enumeration;
            switch (enumeration) {
                case FileConfigContextEnum.AmrExport:
                    Name = "AMR Export";
                    break;
                case FileConfigContextEnum.AmrImport:
                    Name = "AMR Import";
                    break;
                case FileConfigContextEnum.AmrImportProcessorB:
                    Name = "AMR Import Processor B";
                    break;
                // Members other than the three listed get no display name.
                default:
                    Name = null;
                    break;
            }
        }

        /// <summary>
        /// The cast does not check the ID, so an ID with no matching member comes back as an
        /// unnamed enum value.
        /// </summary>
        public FileConfigContextEnum ToEnum() {
            return (FileConfigContextEnum) FileConfigContextID;
        }
    }
}
