/*
 * Represents a posted transaction: customer, location, date, amount, type, display name and
 * address, deposit and voidability flags, and an optional linked payment master ID. TranMasterID
 * is the base LongModelID under another name. Amount, Address and Name use explicit backing fields
 * but act as plain get/set properties.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Common.Limits;

namespace NORDABEX.UMS.Shared.Models.Transactions
{
	[Serializable]
	[DataContract]
	public class TransactionRecord : ModelBase {
		private string strAddress;
		private string strName;
		private decimal decAmount;

		[DataMember]
		public long TranMasterID
		{
			get { return base.LongModelID; }
			set { base.LongModelID = value; }
		}
								  
		[DataMember]
		public Customer Customer { get; set; }
 
		[DataMember]
		public Location Location { get; set; }

		[DataMember]
		public string Comment { get; set; }

		[DataMember]
		public DateTime TranDate { get; set; }

		[DataMember]
		public decimal Amount { get{ return decAmount;} set{ decAmount = value;} }

		[DataMember]
		public DateTime DateAltered { get; set; }

		[DataMember]
		public string TransactionType { get; set; }

		[DataMember]
		public string Address { get { return this.strAddress; } set { this.strAddress = value; } }

		[DataMember]
		public string Name { get { return this.strName; } set { this.strName = value; } }
        
        [DataMember]
        public bool IsDeposit { get; set; }
        
        [DataMember]
        public bool IsVoidable { get; set; } 

        /// <summary>
        /// Nullable here, unlike PaymentReversal.PayMasterID, so a transaction with no linked
        /// payment can carry null.
        /// </summary>
        [DataMember]
        public long? PayMasterID { get; set; }
	}
}
