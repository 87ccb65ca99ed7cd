/*
 * Models the geocode lookup replies: GeoCodeResponse, built on ResultBase, holds a list of
 * GeoCodeResult entries under geoCdRslts, and GeoCodesResponse reuses it under the plural root
 * name. The list is created empty on first read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Nordabex.Ums.Adp.Shared.Models
{
    [Serializable]
    [XmlType("getGeoCodesResponse", Namespace = "http://ws.taxwareenterprise.com")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [DebuggerStepThrough]
    [XmlRoot(ElementName = "getGeoCodesResponse", Namespace = "http://ws.taxwareenterprise.com")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "getGeoCodesResponse", Namespace = "http://ws.taxwareenterprise.com")]
    public class GeoCodesResponse : GeoCodeResponse
    {
    }

    [Serializable]
    [XmlType("getGeoCodeResponse", Namespace = "http://ws.taxwareenterprise.com")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [DebuggerStepThrough]
    [XmlRoot(ElementName = "getGeoCodeResponse", Namespace = "http://ws.taxwareenterprise.com")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "getGeoCodeResponse", Namespace = "http://ws.taxwareenterprise.com")]
    public class GeoCodeResponse : ResultBase
    {
        /// <summary>
        /// Backing list, which stays null until GeoCodeResults is read or assigned.
        /// </summary>
        private List<GeoCodeResult> _geoCdRslts;

        /// <summary>
        /// Gets or sets the geo code results.
        /// </summary>
        /// <value>The geo code results.</value>
        [XmlArray("geoCdRslts")]
        [System.Runtime.Serialization.DataMemberAttribute(Name = "geoCdRslts")]
        public virtual List<GeoCodeResult> GeoCodeResults
        {
            get
            {
                // Creating the list here means the getter never returns null, so callers can loop
                // or call Add without a null check, and a reply with no results reads as an empty
                // list rather than null.
                if (this._geoCdRslts == null)
                {
                    this._geoCdRslts = new List<GeoCodeResult>();
                }
                return this._geoCdRslts;
            }
            set
            {
                this._geoCdRslts = value;
            }
        }
    }
}
