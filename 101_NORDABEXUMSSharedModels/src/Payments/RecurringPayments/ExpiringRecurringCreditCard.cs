/*
 * Serializable record of a customer's stored card that is expiring, together with the contact
 * details needed to reach the customer: mailing address, phone, SMS phone and email. It also holds
 * the tokens and gateway ID that identify the stored payment, plus the location and a message.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Payments.RecurringPayments
{
    [DataContract]
    [Serializable]
    public class ExpiringRecurringCreditCard
    {
        [DataMember]
        public int CustomerID { get; set; }
        [DataMember]
        public string AccountNo { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string CardLast4 { get; set; }
        /// <summary>
        /// Free-text expiry kept alongside the DateTime ExpiryDate below; the two are set
        /// independently and nothing here keeps them in step.
        /// </summary>
        [DataMember]
        public string CardExpiry { get; set; }
        [DataMember]
        public string MailingAddress { get; set; }
        [DataMember]
        public string PhoneNo { get; set; }
        [DataMember]
        public string EmailAdrs { get; set; }
        /// <summary>
        /// Customer and payment tokens are the gateway references; no full card number field
        /// exists, only the last four digits.
        /// </summary>
        [DataMember]
        public string CustomerToken { get; set; }
        [DataMember]
        public string PaymentToken { get; set; }
        [DataMember]
        public int GatewayID { get; set; }
        [DataMember]
        public DateTime ExpiryDate { get; set; }
        [DataMember]
        public string Message { get; set; }
        [DataMember]
        public string SmsPhoneNo { get; set; }
        [DataMember]
        public bool IsWallet { get; set; }
        [DataMember]
        public int LocationID { get; set; }
    }
}
