/*
 * Backs a dialog for choosing the account that a refund balance is transferred to.
 * PopulateTransferAccounts fetches candidate accounts from the remote IProcess service and loads
 * them into a master list and a filterable grid collection. DoSearchCommand rebuilds the grid from
 * the master list using the chosen field and search text. The transfer target comes from the grid
 * selection or, when ChooseDifferentIsChecked is set, from the customer/location lookup.
 * DoSelectCommand closes the dialog with true only once both transfer IDs are non-zero, and
 * DoCancelCommand closes it with false.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Threading;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.Client.ViewModels.Wizards.RefundProcess;
using NORDABEX.UMS.Client.Common.ViewModels.Common;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.RefundProcess;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.Client.Common.Windows.RefundProcess
{
    public class RefundProcessTransferBalanceViewModel : FormViewModelBase
    {
         
        /// <summary>
        /// Grid-bound collection whose AllItems is cleared and refilled by every populate and
        /// search; changes to its SelectedItem feed TransferCustomerID and TransferLocationID.
        /// </summary>
        private BindingListFilterConditionsViewModel<RefundTransferBalanceViewModel> _RefundTransferFilterConditions = new BindingListFilterConditionsViewModel<RefundTransferBalanceViewModel>();
        public BindingListFilterConditionsViewModel<RefundTransferBalanceViewModel> RefundTransferFilterConditions
        {
            get { return _RefundTransferFilterConditions; }
        }
        /// <summary>
        /// Master copy of the accounts from the latest PopulateTransferAccounts call; searches read
        /// from here rather than from the grid collection, so narrowing a search never loses
        /// accounts for a later, wider one.
        /// </summary>
        List<RefundTransferBalanceViewModel> AllRefundTransferFilterConditions = new List<RefundTransferBalanceViewModel>();

        /// <summary>
        /// A counter rather than a bool, so nested true/false pairs balance: two sets to true give
        /// 2, one false gives 1, and IsPopulating still reads true until the last false.
        /// </summary>
        private int _IsPopulating;
        public bool IsPopulating
        {
            get { return _IsPopulating > 0; }
            set
            {
                if (value)
                {
                    Interlocked.Increment(ref _IsPopulating);
                }
                else
                {
                    Interlocked.Decrement(ref _IsPopulating);
                }

                // Raised on every set, even when the true/false result has not changed.
                OnPropertyChanged(() => IsPopulating);
            }
        }

        private int _CustomerID;
        public int CustomerID
        {
            get { return _CustomerID; }
            set
            {
                if (_CustomerID != value)
                {
                    _CustomerID = value;
                    OnPropertyChanged(() => CustomerID);
                }
            }
        }

        private int _LocationID;
        public int LocationID
        {
            get { return _LocationID; }
            set
            {
                if (_LocationID != value)
                {
                    _LocationID = value;
                    OnPropertyChanged(() => LocationID);
                }
            }
        }

        /// <summary>
        /// Zero means no transfer account has been chosen; DoSelectCommand refuses to close while
        /// this or TransferLocationID is zero.
        /// </summary>
        private int _TransferCustomerID;
        public int TransferCustomerID
        {
            get { return _TransferCustomerID; }
            set
            {
                if (_TransferCustomerID != value)
                {
                    _TransferCustomerID = value;
                    OnPropertyChanged(() => TransferCustomerID);
                }
            }
        }

        private int _TransferLocationID;
        public int TransferLocationID
        {
            get { return _TransferLocationID; }
            set
            {
                if (_TransferLocationID != value)
                {
                    _TransferLocationID = value;
                    OnPropertyChanged(() => TransferLocationID);
                }
            }
        }

        /// <summary>
        /// Switches the source of the transfer account from the grid to the lookup; IsGridEnabled
        /// is derived from this flag, so both notifications are raised.
        /// </summary>
        private bool _ChooseDifferentIsChecked = false;
        public bool ChooseDifferentIsChecked
        {
            get { return _ChooseDifferentIsChecked; }
            set
            {
                if (_ChooseDifferentIsChecked != value)
                {
                    _ChooseDifferentIsChecked = value;
                    OnPropertyChanged(() => ChooseDifferentIsChecked);
                    OnPropertyChanged(() => IsGridEnabled);
                    // On unchecking, the lookup's error text is cleared so a leftover "Must choose
                    // an account" message does not stay on screen once the grid is in use again.
                    if (!value)
                    {
                        AccountLookupViewModelEx.AccountErrorMessage = string.Empty;
                        AccountLookupViewModelEx.RaiseAccountErrorEvents();
                    }
                }
            }
        }

        #region Implementation of Customer Lookup

        private readonly CustomerLocationLookupViewModel _AccountLookupViewModelEx;
        public CustomerLocationLookupViewModel AccountLookupViewModelEx
        {
            get { return _AccountLookupViewModelEx; }
        }

        /// <summary>
        /// These strings must match the literals DoSearchCommand compares FilterText against
        /// exactly; any other FilterText value makes every search with non-empty text return no
        /// rows.
        /// </summary>
        private List<string> _FilterItemsBy;

        public override IWin32Window OwnerForm
        {
            get
            {
                return base.OwnerForm;
            }
            set
            {
                // Forwarded so dialogs opened by the lookup share this form's owner.
                base.OwnerForm = value;
                AccountLookupViewModelEx.OwnerForm = value;
            }
        }

        public override Window OwnerWindow
        {
            get
            {
                return base.OwnerWindow;
            }
            set
            {
                base.OwnerWindow = value;
                AccountLookupViewModelEx.OwnerWindow = value;
            }
        }

        #endregion

        /// <summary>
        /// Same counter scheme as IsPopulating; the setter is private, so only this class changes
        /// it, and while it is above zero the lookup is refused edits.
        /// </summary>
        private int _IsRefreshing;
        public bool IsRefreshing
        {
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
                OnPropertyChanged(() => IsRefreshing);

                // Each change also refreshes the lookup's search button state and notifies
                // IsRefreshingChanged subscribers.
                AccountLookupViewModelEx.RaiseSearchButtonEvents();
                Events.RaiseEvent(this, IsRefreshingChanged);
            }
        }
        public event EventHandler IsRefreshingChanged;


        public bool IsGridEnabled
        {
            get
            {
                return !ChooseDifferentIsChecked;
            }
        }


        #region Implementation of Events

        private readonly DelegateCommand _SelectCommand;
        public ICommand SelectCommand { get { return _SelectCommand; } }
        public string SearchText { get; set; }
        public string FilterText { get; set; }

        private readonly DelegateCommand _CancelCommand;
        public ICommand CancelCommand { get { return _CancelCommand; } }

        #endregion

        public RefundProcessTransferBalanceViewModel()
        {
            _RefundTransferFilterConditions.SelectedItemChanged += _RefundTransferFilterConditions_SelectedItemChanged;

            #region Init Customer Lookup

            _AccountLookupViewModelEx = new CustomerLocationLookupViewModel();
            _AccountLookupViewModelEx.RequestCanEditCustomerLocation += AccountLookupViewModelEx_RequestCanEditCustomerLocation;
            _AccountLookupViewModelEx.AccountLookupStarted += AccountLookupViewModelEx_AccountLookupStarted;
            _AccountLookupViewModelEx.AccountLookupFinished += AccountLookupViewModelEx_AccountLookupFinished;
            _AccountLookupViewModelEx.Cleared += AccountLookupViewModelEx_Cleared;

            #endregion

            _SelectCommand = new DelegateCommand(DoSelectCommand, CanDoSelectCommand);
            _CancelCommand = new DelegateCommand(DoCancelCommand, CanDoCancelCommand);
            _SearchCommand = new DelegateCommand(DoSearchCommand);

            // Search Items
            FilterText = "Account Number";
            // An empty SearchText makes DoSearchCommand show every loaded account.
            SearchText = "";
            _FilterItemsBy = new List<string>();
            _FilterItemsBy.Add("Account Number");
            _FilterItemsBy.Add("Location Number");
            _FilterItemsBy.Add("Customer Name");
        }

        #region Search
        private DelegateCommand _SearchCommand;

        public ICommand SearchCommand { get { return _SearchCommand; } }

        public List<string> FilterItemsBy
        {
            get
            {
                return _FilterItemsBy;
            }
        }

        /// <summary>
        /// Case-insensitive substring match on the field named by FilterText; for example
        /// FilterText "Customer Name" with SearchText "smi" keeps an account named "Smith". The
        /// master list is not changed.
        /// </summary>
        public void DoSearchCommand()
        {
            List<RefundTransferBalanceViewModel> tempList = new List<RefundTransferBalanceViewModel>();

            // Cleared first because the results are appended below; without this, the rows from
            // each search would pile up on top of the previous ones.
            RefundTransferFilterConditions.AllItems.Clear();

            if (SearchText != "")
            {

                foreach (var item in AllRefundTransferFilterConditions)
                {
                    if (FilterText == "Account Number" && item.AccountNo.ToLower().Contains(SearchText.ToLower()))
                    {
                        tempList.Add(item);
                    }
                    if (FilterText == "Location Number" && item.LocationNo.ToLower().Contains(SearchText.ToLower()))
                    {
                        tempList.Add(item);
                    }
                    if (FilterText == "Customer Name")
                    {
                        string stempSearchText = SearchText.ToLower();
                        if (item.CustomerName.ToLower().Contains(stempSearchText))
                        {
                            tempList.Add(item);
                        }
                    }
                }
            }
            else
            {
                // No filtering: the whole master list is added back.
                tempList = AllRefundTransferFilterConditions;
            }

            // Same steps as in PopulateTransferAccounts: add the rows inside a DeferUpdate scope,
            // then apply the filter and notify the binding.
            using (_RefundTransferFilterConditions.DeferUpdate())
            {
                _RefundTransferFilterConditions.AllItems.AddRange(tempList);
            }
           

            _RefundTransferFilterConditions.ApplyFilter();
            OnPropertyChanged(() => RefundTransferFilterConditions);
        }



        #endregion


        #region Implementation of MainForm Circumstances

        /// <summary>
        /// Returns true unconditionally; no state of this dialog is checked.
        /// </summary>
        public bool MainFormClosing_EventHandler()
        {
            return true;
        }

        #endregion

        #region Implementation of Binding to 3rd Party Controls Events

        /// <summary>
        /// A null selection leaves the previously chosen transfer IDs unchanged.
        /// </summary>
        private void _RefundTransferFilterConditions_SelectedItemChanged(object sender, EventArgs e)
        {
            if (_RefundTransferFilterConditions.SelectedItem != null)
            {
                TransferCustomerID = _RefundTransferFilterConditions.SelectedItem.CustomerID;
                TransferLocationID = _RefundTransferFilterConditions.SelectedItem.LocationID;
            }
        }

        #endregion


        #region Implementation CustomerLookup Events

        /// <summary>
        /// Refuses lookup edits while IsRefreshing is above zero.
        /// </summary>
        private void AccountLookupViewModelEx_RequestCanEditCustomerLocation(object sender, CancelEventArgs e)
        {
            e.Cancel = IsRefreshing;
        }

        /// <summary>
        /// The wait cursor is shown for the duration of a lookup and reset when it finishes.
        /// </summary>
        private void AccountLookupViewModelEx_AccountLookupStarted(object sender, AccountLookupCancelEventArgs e)
        {
            UseWaitCursor = true;
        }

        private void AccountLookupViewModelEx_AccountLookupFinished(object sender, AccountLookupEventArgs e)
        {
            UseWaitCursor = false;
        }

        /// <summary>
        /// Resetting SelectedAccount means a following Select with ChooseDifferentIsChecked set
        /// reports that an account must be chosen.
        /// </summary>
        private void AccountLookupViewModelEx_Cleared(object sender, EventArgs e)
        {
            _AccountLookupViewModelEx.SelectedAccount = null;
        }



        #endregion

        #region Implementation Commands Events

        /// <summary>
        /// Outcomes with ChooseDifferentIsChecked set: no lookup account shows an error and keeps
        /// the dialog open; an account with a zero customer or location ID returns silently;
        /// otherwise its IDs replace any grid selection. In every case, the dialog closes only if
        /// both transfer IDs are non-zero at the end.
        /// </summary>
        public void DoSelectCommand()
        {
            if (!CanDoSelectCommand())
            {
                return;
            }
            // Set before any check, so it stays set even when one of the early returns below keeps
            // the dialog open.
            IsValidating = true;

            // Enables the lookup's error display so the message set below becomes visible.
            _AccountLookupViewModelEx.UseAccountErrorValidation = true;
            if (ChooseDifferentIsChecked)
            {
                if (_AccountLookupViewModelEx.SelectedAccount == null)
                {
                    AccountLookupViewModelEx.AccountErrorMessage = "Must choose an account to transfer balance to.";
                    AccountLookupViewModelEx.RaiseAccountErrorEvents();
                    return;
                }

                if (_AccountLookupViewModelEx.SelectedAccount.CustomerID == 0 || _AccountLookupViewModelEx.SelectedAccount.LocationID == 0)
                {
                    return;
                }

                TransferCustomerID = _AccountLookupViewModelEx.SelectedAccount.CustomerID;
                TransferLocationID = _AccountLookupViewModelEx.SelectedAccount.LocationID;
            }

            // On the grid path, when no row was ever selected both IDs are still zero and the
            // dialog stays open with no message.
            if (TransferCustomerID == 0)
            {
                return;
            }

            if (TransferLocationID == 0)
            {
                return;
            }

            // Passing true tells the caller that a transfer account was chosen.
            RaiseRequestClose(true);
        }

        /// <summary>
        /// The guard never stops the close here because CanDoCancelCommand returns true
        /// unconditionally.
        /// </summary>
        public void DoCancelCommand()
        {
            if (!CanDoCancelCommand())
            {
                return;
            }
            RaiseRequestClose(false);
        }

        /// <summary>
        /// Returns true unconditionally, so the guard at the top of DoSelectCommand never returns
        /// early; the real checks are inside DoSelectCommand.
        /// </summary>
        public bool CanDoSelectCommand()
        {
            return true;
        }

        public bool CanDoCancelCommand()
        {
            return true;
        }

        #endregion

        #region Implementation of PopulateLIst

        /// <summary>
        /// Loads the accounts offered as transfer targets for the given customer and location. The
        /// try/finally resets IsPopulating and the wait cursor even if the remote call throws; the
        /// exception itself still reaches the caller.
        /// </summary>
        public void PopulateTransferAccounts(int customerID, int locationID)
        {
            IsPopulating = true;
            UseWaitCursor = true;

            try
            {

                // Both lists are cleared before the remote call, so if it fails the grid is left
                // empty rather than showing the previous load.
                RefundTransferFilterConditions.AllItems.Clear();
                AllRefundTransferFilterConditions.Clear();

                // The customer and location IDs are passed unchanged to
                // IProcess.PopulateTransferAccounts on the remote side.
                var transferAccountList = RemoteObjects.Invoke<IProcess, ModelCollection<RefundTransferBalanceModel>>(objProcess => objProcess.PopulateTransferAccounts(customerID, locationID));
                var refundTransferList = new List<RefundTransferBalanceViewModel>();

                foreach (var model in transferAccountList)
                {
                    // One wrapper per model goes into both lists, so a search adds back the same
                    // objects the grid showed before.
                    var refundTransferViewModel = new RefundTransferBalanceViewModel(model);
                    // The master list was cleared above, so searches see only this load's
                    // accounts, the same ones the grid shows.
                    AllRefundTransferFilterConditions.Add(refundTransferViewModel);
                    refundTransferList.Add(refundTransferViewModel);
                }

                using (_RefundTransferFilterConditions.DeferUpdate())
                {
                    _RefundTransferFilterConditions.AllItems.AddRange(refundTransferList);
                }

                // Run after the DeferUpdate scope so the current filter conditions apply to the
                // freshly loaded rows before the binding is notified.
                _RefundTransferFilterConditions.ApplyFilter();
                OnPropertyChanged(() => RefundTransferFilterConditions);
            }
            finally
            {
                IsPopulating = false;
                UseWaitCursor = false;
            }
        }

        #endregion
    }
}
