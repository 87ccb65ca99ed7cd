/*
 * Pairs a miscellaneous transaction with an error message, so a flagged row can be returned
 * together with its data. Neither constructor sets HasErrors or HasWarnings, so both stay false
 * until assigned.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Transactions
{
	[Serializable]
	[DataContract]
	public class MiscellaneousTransactionErrorRecord
	{
		[DataMember]
		public MiscellaneousTransaction MiscellaneousRecord { get; set; }

		[DataMember]
		public string ErrorMessage { get; set; }

        [DataMember]
		public bool HasErrors { get; set; }

        [DataMember]
		public bool HasWarnings { get; set; }

		public MiscellaneousTransactionErrorRecord(MiscellaneousTransaction item, string errorMessage)
		{
			MiscellaneousRecord = item;
			ErrorMessage = errorMessage;
		}

		public MiscellaneousTransactionErrorRecord() {}
	}
}
