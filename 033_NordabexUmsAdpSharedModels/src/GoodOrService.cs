/*
 * Names a good or service by a single code string sent as the myCd element; there is no other data
 * and no validation, so a null code is simply not written to the XML.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Nordabex.Ums.Adp.Shared.Models
{
    [Serializable]
    [DebuggerStepThrough]
    [XmlType("goodSrv", Namespace = "http://ws.taxwareenterprise.com")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [System.Runtime.Serialization.DataContractAttribute(Name = "goodSrv", Namespace = "http://ws.taxwareenterprise.com")]
    public class GoodOrService
    {
        /// <remarks/>
        [XmlElement("myCd")]
        [System.Runtime.Serialization.DataMemberAttribute(Name = "myCd")]
        public virtual string Code
        {
            get;
            set;
        }
    }
}
