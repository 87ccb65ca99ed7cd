/*
 * Holds one payment as a serializable model: amount, date, batch, customer, location and pay
 * method text.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Common.Limits;

namespace NORDABEX.UMS.Shared.Models.Transactions
{
	[Serializable]
	[DataContract]
	public class PaymentRecord : ModelBase {
		/// <summary>
		/// PayMasterID has no field of its own. It reads and writes the base LongModelID, so the
		/// two are always the same value.
		/// </summary>
		[DataMember]
		public long PayMasterID
		{
			get { return base.LongModelID; }
			set { base.LongModelID = value; }
		}

		[DataMember]
		public decimal Amount { get; set; }

		[DataMember]
		public DateTime PaymentDate { get; set; }

		[DataMember]
		public Batch Batch { get; set; }

		[DataMember]
		public Customer Customer { get; set; }

		[DataMember]
		public Location Location { get; set; }

		[DataMember]
		public string PayMethod { get; set; }
	}
}
