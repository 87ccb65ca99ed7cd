/*
 * Describes how one deposit is applied on a final bill: the deposit master, the account, the
 * application method, an optional customer and location, and the services chosen for it.
 * DepositMaster, Account and FinalMethod are created on first read, so their ID shortcuts can be
 * read or written at any time. Customer and Location stay null until set, and their ID shortcuts
 * are nullable and follow the same null or stub or update-in-place rule.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Deposits;

namespace NORDABEX.UMS.Shared.Models.Billing
{
    [Serializable]
    [DataContract]
    public class FinalDepositApplication : ModelBase
    {
        /// <summary>
        /// Backing fields for the properties below; only the three lazily created ones are ever
        /// filled by a getter.
        /// </summary>
        private Account                                 _account;
        private DepositApplicationMethod                _finalMethod;
        private DepositMaster                           _depositMaster;
        private Customer                                _customer;
        private Location                                _location;
        private ModelCollection<FinalDepositApplyService> _finalDepositApplyService;

        /// <summary>
        /// Only the constructor gives the service collection a starting value, so a new instance
        /// has an empty collection rather than null.
        /// </summary>
        public FinalDepositApplication()
        {
            this._finalDepositApplyService = new ModelCollection<FinalDepositApplyService>();
        }

        [DataMember]
        public DepositMaster DepositMaster
        {
            // Setting null and then reading returns a new, empty DepositMaster, so this getter
            // never returns null.
            get { return _depositMaster ?? (_depositMaster = new DepositMaster()); }
            set { _depositMaster = value; }
        }

        [IgnoreDataMember]
        public int DepositMasterID
        {
            // Goes through the lazy getter, so writing the ID on a fresh instance first creates
            // the DepositMaster and then sets its ID.
            get { return DepositMaster.DepositMasterID; }
            set { DepositMaster.DepositMasterID = value; }
        }

        [DataMember]
        public Account Account
        {
            get { return _account ?? (_account = new Account()); }
            set { _account = value; }
        }

        [IgnoreDataMember]
        public int AccountID
        {
            get { return Account.AccountID; }
            set { Account.AccountID = value; }
        }

        [DataMember]
        public DepositApplicationMethod FinalMethod
        {
            // Lazily created in the same way as DepositMaster, so DepositApplicationMethodID never
            // dereferences null.
            get { return _finalMethod ?? (_finalMethod = new DepositApplicationMethod()); }
            set { _finalMethod = value; }
        }

        [IgnoreDataMember]
        public int DepositApplicationMethodID
        {
            get { return FinalMethod.DepositApplicationMethodID; }
            set { FinalMethod.DepositApplicationMethodID = value; }
        }

        [DataMember]
        public Customer Customer
        {
            // Unlike DepositMaster, this getter creates nothing, so it can return null and
            // CustomerID has to check for that.
            get { return _customer; }
            set { _customer = value; }
        }
        
        [IgnoreDataMember]
        public int? CustomerID
        {
            get { return Customer != null ? Customer.CustomerID : (int?) null; }
            set 
            {
                // Setting null drops the customer. A value with no customer creates a stub
                // carrying only that ID. A value with an existing customer only changes that
                // customer's ID.
                if (value == null)
                    Customer = null;
                else
                    if (Customer == null)
                        Customer = new Customer { CustomerID = (int) value};
                    else 
                        Customer.CustomerID = (int) value;
            }
        }

        [DataMember]
        public Location Location
        {
            get { return _location; }
            set { _location = value; }
        }

        /// <summary>
        /// A plain flag carried with the application; nothing in this class reads it.
        /// </summary>
        [DataMember]
        public bool CalculateInterest { get; set; }
        
        [IgnoreDataMember]
        public int? LocationID
        {
            // Mirrors CustomerID: it returns null when there is no Location, and its setter clears
            // the location, creates a stub or updates the ID in place.
            get { return Location != null ? Location.LocationID : (int?)null; }
            set
            {
                if (value == null)
                    Location = null;
                else
                    if (Location == null)
                        Location = new Location { LocationID = (int)value };
                    else
                        Location.LocationID = (int)value;
            }
        }

        [DataMember]
        public virtual ModelCollection<FinalDepositApplyService> FinalDepositApplyServices
        {
            // The setter accepts null, which replaces the empty collection made in the
            // constructor.
            get { return _finalDepositApplyService; }
            set { _finalDepositApplyService = value; }
        }
    }
}
