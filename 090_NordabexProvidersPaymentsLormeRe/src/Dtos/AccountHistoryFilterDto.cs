/*
 * Carries the criteria for querying an account's transaction history, using nullable values and
 * lists that may be left null.
 */
using System;
using System.Collections.Generic;
using Nordabex.Providers.Payments.LormeRex.Enumerations;

namespace Nordabex.Providers.Payments.LormeRex.Dtos
{
    public class AccountHistoryFilterDto
    {
        public string AccountId { get; set; }
        public DateTime? FromDate { get; set; }
        public DateTime? ToDate { get; set; }
        public decimal? Amount { get; set; }
        /// <summary>
        /// Comparison is a plain string, so nothing in this type restricts which values it may
        /// hold.
        /// </summary>
        public string Comparison { get; set; }
        public List<string> TranStatuses { get; set; }
        public List<string> PayMethods { get; set; }
        public string CustomerName { get; set; }
        public string AccountNumber { get; set; }
        /// <summary>
        /// TranTypes uses the TranType enum, unlike the string lists used for statuses and pay
        /// methods.
        /// </summary>
        public List<TranType> TranTypes { get; set; }
    }
}
