/*
 * Models a utility account as a serializable data contract that links a company, a customer and a
 * location to the account's status, summary figures, status history and deferred charge options.
 * Company, Customer and Location are created empty the first time they are read. Because of that,
 * CompanyID, CustomerID and LocationID never meet a null: they read or write the ID inside those
 * objects. Assign a whole Company, Customer or Location before setting its ID, because assigning
 * the object afterwards replaces the one that holds the ID.
 */
#region

using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

#endregion

namespace NORDABEX.UMS.Shared.Models
{
    [SuppressMessage("ReSharper", "InconsistentNaming")]

    [DataContract]
    [Serializable]
    public class Account : ModelBase
    {
        private Customer cusCustomer;

        private Location locLocation;

        private Company _company;

        private AccountStatus asStatus;

        private AccountSummary smrAccount;

        private UtilityStatus usUtilityStatus;

        private ModelCollection<AccountStatusHistoryEntry> colAccountStatusHistory;

        /// <summary>
        /// AccountID shares storage with the inherited ModelID, so both names read and write one
        /// value.
        /// </summary>
        [DataMember]
        public virtual int AccountID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        [DataMember]
        public virtual Company Company
        {
            // DataContractSerializer runs no constructor, so this lazy null check is what gives a
            // deserialized account a Company. The default alphabetical member order reads Company
            // before CompanyID, so the ID lands in that object.
            get { return _company ?? (_company = new Company()); }
            set { _company = value; }
        }

        [DataMember]
        public virtual int CompanyID
        {
            get
            {
                return Company.CompanyID;
            }
            set
            {
                Company.CompanyID = value;
            }
        }

        [DataMember]
        public virtual int CustomerID
        {
            get
            {
                return Customer.CustomerID;
            }
            set
            {
                Customer.CustomerID = value;
            }
        }

        [DataMember]
        public virtual int LocationID
        {
            get
            {
                return Location.LocationID;
            }
            set
            {
                Location.LocationID = value;
            }
        }

        [DataMember]
        public virtual Customer Customer
        {
            get { return cusCustomer ?? (cusCustomer = new Customer()); }
            set { cusCustomer = value; }
        }

        [DataMember]
        public virtual Location Location
        {
            get { return locLocation ?? (locLocation = new Location()); }
            set { locLocation = value; }
        }

        /// <summary>
        /// Unlike Company, Customer and Location, the status, summary, history, deferred options
        /// and utility status are never created lazily and stay null until assigned.
        /// </summary>
        [DataMember]
        public virtual AccountStatus AccountStatus
        {
            get { return asStatus; }
            set { asStatus = value; }
        }

        [DataMember]
        public virtual AccountSummary AccountSummary
        {
            get { return smrAccount; }
            set { smrAccount = value; }
        }

        [DataMember]
        public virtual ModelCollection<AccountStatusHistoryEntry> AccountStatusHistory
        {
            get { return colAccountStatusHistory; }
            set { colAccountStatusHistory = value; }
        }

        [DataMember]
        public virtual ModelCollection<DeferredChargeOpt> DeferredChargeOpts { get; set; }

        [DataMember]
        public UtilityStatus UtilityStatus
        {
            get { return usUtilityStatus; }
            set { usUtilityStatus = value; }
        }
    }

}
