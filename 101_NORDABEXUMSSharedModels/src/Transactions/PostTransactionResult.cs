/*
 * Reports the result of a posting session. SessionID maps onto the base LongModelID, HasError and
 * ProcessingError sum up any failure, and ErrorRecords carries the failed rows as a DataTable.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Transactions
{
	[Serializable]
	[DataContract]
	public class PostTransactionResult : ModelBase
	{
		public PostTransactionResult(){}

		[DataMember]
		public virtual long SessionID 
		{
			get { return LongModelID; }
			set { LongModelID = value; }
		}

		[DataMember]
		public bool HasError { get; set; }

		[DataMember]
		public System.Data.DataTable ErrorRecords { get; set; }

		[DataMember]
		public string ProcessingError { get; set; }
	}
}
