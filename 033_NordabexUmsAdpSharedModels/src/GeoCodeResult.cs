using System;
using System.Runtime.Serialization;

namespace Nordabex.Ums.Adp.Shared.Models
{
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    /// <summary>
    /// City, State, County, PostalCode, Country and OutOfCity are stored in a private Address, and
    /// the other fields are stored directly. Adding a member means choosing one of the two kinds of
    /// storage.
    /// </summary>
    [Serializable]
    [XmlType("geoCdRslt", Namespace = "http://ws.taxwareenterprise.com")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [DebuggerStepThrough]
    [System.Runtime.Serialization.DataContractAttribute(Name="geoCdRslt", Namespace="http://ws.taxwareenterprise.com")]
    public class GeoCodeResult
    {
        #region Constructors and Destructor

        /// <summary>
        /// Initializes a new instance of the <see cref="GeoCodeResult"/> class.
        /// </summary>
        public GeoCodeResult()
        {
            // Created here because the delegating properties dereference _adrs without a null
            // check. It is never reassigned, so those properties always have a target.
            this._adrs = new Address();
        }

        /// <summary>
        /// Creates the private address before deserialization, since some serializers skip the
        /// constructor.
        /// </summary>
        /// <param name="context">The streaming context.</param>
        [OnDeserializing]
        private void OnDeserializing(StreamingContext context)
        {
            this._adrs = new Address();
        }

        #endregion

        /// <summary>
        /// This field has no serialization attributes. Only the delegating properties carry its
        /// values across the wire.
        /// </summary>
        private Address _adrs;

        /// <summary>
        /// Gets or sets the geo code.
        /// </summary>
        /// <value>The geo code.</value>
        [XmlElement("geoCd")]
        [System.Runtime.Serialization.DataMemberAttribute(Name="geoCd")]
        public virtual string GeoCode
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the city.
        /// </summary>
        /// <value>The city.</value>
        [XmlElement("city")]
        [System.Runtime.Serialization.DataMemberAttribute(Name="city")]
        public virtual string City
        {
            get
            {
                return this._adrs.City;
            }
            set
            {
                this._adrs.City = value;
            }
        }

        /// <summary>
        /// Gets or sets the state.
        /// </summary>
        /// <value>The state.</value>
        [XmlElement("state")]
        [System.Runtime.Serialization.DataMemberAttribute(Name="state")]
        public virtual string State
        {
            // The element name here is "state", but the mapped Address property is serialized as
            // "statePrv".
            get
            {
                return this._adrs.StateOrProvince;
            }
            set
            {
                this._adrs.StateOrProvince = value;
            }
        }

        /// <summary>
        /// Gets or sets the state iso code.
        /// </summary>
        /// <value>The state iso code.</value>
        [XmlElement("stateISOCd")]
        [System.Runtime.Serialization.DataMemberAttribute(Name="stateISOCd")]
        public virtual string StateIsoCode
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the county.
        /// </summary>
        /// <value>The county.</value>
        [XmlElement("cnty")]
        [System.Runtime.Serialization.DataMemberAttribute(Name="cnty")]
        public virtual string County
        {
            get
            {
                return this._adrs.County;
            }
            set
            {
                this._adrs.County = value;
            }
        }

        /// <summary>
        /// Gets or sets the postal code.
        /// </summary>
        /// <value>The postal code.</value>
        [XmlElement("postCd")]
        [System.Runtime.Serialization.DataMemberAttribute(Name="postCd")]
        public virtual string PostalCode
        {
            get
            {
                return this._adrs.ZipOrPostalCode;
            }
            set
            {
                this._adrs.ZipOrPostalCode = value;
            }
        }

        /// <summary>
        /// Gets or sets the country.
        /// </summary>
        /// <value>The country.</value>
        [XmlElement("cntry")]
        [System.Runtime.Serialization.DataMemberAttribute(Name="cntry")]
        public virtual string Country
        {
            get
            {
                return this._adrs.Country;
            }
            set
            {
                this._adrs.Country = value;
            }
        }

        /// <summary>
        /// Gets or sets the country iso code.
        /// </summary>
        /// <value>The country iso code.</value>
        [XmlElement("cntryISOCd")]
        [System.Runtime.Serialization.DataMemberAttribute(Name="cntryISOCd")]
        public virtual string CountryIsoCode
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the postal code start.
        /// </summary>
        /// <value>The postal code start.</value>
        [XmlElement("postCdStart")]
        [System.Runtime.Serialization.DataMemberAttribute(Name="postCdStart")]
        public virtual string PostalCodeStart
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the postal code end.
        /// </summary>
        /// <value>The postal code end.</value>
        [XmlElement("postCdEnd")]
        [System.Runtime.Serialization.DataMemberAttribute(Name="postCdEnd")]
        public virtual string PostalCodeEnd
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the out of city.
        /// </summary>
        /// <value>The out of city.</value>
        [XmlElement("outOfCityInd")]
        [System.Runtime.Serialization.DataMemberAttribute(Name="outOfCityInd")]
        public virtual Boolean? OutOfCity
        {
            get
            {
                return this._adrs.OutOfCity;
            }
            set
            {
                this._adrs.OutOfCity = value;
            }
        }
    }
}
