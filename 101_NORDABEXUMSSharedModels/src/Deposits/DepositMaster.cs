using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Admin;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Shared.Models.Deposits
{
    /// <summary>
    /// Represents Deposit Master entity in the model
    /// </summary>
    [Serializable]
    [DataContract]
    public class DepositMaster : ModelBase
    {
        /// <summary>
        /// All related objects are created on first read, so the pass-through identifier properties
        /// below never see a null reference unless a setter assigns null.
        /// </summary>
        private DepositCode _code;
        private Company     _company;
        private Customer    _customer;
        private Location    _location;
        private DepositArrangement _arrangement;

        #region Properties
        /// <summary>
        /// Gets or sets the deposit master identifier.
        /// </summary>
        /// <value>
        /// The deposit master identifier.
        /// </value>
        [DataMember]
        public virtual int DepositMasterID
        {
            get
            {
                // The deposit master identifier is the shared ModelID from ModelBase.
                return ModelID;
            }
            set
            {
                ModelID = value;
            }
        }



        /// <summary>
        /// Gets or sets the deposit code.
        /// </summary>
        /// <value>
        /// The deposit code.
        /// </value>
        [DataMember]
        public virtual DepositCode DepositCode
        {
            get
            {
                if (_code == null)
                {
                    _code = new DepositCode();
                }
                return _code;
            }
            set
            {
                _code = value;
            }
        }

        /// <summary>
        /// Gets or sets the deposit identifier.
        /// </summary>
        /// <value>
        /// The deposit identifier.
        /// </value>
        [DataMember]
        public virtual Int32 DepositID
        {
            get
            {
                // This passes through to DepositCode. Assigning a new DepositCode afterwards
                // replaces the value set here.
                return DepositCode.DepositID;
            }
            set
            {
                DepositCode.DepositID = value;
            }
        }

        /// <summary>
        /// Gets or sets the customer.
        /// </summary>
        /// <value>
        /// The customer.
        /// </value>
        [DataMember]
        public virtual Customer Customer
        {
            get
            {
                if (_customer == null)
                {
                    _customer = new Customer();
                }
                return _customer;
            }
            set
            {
                _customer = value;
            }
        }

        /// <summary>
        /// Gets or sets the customer identifier.
        /// </summary>
        /// <value>
        /// The customer identifier.
        /// </value>
        [DataMember]
        public virtual Int32 CustomerID
        {
            get
            {
                // This passes through to Customer, so reading it on an empty master creates a
                // default Customer.
                return Customer.CustomerID;
            }
            set
            {
                Customer.CustomerID = value;
            }
        }

        /// <summary>
        /// Gets or sets the location.
        /// </summary>
        /// <value>
        /// The location.
        /// </value>
        [DataMember]
        public virtual Location Location
        {
            get
            {
                if (_location == null)
                {
                    _location = new Location();
                }
                return _location;
            }
            set
            {
                _location = value;
            }
        }

        /// <summary>
        /// Gets or sets the location identifier.
        /// </summary>
        /// <value>
        /// The location identifier.
        /// </value>
        [DataMember]
        public virtual Int32 LocationID
        {
            get
            {
                // This passes through to Location, so reading it on an empty master creates a
                // default Location.
                return Location.LocationID;
            }
            set
            {
                Location.LocationID = value;
            }
        }

        /// <summary>
        /// Gets or sets the deposit no.
        /// </summary>
        /// <value>
        /// The deposit no.
        /// </value>
        [DataMember]
        public virtual String DepositNo { get; set; }

        /// <summary>
        /// Gets or sets the deposit start date.
        /// </summary>
        /// <value>
        /// The deposit start date.
        /// </value>
        [DataMember]
        public virtual DateTime DepositDate { get; set; }

        /// <summary>
        /// Gets or sets the initial deposit amount.
        /// </summary>
        /// <value>
        /// The initial deposit amount.
        /// </value>
        [DataMember]
        public virtual Decimal InitialDepositAmount { get; set; }

        /// <summary>
        /// Gets or sets the last interest date.
        /// </summary>
        /// <value>
        /// The last interest date.
        /// </value>
        [DataMember]
        public virtual DateTime? LastInterestDate { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [on arrangement].
        /// </summary>
        /// <value>
        /// <c>true</c> if [on arrangement]; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        public virtual Boolean OnArrangement { get; set; }

        /// <summary>
        /// Gets or sets the arrangement.
        /// </summary>
        /// <value>
        /// The arrangement.
        /// </value>
        [DataMember]
        public virtual DepositArrangement Arrangement
        {
            get
            {
                // The arrangement is created on first read whether or not OnArrangement is set, so
                // a non-null Arrangement does not by itself mean the deposit is on an arrangement.
                if (_arrangement == null)
                {
                    _arrangement = new DepositArrangement();
                }
                return _arrangement;
            }
            set
            {
                _arrangement = value;
            }
        }

        /// <summary>
        /// Gets or sets the company identifier.
        /// </summary>
        /// <value>
        /// The company identifier.
        /// </value>
        [DataMember]
        public virtual Int32 CompanyID
        {
            get
            {
                // This passes through to Company. It is separate from DepositCode.CompanyID, and
                // nothing here keeps the two equal.
                return Company.CompanyID;
            }
            set
            {
                Company.CompanyID = value;
            }
        }

        /// <summary>
        /// Gets or sets the company.
        /// </summary>
        /// <value>
        /// The company.
        /// </value>
        [DataMember]
        public virtual Company Company
        {
            get
            {
                if (_company == null)
                {
                    _company = new Company();
                }
                return _company;
            }
            set
            {
                _company = value;
            }
        }
        #endregion
    }
}
