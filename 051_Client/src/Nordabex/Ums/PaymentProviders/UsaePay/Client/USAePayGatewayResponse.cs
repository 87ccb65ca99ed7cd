/*
 * Data-contract record of one gateway transaction reply. It carries status, authorization, address
 * and card-code checks, currency conversion and receipt fields, plus the payment registration the
 * reply belongs to. The registration is stored in the nullable PaymentRegistrationID2. The
 * obsolete PaymentRegistrationID projects that value as a plain Guid, and both are data members.
 */
using System;
using System.Runtime.Serialization;

namespace Nordabex.Ums.PaymentProviders.UsaePay.Client
{
	[DataContract]
	public class USAePayGatewayResponse
	{
		[DataMember]
		public Guid USAePayGatewayResponseID { get; set; }

		[DataMember]
		public DateTime DateCreated { get; set; }

		[DataMember]
		public DateTime UtcDateCreated { get; set; }

		[Obsolete]
		[DataMember]
		public Guid PaymentRegistrationID
		{
			get
			{
				// Reports Guid.Empty when no registration is set, so readers of this member never
				// see null.
				return PaymentRegistrationID2 ?? Guid.Empty;
			}
			set
			{
				// Writes only when the value differs from the current projection. Assigning
				// Guid.Empty clears the nullable field to null instead of storing an empty Guid.
				// For example, setting Guid.Empty while PaymentRegistrationID2 is already null
				// changes nothing.
				if (value != (PaymentRegistrationID2 ?? Guid.Empty))
				{
					if (value == Guid.Empty)
					{
						PaymentRegistrationID2 = null;
					}
					else
					{
						PaymentRegistrationID2 = value;
					}
				}
			}
		}

		[DataMember]
		public string Status { get; set; }

		[DataMember]
		public string AuthCode { get; set; }

		[DataMember]
		public decimal? AuthAmount { get; set; }

		[DataMember]
		public string RefNum { get; set; }

		[DataMember]
		public string Batch { get; set; }

		[DataMember]
		public decimal? RemainingBalance { get; set; }

		[DataMember]
		public string AvsResult { get; set; }

		[DataMember]
		public string AvsResultCode { get; set; }

		[DataMember]
		public string Cvv2Result { get; set; }

		[DataMember]
		public string Cvv2ResultCode { get; set; }

		[DataMember]
		public string VpasResultCode { get; set; }

		/// <summary>
		/// The provider reads "A" as approved and "D" as rejected, and treats any other value as a
		/// failure.
		/// </summary>
		[DataMember]
		public string Result { get; set; }

		[DataMember]
		public string Error { get; set; }

		[DataMember]
		public int? ErrorCode { get; set; }

		[DataMember]
		public string AcsUrl { get; set; }

		[DataMember]
		public string Payload { get; set; }

		/// <summary>
		/// Compared case-insensitively against "Y" by the provider, and checked before Result.
		/// </summary>
		[DataMember]
		public string IsDuplicate { get; set; }

		[DataMember]
		public decimal? ConvertedAmount { get; set; }

		[DataMember]
		public string ConvertedAmountCurrency { get; set; }

		[DataMember]
		public decimal? ConversionRate { get; set; }

		[DataMember]
		public string CustNum { get; set; }

		[DataMember]
		public string ResponseHash { get; set; }

		[DataMember]
		public string ProcRefNum { get; set; }

		[DataMember]
		public string CardLevelResult { get; set; }

		[DataMember]
		public string BatchRefNum { get; set; }

		[DataMember]
		public string CustReceiptResult { get; set; }

		[DataMember]
		public string Invoice { get; set; }

		[DataMember]
		public string fullResponse { get; set; }

		/// <summary>
		/// Source of truth for the registration. The provider rejects any reply in which this has
		/// no value.
		/// </summary>
		[DataMember]
		public Guid? PaymentRegistrationID2 { get; set; }

	}
}
