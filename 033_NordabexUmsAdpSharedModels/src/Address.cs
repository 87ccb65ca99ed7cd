/*
 * Carries one postal address as plain settable fields that both XmlSerializer and the data
 * contract serializer map to the same short element names in the tax service's XML namespace. The
 * class holds no logic: every member is an auto-property, so nothing is validated, trimmed or
 * defaulted, and unset strings stay null. Other models here, such as the geocode request and the
 * geographic location, embed an instance under the element name addrs.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Nordabex.Ums.Adp.Shared.Models
{
    /// <summary>
    /// Each member carries matching XmlElement and DataMember names, and changing one without the
    /// other makes the two wire formats read and write different elements.
    /// </summary>
    [Serializable]
    [XmlType("addrs", Namespace = "http://ws.taxwareenterprise.com")]
    [DebuggerStepThrough]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [System.Runtime.Serialization.DataContractAttribute(Name = "addrs", Namespace = "http://ws.taxwareenterprise.com")]
    public class Address
    {
        /// <remarks/>
        [XmlElement("streetNum")]
        [System.Runtime.Serialization.DataMemberAttribute(Name = "streetNum")]
        public virtual string StreetNumber
        {
            get;
            set;
        }

        /// <remarks/>
        [XmlElement("street")]
        [System.Runtime.Serialization.DataMemberAttribute(Name = "street")]
        public virtual string StreetName
        {
            get;
            set;
        }

        /// <remarks/>
        [XmlElement("streetNameNum")]
        [System.Runtime.Serialization.DataMemberAttribute(Name = "streetNameNum")]
        public virtual string StreetNumberStreetName
        {
            // Holds a combined street number and name string beside the separate StreetNumber and
            // StreetName fields; nothing here keeps the three in step.
            get;
            set;
        }

        /// <remarks/>
        [XmlElement("city")]
        [System.Runtime.Serialization.DataMemberAttribute(Name = "city")]
        public virtual string City
        {
            get;
            set;
        }

        /// <remarks/>
        [XmlElement("statePrv")]
        [System.Runtime.Serialization.DataMemberAttribute(Name = "statePrv")]
        public virtual string StateOrProvince
        {
            get;
            set;
        }

        /// <remarks/>
        [XmlElement("cnty")]
        [System.Runtime.Serialization.DataMemberAttribute(Name = "cnty")]
        public virtual string County
        {
            get;
            set;
        }

        /// <remarks/>
        [XmlElement("postCd")]
        [System.Runtime.Serialization.DataMemberAttribute(Name = "postCd")]
        public virtual string ZipOrPostalCode
        {
            get;
            set;
        }

        /// <remarks/>
        [XmlElement("postCdExt")]
        [System.Runtime.Serialization.DataMemberAttribute(Name = "postCdExt")]
        public virtual string ZipOrPostalExt
        {
            get;
            set;
        }

        /// <remarks/>
        [XmlElement("cntry")]
        [System.Runtime.Serialization.DataMemberAttribute(Name = "cntry")]
        public virtual string Country
        {
            get;
            set;
        }

        /// <remarks/>
        [XmlElement("outOfCityInd")]
        [System.Runtime.Serialization.DataMemberAttribute(Name = "outOfCityInd", EmitDefaultValue = false)]
        public virtual Nullable<bool> OutOfCity
        {
            // With EmitDefaultValue set to false, the data contract serializer leaves outOfCityInd
            // out of its output when this is null, so only true or false is ever sent that way.
            get;
            set;
        }
    }
}
