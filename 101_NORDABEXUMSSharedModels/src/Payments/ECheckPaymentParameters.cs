/*
 * Serializable request bundling a gateway ID, the eCheck payment to process and the relay client
 * credentials to use for it.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Shared.Models.Payments.RelayServer;

namespace NORDABEX.UMS.Shared.Models.Payments
{
	[System.Serializable]
	[DataContract]
	public class ECheckPaymentParameters : ModelBase
	{
        [DataMember]
        public int GatewayID { get; set; }

		[DataMember]
		public ECheckPayment ECheckPayment { get; set; }

		[DataMember]
		public RelayClientCredentials Relay { get; set; }
	}
}
