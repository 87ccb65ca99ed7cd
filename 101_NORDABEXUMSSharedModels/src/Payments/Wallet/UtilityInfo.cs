/*
 * Plain data snapshot of a customer's utility account at a location. It covers identifiers and
 * names, balance and past-due amounts, last bill and payment details, and the due date. It also
 * carries shutoff and arrangement flags and the check and cash-only restrictions.
 */
using System;

namespace NORDABEX.UMS.Shared.Models.Payments.Wallet
{
    public class UtilityInfo
    {
        public int CompanyId { get; set; }
        /// <summary>
        /// CustomerId and LocationId are long here, while CustomerLocationId is a nullable int.
        /// </summary>
        public long CustomerId { get; set; }
        public string CustomerNo { get; set; }
        public long LocationId { get; set; }
        public string LocationNo { get; set; }
        public string ServiceAddress { get; set; }
        public string UtilityStatus { get; set; }
        public Decimal Balance { get; set; }
        public decimal PastDueAmount { get; set; }
        public DateTime LastBilledDate { get; set; }
        public decimal LastBillAmount { get; set; }
        public DateTime DueDate { get; set; }
        public DateTime LastPaymentDate { get; set; }
        public bool IsShutoff { get; set; }
        public bool IsOnArrangment { get; set; }
        public decimal LastPaymentAmount { get; set; }
        /// <summary>
        /// Nullable, so an account with no current statement can be represented.
        /// </summary>
        public long? CurrentStatementId { get; set; }
        public string CustomerFirstName { get; set; }
        public string CustomerLastName { get; set; }
        public string AccountNo { get; set; }
        public string BusinessName { get; set; }
        public int? CustomerLocationId { get; set; }
        public bool NoChecks { get; set; }
        public bool CashOnly { get; set; }
    }
}
