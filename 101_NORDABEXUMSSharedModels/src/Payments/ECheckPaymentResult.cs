using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Payments
{
	/// <summary>
	/// Class for details about a result from an eCheck payment
	/// </summary>
	[Serializable]
	[DataContract]
	public class ECheckPaymentResult : ModelBase
	{
		/// <summary>
		/// Whether the payment was successful or not.
		/// </summary>
		[DataMember]
		public bool Success { get; set; }

		/// <summary>
		/// The payment response message.
		/// </summary>
		[DataMember]
		public string ResponseMessage { get; set; }

		/// <summary>
		/// The payment authorization code.
		/// </summary>
		[DataMember]
		public string AuthCode { get; set; }

		/// <summary>
		/// Transaction ID.
		/// </summary>
		[DataMember]
		public string TransactionID { get; set; }
	}
}
