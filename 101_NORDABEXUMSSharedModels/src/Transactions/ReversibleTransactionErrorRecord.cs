/*
 * Pairs a reversible transaction with an error message for reporting. The two-argument constructor
 * sets only those two, so HasErrors and HasWarnings stay false until assigned, and the empty
 * constructor leaves every member unset.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Transactions
{
	[Serializable]
	[DataContract]
	public class ReversibleTransactionErrorRecord
	{
		[DataMember]
		public ReversibleTransaction ReversibleRecord { get; set; }

		[DataMember]
		public string ErrorMessage { get; set; }

		[DataMember]
		public bool HasErrors { get; set; }

		[DataMember]
		public bool HasWarnings { get; set; }

		public ReversibleTransactionErrorRecord(ReversibleTransaction item, string errorMessage)
		{
			ReversibleRecord = item;
			ErrorMessage = errorMessage;
		}

		public ReversibleTransactionErrorRecord() {}
	}
}
