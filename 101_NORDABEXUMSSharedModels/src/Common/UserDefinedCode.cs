/*
 * Defines one user-defined code. Its UDCID is stored in the inherited ModelID. It carries a
 * UserDefinedCodeType, a sequence number, a caption, a company, a mandatory flag, and the date and
 * user ID of its last change.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Common
{
    [Serializable]
    [DataContract]
    public partial class UserDefinedCode : ModelBase
    {
        [DataMember]
        public int UDCID
        {
            get { return base.ModelID; }
            set { base.ModelID = value; }
        }

        [DataMember]
        public UserDefinedCodeType Type { get; set; }

        [DataMember]
        public int UDCSeq { get; set; }

        [DataMember]
        public string Caption { get; set; }

        [DataMember]
        public int CompanyID { get; set; }

        [DataMember]
        public bool IsMandatory { get; set; }

        [DataMember]
        public DateTime DateAltered { get; set; }

        [DataMember]
        public int UserAltered { get; set; }
    }
}
