/*
 * Bundles the inputs for one e-check payment: the customer's bank account, the amount, check and
 * invoice references, a billing address and fees. It is not a ModelBase, so it carries no ID, row
 * version or change events.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.Shared.Models
{
    [DataContract, Serializable]
    public class ECheckProcessingParameters
    {
        [DataMember]
        public string AccountType { get; set; }

        [DataMember]
        public string BankRoutingNo { get; set; }

        [DataMember]
        public string CustomerBankAccountNo { get; set; }

        [DataMember]
        public string BankName { get; set; }

        [DataMember]
        public string NameOnCustomerBankAccount { get; set; }

        /// <summary>
        /// Amount is a non-nullable decimal and reads as zero when unset. The invoice number and
        /// both fees are nullable, so an absent value stays null and is not confused with zero.
        /// </summary>
        [DataMember]
        public decimal Amount { get; set; }

        [DataMember]
        public string CustomerAccountNo { get; set; }

        [DataMember]
        public string CheckNo { get; set; }

        [DataMember]
        public decimal? InvoiceNo { get; set; }

        [DataMember]
        public AddressData BillingAddress { get; set; }

        [DataMember]
        public decimal? MerchantServicesFee { get; set; }

        [DataMember]
        public string MerchantServicesKey {get; set;}

        [DataMember]
        public decimal? NORDABEXServiceFee { get; set; }

        /// <summary>
        /// The account type travels both as a name and as an int ID; the ID is zero when unset.
        /// </summary>
        [DataMember]
        public string PaymentServiceAccountType { get; set; }

        [DataMember]
        public int PaymentServiceAccountTypeID { get; set; }
    }
}
