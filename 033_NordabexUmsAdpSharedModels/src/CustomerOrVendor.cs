/*
 * Identifies a customer or vendor by a code and an optional name for the tax service's XML and
 * data contract serializers.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Nordabex.Ums.Adp.Shared.Models
{
    [Serializable]
    [XmlType("custrVend", Namespace = "http://ws.taxwareenterprise.com")]
    [DebuggerStepThrough]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [System.Runtime.Serialization.DataContractAttribute(Name = "custrVend", Namespace = "http://ws.taxwareenterprise.com")]
    public class CustomerOrVendor
    {
        /// <remarks/>
        [XmlElement("code")]
        [System.Runtime.Serialization.DataMemberAttribute(Name = "code")]
        public virtual string Code
        {
            get;
            set;
        }

        /// <remarks/>
        [XmlElement("name", IsNullable = true)]
        [System.Runtime.Serialization.DataMemberAttribute(Name = "name", IsRequired = false)]
        public virtual string Name
        {
            // Name is nullable for XML and not required for data contracts, so XmlSerializer
            // writes a nil-marked name element when it is null, and a missing name is accepted on
            // read.
            get;
            set;
        }
    }
}
