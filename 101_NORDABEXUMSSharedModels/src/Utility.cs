/*
 * Serializable utility service record that ties a customer and a service location to status,
 * billing and exemption settings. CustomerID and ServiceLocationID prefer the ID of the linked
 * object when one is set and fall back to their own stored values. UtilityStatusID and
 * BillStatusID are stored apart from the UtilityStatus and BillStatus objects. The remaining
 * members are flags, amounts and IDs that the class stores without checks.
 */
using NORDABEX.UMS.Shared.Models.Utilities;
using System;
using System.Runtime.Serialization;
namespace NORDABEX.UMS.Shared.Models
{
    [DataContract, Serializable]

    public class Utility : ModelBase
    {
        /// <summary>
        /// intCustomerID and intServiceLocationID are read only when the matching object is null;
        /// intUtilityStatusID and intBillStatusID are always returned as stored.
        /// </summary>
        private Int32 intCustomerID;
        private Int32 intServiceLocationID;
        private Int32 intUtilityStatusID;
        private Int32 intBillStatusID;

        private Customer cusCustomer;
        private ServiceLocation slcServiceLocation;
        private UtilityStatus ustUtilityStatus;
        /// <summary>
        /// Names this namespace's BillStatus explicitly. The unqualified BillStatus on the property
        /// resolves to the same type, because the enclosing namespace is searched before the
        /// Utilities using.
        /// </summary>
        private NORDABEX.UMS.Shared.Models.BillStatus bstBillStatus;

        [DataMember]
        public virtual Int32 UtilityID
        {
            get
            {
                return ModelID;
            }
            set
            {
                ModelID = value;
            }
        }

        [DataMember]
        public virtual Int32 CustomerID
        {
            get
            {
                // The linked object wins: with Customer.CustomerID 42 and a stored 7 this returns
                // 42, and clearing Customer brings back 7.
                if (cusCustomer != null)
                {
                    return cusCustomer.CustomerID;
                }
                return intCustomerID;
            }
            set
            {
                // Writes only the fallback, so while Customer is set this assignment does not show
                // through the getter.
                intCustomerID = value;
            }
        }

        [DataMember]
        public virtual Int32 ServiceLocationID
        {
            get
            {
                // Same rule as CustomerID: ServiceLocation.ServiceLocationID first, then the
                // stored value.
                if (slcServiceLocation != null)
                {
                    return slcServiceLocation.ServiceLocationID;
                }
                return intServiceLocationID;
            }
            set
            {
                intServiceLocationID = value;
            }
        }

        [DataMember]
        public virtual Int32 UtilityStatusID
        {
            get
            {
                // Not derived from UtilityStatus; the ID and the object can disagree, and each is
                // returned as stored.
                return intUtilityStatusID;
            }
            set
            {
                intUtilityStatusID = value;
            }
        }

        [DataMember]
        public virtual Int32 BillStatusID
        {
            get
            {
                // Likewise independent of the BillStatus object.
                return intBillStatusID;
            }
            set
            {
                intBillStatusID = value;
            }
        }

        [DataMember]
        public virtual Customer Customer
        {
            get
            {
                return cusCustomer;
            }
            set
            {
                cusCustomer = value;
            }
        }

        [DataMember]
        public virtual ServiceLocation ServiceLocation
        {
            get
            {
                return slcServiceLocation;
            }
            set
            {
                slcServiceLocation = value;
            }
        }

        [DataMember]
        public virtual UtilityStatus UtilityStatus
        {
            get
            {
                return ustUtilityStatus;
            }
            set
            {
                ustUtilityStatus = value;
            }
        }

        [DataMember]
        public virtual BillStatus BillStatus
        {
            get
            {
                return bstBillStatus;
            }
            set
            {
                bstBillStatus = value;
            }
        }

        [DataMember]
        public virtual DateTime DateServiceOn
        {
            get;
            set;
        }

        /// <summary>
        /// The IsExempt flags are independent booleans, all false on a new instance; nothing here
        /// combines them.
        /// </summary>
        [DataMember]
        public virtual Boolean IsExemptDiscount
        {
            get;
            set;
        }

        [DataMember]
        public virtual Boolean IsExemptPenalty
        {
            get;
            set;
        }

        [DataMember]
        public virtual Boolean IsExemptInterest
        {
            get;
            set;
        }

        [DataMember]
        public virtual Boolean IsExemptShutoff
        {
            get;
            set;
        }

        [DataMember]
        public virtual Boolean IsExemptLien
        {
            get;
            set;
        }

        [DataMember]
        public virtual Boolean IsExemptNSF
        {
            get;
            set;
        }

        [DataMember]
        public virtual Boolean IsExemptCollection
        {
            get;
            set;
        }

        /// <summary>
        /// Nullable amounts: null is distinct from 0, so callers can tell an unset limit from a
        /// zero limit.
        /// </summary>
        [DataMember]
        public virtual Nullable<Decimal> MaxUsage
        {
            get;
            set;
        }

        [DataMember]
        public virtual Nullable<Decimal> MaxCost
        {
            get;
            set;
        }

        [DataMember]
        public virtual Boolean IsBudgetBill
        {
            get;
            set;
        }

        /// <summary>
        /// The override values stay null until set, so null means no override rather than an
        /// override of 0.
        /// </summary>
        [DataMember]
        public virtual Nullable<Decimal> AmtOverride
        {
            get;
            set;
        }

        [DataMember]
        public virtual Nullable<Decimal> UsageOverride
        {
            get;
            set;
        }

        [DataMember]
        public virtual Nullable<Decimal> MinUsagePenalty
        {
            get;
            set;
        }

        [DataMember]
        public virtual Boolean IsActive
        {
            get;
            set;
        }

        /// <summary>
        /// UsePreAvg and PreAvg are stored separately; PreAvg is a non-nullable decimal and holds 0
        /// when unset.
        /// </summary>
        [DataMember]
        public virtual Boolean UsePreAvg
        {
            get;
            set;
        }

        [DataMember]
        public virtual Decimal PreAvg
        {
            get;
            set;
        }

        [DataMember]
        public virtual Boolean IsAllocate
        {
            get;
            set;
        }

        /// <summary>
        /// An integer here, not the User object that UDC and TranMaster use under the same name.
        /// </summary>
        [DataMember]
        public virtual int UserAltered
        {
            get;
            set;
        }

        /// <summary>
        /// Nullable, so 0 and unset stay distinct.
        /// </summary>
        [DataMember]
        public virtual Nullable<Int32> BillDateID
        {
            get;
            set;
        }

        [DataMember]
        public virtual Nullable<Int32> PrimeServiceID
        {
            get;
            set;
        }

        /// <summary>
        /// Null until assigned; no default collection is created.
        /// </summary>
        [DataMember]
        public ModelCollection<UtilityTaxExemption> TaxExemptions { get; set; }
    }
}
