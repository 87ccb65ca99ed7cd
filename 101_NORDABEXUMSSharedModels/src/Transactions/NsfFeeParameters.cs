/*
 * Pairs the account an NSF fee applies to with the pay method details it concerns, as one
 * serializable model.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Common.Limits;

namespace NORDABEX.UMS.Shared.Models.Transactions
{
	[Serializable]
	[DataContract]
	public class NsfFeeParameters : ModelBase
	{
		[DataMember]
		public Account NsfAccount { get; set; }
		[DataMember]
		public ModelCollection<PayMethodDetail> NsfDetails {get; set;}
	}
}
