/*
 * Backs the Users page of the security control panel. It loads every user from the administration
 * service into a filterable list, leaving out users with UserTypeID 3 while HideWebUsersChecked is
 * set, and offers commands to add, edit or reset the password of the selected user. Adding and
 * editing both build a UserViewModel and hand it to EditUserCore, which opens the edit page.
 * Editing and resetting first fetch the user again by UserIDNo. Command availability depends on
 * IsAdmin, IsRefreshing and the selection, so refresh and selection changes raise requery and
 * property-change notifications.
 */
using NORDABEX.UMS.Client.Common.Controllers.Admin.Security;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.Common.Windows.Admin;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Admin;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using static NORDABEX.UMS.Client.Utils.RemoteObjects;
using static NORDABEX.UMS.SDK.Common.Utils.Extensions.Events;
using static NORDABEX.UMS.SDK.Common.Utils.Extensions.ILists;

namespace NORDABEX.UMS.Client.Common.ViewModels.Admin.Security
{
    public class SecurityControlPanelUsersViewModel : SecurityControlPanelPageViewModelBase
    {
        #region Overrides

        protected override void InitializeCore(Object state)
        {
            base.InitializeCore(state);

            // Set before the first RefreshCore so the initial load already leaves out users of
            // type ID 3.
            HideWebUsersChecked = true;

            RefreshCore(null);
        }

        protected override void RefreshCore(Object[] state)
        {
            base.RefreshCore(state);

            // Clearing first makes each refresh rebuild the list from the server result instead of
            // appending to the previous load.
            FilterConditions.ClearItems();

            //Add the users
            using (FilterConditions.DeferUpdate())
            {
                // DeferUpdate batches the additions below into one update. The service returns
                // every user, so type filtering happens here on the client, and ApplyFilter then
                // runs once on the complete list.
                var aUsers = NORDABEX.UMS.Client.Utils.RemoteObjects.Invoke<IAdministration, ModelCollection<User>>(r => r.ListAllUsers());
                
                // HideWebUsersChecked is read only here, so a change takes effect on the next
                // refresh. For example, a user whose UserType.UserTypeID is 3 is skipped while the
                // flag is true and included once it is false.
                if (HideWebUsersChecked)
                {
                    FilterConditions.AllItems.AddRange(from o in aUsers
                                                        where o.UserType.UserTypeID != 3
                                                        select new UserViewModel(o));
                }
                else
                {
                    FilterConditions.AllItems.AddRange(from o in aUsers select new UserViewModel(o));
                }
            }

            //Run the filter
            FilterConditions.ApplyFilter();
        }

        protected override void OnIsRefreshingChanged()
        {
            base.OnIsRefreshingChanged();
            // Every CanDo method except CanDoRequestFilterFocusCommand checks IsRefreshing, so
            // command states are requeried on the UI thread each time refreshing starts or stops.
            NORDABEX.UMS.FWK.UI.ThreadingHelper.SyncInvoke(DelegateCommand.InvalidateRequerySuggested);
        }

        #endregion

        #region Event Handlers

        private void FilterConditions_SelectedItemChanged(Object sender, EventArgs e)
        {
            // SelectedUser only forwards to FilterConditions.SelectedItem, so its change
            // notification has to be raised here for bindings to see the new selection.
            OnPropertyChanged(() => SelectedUser);
        }

        #endregion

        #region Commands

        private void DoAddUserCommand()
        {
            if (!CanDoAddUserCommand()) return;

            // New users start active, with UserTypeID 1 and with IsSettingPassword set.
            UserViewModel aActiveUser = new UserViewModel(new User() { IsActive = true, UserType = new UserType() { UserTypeID = 1 } });
            aActiveUser.IsSettingPassword = true;

            //Edit
            EditUserCore(aActiveUser);
        }
        private Boolean CanDoAddUserCommand()
        {
            return IsAdmin && !IsRefreshing;
        }

        private void DoHideWebUserCommand()
        {
            if (!CanDoHideWebUserCommand()) return;

            RefreshAsync();
        }
        private Boolean CanDoHideWebUserCommand()
        {
            return IsAdmin && !IsRefreshing;
        }

        private void DoEditUserCommand()
        {
            if (!CanDoEditUserCommand()) return;

            UserViewModel aViewModel = SelectedUser;
            if (aViewModel == null) return;

            // The list entry is not edited directly. The full record is fetched again by UserIDNo,
            // and a null result, which FetchUserInfo has already reported, cancels the edit.
            var aModel = FetchUserInfo(aViewModel.UserIDNo);
            if (aModel == null) return;

            UserViewModel aActiveUser = new UserViewModel(aModel);
            EditUserCore(aActiveUser);
        }
        private Boolean CanDoEditUserCommand()
        {
            return IsAdmin && !IsRefreshing && SelectedUser != null;
        }

        /// <summary>
        /// Configures an EditUserViewModel for the given user and switches the page to edit mode.
        /// Failures are shown in a message box instead of propagating.
        /// </summary>
        private void EditUserCore(UserViewModel ViewModel)
        {
            try
            {
                var aViewModel = new EditUserViewModel();
                
                // Get Active User
                aViewModel.ActiveUser = ViewModel;

                // Should we show for searching active directory?
                aViewModel.ShowSearchActiveDirectory = GetIsActiveDirectoryEnabled();

                // Do you need to lock the password input form?
                aViewModel.LockChangePassword = (ViewModel.UserIDNo <= 0);

                // UserIDNo separates new users from stored ones. With UserIDNo 0, password change
                // is locked and the account-enabled option is hidden. With UserIDNo 42, the lock
                // is off and the option is shown.
                aViewModel.ShowAccountEnabled = (ViewModel.UserIDNo > 0);

                aViewModel.UseMdiSearchActiveDirectoryPositioning = true;

                // Closing of the edit page comes back through OnEditViewModelRequestClose.
                SetEditViewModel(aViewModel, SecurityPageMode.Edit);
            }
            catch (ExceptionManager.FacadeException fex) { this.ShowMessageBox(fex); }
            catch (Exception ex) { this.ShowMessageBox(ex); }
        }

        protected override void OnEditViewModelRequestClose(IUmsFormViewModel EditViewModel, RequestCloseEventArgs e)
        {
            base.OnEditViewModelRequestClose(EditViewModel, e);

            // Only an explicit true result counts as a saved change. A null or false result closes
            // without raising UsersUpdated.
            if (e.DialogResult != null && e.DialogResult == true)
            {
                this.RaiseEvent(UsersUpdated);
            }
        }

        private void DoResetPasswordCommand()
        {
            if (!CanDoResetPasswordCommand()) return;

            UserViewModel aViewModel = SelectedUser;
            if (aViewModel == null) return;

            var aModel = FetchUserInfo(aViewModel.UserIDNo);
            if (aModel == null) return;

            UserViewModel aActiveUser = new UserViewModel(aModel);
            try
            {
                using (var aViewModel2 = new ResetPasswordViewModel())
                {
                    //Get Active User
                    aViewModel2.ActiveUser = aActiveUser;

                    using (var aUmsWindow = new ResetPasswordWindow())
                    {
                        // The dialog is owned by this page's window while it is shown, and that
                        // ownership is cleared after it closes, before the window is disposed.
                        SetWindowOwner(aUmsWindow);

                        //Set Location of window
                        aUmsWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;

                        //Show Window
                        aUmsWindow.ViewModel = aViewModel2;
                        // ShowDialog blocks until the dialog closes. Only a true result triggers
                        // RefreshAsync, so a cancelled reset leaves the list unchanged.
                        Boolean? aDialogResult = aUmsWindow.ShowDialog();

                        //Check to see if modifications were made...
                        if (aDialogResult != null && aDialogResult == true)
                        {
                            //Refresh...
                            RefreshAsync();
                        }

                        ClearWindowOwner(aUmsWindow);
                    }

                    ClearSameOwner(aViewModel2);
                }
            }
            catch (ExceptionManager.FacadeException fex) { this.ShowMessageBox(fex); }
            catch (Exception ex) { this.ShowMessageBox(ex); }
        }
        private Boolean CanDoResetPasswordCommand()
        {
            // Resetting is also unavailable when the selected user's model reports
            // IsEmptyPassword.
            return IsAdmin && !IsRefreshing && SelectedUser != null && !SelectedUser.Model.IsEmptyPassword;
        }

        private User FetchUserInfo(Int32 UserIDNo)
        {
            try
            {
                // Any failure is shown to the user and turned into a null return, which each
                // caller treats as cancelling its action.
                return NORDABEX.UMS.Client.Utils.RemoteObjects.Invoke<IAdministration, User>(r => r.FetchUserInfo(UserIDNo));
            }
            catch (ExceptionManager.FacadeException fex) { this.ShowMessageBox(fex); return null; }
            catch (Exception ex) { this.ShowMessageBox(ex); return null; }
        }


        private void DoRequestFilterFocusCommand()
        {
            if (!CanDoRequestFilterFocusCommand()) return;

            this.RaiseEvent(RequestFilterFocus);
        }
        private Boolean CanDoRequestFilterFocusCommand()
        {
            // Focus requests are allowed only while the list page is active. Unlike the other
            // commands, this one ignores IsAdmin and IsRefreshing.
            return ActivePageType == SecurityPageMode.List;
        }

        private Boolean GetIsActiveDirectoryEnabled()
        {
            SystemSetting aSetting = NORDABEX.UMS.Client.Utils.RemoteObjects.Invoke<ISetting, SystemSetting>(r => r.FetchSetting(SystemSettingConstants.SEARCH_ACTIVE_DIRECTORY_ON));
            if (aSetting == null) return false;

            Int32 aSettingValue;
            // A missing setting or a value that is not an integer means disabled. Otherwise 0
            // gives false and any other integer, such as 1 or -1, gives true, so a text value like
            // "true" also counts as disabled.
            if (!Int32.TryParse(aSetting.SettingValue, out aSettingValue)) return false;

            return Convert.ToBoolean(aSettingValue);
        }

        #endregion

        #region Methods - Internal 

        internal void OnOptionsSaved()
        {
            // Only an open user edit page is updated. When no edit view model or a different kind
            // is active, the saved options are ignored here.
            EditUserViewModel aViewModel = ActiveEditViewModel as EditUserViewModel;
            if (aViewModel == null) return;

            aViewModel.ShowSearchActiveDirectory = GetIsActiveDirectoryEnabled();
        }

        #endregion

        #region Properties

        private readonly BindingListFilterConditionsViewModel<UserViewModel> _FilterConditions;
        /// <summary>
        /// The filter view model holds the loaded users, the filtered subset and the selection, and
        /// the properties below only expose them.
        /// </summary>
        public BindingListFilterConditionsViewModel<UserViewModel> FilterConditions { get { return _FilterConditions; } }

        public IEnumerable<UserViewModel> AllUsers { get { return FilterConditions.AllItems; } }
        public IEnumerable<UserViewModel> DisplayUsers { get { return FilterConditions.DisplayItems; } }

        public UserViewModel SelectedUser
        {
            get { return FilterConditions.SelectedItem; }
            set { FilterConditions.SelectedItem = value; }
        }

        private readonly DelegateCommand _AddUserCommand;
        public System.Windows.Input.ICommand AddUserCommand { get { return _AddUserCommand; } }

        private readonly DelegateCommand _EditUserCommand;
        public System.Windows.Input.ICommand EditUserCommand { get { return _EditUserCommand; } }

        private readonly DelegateCommand _ResetPasswordCommand;
        public System.Windows.Input.ICommand ResetPasswordCommand { get { return _ResetPasswordCommand; } }

        public System.Windows.Input.ICommand HideWebUsersCommand { get; private set; }
        /// <summary>
        /// Has no change notification. RefreshCore reads it, and HideWebUsersCommand only refreshes
        /// without changing it.
        /// </summary>
        public Boolean HideWebUsersChecked { get; set; }

        private readonly DelegateCommand _RequestFilterFocusCommand;
        public System.Windows.Input.ICommand RequestFilterFocusCommand { get { return _RequestFilterFocusCommand; } }
        public event EventHandler RequestFilterFocus;

        public event EventHandler UsersUpdated;

        #endregion

        #region Constructors / Finalizer

        public SecurityControlPanelUsersViewModel()
        {
            _FilterConditions = new BindingListFilterConditionsViewModel<UserViewModel>();
            _FilterConditions.SelectedItemChanged += FilterConditions_SelectedItemChanged;
            SecurityHelper.SetupUserFilterConditions(_FilterConditions);

            _AddUserCommand = new DelegateCommand(DoAddUserCommand, CanDoAddUserCommand);
            _EditUserCommand = new DelegateCommand(DoEditUserCommand, CanDoEditUserCommand);
            _ResetPasswordCommand = new DelegateCommand(DoResetPasswordCommand, CanDoResetPasswordCommand);
            HideWebUsersCommand = new DelegateCommand(DoHideWebUserCommand, CanDoHideWebUserCommand);
            _RequestFilterFocusCommand = new DelegateCommand(DoRequestFilterFocusCommand, CanDoRequestFilterFocusCommand);
        }

        #endregion
    }
}
