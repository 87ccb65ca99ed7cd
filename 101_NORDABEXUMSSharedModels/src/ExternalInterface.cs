/*
 * Serializable configuration record for an external interface: a description, application name,
 * InterfaceType, config file path, routine name and an active flag, with the integer ID kept in
 * the base ModelID. Every value is stored as given, and none is checked for format or existence.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable]
    [DataContract]
    public class ExternalInterface : ModelBase
    {
        #region Private members
        private string strDescription;
        private string strApplicationName;
        private InterfaceType itpInterfaceType;
        private string strConfigFilePath;
        private string strRoutineName;
        private bool blnIsActive;
        #endregion

        [DataMember]
        public virtual int ExternalInterfaceID {
            get { return base.ModelID; }
            set { base.ModelID = value; }
        }

        [DataMember]
        public virtual string Description {
            get { return strDescription; }
            set { strDescription = value; }
        }

        [DataMember]
        public virtual string ApplicationName {
            get { return strApplicationName; }
            set { strApplicationName = value; }
        }

        [DataMember]
        public virtual InterfaceType InterfaceType {
            get { return itpInterfaceType; }
            set { itpInterfaceType = value; }
        }

        [DataMember]
        public virtual string ConfigFilePath {
            // Only the path string is stored; nothing here reads or checks the file.
            get { return strConfigFilePath; }
            set { strConfigFilePath = value; }
        }

        [DataMember]
        public virtual string RoutineName {
            get { return strRoutineName; }
            set { strRoutineName = value; }
        }

        [DataMember]
        public virtual bool IsActive {
            // False by default on a new instance, until set.
            get { return blnIsActive; }
            set { blnIsActive = value; }
        }
    }
}
