/*
 * A free-form name and value pair, both plain strings, written by the XML and data contract
 * serializers; nothing here checks either value for null or empty.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Nordabex.Ums.Adp.Shared.Models
{
    [Serializable]
    [XmlType("custAttrb", Namespace = "http://ws.taxwareenterprise.com")]
    [DebuggerStepThrough]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [System.Runtime.Serialization.DataContractAttribute(Name = "custAttrd", Namespace = "http://ws.taxwareenterprise.com")]
    public class CustomAttribute
    {
        /// <remarks/>
        [XmlElement("attrbName")]
        [System.Runtime.Serialization.DataMemberAttribute(Name = "attrbName")]
        public virtual string Name
        {
            get;
            set;
        }

        /// <remarks/>
        [XmlElement("attrbVl")]
        [System.Runtime.Serialization.DataMemberAttribute(Name = "attrbVl")]
        public virtual string Value
        {
            // The value is carried as text whatever it stands for; any conversion to numbers or
            // dates happens outside this class.
            get;
            set;
        }
    }
}
