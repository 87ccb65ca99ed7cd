/*
 * Names a kind of user-defined code. UDCTypeID reads and writes the inherited ModelID, and UDCType
 * holds the text.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Common
{
    [Serializable]
    [DataContract]
    public partial class UserDefinedCodeType : ModelBase
    {
        [DataMember]
        public int UDCTypeID
        {
            get { return base.ModelID; }
            set { base.ModelID = value; }
        }

        [DataMember]
        public string UDCType { get; set; }
    }
}
