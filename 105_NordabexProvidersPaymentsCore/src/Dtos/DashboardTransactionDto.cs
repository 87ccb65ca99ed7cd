/*
 * Carries one transaction as IDashboardProvider.GetTransactionDetails returns it.
 */
using System;
using System.Collections.Generic;

namespace Nordabex.Providers.Payments.Core.Dtos
{
    public class DashboardTransactionDto
    {
        public string Id { get; set; }
        /// <summary>
        /// Amount is a double here, while GatewayTransactionDto holds its amounts as decimal.
        /// </summary>
        public double Amount { get; set; }
        public DateTime Created { get; set; }
        public string Currency { get; set; }
        public string Status { get; set; }
        public string Description { get; set; }
        public TransactionSourceDto Source { get; set; }
        /// <summary>
        /// Metadata is a list of pairs rather than a dictionary, so duplicate keys can occur.
        /// </summary>
        public List<KeyValuePair<string, string>> Metadata { get; set; }
        public string PayoutId { get; set; }
    }
}
