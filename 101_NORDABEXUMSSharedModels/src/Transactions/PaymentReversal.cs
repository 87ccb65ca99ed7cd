/*
 * Describes a payment reversal: the customer and location it applies to, the amount, date,
 * comment, the linked NSF master ID and whether it is an NSF reversal. Most members are virtual so
 * that subclasses such as NsfFee can override them. NsfInfo is not a data member and returns null
 * here.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Common.Limits;

namespace NORDABEX.UMS.Shared.Models.Transactions
{
	[Serializable]
	[DataContract]
    public class PaymentReversal : ModelBase
	{
		private string _comment;
		private bool _isNSF;
		private long? _nsfTranMasterID;
		private decimal _reversalAmount;
		private Customer _reversalCustomer;

		private DateTime? _reversalDate;
		private Location _reversalLocation;

		/// <summary>
		/// Starts with new Customer and Location objects, so reading ReversalCustomer or
		/// ReversalLocation on a fresh instance never gives null. It also resets PayMasterID, and
		/// with it the base LongModelID, to 0.
		/// </summary>
		public PaymentReversal()
        {    
			this.ReversalCustomer = new Customer();
			this.ReversalLocation = new Location();	
            this.ReversalDate = null;
			this.NsfTranMasterID = null;
            this.PayMasterID = 0;
            this.voidTransactions = false;
        }

        /// <summary>
        /// Set to false by the constructor. It is a data member, so callers can send it along with
        /// the reversal.
        /// </summary>
        [DataMember]
        public virtual bool voidTransactions { get; set; }

        [DataMember]
        public virtual string Comment { 
            get {
                return _comment;
            } 
            set {
                _comment = value;
            }
        }

		[DataMember]
		public long? NsfTranMasterID {
			get {
				return _nsfTranMasterID;
			}
			set {
				_nsfTranMasterID = value;
			}
		}

        [DataMember]
        public virtual decimal ReversalAmount { 
            get {
                return _reversalAmount;
            } 
            set {
                _reversalAmount = value;
            }
        }

        [DataMember]
        public virtual bool IsNSF {
            get {
                return _isNSF;
            } 
            set {
                _isNSF = value;
            }
        }

        [DataMember]
        public virtual DateTime? ReversalDate { 
            get {
                return _reversalDate;
            } 
            set {
                _reversalDate = value;
            }
        }

   
        [DataMember]
        public virtual Location ReversalLocation { 
            get {
                return _reversalLocation;
            } 
            set {
                _reversalLocation = value;
            }
        }

        [DataMember]
        public virtual Customer ReversalCustomer {
            get
            {
                return _reversalCustomer;
            }
            set
            {
                _reversalCustomer = value;
            }
        }
      
        /// <summary>
        /// PayMasterID is just the base LongModelID under another name, so assigning one changes
        /// the other.
        /// </summary>
        [DataMember]
        public virtual long PayMasterID
        {
            get { return base.LongModelID; }
            set { base.LongModelID = value; }
        }

        [DataMember]
        public virtual DateTime PaymentDate { get; set; }

        /// <summary>
        /// Returns null in the base class. NsfFee overrides it with an XML string and falls back to
        /// this null value when building the XML fails.
        /// </summary>
        public virtual string NsfInfo {
            get
            {
                return null;
            }
        }
    }
}
