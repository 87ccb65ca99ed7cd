/*
 * Describes a general-ledger code for a Company, with its GLCodeType and audit fields. GLCodeID
 * reads and writes CodeID from CodeLibraryBase rather than ModelID.
 */
using System.Runtime.Serialization;
using System;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable]
    [DataContract]
    public class GLCode : CodeLibraryBase
    {
        #region Properties

        [DataMember]
        new public int GLCodeID
        {
            get { return CodeID; }
            set { CodeID = value; }
        }

        [DataMember]
        public Company Company { get; set; }

        [DataMember]
        public GLCodeType GLCodeType { get; set; }

        [DataMember]
        public DateTime DateAltered { get; set; }

        [DataMember]
        public User UserAltered { get; set; }

        #endregion Properties

    }   // end GLCode
}
