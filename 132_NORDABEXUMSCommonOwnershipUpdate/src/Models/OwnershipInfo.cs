/*
 * Serializable record for one location and customer pairing: location address and parcel, revenue
 * class and ERU, customer name and mailing address, owner links, cycle, route and utility status.
 * It is the row type sent in ImportParameters, returned in ImportResult and by
 * GetOwnershipInformation, and built from XML by OwnershipInfoHelper. It implements
 * INotifyPropertyChanged and IDataErrorInfo for binding, yet its auto-properties raise no change
 * events and validation reports no errors.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Common.OwnershipUpdate.Models
{
    [Serializable, DataContract]
    public class OwnershipInfo : INotifyPropertyChanged, IDataErrorInfo
    {
        #region Properties

        [DataMember]
        public int CompanyID { get; set; }

        [DataMember]
        public int LocationID { get; set; }

        [DataMember]
        public int CustomerID { get; set; }

        /// <summary>
        /// Not set by OwnershipInfoHelper.CreateOwnershipInfo, so rows parsed from XML keep zero
        /// here.
        /// </summary>
        [DataMember]
        public int CustomerTypeID { get; set; }


        [DataMember]
        public string LocationNo { get; set; }

        /// <summary>
        /// Filled from the ParcelNo element when parsed from XML, not from an element named Parcel.
        /// </summary>
        [DataMember]
        public string Parcel { get; set; }

        [DataMember]
        public string LocationStreetNo { get; set; }

        [DataMember]
        public string LocationStreetName { get; set; }

        [DataMember]
        public string LocationStreetSuffix { get; set; }

        [DataMember]
        public string LocationCity { get; set; }

        [DataMember]
        public string LocationState { get; set; }

        /// <summary>
        /// Parsed from the LocationZip element; CustomerZIP likewise comes from CustomerZip.
        /// </summary>
        [DataMember]
        public string LocationZIP { get; set; }

        [DataMember]
        public string LocationCountry { get; set; }

        [DataMember]
        public string LocationDescription { get; set; }

        /// <summary>
        /// Parsed from the RevenueClass element.
        /// </summary>
        [DataMember]
        public string RevClass { get; set; }

        /// <summary>
        /// Decimal, read with GetValue&lt;decimal&gt; from the ERU element.
        /// </summary>
        [DataMember]
        public decimal ERU { get; set; }

        [DataMember]
        public string MFICode { get; set; }

        [DataMember]
        public string AccountNo { get; set; }

        [DataMember]
        public string CustomerName { get; set; }

        [DataMember]
        public string BusinessName { get; set; }

        /// <summary>
        /// LastName, MiddleName and FirstName are parsed from the PersonLName, PersonMName and
        /// PersonFName elements.
        /// </summary>
        [DataMember]
        public string LastName { get; set; }

        [DataMember]
        public string MiddleName { get; set; }

        [DataMember]
        public string FirstName { get; set; }

        [DataMember]
        public string Spouse { get; set; }

        [DataMember]
        public string CourthouseName { get; set; }

        [DataMember]
        public string CustomerAddress1 { get; set; }

        [DataMember]
        public string CustomerAddress2 { get; set; }

        [DataMember]
        public string CustomerCity { get; set; }

        [DataMember]
        public string CustomerState { get; set; }

        [DataMember]
        public string CustomerZIP { get; set; }

        [DataMember]
        public string CustomerCountry { get; set; }

        [DataMember]
        public bool IsBillGroup { get; set; }

        [DataMember]
        public bool IsOwner { get; set; }

        /// <summary>
        /// The only owner link parsed from XML; LocationOwnerID, CustomerOwnerAccountNo and
        /// CustomerOwnerName keep their defaults on parsed rows.
        /// </summary>
        [DataMember]
        public int CustomerOwnerID { get; set; }

        [DataMember]
        public int LocationOwnerID { get; set; }

        [DataMember]
        public string CustomerOwnerAccountNo { get; set; }

        [DataMember]
        public string CustomerOwnerName { get; set; }

        /// <summary>
        /// CycleID, RouteID, UtilityStatusID and DateServiceOn are not set by the XML parser;
        /// DateServiceOn then stays default(DateTime), which is DateTime.MinValue.
        /// </summary>
        [DataMember]
        public int CycleID { get; set; }

        [DataMember]
        public int RouteID { get; set; }

        [DataMember]
        public int UtilityStatusID { get; set; }

        /// <summary>
        /// Parsed from XML as text, while the numeric UtilityStatusID beside it is not.
        /// </summary>
        [DataMember]
        public string UtilityStatus { get; set; }

        [DataMember]
        public DateTime DateServiceOn { get; set; }

        [DataMember]
        public string ConvID { get; set; }

        #endregion

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;




        #endregion

        #region Protected Methods

        /// <summary>
        /// Reads the event into a local first, so a handler detached after the null check cannot
        /// cause a null call.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region IDataErrorInfo Members

        /// <summary>
        /// Always empty, as is the indexer, so binding never shows a validation error for this row.
        /// </summary>
        public string Error

        {
            get { return string.Empty; }
        }

        public string this[string columnName]
        {
            get
            {
                return string.Empty;
            }
        }

        #endregion

    }


}
