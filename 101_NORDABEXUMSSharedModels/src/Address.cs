/*
 * Models a postal address as a data contract. It holds street parts, extra address lines, city,
 * state, county, country, ZIP and carrier route, several mail barcode fields, and flags for
 * primary and out-of-city addresses. Address1 is the only computed member: a stored value wins,
 * and when none is stored it is built from StreetNo, StreetName and StreetSuffix. CustomerAddress
 * and LocationAddress are registered as known types so they can be sent wherever an Address is
 * declared.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;

namespace NORDABEX.UMS.Shared.Models
{
    /// <summary>
    /// Without these KnownType entries, DataContractSerializer rejects a CustomerAddress or
    /// LocationAddress instance passed through an Address-typed member.
    /// </summary>
    [DataContract]
    [Serializable]
    [KnownType(typeof(CustomerAddress))]
    [KnownType(typeof(LocationAddress))]
    public class Address : ModelBase
    {
        /// <summary>
        /// Holds only an explicitly assigned first line; while it is null or empty, Address1 is
        /// composed from the street parts on each read.
        /// </summary>
        private string _Address1;

        private string _sequenceNumber;
        private string _deliveryPointBarCode;
        private string _checkDigit;
        private string _barCode;
        private string _intelligentMailBarCode;
        private string _streetNo;
        private string _streetName;
        private string _streetSuffx;
        private string _buildingNo;
        private string _unitNo;
        private string _address2;
        private string _address3;
        private string _address4;
        private string _city;
        private string _zipCode;
        private string _carrierRte;
        private State _state;
        private string _addressDescription;
        private string _careOf;
        private AddressType _adrsType;
        private Country _country;
        private County _county;
        private string _crossStreet;
        private string _keyLine;
        private string _endorsement;
        private bool _isPrimary;

        /// <summary>
        /// Sets the type, state, country and county references to null, which matches their
        /// default, so a new address has none of them and readers must allow for null.
        /// </summary>
        public Address()
        {
            AdrsType = null; this.State = null;
            this.Country = null; this.County = null;
        }

        [DataMember]
        public bool IsPrimary
        {
            get { return _isPrimary; }
            set { _isPrimary = value; }
        }

        [DataMember]
        public string IntelligentMailBarCode
        {
            get { return _intelligentMailBarCode; }
            set { _intelligentMailBarCode = value; }
        }

        [DataMember]
        public string BarCode
        {
            get { return _barCode; }
            set { _barCode = value; }
        }

        [DataMember]
        public string CheckDigit
        {
            get { return _checkDigit; }
            set { _checkDigit = value; }
        }

        [DataMember]
        public string DeliveryPointBarCode
        {
            get { return _deliveryPointBarCode; }
            set { _deliveryPointBarCode = value; }
        }

        [DataMember]
        public string SequenceNumber
        {
            get { return _sequenceNumber; }
            set { _sequenceNumber = value; }
        }

        [DataMember]
        public string Endorsement
        {
            get { return _endorsement; }
            set { _endorsement = value; }
        }

        [DataMember]
        public string KeyLine
        {
            get { return _keyLine; }
            set { _keyLine = value; }
        }

        [DataMember]
        public string CrossStreet
        {
            get { return _crossStreet; }
            set { _crossStreet = value; }
        }

        [DataMember]
        public County County
        {
            get { return _county;}
            set { _county = value; }
        }

        [DataMember]
        public Country Country
        {
            get { return _country; }
            set { _country = value; }
        }

        [DataMember]
        public AddressType AdrsType
        {
            get { return _adrsType; }
            set { _adrsType = value; }
        }

        [DataMember]
        public string CareOf
        {
            get { return _careOf; }
            set { _careOf = value; }
        }

        [DataMember]
        public string AddressDescription
        {
            get { return _addressDescription; }
            set { _addressDescription = value; }
        }

        [DataMember]
        public State State
        {
            get { return _state; }
            set { _state = value; }
        }

        [DataMember]
        public string CarrierRte
        {
            get { return _carrierRte; }
            set { _carrierRte = value; }
        }

        [DataMember]
        public string ZIPCode
        {
            get { return _zipCode; }
            set { _zipCode = value; }
        }

        [DataMember]
        public string City
        {
            get { return _city; }
            set { _city = value; }
        }

        [DataMember]
        public string Address4
        {
            get { return _address4; }
            set { _address4 = value; }
        }

        [DataMember]
        public string Address3
        {
            get { return _address3; }
            set { _address3 = value; }
        }

        [DataMember]
        public string Address2
        {
            get { return _address2; }
            set { _address2 = value; }
        }
        
        
        /// <summary>
        /// AddressID shares storage with the inherited ModelID.
        /// </summary>
        [DataMember]
        public virtual int AddressID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }
        
        [DataMember]
        public virtual string StreetNo
        {
            get { return _streetNo; }
            set { _streetNo = value; }
        }

        [DataMember]
        public virtual string StreetName
        {
            get { return _streetName; }
            set { _streetName = value; }
        }

        [DataMember]
        public virtual string StreetSuffix
        {
            get { return _streetSuffx; }
            set { _streetSuffx = value; }
        }

        [DataMember]
        public virtual string BuildingNo
        {
            get { return _buildingNo; }
            set { _buildingNo = value; }
        }

        [DataMember]
        public virtual string UnitNo
        {
            get { return _unitNo; }
            set { _unitNo = value; }
        }

        /// <summary>
        /// The getter's output is what gets serialized, so a non-empty composed value arrives at
        /// the receiver as a stored Address1. Later street changes on that copy no longer alter it.
        /// </summary>
        [DataMember]
        public string Address1
        {
            get
            {
                // A stored non-empty value always wins, even if the street parts change after it
                // was set; assigning null or an empty string switches the property back to
                // composing.
                if (!string.IsNullOrEmpty(_Address1)) return _Address1;

                // Each part is trimmed and the parts are joined with single spaces. For example,
                // StreetNo " 12", StreetName "Main " and StreetSuffix "St" give "12 Main St".
                var address = new StringBuilder();
                if (!string.IsNullOrEmpty(StreetNo))
                {
                    // The space follows the number even when no street name comes next, so
                    // StreetNo "12" alone gives "12 ". A whitespace-only StreetNo still adds a
                    // lone space, because only null and empty values are skipped.
                    address.Append(StreetNo.Trim() + " ");
                }
                if (!string.IsNullOrEmpty(StreetName))
                {
                    address.Append(StreetName.Trim());
                }
                if (!string.IsNullOrEmpty(StreetSuffix))
                {
                    // The space comes before the suffix even when no name precedes it, so
                    // StreetSuffix "Ave" alone gives " Ave"; with all three parts empty the result
                    // is an empty string.
                    address.Append(" " + StreetSuffix.Trim());
                }
                return address.ToString();
            }
            set
            {
                _Address1 = value;
            }
        }

        /// <summary>
        /// GeoCode, LocationCode and IsOutOfCity carry whatever is assigned; nothing in this class
        /// derives them from the address parts.
        /// </summary>
        [DataMember]
        public virtual string GeoCode
        {
            get;
            set;
        }

        [DataMember]
        public virtual string LocationCode
        {
            get;
            set;
        }
        
        [DataMember]
        public virtual bool IsOutOfCity
        {
            get;
            set;
        }
    }
}
