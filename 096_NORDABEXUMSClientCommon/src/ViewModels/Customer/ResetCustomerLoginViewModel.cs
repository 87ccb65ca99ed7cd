/*
 * Manages a form that lists a customer's web user accounts for one location. The user can change
 * each account's active flag and temporary-password option, save those changes, open a web-login
 * form for one user, and toggle whether the customer may create web accounts. Initialize loads
 * everything on a background thread, and the IsRefreshing counter keeps OK and Edit unavailable
 * while loading runs. CustomerID, LocationID, UserAltered and CustomerVersionNo feed the remote
 * calls, so they must be set before Initialize or the toggle. OK sends each changed row and copies
 * back its row version. A successful toggle stores the new customer version, marks the customer
 * dirty and closes the form.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Threading;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.Controllers.Common;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.Common.ViewModels.Customer
{
    /// <summary>
    /// Provides a viewmodel for resetting the customer web login.
    /// </summary>
    public class ResetCustomerLoginViewModel : FormViewModelBase
    {
        #region Fields

        /// <summary>
        /// Serialises InitializeCore runs, so two overlapping loads cannot interleave clearing and
        /// refilling the list.
        /// </summary>
        private readonly object RefreshLock = new object();
        /// <summary>
        /// A counter rather than a bool, so overlapping refreshes keep IsRefreshing true until
        /// every one has ended; it is changed only through Interlocked.
        /// </summary>
        private int _IsRefreshing;
        private int _CustomerID;
        private int _LocationID;
        private bool _IsWebAccountCreationDisabled;
        private string _WebAccountCreationButtonText;
        private int _UserAltered;
        /// <summary>
        /// Starts as an empty array rather than null; the toggle call passes it as the version the
        /// client last saw.
        /// </summary>
        private byte[] _CustomerVersionNo = new byte[] { };
        private bool _IsCustomerDirty;

        private ResetUserAccountViewModel _selectedItem;
        private readonly BindingListFilterConditionsViewModel<ResetUserAccountViewModel> _UserAccountsFilterConditions;

        private readonly DelegateCommand _OKCommand;
        private readonly DelegateCommand _CloseCommand;
        private readonly DelegateCommand _EditCommand;
        private readonly DelegateCommand _ToggleWebAccountCreationCommand;

        #endregion

        #region Properties


        /// <summary>
        /// The SelectedItem of the details.
        /// </summary>
        public ResetUserAccountViewModel SelectedItem
        {
            get
            {
                return _selectedItem;
            }
            set
            {
                if (_selectedItem != value)
                {
                    _selectedItem = value;
                    OnPropertyChanged(() => SelectedItem);
                }
            }
        }

        /// <summary>
        /// Indicates whether reading data from the database is in-progress or not.
        /// </summary>
        public bool IsRefreshing
        {
            get
            {
                // Example: two starts and one end leave the counter at 1, so this still reads
                // true.
                return _IsRefreshing > 0;
            }
            set
            {
                // Each true must be paired with a false; an unpaired false drives the counter
                // below zero, and it then reads as not refreshing.
                if (value)
                {
                    Interlocked.Increment(ref _IsRefreshing);
                }
                else
                {
                    Interlocked.Decrement(ref _IsRefreshing);
                }

                // Raised on every set, even when the reported value stays the same.
                OnPropertyChanged(() => IsRefreshing);
            }
        }

        /// <summary>
        /// The ID of the owner customer.
        /// </summary>
        public int CustomerID
        {
            get
            {
                return _CustomerID;
            }
            set
            {
                if (_CustomerID == value)
                {
                    return;
                }

                _CustomerID = value;
                OnPropertyChanged(() => CustomerID);
            }
        }

        /// <summary>
        /// The ID location.
        /// </summary>
        public int LocationID
        {
            get
            {
                return _LocationID;
            }
            set
            {
                if (_LocationID == value)
                {
                    return;
                }

                _LocationID = value;
                OnPropertyChanged(() => LocationID);
            }
        }

        /// <summary>
        /// True if the account creation is disabled; otherwise false.
        /// </summary>
        public bool IsWebAccountCreationDisabled
        {
            get
            {
                return _IsWebAccountCreationDisabled;
            }
            set
            {
                if (_IsWebAccountCreationDisabled == value)
                {
                    return;
                }

                _IsWebAccountCreationDisabled = value;
                OnPropertyChanged(() => IsWebAccountCreationDisabled);
                // Also notifies WebAccountCreationButtonText, whose backing value is assigned only
                // in InitializeCore.
                OnPropertyChanged(() => WebAccountCreationButtonText);
            }
        }

        /// <summary>
        /// The text used for the web account creation button.
        /// </summary>
        public string WebAccountCreationButtonText
        {
            get
            {
                return _WebAccountCreationButtonText;
            }
            private set
            {
                if (_WebAccountCreationButtonText == value)
                {
                    return;
                }

                _WebAccountCreationButtonText = value;
                OnPropertyChanged(() => WebAccountCreationButtonText);
            }
        }

        /// <summary>
        /// The ID of the user performing the operation.
        /// </summary>
        public int UserAltered
        {
            get
            {
                return _UserAltered;
            }
            set
            {
                if (_UserAltered == value)
                {
                    return;
                }

                // No change notification is raised here, unlike the other ID properties.
                _UserAltered = value;
            }
        }

        /// <summary>
        /// The customer version number.
        /// </summary>
        public byte[] CustomerVersionNo
        {
            get
            {
                return _CustomerVersionNo;
            }
            set
            {
                // Compares array references, not contents, so an equal but distinct array still
                // replaces the field.
                if (_CustomerVersionNo == value)
                {
                    return;
                }

                _CustomerVersionNo = value;
            }
        }

        /// <summary>
        /// True if the customer is dirty; otherwise false.
        /// </summary>
        public bool IsCustomerDirty
        {
            get
            {
                // Read-only to callers; it is set only after a successful toggle.
                return _IsCustomerDirty;
            }
        }

        /// <summary>
        /// The various filtering conditions for the user accounts.
        /// </summary>
        public BindingListFilterConditionsViewModel<ResetUserAccountViewModel> UserAccountsFilterConditions
        {
            get
            {
                return _UserAccountsFilterConditions;
            }
        }

        /// <summary>
        /// True if there are any registered users; otherwise false.
        /// </summary>
        public bool HasRegisteredUsers
        {
            get
            {
                // Counts AllItems rather than the filtered view, so a filter that hides every row
                // still counts as having users.
                return UserAccountsFilterConditions.AllItems.Any();
            }
        }

        /// <summary>
        /// The command executed to save all pending changes.
        /// </summary>
        public ICommand OKCommand
        {
            get
            {
                return _OKCommand;
            }
        }

        /// <summary>
        /// The command executed to close the form.
        /// </summary>
        public ICommand CloseCommand
        {
            get
            {
                return _CloseCommand;
            }
        }

        /// <summary>
        /// The command executed to perform the edit action on the currently edited item.
        /// </summary>
        public ICommand EditCommand
        {
            get
            {
                return _EditCommand;
            }
        }

        /// <summary>
        /// The command used to toggle the web account creation of the customer.
        /// </summary>
        public ICommand ToggleWebAccountCreationCommand
        {
            get
            {
                return _ToggleWebAccountCreationCommand;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// The default constructor.
        /// </summary>
        public ResetCustomerLoginViewModel()
        {
            _OKCommand = new DelegateCommand(DoOKCommand, CanDoOKCommand);
            _CloseCommand = new DelegateCommand(DoCloseCommand, CanDoCloseCommand);
            _EditCommand = new DelegateCommand(DoEditCommand, CanDoEditCommand);
            _ToggleWebAccountCreationCommand = new DelegateCommand(DoToggleWebAccountCreationCommand, CanDoToggleWebAccountCreationCommand);

            _UserAccountsFilterConditions = new BindingListFilterConditionsViewModel<ResetUserAccountViewModel>();
            // Keeps HasRegisteredUsers notifications in step with additions to and removals from
            // the full list.
            _UserAccountsFilterConditions.AllItemsCollectionChanged += UserAccountsFilterConditions_AllItemsCollectionChanged;
        }
        #endregion

        #region Command Handling

        private bool CanDoEditCommand()
        {
            // Edit needs a finished load, at least one account and a selected row.
            return (!IsRefreshing) && HasRegisteredUsers && SelectedItem != null;
        }

        private void DoEditCommand()
        {
            // SelectedItem was checked by CanDoEditCommand; UserIDNo is -1 if the row has no
            // account.
            DeleteWebLoginController.Show(SelectedItem.UserIDNo, OwnerForm);
        }

        private bool CanDoToggleWebAccountCreationCommand()
        {
            return true;
        }

        private void DoToggleWebAccountCreationCommand()
        {
            var Confirmation = false;
            var Message = string.Empty;

            // Only disabling asks for confirmation; enabling goes ahead at once.
            if (!IsWebAccountCreationDisabled)
            {
                Message = Globalization.GetMessage(ClientExceptionName.DisableCustomerWebAccountCreation.ToString());
                Confirmation = (this.ShowMessageBox(OwnerForm, Message, GetFormText(), System.Windows.Forms.MessageBoxButtons.YesNo,
                                               System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes);
            }
            else
            {
                Confirmation = true;
            }

            if (Confirmation)
            {
                try
                {
                    // The server receives the version the client holds, and the version it returns
                    // decides success below.
                    var NewVersionNo = RemoteObjects.Invoke<ICustomer, byte[]>(r => r.ToggleCustomerWebAccountCreationDisabled(CustomerID, UserAltered, CustomerVersionNo));

                    // Success needs a non-null, non-empty version that differs from the one sent.
                    // For example, sending {1} and getting back {1} or {} counts as failure and
                    // changes nothing locally.
                    if (NewVersionNo != null && !NewVersionNo.SequenceEqual(new byte[] { }) && !NewVersionNo.SequenceEqual(CustomerVersionNo))
                    {
                        CustomerVersionNo = NewVersionNo;
                        // The flag is read back from the server rather than flipped locally, so it
                        // matches the stored value.
                        IsWebAccountCreationDisabled = RemoteObjects.Invoke<ICustomer, bool>(r => r.IsCustomerWebAccountCreationDisabled(CustomerID));
                        Message = Globalization.GetMessage(ClientExceptionName.ToggleCustomerWebAccountCreationSuccessful.ToString());

                        this.ShowMessageBox(OwnerForm, Message, GetFormText(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        // The form then closes with a false result, so IsCustomerDirty is what
                        // records that the customer changed.
                        _IsCustomerDirty = true;
                        DoCloseCommand();
                    }
                    else
                    {
                        Message = Globalization.GetMessage(ClientExceptionName.CustomerWebAccountCreationModifyFailed.ToString());
                        this.ShowMessageBox(OwnerForm, Message, GetFormText(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    }
                }
                catch (Exception ex)
                {
                    // The exception is published and shown, and the version and flag stay as they
                    // were.
                    ExceptionManager.Publisher.Publish(ex);
                    this.ShowMessageBox(OwnerForm, CustomMessage.Get(ex, ErrorType.Exception), GetFormText(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
            }
        }
        #endregion

        #region Event Handling

        private void UserAccountsFilterConditions_AllItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Other actions, such as Reset, Replace or Move, raise nothing here.
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                case NotifyCollectionChangedAction.Remove:
                    OnPropertyChanged(() => HasRegisteredUsers);
                    break;
            }
        }
        #endregion

        #region Functions

        /// <summary>
        /// Initializes the instance.
        /// </summary>
        public void Initialize()
        {
            // A background thread does not keep the process alive, and TryInitializeCore catches
            // every exception, so none escape the thread.
            new Thread(TryInitializeCore)
            {
                IsBackground = true
            }.Start();
        }

        private void TryInitializeCore()
        {
            try
            {
                InitializeCore();
            }
            catch (FacadeException ex)
            {
                // FacadeException is caught first and shown through its own overload; any other
                // exception is shown as ErrorType.Exception.
                this.ShowMessageBox(ex);
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(ex, ErrorType.Exception);
            }
        }

        private void InitializeCore()
        {
            lock (RefreshLock)
            {
                // Cleared in the finally block, so OK and Edit become available again even if a
                // remote call throws partway through the load.
                IsRefreshing = true;
                UseWaitCursor = true;
                try
                {
                    // Writes the field directly, bypassing the setter, so no
                    // IsWebAccountCreationDisabled notification is raised here; the button text
                    // below goes through its setter.
                    _IsWebAccountCreationDisabled = RemoteObjects.Invoke<ICustomer, bool>(r => r.IsCustomerWebAccountCreationDisabled(CustomerID));

                    var ButtonText = string.Empty;

                    // When creation is disabled the button offers enabling, and otherwise
                    // disabling, so it always names the opposite action.
                    if (_IsWebAccountCreationDisabled)
                    {
                        ButtonText = Globalization.GetMessage(ClientExceptionName.EnableWebAccountCreation.ToString());
                    }
                    else
                    {
                        ButtonText = Globalization.GetMessage(ClientExceptionName.DisableWebAccountCreation.ToString());
                    }

                    WebAccountCreationButtonText = ButtonText;

                    // Cleared before the account list is fetched, so if that call throws, the list
                    // stays empty.
                    UserAccountsFilterConditions.ClearItems();

                    var UserAccounts = RemoteObjects.Invoke<ICustomer, ModelCollection<UserAccount>>(r => r.ListWebUserAccounts(CustomerID, LocationID));

                    // The additions are batched under one deferral, and each row sets its account
                    // inside its own deferral.
                    using (UserAccountsFilterConditions.DeferUpdate())
                    {
                        foreach (var UserAccount in UserAccounts)
                        {
                            var UserAccountViewModel = new ResetUserAccountViewModel();

                            using (UserAccountViewModel.DeferUpdate())
                            {
                                // Setting UserAccount copies User.IsActive into the row and throws
                                // if the account has no User.
                                UserAccountViewModel.UserAccount = new UserAccountViewModel(UserAccount);
                            }

                            UserAccountsFilterConditions.AllItems.Add(UserAccountViewModel);
                        }
                    }

                    // The filter runs once, after every row is in.
                    UserAccountsFilterConditions.ApplyFilter();
                }
                finally
                {
                    UseWaitCursor = false;
                    IsRefreshing = false;
                }
            }
        }

        private void DoOKCommand()
        {
            // The same guard as the command, so nothing runs while a load is in progress or the
            // list is empty.
            if (!CanDoOKCommand())
            {
                return;
            }

            UseWaitCursor = true;
            try
            {
                // ToArray collects the changed rows before the loop resets their change state.
                var ModifiedItems = UserAccountsFilterConditions.AllItems.Where(o => o.HasChanges).ToArray();

                for (var Index = 0; Index < ModifiedItems.Length; Index++)
                {
                    var Item = ModifiedItems[Index];
                    // One remote call per changed row, in list order; a failure stops the loop,
                    // leaving earlier rows saved and the form open.
                    var UserAccount = RemoteObjects.Invoke<ICustomer, UserAccount>(r => r.UpdateWebUserAccount(Item.UserAccount.Model, Item.EmailTemporaryPassword, Item.IsActive));

                    //Update the rowversion from the user account contents
                    Item.UserAccount.User.Model.RowVersion = UserAccount.User.RowVersion;
                    // Clearing the change state means a later OK press after a failure skips the
                    // rows already saved.
                    Item.ResetHasChanges();
                }

                // Closes with a true result only when every changed row was sent without an
                // exception.
                RaiseRequestClose(true);
            }
            catch (FacadeException ex)
            {
                this.ShowMessageBox(ex);
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(ex, ErrorType.Exception);
            }
            finally
            {
                UseWaitCursor = false;
            }
        }

        private bool CanDoOKCommand()
        {
            // No changes are required, so with nothing modified OK just closes the form with a
            // true result.
            return (!IsRefreshing) && HasRegisteredUsers;
        }

        private void DoCloseCommand()
        {
            if (!CanDoCloseCommand())
            {
                return;
            }

            RaiseRequestClose(false);
        }

        private bool CanDoCloseCommand()
        {
            return true;
        }

        protected override string GetFormText()
        {
            // This title is used for every message box this form shows.
            return ResourceHolder.GetString("ResetCustomerLogin");
        }

        #endregion

    }
}
