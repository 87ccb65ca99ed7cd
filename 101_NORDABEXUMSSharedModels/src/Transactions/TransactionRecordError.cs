/*
 * Pairs a transaction record with an error message. Unlike the other error record classes here, it
 * derives from ModelBase and has no error or warning flags.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Common.Limits;

namespace NORDABEX.UMS.Shared.Models.Transactions
{
	[Serializable]
	[DataContract]
	public class TransactionRecordError:ModelBase
	{
		[DataMember]
		public TransactionRecord TransactionRecord { get; set; }

		[DataMember]
		public string ErrorMessage { get; set; }

		public TransactionRecordError(TransactionRecord item, string errorMessage)
		{
			this.TransactionRecord = item;
			ErrorMessage = errorMessage;
		}

		public TransactionRecordError() {}
	}
}
