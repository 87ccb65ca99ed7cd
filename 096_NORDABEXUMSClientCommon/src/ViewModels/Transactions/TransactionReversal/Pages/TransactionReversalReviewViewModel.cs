/*
 * Review page of the transaction reversal wizard. On arrival via Next, it loads the transactions
 * matching the wizard's limit in a queued work item, warns when electronic payments are among
 * them, and shows them in ReverseTrans, where the user can remove rows. Count and total are
 * derived from the collection and re-announced when it changes. Moving next is allowed only after
 * loading ends and while at least one row remains. Leaving forward copies the list to the form
 * model; leaving backward clears it.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common.Limits;
using NORDABEX.UMS.Shared.Models.Transactions;

namespace NORDABEX.UMS.Client.Common.ViewModels.Transactions.TransactionReversal.Pages
{
    public class TransactionReversalReviewViewModel : WizardPageViewModel<TransactionReversalWizard>
    {
        /// <summary>
        /// This is the backing collection. A completed load replaces it with a new instance, so the
        /// change handler must be attached to whichever instance is current.
        /// </summary>
        private ObservableCollection<ReversibleTransaction> _reverseTrans;
        private bool _isLoading;

        #region Constructor

        public TransactionReversalReviewViewModel() : base()
        {
            Name = "Review Transactions";
            Description = "Please review the transactions that will be reversed. Select a transaction and press the delete key to remove it from the list.";
            _reverseTrans = new ObservableCollection<ReversibleTransaction>();
        }


        /// <summary>
        /// Runs when rows are removed or the collection changes; it refreshes the derived count and
        /// total and re-evaluates whether Next is available.
        /// </summary>
        void _reverseTrans_AllItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            OnPropertyChanged(() => TotalAmount);
            OnPropertyChanged(() => TransactionCount);
            RaiseCanMoveNextChanged();
        }

        #endregion Constructor

        #region Property

        public bool IsLoading
        {
            get
            {
                return _isLoading;
            }
            set
            {
                // Only a real change notifies, so setting the same value twice raises nothing the
                // second time.
                if (_isLoading != value)
                {
                    _isLoading = value;
                    OnPropertyChanged(() => IsLoading);
                    RaiseCanMoveNextChanged();
                }
            }
        }

        #endregion Property

        #region Base Overrides

        protected override bool GetCanMoveNextCore()
        {
            // After a load returning three rows, Next is enabled; deleting all three makes the
            // count 0 and disables it again.
            return !IsLoading && TransactionCount > 0;
        }

        /// <summary>
        /// Goes back to the limit option page only when a filter option is selected and its
        /// ServerOption is OtherLimit; otherwise it goes to the initial limits page.
        /// </summary>
        protected override Type GetBackPageModelCore()
        {
            if (FormModel.SelectedFilterOption != null && FormModel.SelectedFilterOption.ServerOption == TransactionReversalOption.OtherLimit)
                return typeof(TransactionReversalLimitOptionViewModel);
            else
                return typeof(TransactionReversalInitialLimitsViewModel);
        }

        protected override bool GetCanMoveBackCore()
        {
            return true;
        }

        protected override bool GetCanFinishCore()
        {
            return false;
        }

        protected override bool GetCanCancelCore()
        {
            return true;
        }

        #endregion Base Overrides

        #region Public Properities

        public int TransactionCount
        {
            get { return ReverseTrans.Count; }
        }

        public decimal TotalAmount
        {
            // Recomputed on every read by summing Amount; an empty list gives 0.
            get { return ReverseTrans.Sum(a => a.Amount); }
        }

        public ObservableCollection<ReversibleTransaction> ReverseTrans
        {
            get
            {
                return _reverseTrans;
            }
            // Replacing the instance does not move subscriptions; PopulateTranRecords attaches the
            // handler after this set, so it lands on the new collection.
            private set
            {
                _reverseTrans = value;
                OnPropertyChanged(() => ReverseTrans);

                OnPropertyChanged(() => TotalAmount);
                OnPropertyChanged(() => TransactionCount);
            }
        }

        #endregion Public Properities

        /// <summary>
        /// Arriving via Next reloads the list. Arriving via Back keeps the existing rows and only
        /// re-attaches the handler that OnDeactivated removed.
        /// </summary>
        protected override void OnActivated(MoveDirection Direction)
        {
            switch (Direction)
            {
                case MoveDirection.Neutral:
                    break;
                case MoveDirection.Next:
                    PopulateTranRecords();
                    break;
                case MoveDirection.Back:
                    _reverseTrans.CollectionChanged += _reverseTrans_AllItemsCollectionChanged;
                    break;
                default:
                    break;
            }
        }

        private void PopulateTranRecords()
        {
            // IsLoading keeps Next disabled until the work item finishes, including when the load
            // fails.
            IsLoading = true;

            _reverseTrans.Clear();
            ThreadingHelper.QueueWork(() =>
            {
                try
                {
                    string MultipleEPayWarning = "Multiple Electronic Payments detected. Reversing Electronic Payments will fail. Contact Tech Support for Electronic Payment Reversals.";
                    string oneEPayWarning = "Reversing an Electronic Payment will fail. Try Miscellaneous > Payment Reversals instead.";
                    string eleWarning = "Warning! Electronic Payments Found";
                    // One electronic payment gets a message pointing to payment reversals, and two
                    // or more get the multiple-payments message. Loading continues either way, and
                    // those rows stay in the list.
                    var transactions = RemoteObjects.Invoke((ITransaction objTransaction) => objTransaction.ListReviewTransactionsForTransactionReversal(FormModel.GetLimit(), TransactionsSortType.Property, false));
                    if (transactions.Any(r => r.IsEPayment))
                    {
                        var count = transactions.Count(r => r.IsEPayment);
                        if (count == 1)
                        {
                            ThreadingHelper.SyncInvoke(() => MessageBox.Show(oneEPayWarning, eleWarning, MessageBoxButtons.OK,
                                    MessageBoxIcon.Exclamation));
                        }
                        else if (count > 1)
                        {
                            ThreadingHelper.SyncInvoke(() => MessageBox.Show(MultipleEPayWarning, eleWarning, MessageBoxButtons.OK,
                                    MessageBoxIcon.Exclamation));
                        }
                    }
                    ReverseTrans = new ObservableCollection<ReversibleTransaction>(transactions);
                }
                catch (Exception ex)
                {
                    // On failure, the exception is published and ReverseTrans keeps the cleared,
                    // empty collection, so Next stays disabled.
                    Publisher.Publish(ex);
                }
                IsLoading = false;

                // Attached only after ReverseTrans is replaced, so it watches the new collection;
                // after a failure it watches the cleared one.
                _reverseTrans.CollectionChanged += _reverseTrans_AllItemsCollectionChanged;
            });
        }

        protected override void OnDeactivated(MoveDirection Direction)
        {
            // The handler is detached at the start of deactivation whatever the direction, so
            // re-activation cannot stack handlers.
            _reverseTrans.CollectionChanged -= _reverseTrans_AllItemsCollectionChanged;

            switch (Direction)
            {
                case MoveDirection.Neutral:
                    break;
                case MoveDirection.Next:
                    StoreFormModelInfo();
                    break;
                case MoveDirection.Back:
                    ClearTranRecords();
                    break;
                default:
                    break;
            }
        }

        private void ClearTranRecords()
        {
            if (_reverseTrans.Count > 0)
            {
                _reverseTrans.Clear();
            }
        }

        private void StoreFormModelInfo()
        {
            // A forward exit copies the reviewed rows, without the ones the user deleted, into the
            // form model for later pages.
            FormModel.TransactionsForReversal = ReverseTrans.ToModelCollection();
        }

        protected override bool ValidateMoveNextCore()
        {
            return true;
        }

        protected override bool ValidateMoveBackCore()
        {
            return true;
        }
    }
}
