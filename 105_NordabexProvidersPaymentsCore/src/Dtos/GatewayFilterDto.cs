/*
 * Filter for GetGatewayTransactions: a date range plus optional amount, status, customer name,
 * account and payment method criteria.
 */
using System;
using System.Collections.Generic;

namespace Nordabex.Providers.Payments.Core.Dtos
{
    public class GatewayFilterDto
    {
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        /// <summary>
        /// Comparison sets how Amount is matched; Amount is nullable, and Comparison defaults to
        /// None.
        /// </summary>
        public Comparison Comparison { get; set; }
        public double? Amount { get; set; }
        public List<string> Statuses { get; set; }
        public string CustomerName { get; set; }
        public string AccountNumber { get; set; }
        public List<string> PayMethods { get; set; }
    }
}
