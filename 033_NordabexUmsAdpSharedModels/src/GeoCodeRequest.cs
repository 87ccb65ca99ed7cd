/*
 * Builds the request bodies for geocode lookups: GeoCodeRequest, built on SecuredRequest, wraps a
 * single Address, and GeoCodesRequest reuses it under the plural root element name
 * getGeoCodesRequest. The address is created empty on first read, so callers set fields on
 * request.Address directly.
 */
namespace Nordabex.Ums.Adp.Shared.Models
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [Serializable]
    [XmlType("getGeoCodeRequest", Namespace = "http://ws.taxwareenterprise.com")]
    [XmlRoot(ElementName = "getGeoCodeRequest", Namespace = "http://ws.taxwareenterprise.com")]
    [DebuggerStepThrough]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [System.Runtime.Serialization.DataContractAttribute(Name = "getGeoCodeRequest", Namespace = "http://ws.taxwareenterprise.com")]
    public class GeoCodeRequest : SecuredRequest
    {
       private Address _addrs;
        /// <remarks/>
        [XmlElement("addrs", IsNullable = false)]
        [System.Runtime.Serialization.DataMemberAttribute(Name="addrs",IsRequired = true)]
        public virtual Address Address
        {
            get
            {
                // Address never returns null, even after null is assigned, so an addrs element is
                // always written, matching its required, non-nullable declaration.
                if(this._addrs == null)
                {
                    this._addrs = new Address();
                }
                return this._addrs;
            }
            set
            {
                this._addrs = value;
            }
        }
    }

    [Serializable]
    [XmlType("getGeoCodesRequest", Namespace = "http://ws.taxwareenterprise.com")]
    [XmlRoot(ElementName = "getGeoCodesRequest", Namespace = "http://ws.taxwareenterprise.com")]
    [DebuggerStepThrough]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [System.Runtime.Serialization.DataContractAttribute(Name = "getGeoCodesRequest", Namespace = "http://ws.taxwareenterprise.com")]
    public class GeoCodesRequest : GeoCodeRequest
    {
    }
}
