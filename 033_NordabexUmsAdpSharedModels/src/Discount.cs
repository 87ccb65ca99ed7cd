/*
 * A discount entry made of a decimal amount and an integer type code, with no check on sign or
 * range.
 */
using System;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Nordabex.Ums.Adp.Shared.Models
{
    [Serializable]
    [XmlType("discnt", Namespace = "http://ws.taxwareenterprise.com")]
    [DebuggerStepThrough]
    [System.Runtime.Serialization.DataContractAttribute(Name = "discnt", Namespace = "http://ws.taxwareenterprise.com")]
    public class Discount
    {
        /// <remarks/>
        [XmlElement("amt")]
        [System.Runtime.Serialization.DataMemberAttribute(Name = "amt")]
        public virtual decimal Amount
        {
            get;
            set;
        }

        /// <remarks/>
        [XmlElement("tp")]
        [System.Runtime.Serialization.DataMemberAttribute(Name = "tp")]
        public virtual Int32 DiscountType
        {
            // The meaning of each type code is not defined here, and an unset value serializes as
            // 0.
            get;
            set;
        }
    }
}
