/*
 * Shared base for the search models. It holds company, location and customer IDs plus location
 * number, account number, service address, customer name and status, each a virtual DataMember
 * property over a private field. CustomerSearch and LocationSearch derive from it, and
 * CustomerSearchEqualityComparer treats two customer searches as equal when their CustomerID and
 * LocationID from here match.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Search
{
    [Serializable, DataContract]
    public class SearchBase : ModelBase
    {
        /// <summary>
        /// ID fields default to 0 and string fields to null, so an unset ID cannot be told apart
        /// from a literal 0.
        /// </summary>
        private int intCompanyID;

        private int intLocationID;

        private int intCustomerID;

        private string strLocationNo;

        private string strAccountNo;

        private string strServiceAddress;

        private string strCustomerName;

        private string strStatus;

        /// <summary>
        /// Public property for the CompanyID attribute. 
        /// </summary>
        [DataMember]
        public virtual int CompanyID
        {
            get { return intCompanyID; }
            set { intCompanyID = value; }
        }

        /// <summary>
        /// Public property for the LocationID attribute.
        /// </summary>
        [DataMember]
        public virtual int LocationID
        {
            get { return intLocationID; }
            set { intLocationID = value; }
        }

        /// <summary>
        /// Public property for the CustomerID attribute.
        /// </summary>
        [DataMember]
        public virtual int CustomerID
        {
            get { return intCustomerID; }
            set { intCustomerID = value; }
        }

        /// <summary>
        /// Public property for the LocationNo attribute.
        /// </summary>
        [DataMember]
        public virtual string LocationNo
        {
            get { return strLocationNo; }
            set { strLocationNo = value; }
        }

        /// <summary>
        /// Public property for the AccountNo attribute.
        /// </summary>
        [DataMember]
        public virtual string AccountNo
        {
            get { return strAccountNo; }
            set { strAccountNo = value; }
        }

        /// <summary>
        /// A flat string, unlike LocationSearch.Address, which holds an Address object.
        /// </summary>
        [DataMember]
        public virtual string ServiceAddress
        {
            get { return strServiceAddress; }
            set { strServiceAddress = value; }
        }

        [DataMember]
        public virtual string CustomerName
        {
            get { return strCustomerName; }
            set { strCustomerName = value; }
        }

        /// <summary>
        /// Free text; nothing in this class limits its values.
        /// </summary>
        [DataMember]
        public virtual string Status
        {
            get { return strStatus; }
            set { strStatus = value; }
        }

    }
}
