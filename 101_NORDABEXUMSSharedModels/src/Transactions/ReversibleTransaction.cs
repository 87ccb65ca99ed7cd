/*
 * A flat row describing a transaction that can be reversed. Account, location, name, address and
 * zip are plain strings, alongside the dates, amount, type and flags. MasterID is the base
 * LongModelID under another name. Lists of these go into TransactionReversalProcessDetail.Items,
 * and a row with a message goes into ReversibleTransactionErrorRecord.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Transactions
{
	[Serializable]
	[DataContract]
	public class ReversibleTransaction : ModelBase
	{
		[DataMember]
		public long MasterID
		{
			get { return base.LongModelID; }
			set { base.LongModelID = value; }
		}
		[DataMember]
		public string AccountNo { get; set; }
		[DataMember]
		public int? CustomerID { get; set; }
		[DataMember]
		public string LocationNo { get; set; }
		[DataMember]
		public int? LocationID { get; set; }
		[DataMember]
		public string Name { get; set; }
		[DataMember]
		public string Address { get; set; }
		[DataMember]
		public string ZipCode { get; set; }
		[DataMember]
		public DateTime TranDate { get; set; }
		[DataMember]
		public DateTime DateAltered { get; set; }
		[DataMember]
		public bool IsDeposit { get; set; }
		[DataMember]
		public string TransactionType { get; set; }
		[DataMember]
		public decimal Amount { get; set; }
		[DataMember]
		public bool PrimaryTransaction { get; set; }
		[DataMember]
		public bool IsEPayment { get; set; }
	}
}
