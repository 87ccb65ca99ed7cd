/*
 * Describes a location in a tax request as an address plus geocode, location code and location
 * type strings; the nested Address is created empty on first read.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Nordabex.Ums.Adp.Shared.Models
{
    [Serializable]
    [DebuggerStepThrough]
    [XmlType("Loc", Namespace = "http://ws.taxwareenterprise.com")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [System.Runtime.Serialization.DataContractAttribute(Name = "Loc", Namespace = "http://ws.taxwareenterprise.com")]
    public class GeographicLocation
    {
        private Address _address;

        /// <remarks/>
        [XmlElement("addrs")]
        [System.Runtime.Serialization.DataMemberAttribute(Name = "addrs")]
        public virtual Address Address
        {
            get
            {
                // Address never returns null, so reading it during serialization writes an addrs
                // element even when no address field was set, while the three string codes are
                // simply left out of the XML when null.
                if (this._address == null)
                {
                    this._address = new Address();
                }
                return this._address;
            }
            set
            {
                this._address = value;
            }
        }

        /// <remarks/>
        [XmlElement("geoCd")]
        [System.Runtime.Serialization.DataMemberAttribute(Name = "geoCd")]
        public virtual string GeoCode
        {
            get;
            set;
        }
        /// <remarks/>
        [XmlElement("locCd")]
        [System.Runtime.Serialization.DataMemberAttribute(Name = "locCd")]
        public virtual string LocationCode
        {
            get;
            set;
        }

        /// <remarks/>
        [XmlElement("locTp")]
        [System.Runtime.Serialization.DataMemberAttribute(Name = "locTp")]
        public virtual string LocationType
        {
            get;
            set;
        }
    }
}
