/*
 * Runs the charge rounding screen: it loads uneven transactions for the current company into a
 * filterable grid, sends them all to the remote charge rounding service for adjustment, collects
 * the per-record errors that come back, and can print those errors as a five-column report.
 * Loading and processing run as queued background work. The IsPopulatingGrid and IsProcessing
 * flags block the controls during that work and are reset on the UI thread through
 * ThreadingHelper.SyncInvoke. Processing always ends by reloading the grid, while the error list
 * is kept until the next run.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Common.ChargeRoundingModuleCommon;
using NORDABEX.UMS.Common.ChargeRoundingModuleCommon.Models;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Client.Common.Utils;

namespace NORDABEX.UMS.Client.ChargeRoundingModuleClient.ViewModels
{
    public class ChargeRoundingModuleViewModel : FormViewModelBase
    {
        #region Backing Fields
        private ObservableCollectionFilterConditionsViewModel<UnevenTransactions> _displayItems;
        private ObservableCollection<AdjustUnevenTransactionError> _errors;

        private DelegateCommand _refreshCommand;
        private DelegateCommand _closeCommand;
        private DelegateCommand _processCommand;
        private DelegateCommand _printCommand;

        private bool _isProcessing;
        private bool _isPopulatingGrid;
        #endregion //Backing Fields
        #region Properties
        public ObservableCollectionFilterConditionsViewModel<UnevenTransactions> DisplayItems => _displayItems;

        public ObservableCollection<AdjustUnevenTransactionError> Errors => _errors;

        public ICommand RefreshCommand => _refreshCommand;

        public ICommand CloseCommand => _closeCommand;

        public ICommand ProcessCommand => _processCommand;

        public ICommand PrintCommand => _printCommand;

        /// <summary>
        /// Each change also raises the three derived enabled and visible flags, because they are
        /// computed from this flag and have no setters of their own.
        /// </summary>
        public bool IsProcessing
        {
            get => _isProcessing;
            set
            {
                if (_isProcessing != value)
                {
                    _isProcessing = value;
                    OnPropertyChanged(() => IsProcessing);
                    OnPropertyChanged(() => IsControlEnabled);
                    OnPropertyChanged(() => IsProcessControlEnabled);
                    OnPropertyChanged(() => IsPrintErrorsControlVisible);
                }
            }
        }

        /// <summary>
        /// Raises the same dependent flags as IsProcessing, so either busy state disables the
        /// controls.
        /// </summary>
        public bool IsPopulatingGrid
        {
            get => _isPopulatingGrid;
            set
            {
                if (_isPopulatingGrid != value)
                {
                    _isPopulatingGrid = value;
                    OnPropertyChanged(() => IsPopulatingGrid);
                    OnPropertyChanged(() => IsControlEnabled);
                    OnPropertyChanged(() => IsProcessControlEnabled);
                    OnPropertyChanged(() => IsPrintErrorsControlVisible);
                }
            }
        }

        public bool IsControlEnabled => !IsProcessing && !IsPopulatingGrid;

        /// <summary>
        /// Adding rows does not raise this property; it picks up the new count when
        /// IsPopulatingGrid returns to false after loading. For example, a load that returns 0 rows
        /// leaves it false, so Process stays disabled.
        /// </summary>
        public bool IsProcessControlEnabled => IsControlEnabled && DisplayItems != null && DisplayItems.AllItems != null &&
                                               DisplayItems.AllItems.Count > 0;

        /// <summary>
        /// Recomputed when IsProcessing goes back to false, which happens after the new errors have
        /// been added.
        /// </summary>
        public bool IsPrintErrorsControlVisible => IsControlEnabled && Errors != null && Errors.Count > 0;
        #endregion //Properties
        #region Constructor
        public ChargeRoundingModuleViewModel()
        {
            _displayItems = new ObservableCollectionFilterConditionsViewModel<UnevenTransactions>();
            _errors = new ObservableCollection<AdjustUnevenTransactionError>();

            _refreshCommand = new DelegateCommand(RefreshExecute);
            _closeCommand = new DelegateCommand(CloseExecute);
            _processCommand = new DelegateCommand(ProcessExecute);
            _printCommand = new DelegateCommand(PrintExecute);

            _isProcessing = false;
            _isPopulatingGrid = false;

            // Loading starts as soon as the view model is built, so the collections and commands
            // above must already exist at this point.
            PopulateDataGrid();
        }
        #endregion //Constructor
        #region Data Grid methods
        private void PopulateDataGrid()
        {
            // The flag is set and the grid is cleared on the calling thread before the work is
            // queued, so the grid shows empty and disabled while the data is fetched.
            IsPopulatingGrid = true;
            DisplayItems.ClearItems();
            ThreadingHelper.QueueWork(PopulateDataGridAsync);
        }

        private void PopulateDataGridAsync()
        {
            try
            {
                //Load grid
                var data = RemoteObjects.Invoke<IChargeRounding, ModelCollection<UnevenTransactions>>(o => o.GetUnevenTransactions(AccessManager.CompanyID));

                // A null result leaves the grid empty, because it was cleared before the work was
                // queued.
                if (data != null)
                {
                    // All rows are added inside the scope returned by DeferUpdate, and that scope
                    // is disposed once the loop ends.
                    using (DisplayItems.DeferUpdate())
                    {
                        foreach (var row in data)
                        {
                            DisplayItems.AllItems.Add(row);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // Failures are shown on the UI thread. The finally block still clears the busy
                // flag, so the controls are enabled again after an error.
                ThreadingHelper.SyncInvoke(() => MessageBox.Show(exc.Message, "Charge Rounding Error", MessageBoxButton.OK, MessageBoxImage.Error));
            }
            finally
            {
                ThreadingHelper.SyncInvoke(() => IsPopulatingGrid = false);
            }
        }
        #endregion //Data Grid methods
        #region Command Methods
        private void RefreshExecute()
        {
            PopulateDataGrid();
        }

        private void CloseExecute()
        {
            RaiseRequestClose(true);
        }

        private void ProcessExecute()
        {
            IsProcessing = true;
            // Because the list is cleared first, it only ever holds the errors from the latest
            // processing run.
            Errors.Clear();
            ThreadingHelper.QueueWork(ProcessExecuteAsync);
        }

        private void ProcessExecuteAsync()
        {
            try
            {
                // Sends the full AllItems list, which the loading step filled with every row the
                // service returned.
                var transactions = DisplayItems.AllItems.ToModelCollection();
                var errors = RemoteObjects.Invoke<IChargeRounding, ModelCollection<AdjustUnevenTransactionError>>(o => o.AdjustUnevenTransactions(transactions, AccessManager.UserIDNo));
                if (errors != null)
                {
                    foreach (var error in errors)
                    {
                        _errors.Add(error);
                    }
                }
                if (Errors.Count > 0)
                {
                    // The count picks the wording: 1 gives "1 error", and 3 gives "3 errors".
                    string msg = $"{Errors.Count} {(Errors.Count == 1 ? "error" : "errors")} ocurred during processing. Use the Print Errors button to review.";
                    ThreadingHelper.SyncInvoke(() => MessageBox.Show(msg, "Charge Rounding Errors", MessageBoxButton.OK, MessageBoxImage.Exclamation));
                }
            }
            catch (Exception exc)
            {
                ThreadingHelper.SyncInvoke(() => MessageBox.Show(exc.Message, "Charge Rounding Error", MessageBoxButton.OK, MessageBoxImage.Error));
            }
            finally
            {
                // Clearing the flag raises IsPrintErrorsControlVisible, so the print control
                // appears if errors were added. The reload that follows shows whatever the service
                // still reports as uneven.
                ThreadingHelper.SyncInvoke(() => IsProcessing = false);
                ThreadingHelper.SyncInvoke(PopulateDataGrid);
            }
        }

        private void PrintExecute()
        {
            try
            {
                // Turns each error into five text columns: account, location, transaction date,
                // amount and the error message.
                var data = from d in Errors
                           select new FiveStrings(d.Record.AccountNo, d.Record.LocationNo,
                               d.Record.TranDate.ToString(), d.Record.Amount.ToString(), d.ErrorMsg);
                ReportingUtils.ShowGenericFiveColumnReport("Charge Rounding Errors", "Account No", "Location No", "Transaction Date", "Amount", "Error", data, OwnerForm);
            }
            catch (Exception exc)
            {
                // The message is shown directly here, without SyncInvoke, because printing runs
                // within the command's own call rather than as queued work.
                MessageBox.Show(exc.Message, "Print Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }     
        }
        #endregion //Command Methods
    }
}
