/*
 * Serializable data contract holding one gateway relay reply as parsed fields, plus the raw reply
 * text in fullResponse. AuthNetClientProvider reads the response code, the authorization fields
 * and PaymentRegistrationID2 from it. The obsolete PaymentRegistrationID property is a
 * non-nullable view onto that same ID, and both properties are serialized.
 */
using System;
using System.Runtime.Serialization;

namespace Nordabex.Ums.PaymentProviders.AuthorizeNet.Client
{
    [Serializable, DataContract]
    public class AuthorizeNetGatewayResponse
    {
        [DataMember]
        public Guid AuthorizeNetGatewayResponseID { get; set; }
        [DataMember]
        public DateTime DateCreated { get; set; }
        [DataMember]
        public DateTime UtcDateCreated { get; set; }

        /// <summary>
        /// Maps Guid.Empty to and from a missing PaymentRegistrationID2. Reading returns Guid.Empty
        /// when no ID is stored, and writing Guid.Empty clears the stored ID.
        /// </summary>
        [DataMember]
        [Obsolete]
        public Guid PaymentRegistrationID
        {
            get => PaymentRegistrationID2 ?? Guid.Empty;
            set
            {
                // Assigning the value already stored is skipped. Because this setter writes
                // PaymentRegistrationID2, whichever of the two properties is assigned last decides
                // the stored ID.
                if (value != PaymentRegistrationID2)
                    PaymentRegistrationID2 = value == Guid.Empty ? null : (Guid?)value;
            }
        }

        /// <summary>
        /// Nullable. The parser treats 1 as accepted, 2 as declined, and everything else, null
        /// included, as an error.
        /// </summary>
        [DataMember]
        public int? ResponseCode { get; set; }
        [DataMember]
        public int? ResponseReasonCode { get; set; }
        [DataMember]
        public string ResponseReasonText { get; set; }
        [DataMember]
        public string AuthCode { get; set; }
        [DataMember]
        public string AVSCode { get; set; }
        [DataMember]
        public string TransID { get; set; }
        [DataMember]
        public string InvoiceNum { get; set; }
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public decimal? Amount { get; set; }
        [DataMember]
        public string Method { get; set; }
        [DataMember]
        public string Type { get; set; }
        /// <summary>
        /// Copied as is into the authorization's Last4.
        /// </summary>
        [DataMember]
        public string AccountNumber { get; set; }
        [DataMember]
        public string CardType { get; set; }
        [DataMember]
        public string SplitTenderID { get; set; }
        [DataMember]
        public decimal? PrepaidRequestedAmount { get; set; }
        [DataMember]
        public decimal? PrepaidBalanceOnCard { get; set; }
        [DataMember]
        public string CustID { get; set; }
        [DataMember]
        public string FirstName { get; set; }
        [DataMember]
        public string LastName { get; set; }
        [DataMember]
        public string Company { get; set; }
        [DataMember]
        public string Address { get; set; }
        [DataMember]
        public string City { get; set; }
        [DataMember]
        public string State { get; set; }
        [DataMember]
        public string Zip { get; set; }
        [DataMember]
        public string Country { get; set; }
        [DataMember]
        public string Phone { get; set; }
        [DataMember]
        public string Fax { get; set; }
        [DataMember]
        public string Email { get; set; }
        [DataMember]
        public string ShipToFirstName { get; set; }
        [DataMember]
        public string ShipToLastName { get; set; }
        [DataMember]
        public string ShipToCompany { get; set; }
        [DataMember]
        public string ShipToAddress { get; set; }
        [DataMember]
        public string ShipToCity { get; set; }
        [DataMember]
        public string ShipToState { get; set; }
        [DataMember]
        public string ShipToZip { get; set; }
        [DataMember]
        public string ShipToCountry { get; set; }
        [DataMember]
        public decimal? Tax { get; set; }
        [DataMember]
        public decimal? Duty { get; set; }
        [DataMember]
        public decimal? Freight { get; set; }
        [DataMember]
        public string TaxExempt { get; set; }
        [DataMember]
        public string PONum { get; set; }
        [DataMember]
        public string MD5Hash { get; set; }
        /// <summary>
        /// Copied into the authorization's CVVResponse, just as AVSCode is copied into AVSResponse.
        /// </summary>
        [DataMember]
        public string Cvv2RespCode { get; set; }
        [DataMember]
        public string CavvResponse { get; set; }
        /// <summary>
        /// Raw reply text, copied unchanged into the authorization's FullResponse.
        /// </summary>
        [DataMember]
        public string fullResponse { get; set; }
        /// <summary>
        /// The ID the parser requires. A response without it is rejected with ArgumentException,
        /// and when it is present it becomes both the payment ID and the CUSIUID.
        /// </summary>
        [DataMember]
        public Guid? PaymentRegistrationID2 { get; set; }
    }
}
