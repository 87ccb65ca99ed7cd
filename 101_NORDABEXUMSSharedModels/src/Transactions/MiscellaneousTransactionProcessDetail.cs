/*
 * Bundles a batch of miscellaneous transactions with the company ID, the altering user's ID, the
 * chosen option, the adjustment reason code and the transaction type, so one serializable object
 * describes a whole processing request.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Common.Limits;
using NORDABEX.UMS.Shared.Models.MiscCode;

namespace NORDABEX.UMS.Shared.Models.Transactions
{
	[Serializable]
	[DataContract]
	public class MiscellaneousTransactionProcessDetail
	{
		[DataMember]
		public ModelCollection<MiscellaneousTransaction> Items { get; set; }

		[DataMember]
		public int CompanyID { get; set; }

		[DataMember]
		public int UserAltered { get; set; }

		[DataMember]
		public MiscellaneousTransactionOption MiscTranOption{ get; set; }

		[DataMember]
		public WizardAdjReasonCode AdjReasonCode { get; set; }

		[DataMember]
		public TransactionType TransactionType { get; set; }
	}
}
