/*
 * Holds the state shared by the reversal wizard's pages and defines their order: filter selection,
 * limits, review, details, processing and result. Pages read and write these properties through
 * their form model. GetLimit turns the chosen filter and the limit options into a
 * TransactionReversalLimitOption.
 */
using NORDABEX.UMS.Client.Common.ViewModels.Transactions.TransactionReversal.Pages;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Shared.Models.Common.Limits;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Transactions;

namespace NORDABEX.UMS.Client.Common.ViewModels.Transactions.TransactionReversal
{
    public class TransactionReversalWizard : WizardFormViewModel
    {
        public long FilterId { get; set; }

        public bool IsDeposit { get; set; }

        public TransactionReversalFilterOption SelectedFilterOption { get; set; }

        public ModelCollection<ReversibleTransaction> TransactionsForReversal { get; set; }

        public ReversalTransactionOptions ReversalTransactionOptions { get; set; }

        public ModelCollection<ReversibleTransactionErrorRecord> ErrorRecords { get; set; }

        public BaseLimitOptionsViewModel BaseLimitOptionsViewModel { get; set; }


        public TransactionReversalWizard()
        {
            FormText =  ResourceHolder.GetString("Transaction-Reversal-Wizard");
            SetPageModels();

            // Created once per wizard and shared by the limit-options page and GetLimit, so both
            // see the same settings.
            BaseLimitOptionsViewModel = BaseLimitOptionsViewModel.Create();
        }

        private void SetPageModels()
        {
            PageModels.Add(new TransactionReversalInitialLimitsViewModel());
            PageModels.Add(new TransactionReversalLimitOptionViewModel());
            PageModels.Add(new TransactionReversalReviewViewModel());     
            PageModels.Add(new TransactionReversalDetailsViewModel());     
            PageModels.Add(new TransactionReversalReviewTransactionsViewModel());     
            PageModels.Add(new TransactionReversalResultViewModel());     
        }

        public TransactionReversalLimitOption GetLimit()
        {
            //Setup the base properties
            var limitOption = BaseLimitOptionsViewModel.GetLimitOptions<TransactionReversalLimitOption>();
            
            // Needs SelectedFilterOption to be set; the first page assigns a default on
            // activation.
            limitOption.TransactionReversalOption = this.SelectedFilterOption.ServerOption;
            //Sessions
            if (limitOption.TransactionReversalOption == TransactionReversalOption.Sessions)
            {
                // For sessions, FilterId is the session: a FilterId of 42 gives SessionID 42,
                // TranMasterID 0 and all transaction kinds.
                limitOption.SessionID = this.FilterId;
                limitOption.TranMasterID = 0;
                limitOption.TransactionOption = TransactionOptions.All;
            }
            else if (limitOption.TransactionReversalOption == TransactionReversalOption.TransactionNumber)
            {
                // For a transaction number, FilterId becomes TranMasterID and IsDeposit picks
                // Deposit or Withdrawal. Any other option keeps whatever GetLimitOptions returned
                // for these fields.
                limitOption.TranMasterID = this.FilterId;
                limitOption.TransactionOption = this.IsDeposit ? TransactionOptions.Deposit : TransactionOptions.Withdrawal;
                limitOption.SessionID = 0;
            }
            return limitOption;
        }
    }
}
