/*
 * Describes one reversal request: the transactions to reverse, the altering user's ID, the
 * reversal date, a comment and a PostTransaction flag. Items is not initialized, so it is null
 * until assigned.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Common.Limits;

namespace NORDABEX.UMS.Shared.Models.Transactions
{
	[Serializable]
	[DataContract]
	public class TransactionReversalProcessDetail
	{
		[DataMember]
		public int UserAltered { get; set; }

		[DataMember]
		public DateTime ReversalDate { get; set; }

		[DataMember]
		public ModelCollection<ReversibleTransaction> Items { get; set; }

		[DataMember]
		public string Comment { get; set; }

		[DataMember]
		public bool PostTransaction { get; set; }
	}
}
