/*
 * Loads, holds and selects the payment-method lines of one payment record for an NSF reversal.
 * PopulatePayMethodDetails fetches the lines for ActivePaymentRecord from the remote ITransaction
 * service on a background thread. It folds the convenience fee and its tax into each amount and
 * loads the lines into FilterConditions. Selection commands and item IsSelected changes feed
 * RaiseContinueEvents, which re-announces CanContinue and the derived totals so bindings refresh.
 * PopulateLock serializes whole populate runs, while PopulateAddLock guards the list during
 * clears, bulk adds and the totals' reads.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Input;
using System.Collections.Generic;
using System.Collections.Specialized;

using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.Payments;
using NORDABEX.UMS.Client.ViewModels.Transactions;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using Interfaces = NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.SDK.Common;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using static NORDABEX.UMS.Client.Utils.Enumerations;

namespace NORDABEX.UMS.Client.Common.ViewModels.Transactions.EditNSF
{

    public class SelectNSFPayMethodsViewModelBase: FormViewModelBase
    {



        #region ----- Private Read-Only Variables -----

        /// <summary>
        /// Protected so derived wizard view models can wait for a running populate before clearing
        /// the list.
        /// </summary>
        protected readonly object PopulateLock = new object();
        private readonly object PopulateAddLock = new object();

        #endregion


        #region ----- Private Read-Write Variables -----

        private PaymentRecordViewModel _ActivePaymentRecord;

        private BindingListFilterConditionsViewModel<SelectablePayMethodDetailViewModel> _FilterConditions;

        /// <summary>
        /// A counter rather than a flag: each IsRefreshing = true adds one and each false subtracts
        /// one, so overlapping populates keep the state on until the last one ends.
        /// </summary>
        private int _IsRefreshing;

        private readonly DelegateCommand _SelectAllCommand;
        private readonly DelegateCommand _SelectChecksOnlyCommand;

        #endregion


        #region ----- Public Properties -----
        #region ----- Collection Properties -----
        public PaymentRecordViewModel ActivePaymentRecord
        {
            get { return _ActivePaymentRecord; }

            set
            {
                if (_ActivePaymentRecord == value)
                {
                    return;
                }

                _ActivePaymentRecord = value;
                OnPropertyChanged(() => ActivePaymentRecord);
                

                // Does not reload the lines; callers start PopulatePayMethodDetails themselves.
                // Raising the continue events re-evaluates CanContinue, which needs a non-null
                // record.
                RaiseContinueEvents();
            }
        }

        public BindingListFilterConditionsViewModel<SelectablePayMethodDetailViewModel> FilterConditions
        {
            get { return _FilterConditions; }
        }
        #endregion

        #region ----- List fields -----
        public IEnumerable<SelectablePayMethodDetailViewModel> AllPayMethodDetails
        {
            get { return FilterConditions.AllItems; }
        }

        public IEnumerable<SelectablePayMethodDetailViewModel> DisplayPayMethodDetails
        {
            get { return FilterConditions.DisplayItems; }
        }

        public IEnumerable<SelectablePayMethodDetailViewModel> SelectedPayMethodDetails
        {
            get { lock (PopulateAddLock) return AllPayMethodDetails.Where(o => o.IsSelected); }
        }

        public bool HasCheckPayMethodDetails
        {
            get { lock (PopulateAddLock) return AllPayMethodDetails.Any(o => o.PayMethod.CorePayMethod == CorePayMethod.Check); }
        }


        public decimal TotalAmountTendered
        {
            // Sums every line whether selected or not; SelectedTotalAmountTendered applies the
            // same sum to the selected lines only.
            get { lock (PopulateAddLock) return AllPayMethodDetails.Sum(o => o.AmountTendered); }
        }

        public decimal SelectedTotalAmountTendered
        {
            get { lock (PopulateAddLock) return AllPayMethodDetails.Where(o => o.IsSelected).Sum(o => o.AmountTendered); }
        }
        #endregion


        #region ----- State Properties -----

        public bool IsRefreshing
        {
            // Example: two populates running at once raise the counter to 2; when the first
            // finishes it drops to 1 and this still reports true.
            get { return _IsRefreshing > 0; }

            private set
            {
                if (value)
                {
                    Interlocked.Increment(ref _IsRefreshing);
                }
                else
                {
                    Interlocked.Decrement(ref _IsRefreshing);
                }

                // Raised on every set, even when the getter's result is unchanged, then followed
                // by RaiseContinueEvents so CanContinue and the totals are re-read.
                OnPropertyChanged(() => IsRefreshing);
                RaiseContinueEvents();
            }
        }


        public bool CanContinue
        {
            // True only when a record is active, no populate is running and at least one line is
            // selected.
            get { return !(ActivePaymentRecord == null || IsRefreshing) && SelectedPayMethodDetails.Count() > 0; }
        }

        #endregion


        #region ----- Command Properties -----

        public ICommand SelectAllCommand
        {
            get { return _SelectAllCommand; }
        }

        public ICommand SelectChecksOnlyCommand
        {
            get { return _SelectChecksOnlyCommand; }
        }

        #endregion
        #endregion


        #region ----- Public Events -----

        /// <summary>
        /// Raised at the end of every populate run that had an active record, including runs that
        /// failed or got no lines, on that run's background thread.
        /// </summary>
        public event EventHandler PopulatedPayMethodDetails;

        #endregion


        #region ----- Constructors -----

        public SelectNSFPayMethodsViewModelBase()
        {
            _FilterConditions = new BindingListFilterConditionsViewModel<SelectablePayMethodDetailViewModel>();
            _FilterConditions.AllItemsCollectionChanged += FilterConditions_AllItemsCollectionChanged;
            _FilterConditions.ItemPropertyChanged += FilterConditions_ItemPropertyChanged;

            _SelectAllCommand = new DelegateCommand(DoSelectAllCommand, CanDoSelectAllCommand);
            _SelectChecksOnlyCommand = new DelegateCommand(DoSelectChecksOnlyCommand, CanDoSelectChecksOnlyCommand);
        }

        #endregion


        #region ----- Private Methods -----

        #region ----- Updated Virtual List Events -----

        private void FilterConditions_AllItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                case NotifyCollectionChangedAction.Remove:
                    // Skipped during a deferred bulk update such as a populate's clear or add;
                    // those runs refresh the dependent properties from their finally block
                    // instead.
                    if (!_FilterConditions.IsUpdating)
                    {
                        RaiseContinueEvents();
                    }
                    break;
            }
        }


        private void FilterConditions_ItemPropertyChanged(object sender, PropertyChangedEventArgs<SelectablePayMethodDetailViewModel> e)
        {
            // Only IsSelected changes re-raise the continue events; changes to other item
            // properties are ignored here.
            switch (e.PropertyName)
            {
                case "IsSelected":
                    RaiseContinueEvents();
                    break;
            }
        }

        #endregion


        #region ----- Command Methods -----

        public void PopulatePayMethodDetails()
        {
            // Returns at once; the work runs on a background thread, which does not keep the
            // process alive on exit.
            new Thread(PopulatePayMethodDetailsCore) { IsBackground = true }.Start();
        }


        /// <summary>
        /// Empties the list under PopulateAddLock, deferred like the add in
        /// PopulatePayMethodDetailsCore, so no per-item notification is raised while the lock is held.
        /// </summary>
        protected void ClearPayMethodDetails()
        {
            lock (PopulateAddLock)
            {
                using (FilterConditions.DeferUpdate())
                {
                    FilterConditions.ClearItems();
                }
            }
        }

        private void PopulatePayMethodDetailsCore()
        {
            lock (PopulateLock)
            {
                // Read once into a local so the whole run uses the same record even if
                // ActivePaymentRecord changes meanwhile.
                var activePaymentRecord = ActivePaymentRecord;

                if (activePaymentRecord == null)
                {
                    // This return comes before the try, so refresh state is untouched and
                    // PopulatedPayMethodDetails is not raised.
                    return;
                }

                IsRefreshing = true;
                UseWaitCursor = true;

                try
                {
                    // Cleared before the remote call, so lines from an earlier record disappear
                    // even when the call fails or returns null.
                    ClearPayMethodDetails();


                    //Get the payment details
                    var payMethodDetails = RemoteObjects.Invoke<Interfaces.ITransaction, ModelCollection<PayMethodDetail>>(r => r.ListPayMethodDetailsForNSF(activePaymentRecord.PayMasterID));

                    if (payMethodDetails == null)
                    {
                        // The finally block still runs on this return, resetting the cursor and
                        // refresh state and raising PopulatedPayMethodDetails.
                        return;
                    }

                    // Worked example: a line tendered at 100.00 with a 2.50 convenience fee and
                    // 0.20 fee tax becomes 102.70. The models are changed in place before being
                    // wrapped.
                    foreach (var payMethodDetail in payMethodDetails)
                    {
                        //add in convenience fee for NSF reversal
                        payMethodDetail.AmountTendered = payMethodDetail.AmountTendered
                            + payMethodDetail.ConvFeeApplied
                            + payMethodDetail.ConvFeeTaxApplied;
                    }

                    // The add is deferred so the list raises no per-item change while the lock is
                    // held. The filter is then applied once, after all lines are in.
                    lock (PopulateAddLock)
                    {
                        using (FilterConditions.DeferUpdate())
                        {
                            FilterConditions.AllItems.AddRange(payMethodDetails.Select(o => new SelectablePayMethodDetailViewModel(o)));
                        }

                        FilterConditions.ApplyFilter();
                    }
                }
                catch (NORDABEX.UMS.ExceptionManager.FacadeException ex)
                {
                    // Facade errors use the ShowMessageBox overload without an error type; any
                    // other exception is shown as ErrorType.Error.
                    this.ShowMessageBox(ex);
                }
                catch (Exception ex)
                {
                    this.ShowMessageBox(ex, ErrorType.Error);
                }
                finally
                {
                    // Setting IsRefreshing to false also calls RaiseContinueEvents, so CanContinue
                    // and the totals refresh before the event fires.
                    UseWaitCursor = false;
                    IsRefreshing = false;
                    RaiseItemEvents();

                    this.RaiseEvent(PopulatedPayMethodDetails);
                }
            }
        }

        
        private void DoSelectAllCommand()
        {
            //Check CanExecute
            if (!CanDoSelectAllCommand())
            {
                return;
            }

            // Only unselected lines are touched. The query is copied to an array first, so setting
            // IsSelected, which raises item events, does not happen while the live query is
            // enumerated.
            foreach (var payMethodDetailView in AllPayMethodDetails.Where(o => !o.IsSelected).ToArray())
            {
                payMethodDetailView.IsSelected = true;
            }
        }


        private bool CanDoSelectAllCommand()
        {
            return !(ActivePaymentRecord == null || IsRefreshing) && AllPayMethodDetails.Count() > 0;
        }


        private void DoSelectChecksOnlyCommand()
        {
            //Check CanExecute
            if (!CanDoSelectChecksOnlyCommand())
            {
                return;
            }

            // This array holds the non-check lines that are selected, and the next one holds the
            // check lines that are unselected. Example: selected check A, selected cash B and
            // unselected check C end with B cleared and C selected, leaving only checks chosen.
            var selectedCheckPayMethodDetails = AllPayMethodDetails.Where(o => o.PayMethod.CorePayMethod != CorePayMethod.Check && o.IsSelected).ToArray();
            var unselectedCheckPayMethodDetails = AllPayMethodDetails.Where(o => o.PayMethod.CorePayMethod == CorePayMethod.Check && !o.IsSelected).ToArray();

            foreach (var selectedCheckPayMethodDetail in selectedCheckPayMethodDetails)
            {
                selectedCheckPayMethodDetail.IsSelected = false;
            }

            foreach (var unselectedCheckPayMethodDetail in unselectedCheckPayMethodDetails)
            {
                unselectedCheckPayMethodDetail.IsSelected = true;
            }
        }


        private bool CanDoSelectChecksOnlyCommand()
        {
            // Also requires at least one check line, so the command is disabled when there is no
            // check to select.
            return !(ActivePaymentRecord == null || IsRefreshing) && AllPayMethodDetails.Count() > 0 && HasCheckPayMethodDetails;
        }

        #endregion


        #region ----- Helper Events -----

        protected virtual void RaiseContinueEvents()
        {
            OnPropertyChanged(() => CanContinue);
            RaiseItemEvents();
        }


        /// <summary>
        /// Re-announces every property computed from the list, so bindings re-read them after a
        /// populate or a selection change.
        /// </summary>
        private void RaiseItemEvents()
        {
            OnPropertyChanged(() => SelectedPayMethodDetails);
            OnPropertyChanged(() => HasCheckPayMethodDetails);
            OnPropertyChanged(() => SelectedTotalAmountTendered);
            OnPropertyChanged(() => TotalAmountTendered);
        }

        #endregion
        #endregion


    }

}
