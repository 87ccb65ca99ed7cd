/*
 * Full record of one payout: its amount, status, failure details, the fields of the destination
 * bank account and the transactions it contains. GetPayoutDetails returns one of these, and
 * GetPayoutEstimates returns a list of them.
 */
using System;
using System.Collections.Generic;

namespace Nordabex.Providers.Payments.Core.Dtos
{
    public class PayoutDetailsDto
    {
        public string Id { get; set; }
        /// <summary>
        /// Amount is a decimal here, while PayoutDto.PaymentAmount is a double.
        /// </summary>
        public decimal Amount { get; set; }
        public DateTime ArrivalDate { get; set; }
        public string Status { get; set; }
        public string FailureCode { get; set; }
        public string FailureMessage { get; set; }
        public string Type { get; set; }
        public string SourceType { get; set; }
        public DateTime Created { get; set; }
        public string Currency { get; set; }
        public string Description { get; set; }
        public string Method { get; set; }
        public string BankId { get; set; }
        public string BankAccountHolderName { get; set; }
        public string BankName { get; set; }
        public string BankFingerprint { get; set; }
        public string BankAccountLast4 { get; set; }
        public string BankRoutingNumber { get; set; }
        public string BankCurrency { get; set; }
        public string BankCountry { get; set; }
        /// <summary>
        /// AccountType is a string here, not the AccountType enum from the parent namespace.
        /// </summary>
        public string AccountType { get; set; }
        public bool IsAutomatic { get; set; }
        public List<PayoutTransactionDto> PayoutTransactions { get; set; }
        public string AccountId { get; set; }
    }
}
