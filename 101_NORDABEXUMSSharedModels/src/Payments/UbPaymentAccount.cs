/*
 * Serializable line of a payment that names one customer and location by ID and number, with the
 * amount due and how the payment is distributed.
 */
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Payments
{
	[System.Serializable()]
	[DataContract]
	public class UbPaymentAccount
	{
		#region Serializable Properties

		[DataMember]
		public virtual int CustomerID { get; set; }

		[DataMember]
		public virtual int LocationID { get; set; }

		[DataMember]
		public virtual string AccountNo { get; set; }

		[DataMember]
		public virtual string LocationNo { get; set; }

		/// <summary>
		/// Instances created with new start with Automatic.
		/// </summary>
		[DataMember]
		public virtual PayDistribution DistributionMethod { get; set; } = PayDistribution.Automatic;

		[DataMember]
		public virtual decimal AmountDue { get; set; }
		#endregion
	} 
}
