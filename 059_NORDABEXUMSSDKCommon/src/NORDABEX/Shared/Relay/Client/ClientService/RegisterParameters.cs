/*
 * Serializable set of options for a payment registration: a fee flag, the payment kind, the
 * amount, test mode, two endpoints and a billing system name.
 */
using System.Runtime.Serialization;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway;

namespace NORDABEX.Shared.Relay.Client.ClientService
{
	[DataContract]
	public class RegisterParameters
	{
		[DataMember]
		public bool ApplyServiceFee { get; set; }
		[DataMember]
		public PaymentTypeKind PaymentType { get; set; }

		[DataMember]
		public decimal PaymentAmount { get; set; }

		#region TestMode

		private bool _testMode;

		[DataMember]
		public bool TestMode
		{
			get { return _testMode; }
			set { _testMode = value; }
		}

		#endregion
		
		[DataMember]
		public string RemoteEndPoint { get; set; }

		[DataMember]
		public string PostbackEndpoint { get; set; }

		/// <summary>
		/// Sets BillingSystem to "UMS" by default. Data-contract deserialization does not run
		/// constructors, so a received object keeps whatever value its payload carried.
		/// </summary>
		public RegisterParameters()
		{
			BillingSystem = "UMS";
		}

		[DataMember]
		public string BillingSystem { get; set; }
	}
}
