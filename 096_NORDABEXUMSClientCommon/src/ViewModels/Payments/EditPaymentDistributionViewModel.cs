/*
 * Lets a user choose and edit how one account payment is spread across the account's service and
 * transaction balances. The active entry view model holds the payment amount, the distribution
 * mode and the balance rows. This class wraps those rows in grouped, sorted views and exposes pay,
 * clear and reset commands for them. It listens for row and entry changes so totals and command
 * states stay current. In Automatic mode it recomputes the distribution on a background thread
 * through AccountPaymentEntryHelper. In Percent mode it spreads the payment in proportion to each
 * service's current due.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Payments;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Payments;
using ControlEnumerations = NORDABEX.UMS.FWK.UI.ControlEnumerations;
using PayDistribution = NORDABEX.UMS.Shared.Models.PayDistribution;

namespace NORDABEX.UMS.Client.Common.ViewModels.Payments
{
    /// <summary>
    /// Form view model whose state all hangs off ActiveEntryViewModel, so most members assume an
    /// active entry has been set.
    /// </summary>
    public class EditPaymentDistributionViewModel : FormViewModelBase
    {
        /// <summary>
        /// Grouped by LocationNo and rebuilt each time a different active entry is assigned.
        /// </summary>
        private ListCollectionView _TranEntriesView;
        private ListCollectionView _ServiceEntriesView;
        /// <summary>
        /// Distribution choices loaded once in the constructor, with Both and Percent already left
        /// out.
        /// </summary>
        private List<PaymentDistributionViewModel> _DistributionTypes;
        /// <summary>
        /// Account-level distribution type; Manual is the only value that lets the user change the
        /// per-payment type.
        /// </summary>
        private PayDistribution _GeneralPaymentDistributionType;
        private bool _IsProcessing;
        private AccountPaymentEntryViewModel _ActiveEntryViewModel;

        private DelegateCommand _ResetCommand;
        private DelegateCommand<TranBalanceEntryViewModel> _PayTransactionCommand;
        private DelegateCommand<TranBalanceEntryViewModel> _ClearTransactionPaymentCommand;
        private DelegateCommand<ServiceBalanceEntryViewModel> _PayServiceCommand;
        private DelegateCommand<ServiceBalanceEntryViewModel> _ClearServicePaymentCommand;
        private DelegateCommand _F5Command;
        private DelegateCommand _F6Command;

        private DelegateCommand<object> _ResetTransactionGroupCommand;
        private DelegateCommand _CloseCommand;
        private DelegateCommand _CancelCommand;

        private TranBalanceEntryViewModel _SelectedTransactionRow;
        private ServiceBalanceEntryViewModel _SelectedServiceRow;
        /// <summary>
        /// While true, pay commands apply the full Balance instead of CurrentDue.
        /// </summary>
        private bool _ControlKeyPressed;

        #region constructors

        public EditPaymentDistributionViewModel()
        {
            _ResetCommand = new DelegateCommand(DoReset, CanDoReset);
            _PayTransactionCommand = new DelegateCommand<TranBalanceEntryViewModel>(DoPayTransaction, CanDoPayTransaction);
            _ClearTransactionPaymentCommand = new DelegateCommand<TranBalanceEntryViewModel>(DoClearTransactionPayment, CanDoClearTransactionPayment);
            _PayServiceCommand = new DelegateCommand<ServiceBalanceEntryViewModel>(DoPayService, CanDoPayService);
            _ClearServicePaymentCommand = new DelegateCommand<ServiceBalanceEntryViewModel>(DoClearServicePayment, CanDoClearServicePayment);

            _ResetTransactionGroupCommand = new DelegateCommand<object>(DoResetTransactionGroup, CanDoResetTransactionGroup);

            _F5Command = new DelegateCommand(DoF5);
            _F6Command = new DelegateCommand(DoF6);

            _CloseCommand = new DelegateCommand(DoClose);
            _CancelCommand = new DelegateCommand(DoCancel);

            // Synchronous remote call during construction, so the distribution list is fixed for
            // the life of the view model.
            _DistributionTypes = RemoteObjects.Invoke<IPaymentsUtils, ModelCollection<PaymentDistribution>>(pu => pu.GetPayDistribution())
                .Where(pd => pd.PayDistributionID != PayDistribution.Both)
                .Where(pd => pd.PayDistributionID != PayDistribution.Percent)
                .Select(pd => new PaymentDistributionViewModel(pd)).ToList();
        }
        #endregion constructors

        #region Commands

        public ICommand ResetCommand { get { return _ResetCommand; } }
        public ICommand PayTransactionCommand { get { return _PayTransactionCommand; } }
        public ICommand ClearTransactionPaymentCommand { get { return _ClearTransactionPaymentCommand; } }
        public ICommand PayServiceCommand { get { return _PayServiceCommand; } }
        public ICommand ClearServicePaymentCommand { get { return _ClearServicePaymentCommand; } }
        public ICommand ResetTransactionGroupCommand { get { return _ResetTransactionGroupCommand; } }
        public ICommand CloseCommand { get { return _CloseCommand; } }
        public ICommand CancelCommand { get { return _CancelCommand; } }
        public ICommand F5Command { get { return _F5Command; } }
        public ICommand F6Command { get { return _F6Command; } }
        #endregion Commands

        public Controllers.Payments.AccountPaymentEntryHelper AccountPaymentEntryHelper { get; set; }

        #region Public properties

        public TranBalanceEntryViewModel SelectedTransactionRow
        {
            get { return _SelectedTransactionRow; }
            set
            {
                if (_SelectedTransactionRow != value)
                {
                    _SelectedTransactionRow = value;
                    OnPropertyChanged(() => SelectedTransactionRow);
                }
            }
        }

        public ServiceBalanceEntryViewModel SelectedServiceRow
        {
            get { return _SelectedServiceRow; }
            set
            {
                if (_SelectedServiceRow != value)
                {
                    _SelectedServiceRow = value;
                    OnPropertyChanged(() => SelectedServiceRow);
                }
            }
        }

        public bool CanEditPaymentAmount
        {
            // True only for a general pay distribution account whose payment is not yet saved.
            get { return ActiveEntryViewModel != null && ActiveEntryViewModel.IsGeneralPayDistributionAccount && !_ActiveEntryViewModel.IsPaymentSaved; }
        }

        public bool IsProcessing
        {
            get { return _IsProcessing; }
            private set
            {
                if (_IsProcessing != value)
                {
                    _IsProcessing = value;
                    OnPropertyChanged(() => IsProcessing);
                    // CanEditDistributionType depends on IsProcessing, so both notify together.
                    OnPropertyChanged(() => CanEditDistributionType);
                }
            }
        }

        public string AccountNo
        {
            get { return ActiveEntryViewModel == null ? String.Empty : ActiveEntryViewModel.AccountNo; }
        }

        public bool ShowTransactionLevel
        {
            // Reads the active entry without a null check.
            get { return _ActiveEntryViewModel.PayDistribution == PayDistribution.Transaction; }
        }

        public object GroupHeaderTotals
        {
            // Always null; UpdateGroupHeaderTotals raises change notifications for it so bindings
            // to it re-evaluate.
            get { return null; }
        }

        public bool ControlKeyPressed
        {
            get { return _ControlKeyPressed; }
            set
            {
                if (_ControlKeyPressed != value)
                {
                    _ControlKeyPressed = value;
                    OnPropertyChanged(() => ControlKeyPressed);

                    // Pay commands enable differently with Ctrl held (Balance versus CurrentDue),
                    // so their states are refreshed on every toggle.
                    RaiseAllCanExecuteChanged();
                }
            }
        }

        public PayDistribution GeneralPaymentDistributionType
        {
            get { return _GeneralPaymentDistributionType; }
            set
            {
                if (_GeneralPaymentDistributionType != value)
                {
                    _GeneralPaymentDistributionType = value;
                    OnPropertyChanged(() => GeneralPaymentDistributionType);
                }

                // Runs even when the value is unchanged and always requests Automatic. The
                // SelectedDistributionType setter ignores the request if there is no active entry
                // or it is already Automatic.
                SelectedDistributionType = _DistributionTypes.Where(o => o.PayDistributionID == PayDistribution.Automatic).FirstOrDefault();
                OnPropertyChanged(() => SelectedDistributionType);
                OnPropertyChanged(() => CanEditDistributionType);
            }
        }

        // TPBO-164 edited to use the new Payment Distribution Model
        public PaymentDistributionViewModel SelectedDistributionType
        {
            get
            {
                // Returns null when the entry's mode has no matching choice in the list, for
                // example Percent, which the constructor filters out.
                return _DistributionTypes.Where(o => o.PayDistributionID == _ActiveEntryViewModel.PayDistribution).FirstOrDefault();
            }
            set
            {
                // A null value, a missing active entry or an unchanged mode skips all
                // redistribution; only the CanEditDistributionType notification still fires.
                if (_ActiveEntryViewModel != null && value != null && value.PayDistributionID != _ActiveEntryViewModel.PayDistribution)
                {
                    // TPBO-164 Update PayMaster and PayTran Distribution Types to match the selected distribution Type
                    if (value != null)
                    {
                        // Master and transaction records are kept on the same distribution ID.
                        _ActiveEntryViewModel.PayDistribution = value.PayDistributionID;
                        _ActiveEntryViewModel.PayTranViewModel.Model.Distribution = value.PayDistributionID;
                        NotifyAllPropertiesChanged();
                        RaiseAllCanExecuteChanged();
                    }

                    if (_ActiveEntryViewModel.PayDistribution == PayDistribution.Automatic)
                    {
                        // Starts a background recalculation and returns at once, so amounts change
                        // later.
                        RepopulateAndAutoDistribute();
                    }
                    else if (_ActiveEntryViewModel.PayDistribution == PayDistribution.Percent)
                    {
                        DistributePaymentPercentage();
                    }
                    else if (_ActiveEntryViewModel.PayDistribution == PayDistribution.Transaction)
                    {
                        // TPBO-784: Clear ALL applied amounts
                        if (_ActiveEntryViewModel.PayTranViewModel.PayTranID <= 0 &&
                            _ActiveEntryViewModel.PayTranViewModel.PayMasterID <= 0)
                        {
                            TranBalanceEntries.ForEach(o =>
                            {
                                o.AppliedAmount = 0;
                            });
                        }

                        UpdateGroupHeaderTotals();
                    }
                }
                OnPropertyChanged(() => CanEditDistributionType);
            }
        }

        /// <summary>
        /// Spreads PaymentAmount across services in proportion to CurrentDue / TotalDue, capping
        /// each share, then puts the rounding leftover on the first row. Example: TotalDue 3, three
        /// services with CurrentDue 1 and Balance 5, PaymentAmount 10. If no cap applies, each row
        /// gets 3.33, the total is 9.99, Min(15, 10) - 9.99 = 0.01 is added, and the first row ends
        /// at 3.34.
        /// </summary>
        private void DistributePaymentPercentage()
        {
            // Applied amounts are zeroed first so UnappliedAmount, which caps each share below,
            // starts from the full payment.
            ServiceBalanceEntries.ForEach(o =>
            {
                o.AppliedAmount = 0;
            });

            foreach (ServiceBalanceEntryViewModel serviceBalanceEntry in ServiceBalanceEntries)
            {
                decimal applyAmount = (serviceBalanceEntry.CurrentDue / TotalDue) * PaymentAmount;
                // Each share is capped by what is still unapplied and by the row's own balance,
                // all rounded to cents.
                serviceBalanceEntry.AppliedAmount = Min(Math.Round(applyAmount, 2), Math.Round(UnappliedAmount, 2),
                    Math.Round(serviceBalanceEntry.Balance, 2));
            }

            decimal actualTotalApplied = ServiceBalanceEntries.Sum(o => o.AppliedAmount);
            decimal totalBalance = ServiceBalanceEntries.Sum(o => o.Balance);
            // The target is the payment or the total balance, whichever is smaller, so an
            // overpayment is never added to the first row.
            decimal amountToAddToFirstEntry = Math.Round(Min(totalBalance, PaymentAmount) - actualTotalApplied, 2);
            if (amountToAddToFirstEntry != 0)
            {
                // Throws on an empty service list; the loop above has already divided by TotalDue.
                ServiceBalanceEntries.First().AppliedAmount += amountToAddToFirstEntry;
            }

            UpdateGroupHeaderTotals();
        }

        public List<PaymentDistributionViewModel> DistributionTypes
        {
            get
            {
                // With a Manual account-level type, Automatic is not offered.
                if (GeneralPaymentDistributionType == PayDistribution.Manual)
                {
                    return _DistributionTypes.Where(dt => dt.PayDistributionID != PayDistribution.Automatic).ToList();
                }
                else
                {
                    return _DistributionTypes;
                }
            }
        }

        public ListCollectionView ServiceBalanceEntriesView
        {
            get { return _ServiceEntriesView; }
            set
            {
                if (_ServiceEntriesView != value)
                {
                    _ServiceEntriesView = value;
                    OnPropertyChanged(() => ServiceBalanceEntriesView);
                }
            }
        }

        public ListCollectionView TranBalanceEntriesView
        {
            get { return _TranEntriesView; }
            set
            {
                if (_TranEntriesView != value)
                {
                    _TranEntriesView = value;
                    OnPropertyChanged(() => TranBalanceEntriesView);
                }
            }
        }

        public IEnumerable<ServiceBalanceEntryViewModel> ServiceBalanceEntries
        {
            // Exposed as IEnumerable, but the ActiveEntryViewModel setter casts it to
            // DeepObservableCollection to subscribe to its changes.
            get { return ActiveEntryViewModel.ServiceBalanceEntries; }
        }

        public DeepObservableCollection<TranBalanceEntryViewModel> TranBalanceEntries
        {
            get { return ActiveEntryViewModel.TranBalanceEntries; }
        }

        public bool CanReset
        {
            // Reset is offered only in the two modes where rows are edited by hand.
            get { return (CanEditAppliedToService || CanEditAppliedToTransaction); }
        }

        public bool CanEditAppliedToTransaction
        {
            get { return TransactionLevelDistributionTypeSelected && !_ActiveEntryViewModel.IsPaymentSaved; }
        }

        public bool CanEditAppliedToService
        {
            get { return ManualDistributionTypeSelected && !_ActiveEntryViewModel.IsPaymentSaved; }
        }

        public bool TransactionLevelDistributionTypeSelected
        {
            get { return _ActiveEntryViewModel.PayDistribution == PayDistribution.Transaction; }
        }

        public bool ManualDistributionTypeSelected
        {
            get { return _ActiveEntryViewModel.PayDistribution == PayDistribution.Manual; }
        }

        public bool CanEditDistributionType
        {
            // Locked while a background auto-distribution runs and once the payment is saved.
            get { return _GeneralPaymentDistributionType == PayDistribution.Manual && !_IsProcessing && !_ActiveEntryViewModel.IsPaymentSaved; }
        }

        public decimal PaymentAmount
        {
            get { return _ActiveEntryViewModel.PaymentAmount; }
            set
            {
                // The notifications and CanExecute refresh happen only on a real change.
                if (_ActiveEntryViewModel.PaymentAmount != value)
                {
                    _ActiveEntryViewModel.PaymentAmount = value;
                    OnPropertyChanged(() => PaymentAmount);
                    OnPropertyChanged(() => TotalApplied);
                    OnPropertyChanged(() => UnappliedAmount);
                    RaiseAllCanExecuteChanged();
                }

                // Redistribution runs even when the amount is unchanged. UpdateTotals sets this
                // property only in Manual or Transaction mode, so it never re-enters these
                // branches.
                if (_ActiveEntryViewModel.PayDistribution == PayDistribution.Automatic)
                {
                    RepopulateAndAutoDistribute();
                } // Distribute percent here
                else if (_ActiveEntryViewModel.PayDistribution == PayDistribution.Percent)
                {
                    DistributePaymentPercentage();
                }
            }
        }

        public decimal UnappliedAmount
        {
            get { return ActiveEntryViewModel == null ? 0 : ActiveEntryViewModel.UnappliedAmount; }
        }

        public decimal TotalApplied
        {
            get { return ActiveEntryViewModel == null ? 0 : ActiveEntryViewModel.TotalAppliedAmount; }
        }

        public decimal TotalDue
        {
            get { return ActiveEntryViewModel == null ? 0 : ActiveEntryViewModel.TotalBalanceAmount; }
        }

        public AccountPaymentEntryViewModel ActiveEntryViewModel
        {
            get { return _ActiveEntryViewModel; }
            set
            {
                if (_ActiveEntryViewModel != value)
                {
                    // Handlers are detached from the old entry first so its row edits no longer
                    // drive this form's totals.
                    if (_ActiveEntryViewModel != null)
                    {
                        _ActiveEntryViewModel.TranBalanceEntries.CollectionOrItemChanged -= ActiveEntryViewModel_CollectionOrItemChanged;
                        (_ActiveEntryViewModel.ServiceBalanceEntries as DeepObservableCollection<ServiceBalanceEntryViewModel>).CollectionOrItemChanged -= ActiveEntryViewModel_CollectionOrItemChanged;
                        _ActiveEntryViewModel.PropertyChanged -= ActiveEntryViewModel_PropertyChanged;
                    }
                    _ActiveEntryViewModel = value;
                    if (_ActiveEntryViewModel != null)
                    {
                        _ActiveEntryViewModel.TranBalanceEntries.CollectionOrItemChanged += ActiveEntryViewModel_CollectionOrItemChanged;
                        // The view wraps a copied list, so rows added to or removed from the entry
                        // later do not appear until another entry is assigned. Backing fields are
                        // set directly, and the notifications at the end of the setter announce
                        // them.
                        _TranEntriesView = new ListCollectionView(_ActiveEntryViewModel.TranBalanceEntries.ToList());
                        _TranEntriesView.GroupDescriptions.Add(new PropertyGroupDescription("LocationNo"));

                        (_ActiveEntryViewModel.ServiceBalanceEntries as DeepObservableCollection<ServiceBalanceEntryViewModel>).CollectionOrItemChanged += ActiveEntryViewModel_CollectionOrItemChanged;
                        _ServiceEntriesView = new ListCollectionView(_ActiveEntryViewModel.ServiceBalanceEntries.ToList());
                        _ServiceEntriesView.GroupDescriptions.Add(new PropertyGroupDescription("LocationNo"));

                        _ActiveEntryViewModel.PropertyChanged += ActiveEntryViewModel_PropertyChanged;

                        UpdateGroupHeaderTotals();

                        // An Automatic account forces the entry into Automatic mode whatever mode
                        // it arrived in.
                        if (GeneralPaymentDistributionType == PayDistribution.Automatic)
                        {
                            _ActiveEntryViewModel.PayDistribution = PayDistribution.Automatic;
                        }

                        OnPropertyChanged(() => SelectedDistributionType);

                        SetSorting();
                    }
                    else
                    {
                        _TranEntriesView = null;
                        _ServiceEntriesView = null;
                    }
                }

                // Runs on every assignment, including reassigning the same entry, which rebinds
                // and refreshes all command states.
                NotifyAllPropertiesChanged();
                RaiseAllCanExecuteChanged();
            }
        }
        #endregion Public properties

        #region Private Methods
        /// <summary>
        /// Covers only the four row commands; Reset and group reset commands are not refreshed
        /// here.
        /// </summary>
        private void RaiseAllCanExecuteChanged()
        {
            _ClearServicePaymentCommand.RaiseCanExecuteChanged();
            _ClearTransactionPaymentCommand.RaiseCanExecuteChanged();
            _PayServiceCommand.RaiseCanExecuteChanged();
            _PayTransactionCommand.RaiseCanExecuteChanged();
        }

        private void ActiveEntryViewModel_CollectionOrItemChanged(object sender, CollectionOrItemChangedEventArgs e)
        {
            UpdateTotals();
        }

        private void ActiveEntryViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            UpdateTotals();
        }

        /// <summary>
        /// In Manual and Transaction modes the payment amount follows the rows, e.g. service rows
        /// applied 20 and 15 give PaymentAmount 35. In Automatic and Percent modes the amount is
        /// left alone.
        /// </summary>
        private void UpdateTotals()
        {
            if (ManualDistributionTypeSelected)
            {
                PaymentAmount = ServiceBalanceEntries.Sum(x => x.AppliedAmount);
            }
            else if (TransactionLevelDistributionTypeSelected)
            {
                PaymentAmount = TranBalanceEntries.Sum(x => x.AppliedAmount);
            }

            UpdateGroupHeaderTotals();

            OnPropertyChanged(() => TotalApplied);
            OnPropertyChanged(() => UnappliedAmount);
            RaiseAllCanExecuteChanged();
        }

        /// <summary>
        /// Rows sort by ShortLocationNo, then by TranID or ServiceID. Any exception here is
        /// swallowed, which also covers a null view.
        /// </summary>
        private void SetSorting()
        {
            try
            {
                UpdateGroupHeaderTotals();
                TranBalanceEntriesView.SortDescriptions.Clear();
                ServiceBalanceEntriesView.SortDescriptions.Clear();

                AddSortDescription(TranBalanceEntriesView, "ShortLocationNo", ListSortDirection.Ascending);
                AddSortDescription(ServiceBalanceEntriesView, "ShortLocationNo", ListSortDirection.Ascending);

                AddSortDescription(TranBalanceEntriesView, "TranID", ListSortDirection.Ascending);
                AddSortDescription(ServiceBalanceEntriesView, "ServiceID", ListSortDirection.Ascending);
            }
            catch
            {
            }
        }

        private void UpdateGroupHeaderTotals()
        {
            OnPropertyChanged(() => GroupHeaderTotals);
        }

        private void AddSortDescription(ListCollectionView collectionView, String propertyName, ListSortDirection direction)
        {
            collectionView.SortDescriptions.Add(new SortDescription(propertyName, direction));
        }

        private ListSortDirection GetOppositeDirection(ListSortDirection direction)
        {
            return direction == ListSortDirection.Ascending ? ListSortDirection.Descending : ListSortDirection.Ascending;
        }

        /// <summary>
        /// Clears every row in both lists whatever the mode; the row edits then flow back through
        /// UpdateTotals.
        /// </summary>
        private void DoReset()
        {
            TranBalanceEntries.ToList().ForEach(o => o.AppliedAmount = 0);
            ServiceBalanceEntries.ToList().ForEach(o => o.AppliedAmount = 0);

            OnPropertyChanged(() => TranBalanceEntriesView);
            OnPropertyChanged(() => TranBalanceEntries);

            RaiseAllCanExecuteChanged();
        }

        private bool CanDoReset()
        {
            return !_ActiveEntryViewModel.IsPaymentSaved;
        }

        private bool CanDoPayTransaction(TranBalanceEntryViewModel entry)
        {
            // Example: CurrentDue 40, Balance 100, Applied 40. The command is disabled normally;
            // with Ctrl held it is enabled and pays 100.
            return (entry != null) && ((entry.AppliedAmount != entry.CurrentDue) || (ControlKeyPressed && entry.AppliedAmount != entry.Balance));
        }

        private void DoPayTransaction(TranBalanceEntryViewModel entry)
        {
            if (ControlKeyPressed)
            {
                entry.AppliedAmount = entry.Balance;
            }
            else
            {
                entry.AppliedAmount = entry.CurrentDue;
            }

            // A pending grid edit is committed first because ListCollectionView.Refresh throws
            // while an item is being edited.
            if (_TranEntriesView.IsEditingItem)
            {
                _TranEntriesView.CommitEdit();
                _TranEntriesView.Refresh();
            }

            _PayTransactionCommand.RaiseCanExecuteChanged();
            _ClearTransactionPaymentCommand.RaiseCanExecuteChanged();
        }

        private bool CanDoClearTransactionPayment(TranBalanceEntryViewModel entry)
        {
            // Only positive applied amounts can be cleared; zero or negative rows leave the
            // command disabled.
            return (entry != null) && (entry.AppliedAmount > 0);
        }

        private void DoClearTransactionPayment(TranBalanceEntryViewModel entry)
        {
            entry.AppliedAmount = 0;

            if (_TranEntriesView.IsEditingItem)
            {
                _TranEntriesView.CommitEdit();
                _TranEntriesView.Refresh();
            }

            _PayTransactionCommand.RaiseCanExecuteChanged();
            _ClearTransactionPaymentCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Same rule as CanDoPayTransaction, applied to service rows.
        /// </summary>
        private bool CanDoPayService(ServiceBalanceEntryViewModel entry)
        {
            return (entry != null) && ((entry.AppliedAmount != entry.CurrentDue) || (ControlKeyPressed && entry.AppliedAmount != entry.Balance));
        }

        private void DoPayService(ServiceBalanceEntryViewModel entry)
        {
            if (ControlKeyPressed)
            {
                entry.AppliedAmount = entry.Balance;
            }
            else
            {
                entry.AppliedAmount = entry.CurrentDue;
            }

            if (_ServiceEntriesView.IsEditingItem)
            {
                _ServiceEntriesView.CommitEdit();
                _ServiceEntriesView.Refresh();
            }

            _PayServiceCommand.RaiseCanExecuteChanged();
            _ClearServicePaymentCommand.RaiseCanExecuteChanged();
        }

        private bool CanDoClearServicePayment(ServiceBalanceEntryViewModel entry)
        {
            return (entry != null) && (entry.AppliedAmount > 0);
        }

        private void DoClearServicePayment(ServiceBalanceEntryViewModel entry)
        {
            entry.AppliedAmount = 0;

            if (_ServiceEntriesView.IsEditingItem)
            {
                _ServiceEntriesView.CommitEdit();
                _ServiceEntriesView.Refresh();
            }

            _PayServiceCommand.RaiseCanExecuteChanged();
            _ClearServicePaymentCommand.RaiseCanExecuteChanged();
        }

        private bool CanDoResetTransactionGroup(object entries)
        {
            return !_ActiveEntryViewModel.IsPaymentSaved;
        }

        /// <summary>
        /// Expects a sequence, such as a group's items, whose elements implement
        /// IBalanceEntryViewModel, and zeroes each one.
        /// </summary>
        private void DoResetTransactionGroup(object entries)
        {
            var _entries = (entries as IEnumerable<object>);
            foreach (object entry in _entries)
            {
                (entry as IBalanceEntryViewModel).AppliedAmount = 0;
            }
        }

        private void DoClose()
        {
            if (CanClose())
            {
                RaiseRequestClose(true);
            }
        }

        /// <summary>
        /// Turning validation on and re-notifying makes errors appear before the check. Automatic
        /// mode may close even when the entry is invalid. Used by both the Close button and the
        /// form-closing handler.
        /// </summary>
        private bool CanClose()
        {
            _ActiveEntryViewModel.IsDataAnnotationValidationEnabled = true;
            _ActiveEntryViewModel.NotifyAllPropertiesChanged();
            return _ActiveEntryViewModel.IsValid || _ActiveEntryViewModel.PayDistribution == PayDistribution.Automatic;
        }

        private void DoCancel()
        {
            RaiseRequestClose(false);
        }

        /// <summary>
        /// Returns the smallest argument, e.g. Min(3.33, 10, 5) is 3.33.
        /// </summary>
        private decimal Min(params decimal[] values)
        {
            return values.Min();
        }
        #endregion Private Methods

        #region auto distribute

        /// <summary>
        /// Returns at once; the recalculation and its notifications finish on a new thread.
        /// </summary>
        public void RepopulateAndAutoDistribute()
        {
            new Thread(RepopulateAndAutoDistributeCore) { Name = "EditPaymentDistributionViewModel.repopulateAndAutoDistributeThread" }.Start();
        }

        private void RepopulateAndAutoDistributeCore()
        {
            try
            {
                if (_ActiveEntryViewModel != null && AccountPaymentEntryHelper != null)
                {
                    // Setting IsProcessing locks the distribution type selector while the helper
                    // runs.
                    IsProcessing = true;
                    DateTime startTime = DateTime.Now;
                    _ActiveEntryViewModel.HasCheckedBillGroupTreatment = true;

                    // The helper recalculates the entry's amounts on this worker thread.
                    AccountPaymentEntryHelper.UpdatePaymentDetails(_ActiveEntryViewModel);

                    // Property notifications are routed through InvokeExpression instead of being
                    // raised directly from the worker thread.
                    InvokeExpression(new System.Windows.Forms.MethodInvoker(() => NotifyAllPropertiesChanged()));

                    // .5 seconds for simulating process time.
                    SimulateProcessTimeIfNeeded(startTime, 0.5);
                }
            }
            catch
            {
                // Any failure is reported as a database read error; the finally block still clears
                // IsProcessing.
                ShowError();
            }
            finally
            {
                IsProcessing = false;
            }
        }
        #endregion

        #region IDataErrorInfo support

        public override string this[string columnName]
        {
            get
            {
                // Starts from the base errors and adds the entry's own error only for whole-object
                // validation (empty name) or the two amount columns, each on a new line.
                StringBuilder result = new StringBuilder(base[columnName]);

                if (ActiveEntryViewModel != null)
                {
                    if (string.IsNullOrEmpty(columnName) || columnName == "UnappliedAmount" || columnName == "PaymentAmount")
                    {
                        string columnError = ActiveEntryViewModel[columnName];

                        if (!string.IsNullOrEmpty(columnError))
                            result.AppendInNewLine(columnError);
                    }
                }

                return result.ToString();
            }
        }
        #endregion

        #region form event handling

        protected override void OnFormClosed(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Only a user-initiated close is checked; closes for other reasons always proceed.
            if (e.CloseReason == System.Windows.Forms.CloseReason.UserClosing && !CanClose())
                e.Cancel = true;
        }
        #endregion

        #region error handling
        private void ShowError()
        {
            MessageBox.Show(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.Database_Unknown_Read_Error), FormText, MessageBoxButton.OK,
               MessageBoxImage.Hand);
        }
        #endregion

        /// <summary>
        /// Holds the calling thread until at least minimumProcessSeconds after startTime, polling
        /// every 100 ms. Example: if the work took 0.2 s with a 0.5 s minimum, it sleeps about
        /// three more times.
        /// </summary>
        private void SimulateProcessTimeIfNeeded(DateTime startTime, double minimumProcessSeconds)
        {
            DateTime stopTime = startTime.AddSeconds(minimumProcessSeconds);

            while (DateTime.Now < stopTime)
            {
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Keyboard shortcut for the pay command on the selected row of the grid for the current
        /// mode. CanExecute is checked explicitly because calling Do methods bypasses the command.
        /// Other modes do nothing.
        /// </summary>
        private void DoF5()
        {
            if (SelectedDistributionType.PayDistributionID == PayDistribution.Manual)
            {
                if (SelectedServiceRow != null && CanDoPayService(SelectedServiceRow))
                    DoPayService(SelectedServiceRow);
            }
            else if (SelectedDistributionType.PayDistributionID == PayDistribution.Transaction)
            {
                if (SelectedTransactionRow != null && CanDoPayTransaction(SelectedTransactionRow))
                    DoPayTransaction(SelectedTransactionRow);
            }
        }

        /// <summary>
        /// Keyboard shortcut for clearing the selected row's payment, with the same mode routing
        /// and CanExecute check as DoF5.
        /// </summary>
        private void DoF6()
        {
            if (SelectedDistributionType.PayDistributionID == PayDistribution.Manual)
            {
                if (SelectedServiceRow != null && CanDoClearServicePayment(SelectedServiceRow))
                    DoClearServicePayment(SelectedServiceRow);
            }
            else if (SelectedDistributionType.PayDistributionID == PayDistribution.Transaction)
            {
                if (SelectedTransactionRow != null && CanDoClearTransactionPayment(SelectedTransactionRow))
                    DoClearTransactionPayment(SelectedTransactionRow);
            }
        }
    }
}
