/*
 * Names a kind of address, as used by Address.AdrsType, pairing an ID stored in the inherited
 * ModelID with a description string.
 */
#region

using System;
using System.Xml.Serialization;

#endregion

namespace NORDABEX.UMS.Shared.Models
{
    using System.Runtime.Serialization;

    [DataContract]
    [Serializable]
    public class AddressType : ModelBase
    {
        private string strAdrsType;

        [DataMember]
        public virtual int AddressTypeID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        [DataMember]
        public virtual string AddressTypeDesc
        {
            get { return strAdrsType; }
            set { strAdrsType = value; }
        }
    }
}
