/*
 * Carries the chosen reversal date and comment between wizard pages.
 */
using System;

namespace NORDABEX.UMS.Client.Common.ViewModels.Transactions.TransactionReversal.Pages
{
    public class ReversalTransactionOptions
    {
        public DateTime TranDate { get; set; }

        public string Comment { get; set; }
    }
}
