/*
 * Holds one set of miscellaneous transaction choices (type, code, amount, comment, date, service
 * and adjustment reason) as plain settable properties, with no checks or defaults beyond the
 * language's.
 */
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.MiscCode;
using NORDABEX.UMS.Shared.Models.Transactions;
using System;

namespace NORDABEX.UMS.Client.Common.ViewModels.Transactions.MiscellaneousTransactions.Pages
{
    public class MiscellaneousTransactionOptions
    {
        public TransactionType TransactionType { get; set; }

        public WizardMiscCode Code { get; set; }

        public decimal Amount { get; set; }

        public string Comment { get; set; }

        public DateTime TransactionDate { get; set; }

        public Service Service { get; set; }

        public WizardAdjReasonCode AdjReasonCode { get; set; }
    }
}
