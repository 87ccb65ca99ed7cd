/*
 * Result of deleting one scheduled payment. The error flag and message are serialized, but the
 * wrapped ScheduledPayment has no DataMember attribute.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Payments
{
	[Serializable]
	[DataContract]
	public class ScheduledPaymentDeleteResult
	{
		public ScheduledPaymentDeleteResult(ScheduledPayment scheduledPayment)
		{
			this.ScheduledPayment = scheduledPayment;
		}

		public ScheduledPayment ScheduledPayment { get; set; }

		[DataMember]
		public bool HasError { get; set; }

		[DataMember]
		public string Message { get; set; }
	}
}
