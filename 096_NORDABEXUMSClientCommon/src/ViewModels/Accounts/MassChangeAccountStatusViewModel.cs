/*
 * Lets a user check accounts in a filterable list, set one account status on the checked ones, and
 * send the changed accounts to the server. The constructor loads the status choices remotely and
 * wraps each Account in an AccountViewModel inside a filter-conditions object. That object holds
 * every account (AllItems) and the filtered view (AllItemsView). Counts, tooltips, apply, discard
 * and the report use only checked accounts in the view, while save and the unsaved-changes checks
 * scan every account. Commands confirm on the UI thread, then do the work on a new thread under
 * lock(this), and set busy flags that the CanDo methods read to disable commands meanwhile.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Customers;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using FormMode = NORDABEX.UMS.FWK.UI.FormMode;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models.Reports;
using NORDABEX.UMS.Shared.Reports;

namespace NORDABEX.UMS.Client.Common.ViewModels.Accounts
{
    public class MassChangeAccountStatusViewModel : FormViewModelBase
    {
        #region Private Fields

        /// <summary>
        /// Status that Apply writes onto checked accounts; CanDoApplyChanges stays false while this
        /// is null.
        /// </summary>
        private AccountStatus _SelectedAccountStatus;

        private DelegateCommand _ToggleAllSelectedCommand;
        private DelegateCommand _ApplyChangesCommand;
        private DelegateCommand _ToggleSelectedCommand;
        private DelegateCommand _OKCommand;
        private DelegateCommand _SaveCommand;
        private DelegateCommand _ShowReportCommand;
        private DelegateCommand _DiscardCommand;

        /// <summary>
        /// Busy flags set by the background Core methods for the length of their work and read by
        /// every CanDo method; only _IsSaving is raised to the view, through IsSaving.
        /// </summary>
        private bool _IsSaving;
        private bool _IsApplyingChanges;
        private bool _IsDiscarding;

        /// <summary>
        /// Tri-state value for the select-all checkbox: true when none in the view are unchecked,
        /// false when none are checked, null when mixed.
        /// </summary>
        private bool? _SelectAllIsChecked;

        /// <summary>
        /// Holds the full account list, the filtered view over it and the highlighted row; both
        /// FilterConditions and AccountsFilterConditions return this same object.
        /// </summary>
        private DeepObservableCollectionFilterConditionsViewModel<AccountViewModel> _FilterConditions;

        #endregion // Private Fields

        #region Public Properties

        public ModelCollection<AccountStatus> AccountStatuses { get; set; }

        public ICommand ToggleAllSelectedCommand
        {
            get { return _ToggleAllSelectedCommand; }
        }

        public ICommand ApplyChangesCommand
        {
            get { return _ApplyChangesCommand; }
        }

        public ICommand ToggleSelectedCommand
        {
            get { return _ToggleSelectedCommand; }
        }

        public ICommand OKCommand
        {
            get { return _OKCommand; }
        }

        public ICommand SaveCommand
        {
            get { return _SaveCommand; }
        }

        public ICommand ShowReportCommand
        {
            get { return _ShowReportCommand; }
        }

        public ICommand DiscardCommand
        {
            get { return _DiscardCommand; }
        }

        public DeepObservableCollectionFilterConditionsViewModel<AccountViewModel> FilterConditions
        {
            get { return _FilterConditions; }
        }

        /// <summary>
        /// Highlighted row of the list, separate from the IsSelected check marks that the mass
        /// actions use.
        /// </summary>
        public AccountViewModel SelectedAccount
        {
            get
            {
                return _FilterConditions.SelectedItem;
            }
            set
            {
                _FilterConditions.SelectedItem = value;
                OnPropertyChanged(() => SelectedAccount);
            }
        }

        /// <summary>
        /// The setter raises no change notification, so the view is not told when this value is set
        /// from code.
        /// </summary>
        public AccountStatus SelectedAccountStatus
        {
            get
            {
                return _SelectedAccountStatus;
            }
            set
            {
                if (_SelectedAccountStatus != value)
                {
                    _SelectedAccountStatus = value;
                }
            }
        }

        public bool IsSaving
        {
            get { return _IsSaving; }
            set
            {
                _IsSaving = value;
                OnPropertyChanged(() => IsSaving);
                OnPropertyChanged(() => IsNotSaving);
            }
        }

        public bool IsNotSaving
        {
            get { return !_IsSaving; }
        }

        public DeepObservableCollectionFilterConditionsViewModel<AccountViewModel> AccountsFilterConditions
        {
            get { return _FilterConditions; }
        }

        /// <summary>
        /// Counts checked accounts in the filtered view only, so checked accounts hidden by the
        /// filter are left out; with 10 checked and 4 of them visible this returns 4.
        /// </summary>
        public int SelectedVisibleRecordsCount
        {
            get
            {
                return _FilterConditions.AllItemsView.Cast<AccountViewModel>().Where(o => o.IsSelected).Count();
            }
        }

        public string ApplyChangesTooltipText
        {
            get
            {
                return GetTooltipText("Apply To");
            }
        }

        public string DiscardTooltipText
        {
            get
            {
                return GetTooltipText("Discard");
            }
        }

        public bool? SelectAllIsChecked
        {
            get { return _SelectAllIsChecked; }
            set
            {
                if (value != _SelectAllIsChecked)
                {
                    _SelectAllIsChecked = value;
                    OnPropertyChanged(() => SelectAllIsChecked);
                }
            }
        }

        #endregion // Public Properties

        #region Constructors

        /// <summary>
        /// Throws ArgumentException for a null list and does no further setup in that case.
        /// </summary>
        public MassChangeAccountStatusViewModel(ModelCollection<Account> Accounts)
        {
            if (Accounts == null)
            {
                throw new ArgumentException("Accounts cannot be null");
            }

            AccountStatuses = RemoteObjects.Invoke((ICodeLibrary r) => r.ListAccountStatuses());

            _FilterConditions = new DeepObservableCollectionFilterConditionsViewModel<AccountViewModel>();

            _FilterConditions.AllItems.AddRange(Accounts.Select(o => new AccountViewModel(o)));

            _FilterConditions.AddFilterField("Account No.", "CustomerAccountNo");
            _FilterConditions.AddFilterField("Name", "CustomerName");
            _FilterConditions.AddFilterField("Location No.", "LocationNo");
            _FilterConditions.AddFilterField("Service Address", "ServiceAddress");
            _FilterConditions.AddFilterField("Past Due", "PastDue");
            _FilterConditions.AddFilterField("Account Status", "AccountStatusDescription");

            // Runs after the accounts are added so the select-all state reflects the loaded
            // IsSelected values.
            SetSelectAllCheckboxState();

            SetupCommands();

            (_FilterConditions.AllItems as DeepObservableCollection<AccountViewModel>).CollectionOrItemChanged += new CollectionOrItemChangedEventHandler(Accounts_CollectionOrItemChanged);

            _FilterConditions.FilterApplied += new EventHandler(_FilterConditions_FilterApplied);
        }

        #endregion // Constructors

        #region EventHandlers

        /// <summary>
        /// A new filter changes which accounts are visible, so the visible-count tooltips and the
        /// select-all state are recomputed.
        /// </summary>
        void _FilterConditions_FilterApplied(object sender, EventArgs e)
        {
            OnPropertyChanged(() => ApplyChangesTooltipText);
            OnPropertyChanged(() => DiscardTooltipText);

            SetSelectAllCheckboxState();
        }

        #endregion // EventHandlers

        #region Protected Methods

        protected override string GetFormText()
        {
            return AccessManager.GetFormText("MassChangeAccountStatus", FormMode.ViewOnly);
        }

        #endregion // Protected Methods

        #region Private Methods

        /// <summary>
        /// Builds "&lt;prefix&gt; &lt;count&gt; Record", adding "s" for any count but one; 1 gives
        /// "Apply To 1 Record", 0 gives "Apply To 0 Records".
        /// </summary>
        private string GetTooltipText(string Prefix)
        {
            StringBuilder Builder = new StringBuilder();

            Builder.Append(Prefix);
            Builder.Append(" ");
            Builder.Append(SelectedVisibleRecordsCount);
            Builder.Append(" Record");

            if (SelectedVisibleRecordsCount != 1)
            {
                Builder.Append("s");
            }

            return Builder.ToString();
        }

        private void SetupCommands()
        {
            _ToggleAllSelectedCommand = new DelegateCommand(ChangeIsSelectedOnAll);
            _ApplyChangesCommand = new DelegateCommand(DoApplyChanges, CanDoApplyChanges);
            _ToggleSelectedCommand = new DelegateCommand(DoToggleSelected);
            _SaveCommand = new DelegateCommand(DoSave, CanDoSave);
            _OKCommand = new DelegateCommand(DoOK, CanDoOK);
            _ShowReportCommand = new DelegateCommand(DoShowReport, CanDoShowReport);
            _DiscardCommand = new DelegateCommand(DoDiscard, CanDoDiscard);
        }

        /// <summary>
        /// Raised for collection changes and item changes such as a toggled check or an assigned
        /// status, so the visible count and tooltips follow.
        /// </summary>
        void Accounts_CollectionOrItemChanged(object sender, CollectionOrItemChangedEventArgs e)
        {
           RefreshButtonText();
        }

        private void RefreshButtonText()
        {
            OnPropertyChanged(() => SelectedVisibleRecordsCount);
            OnPropertyChanged(() => ApplyChangesTooltipText);
            OnPropertyChanged(() => DiscardTooltipText);
        }

        /// <summary>
        /// Walks the filtered view twice, once for all visible accounts and once for the checked
        /// ones. With 5 visible and 2 checked, both counts are positive, so the result is null.
        /// With 5 of 5 checked, UncheckedCount is 0, so the result is true. With 0 visible,
        /// UncheckedCount is also 0, so the result is true.
        /// </summary>
        private void SetSelectAllCheckboxState()
        {
            AccountViewModel[] Accounts = _FilterConditions.AllItemsView.Cast<AccountViewModel>().ToArray();
            AccountViewModel[] SelectedAccounts = _FilterConditions.AllItemsView.Cast<AccountViewModel>().Where(o => o.IsSelected).ToArray();

            int Count = Accounts.Length;
            int CheckedCount = SelectedAccounts.Length;
            int UncheckedCount = Count - CheckedCount;

            if (Count > 0 && CheckedCount > 0 && UncheckedCount > 0)
            {
                SelectAllIsChecked = null;
            }
            else if (UncheckedCount == 0)
            {
                SelectAllIsChecked = true;
            }
            else if (CheckedCount == 0)
            {
                SelectAllIsChecked = false;
            }
            else
            {
                SelectAllIsChecked = false;
            }
        }

        /// <summary>
        /// When called off the UI thread, re-posts itself through InvokeExpression and returns, so
        /// the confirmation box is shown on the UI thread; removal runs on a new thread only after
        /// Yes.
        /// </summary>
        private void DoDiscard()
        {
            if (SynchronizationContext.Current == null)
            {
                InvokeExpression(() => DoDiscard());
                return;
            }

            if (System.Windows.Forms.MessageBox.Show(OwnerForm, string.Format(Globalization.GetMessage(ClientExceptionName.MassChangeAccountStatusConfirmMessage), SelectedVisibleRecordsCount.ToString(CultureInfo.InvariantCulture)), FormText, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
            {
                Thread Thread = new Thread(DoDiscardCore);
                Thread.Name = "MassChangeAccountStatusViewModel.DiscardThread";
                Thread.Start();
            }
        }

        /// <summary>
        /// Removes the checked visible accounts from the list on the client only; nothing is sent
        /// to the server, and removed accounts are no longer seen by save.
        /// </summary>
        private void DoDiscardCore()
        {
            lock (this)
            {
                try
                {
                    _IsDiscarding = true;

                    // Copied to a list first so removing from AllItems does not alter the sequence
                    // being enumerated.
                    List<AccountViewModel> SelectedAccounts = _FilterConditions.AllItemsView.Cast<AccountViewModel>().Where(o => o.IsSelected).ToList();

                    foreach (AccountViewModel Account in SelectedAccounts)
                    {
                        _FilterConditions.AllItems.Remove(Account);
                    }
                }
                catch
                {
                    // Any failure is reported with the generic change-status error, and the
                    // finally block still clears the flag and recomputes the select-all state.
                    ShowError();
                }
                finally
                {
                    _IsDiscarding = false;
                    SetSelectAllCheckboxState();
                }
            }
        }

        private bool CanDoDiscard()
        {
            return SelectedVisibleRecordsCount > 0 && !_IsApplyingChanges && !_IsSaving && !_IsDiscarding;
        }

        /// <summary>
        /// Reports the checked visible accounts; the Unsaved parameter is CanDoSave's result, which
        /// is true when some account has changes and no work is running.
        /// </summary>
        private void DoShowReport()
        {
            try
            {
                var ReportData = GetSelectedAccountsAsReportViewModels();

                ReportDataSource DatasourceSelectedAccounts = new ReportDataSource("Accounts", ReportData);
                ReportParameter UnsavedParameter = new ReportParameter("Unsaved", CanDoSave());

                ReportingUtils.ShowReportNoQuery(ReportTypeEnum.MassChangeAccountUpdateStatus, Shared.Models.Reports.ReportView.View, DatasourceSelectedAccounts, UnsavedParameter, OwnerForm);
            }
            catch (Exception ex)
            {
                // Shows the report error and passes the exception to Publisher; the exception is
                // not rethrown.
                System.Windows.MessageBox.Show(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.CouldNotDisplayReport), OwnerWindow.Title, MessageBoxButton.OK, MessageBoxImage.Error);
                Publisher.Publish(ex);
            }
        }

        /// <summary>
        /// Uses the same checked-and-visible rule as SelectedVisibleRecordsCount, so the report
        /// lists the accounts that count covers.
        /// </summary>
        private IEnumerable<AccountReportViewModel> GetSelectedAccountsAsReportViewModels()
        {
            var SelectedAccounts = new List<AccountReportViewModel>();

            foreach (AccountViewModel Account in _FilterConditions.AllItemsView.Cast<AccountViewModel>())
            {
                if (Account.IsSelected)
                {
                    SelectedAccounts.Add(new AccountReportViewModel(Account));
                }
            }

            return SelectedAccounts;
        }

        private bool CanDoShowReport()
        {
            return !_IsSaving && !_IsApplyingChanges && SelectedVisibleRecordsCount > 0;
        }

        private void DoSave()
        {
            Save(false);
        }

        /// <summary>
        /// Scans AllItems, not the view, so changed accounts hidden by the filter still enable
        /// save; returns false while any save, apply or discard is running.
        /// </summary>
        private bool CanDoSave()
        {
            if (!_IsSaving && !_IsDiscarding && !_IsApplyingChanges)
            {
                return _FilterConditions.AllItems.Any(o=>((ViewModelBase)o).HasChanges);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Starts a new thread; DoOKCore then reaches Save, which re-posts itself to the UI thread
        /// for the confirmation box.
        /// </summary>
        private void DoOK()
        {
            Thread Thread = new Thread(DoOKCore);
            Thread.Name = "MassChangeAccountStatusViewModel.OKThread";
            Thread.Start();
        }

        private bool CanDoOK()
        {
            return !_IsSaving && !_IsApplyingChanges && !_IsDiscarding;
        }

        /// <summary>
        /// With no changes, closes the owner window through InvokeExpression; otherwise saves and
        /// asks Save to close afterwards.
        /// </summary>
        private void DoOKCore()
        {
            try
            {
                if (_FilterConditions.AllItems.Any(o => ((ViewModelBase)o).HasChanges))
                {
                    Save(true);
                }
                else
                {
                    InvokeExpression(() => OwnerWindow.Close());
                }
            }
            catch
            {
                ShowError();
            }
        }

        /// <summary>
        /// If the user answers No, nothing is saved and the window stays open even when
        /// CloseWhenFinished is true. The prompt shows the checked visible count, while SaveCore
        /// sends every changed account in AllItems.
        /// </summary>
        private void Save(bool CloseWhenFinished)
        {
            if (SynchronizationContext.Current == null)
            {
                InvokeExpression(() => Save(CloseWhenFinished));
                return;
            }

            if (System.Windows.Forms.MessageBox.Show(OwnerForm, string.Format(Globalization.GetMessage(ClientExceptionName.MassChangeAccountStatusConfirmMessage), SelectedVisibleRecordsCount.ToString(CultureInfo.InvariantCulture)), FormText, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
            {
                Thread Thread = new Thread(() => SaveCore(CloseWhenFinished));
                Thread.Name = "MassChangeAccountStatusViewModel.SaveThread";
                Thread.Start();
            }
        }

        /// <summary>
        /// Holds lock(this) so it cannot overlap discard, apply or select-all. The window closes
        /// only if SaveAccounts returns without throwing, because the close call comes after it
        /// inside the try. The finally block clears IsSaving and refreshes counts even on failure.
        /// </summary>
        private void SaveCore(bool CloseWhenFinished)
        {
            lock (this)
            {
                try
                {
                    IsSaving = true;

                    List<AccountViewModel> ModifiedAccounts = _FilterConditions.AllItems.Where(o => o.HasChanges).ToList();

                    if (ModifiedAccounts.Count > 0)
                    {
                        // The save is held to at least one second measured from here, even when
                        // the remote call returns sooner.
                        DateTime StartTime = DateTime.Now;
                        SaveAccounts(ModifiedAccounts);
                        SimulateProcessTimeIfNeeded(StartTime, 1);
                    }

                    if (CloseWhenFinished)
                    {
                        InvokeExpression(() => OwnerWindow.Close());
                    }
                }

                catch
                {
                    ShowError();
                }
                finally
                {
                    IsSaving = false;
                    
                    RefreshButtonText();
                }
            }
        }

        /// <summary>
        /// The highlighted AccountID is remembered before ReplaceAccounts swaps in new view model
        /// instances, and the row is found again by ID afterwards. When no row was highlighted, -1
        /// is used for the lookup.
        /// </summary>
        private void SaveAccounts(List<AccountViewModel> AccountsToSave)
        {
            Dictionary<Account, AccountStatus> AccountsToChangeDictionary = BuildDictionary(AccountsToSave);

            // Sends the model-to-status map with the current user's ID and gets back the updated
            // Account models that replace the old rows.
            ModelCollection<Account> UpdatedAccounts = RemoteObjects.Invoke((ICodeLibrary r) => r.ChangeMultipleAccountStatuses(AccountsToChangeDictionary, AccessManager.UserIDNo));

            var SelectedAccountID = -1;

            if (SelectedAccount != null)
            {
                SelectedAccountID = SelectedAccount.Model.AccountID;
            }

            ReplaceAccounts(UpdatedAccounts);

            // FirstOrDefault yields null when no account has the remembered ID, which clears the
            // highlight.
            SelectedAccount = _FilterConditions.AllItems.Where(o => o.Model.AccountID == SelectedAccountID).FirstOrDefault();
        }

        private void ReplaceAccounts(ModelCollection<Account> UpdatedAccounts)
        {
            foreach (Account Account in (UpdatedAccounts))
            {
                ReplaceAccount(Account);
            }
        }

        /// <summary>
        /// Puts a new view model for the returned Account at the old row's index and copies its
        /// check mark. If the returned AccountID is not in AllItems, AccountToReplace is null, and
        /// reading IsSelected throws; SaveCore catches that and shows ShowError.
        /// </summary>
        private void ReplaceAccount(Account UpdatedAccount)
        {
            AccountViewModel AccountToReplace = _FilterConditions.AllItems.Where(o => o.Model.AccountID == UpdatedAccount.AccountID).FirstOrDefault();
            int ReplacedIndex = _FilterConditions.AllItems.IndexOf(AccountToReplace);

            AccountViewModel ReplacementAccount = new AccountViewModel(UpdatedAccount);
            ReplacementAccount.IsSelected = AccountToReplace.IsSelected;

            _FilterConditions.AllItems[ReplacedIndex] = ReplacementAccount;
        }

        /// <summary>
        /// Maps each Account model to the status currently set on its view model. Dictionary.Add
        /// throws on a duplicate key, which SaveCore reports as an error.
        /// </summary>
        private Dictionary<Account, AccountStatus> BuildDictionary(List<AccountViewModel> Accounts)
        {
            Dictionary<Account, AccountStatus> Dictionary = new Dictionary<Account, AccountStatus>();

            foreach (AccountViewModel ViewModel in Accounts)
            {
                Dictionary.Add(ViewModel.Model, ViewModel.AccountStatus);
            }

            return Dictionary;
        }

        /// <summary>
        /// True only when a row is highlighted and it has the same AccountID as the given account;
        /// identity of the view model instances is not compared.
        /// </summary>
        private bool IsSelectedAccount(AccountViewModel Account)
        {
            if (SelectedAccount != null)
            {
                if (SelectedAccount.Model.AccountID == Account.Model.AccountID)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Flips the check mark of the highlighted row, then updates the select-all state and the
        /// counts; does nothing when no row is highlighted.
        /// </summary>
        private void DoToggleSelected()
        {
            if (SelectedAccount != null)
            {
                SelectedAccount.IsSelected = !SelectedAccount.IsSelected;
                SetSelectAllCheckboxState();
                RefreshButtonText();
            }
        }

        /// <summary>
        /// Follows the same UI-thread re-post and Yes/No confirmation as DoDiscard before starting
        /// the apply thread.
        /// </summary>
        private void DoApplyChanges()
        {
            if (SynchronizationContext.Current == null)
            {
                InvokeExpression(() => DoApplyChanges());
                return;
            }

            if (System.Windows.Forms.MessageBox.Show(OwnerForm, string.Format(Globalization.GetMessage(ClientExceptionName.MassChangeAccountStatusConfirmMessage), SelectedVisibleRecordsCount.ToString(CultureInfo.InvariantCulture)), FormText, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
            {
                Thread Thread = new Thread(DoApplyChangesCore);
                Thread.Name = "MassChangeAccountStatusViewModel.ApplyChangesThread";
                Thread.Start();
            }
        }

        /// <summary>
        /// Only edits the view models in memory and sends nothing to the server; Save later sends
        /// accounts whose HasChanges is set.
        /// </summary>
        private void DoApplyChangesCore()
        {
            lock (this)
            {
                try
                {
                    _IsApplyingChanges = true;

                    // Limited to checked accounts in the filtered view, so checked accounts hidden
                    // by the filter keep their status.
                    foreach (AccountViewModel Account in _FilterConditions.AllItemsView.Cast<AccountViewModel>().Where(o => o.IsSelected))
                    {
                        Account.AccountStatus = SelectedAccountStatus;
                    }
                }
                catch
                {
                    ShowError();
                }
                finally
                {
                    _IsApplyingChanges = false;
                }
            }
        }

        private bool CanDoApplyChanges()
        {
            // Also requires a chosen status, unlike CanDoDiscard.
            return SelectedVisibleRecordsCount > 0 && !_IsApplyingChanges && !_IsSaving && _SelectedAccountStatus != null && !_IsDiscarding;
        }

        /// <summary>
        /// Reads the checkbox value before the thread starts; null counts as false, so from the
        /// mixed state every account is unchecked.
        /// </summary>
        private void ChangeIsSelectedOnAll()
        {
            var NewSelectedValue = SelectAllIsChecked ?? false;

            Thread Thread = new Thread(() => ChangeIsSelectedOnAllCore(NewSelectedValue));
            Thread.Name = "MassChangeAccountStatusViewModel.SelectionThread";
            Thread.Start();
        }

        /// <summary>
        /// Works on AllItems, so accounts hidden by the filter are checked or unchecked too. Only
        /// accounts whose mark differs from NewValue are touched, and counts refresh after each
        /// one. The finally block recomputes the select-all state even when an error was shown.
        /// </summary>
        private void ChangeIsSelectedOnAllCore(bool NewValue)
        {
            try
            {
                lock (this)
                {
                    foreach (AccountViewModel Account in _FilterConditions.AllItems.Where(o => o.IsSelected != NewValue))
                    {
                        Account.IsSelected = NewValue;
                        RefreshButtonText();
                    }
                }
            }
            catch
            {
                ShowError();
            }
            finally
            {
                SetSelectAllCheckboxState();
                RefreshButtonText();
            }
        }

        /// <summary>
        /// Polls every 100 ms until StartTime plus the minimum. With a one-second minimum and a 0.3
        /// s save, it waits about 0.7 s more. If the minimum has already passed, it returns at
        /// once.
        /// </summary>
        private void SimulateProcessTimeIfNeeded(DateTime StartTime, double MinimumProcessSeconds)
        {
            DateTime ExecutionEndTime = StartTime.AddSeconds(MinimumProcessSeconds);

            while (DateTime.Now < ExecutionEndTime)
            {
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Generic change-status error used by every background operation's catch block; the
        /// exception itself is not shown or logged here.
        /// </summary>
        private void ShowError()
        {
            System.Windows.MessageBox.Show(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.TheClientCouldNotChangeAccountStatus), FormText, MessageBoxButton.OK, MessageBoxImage.Error);
        }

        #endregion // Private Methods

        #region FormViewModelBase Overrides

        /// <summary>
        /// Acts only when the user closes the window. A running save cancels the close. With
        /// unsaved changes, Yes cancels this close and runs DoOK, which saves and closes
        /// afterwards. No lets the window close without saving. Cancel keeps it open.
        /// </summary>
        protected override void OnFormClosed(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                if (_IsSaving)
                {
                    e.Cancel = true;
                    return;
                }

                if (CanDoSave())
                {
                    switch (System.Windows.Forms.MessageBox.Show(OwnerForm, ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.StandardUnsavedChanges), FormText, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning))
                    {
                        case System.Windows.Forms.DialogResult.Yes:
                            e.Cancel = true;
                            DoOK();
                            break;
                        case System.Windows.Forms.DialogResult.Cancel:
                            e.Cancel = true;
                            break;
                    }
                }
            }
        }

        #endregion FormViewModelBase Overrides


    }
}
