/*
 * Drives an add-or-edit dialog for one user account. The constructor loads every user type from
 * the administration service. Assigning ActiveUser hooks that user's property changes, matches its
 * user type against the loaded list and fetches whether a password change is required. While a
 * user is attached, edits to its user ID switch the password fields between empty and settable.
 * Saving reinstalls validators, then persists the user with or without a password record, stores
 * the new ID for a created user and logs enable or disable actions on queued work; the search
 * command copies a picked domain user's principal name and names onto the user.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.DirectoryServices.AccountManagement;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common.Controllers.Admin.Security;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Common.ActiveDirectory;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Admin;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using System.Drawing;
using System.Windows.Forms;
using Point = System.Drawing.Point;
using NativeMethods = NORDABEX.UMS.FWK.UI.NativeMethods;

namespace NORDABEX.UMS.Client.Common.ViewModels.Admin
{
    public class EditUserViewModel : FormViewModelBase
    {
        /// <summary>
        /// Held while _ActiveUser is read, and while the detach, swap and attach steps run as one
        /// unit; change notifications are raised only after it is released.
        /// </summary>
        private readonly object ActiveUserLock = new object();

        private UserViewModel _ActiveUser;
        private bool _ShowSearchActiveDirectory;
        private bool _LockChangePassword;
        private bool _LockUserType;
        private bool _LockAccountEnabled;
        private bool _ShowAccountEnabled;
        private bool _RequirePasswordChange;
        private bool _LockAccountRequirePasswordChange;
        private bool _ShowAccountRequirePasswordChange;
        private readonly SyncObservableCollection<UserTypeViewModel> _AllUserTypes;
        private readonly SyncListCollectionView _AllUserTypesView;
        private readonly DelegateCommand _SearchActiveDirectoryCommand;
        private readonly DelegateCommand _SaveCommand;
        private readonly DelegateCommand _CloseCommand;
        private string _FormTextLabel;

        public EditUserViewModel()
        {
            // The user type list is fetched once, synchronously, while the view model is built;
            // AttachUser later matches the active user against these instances, so types added on
            // the server afterwards appear only in a newly created view model.
            ModelCollection<UserType> AllUserTypes = WcfFactoryController.Invoke<Interfaces.IAdministration, ModelCollection<UserType>>(a => { return a.ListUserTypes(); });
            _AllUserTypes = new SyncObservableCollection<UserTypeViewModel>();
            this._AllUserTypes.AddRange(AllUserTypes.Select(o => { return new UserTypeViewModel(o); }));
            // The view wraps the same collection, so both AllUserTypes and AllUserTypesView expose
            // the same instances to bindings.
            _AllUserTypesView = new SyncListCollectionView(this._AllUserTypes);

            _SearchActiveDirectoryCommand = new DelegateCommand(DoSearchActiveDirectoryCommand, CanDoSearchActiveDirectoryCommand);
            _SaveCommand = new DelegateCommand(DoSaveCommand, CanDoSaveCommand);
            _CloseCommand = new DelegateCommand(DoCloseCommand, CanDoCloseCommand);

            // Search starts hidden, which also keeps CanDoSearchActiveDirectoryCommand false until
            // the host sets ShowSearchActiveDirectory.
            _ShowSearchActiveDirectory = false;
            _ShowAccountEnabled = true;
            _ShowAccountRequirePasswordChange = true;
            _LockChangePassword = false;

            // Label handed to AccessManager.GetFormText; the form title is then built from it in
            // Add or Edit mode.
            _FormTextLabel = "EditUser";
        }

        #region Primitive Properties
        /// <summary>
        /// The old user is detached before the new one is attached, so only the current user's
        /// EditUserID changes drive the password flags; assigning the instance already held returns
        /// early and raises no notifications.
        /// </summary>
        public UserViewModel ActiveUser
        {
            get
            {
                lock (ActiveUserLock)
                {
                    return _ActiveUser;
                }
            }
            set
            {
                lock (ActiveUserLock)
                {
                    if (_ActiveUser == value) { return; }

                    if (_ActiveUser != null) { DetachUser(_ActiveUser); }

                    _ActiveUser = value;

                    if (_ActiveUser != null) { AttachUser(_ActiveUser); }
                }

                // IsNew and FormText both depend on the user, so they are re-announced together
                // with it.
                OnPropertyChanged(() => ActiveUser);
                OnPropertyChanged(() => IsNew);
                OnPropertyChanged(() => this.FormText);
            }
        }
        public bool IsNew
        {
            get
            {
                UserViewModel _User = ActiveUser;
                // A UserIDNo of zero or below marks a user not yet saved: 0 gives true and an Add
                // title, 15 gives false and an Edit title. With no user, IsNew is false.
                return _User != null && _User.UserIDNo <= 0;
            }
        }
        public IEnumerable<UserTypeViewModel> AllUserTypes
        {
            get { return this._AllUserTypes; }
        }
        public System.ComponentModel.ICollectionView AllUserTypesView
        {
            get { return this._AllUserTypesView; }
        }
        /// <summary>
        /// When true, the directory picker is owned by a temporary form positioned relative to the
        /// MDI client instead of by OwnerHandle directly.
        /// </summary>
        public bool UseMdiSearchActiveDirectoryPositioning { get; set; }
        /// <summary>
        /// Besides showing the search control, this is half of the
        /// CanDoSearchActiveDirectoryCommand condition.
        /// </summary>
        public bool ShowSearchActiveDirectory
        {
            get { return _ShowSearchActiveDirectory; }
            set
            {
                if (_ShowSearchActiveDirectory == value) { return; }

                _ShowSearchActiveDirectory = value;

                OnPropertyChanged(() => ShowSearchActiveDirectory);
            }
        }
        public bool LockUserType
        {
            get { return _LockUserType; }
            set
            {
                if (_LockUserType == value) { return; }

                _LockUserType = value;

                OnPropertyChanged(() => LockUserType);
            }
        }
        public bool LockAccountEnabled
        {
            get { return _LockAccountEnabled; }
            set
            {
                if (_LockAccountEnabled == value) { return; }

                _LockAccountEnabled = value;

                OnPropertyChanged(() => LockAccountEnabled);
            }
        }
        public bool ShowAccountEnabled
        {
            get { return _ShowAccountEnabled; }
            set
            {
                if (_ShowAccountEnabled == value) { return; }

                _ShowAccountEnabled = value;

                OnPropertyChanged(() => ShowAccountEnabled);
            }
        }
        public bool LockChangePassword
        {
            get { return _LockChangePassword; }
            set
            {
                if (_LockChangePassword == value) { return; }

                _LockChangePassword = value;

                OnPropertyChanged(() => LockChangePassword);
            }
        }
        /// <summary>
        /// Filled by AttachUser from the server for existing users, false for new ones, and sent as
        /// MustChangePassword on save.
        /// </summary>
        public bool RequirePasswordChange
        {
            get { return _RequirePasswordChange; }
            set
            {
                if (_RequirePasswordChange == value) { return; }

                _RequirePasswordChange = value;

                OnPropertyChanged(() => RequirePasswordChange);
            }
        }
        public bool LockAccountRequirePasswordChange
        {
            get { return _LockAccountRequirePasswordChange; }
            set
            {
                if (_LockAccountRequirePasswordChange == value) { return; }

                _LockAccountRequirePasswordChange = value;

                OnPropertyChanged(() => LockAccountRequirePasswordChange);
            }
        }
        public bool ShowAccountRequirePasswordChange
        {
            get { return _ShowAccountRequirePasswordChange; }
            set
            {
                if (_ShowAccountRequirePasswordChange == value) { return; }

                _ShowAccountRequirePasswordChange = value;

                OnPropertyChanged(() => ShowAccountRequirePasswordChange);
            }
        }
        public string FormTextLabel
        {
            get { return _FormTextLabel; }
            set
            {
                if (_FormTextLabel == value) { return; }

                _FormTextLabel = value;

                OnPropertyChanged(() => FormTextLabel);
                OnPropertyChanged(() => this.FormText);
            }
        }
        #endregion Primitive Properties

        public ICommand SearchActiveDirectoryCommand
        {
            get { return _SearchActiveDirectoryCommand; }
        }
        public ICommand SaveCommand
        {
            get { return _SaveCommand; }
        }
        public ICommand CloseCommand
        {
            get { return _CloseCommand; }
        }
        /// <summary>
        /// Raised after the message box when a save fails with error code 95512.
        /// </summary>
        public event EventHandler RequestNewPasswordFocus;

        #region Event Handlers
        private void User_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!(sender is UserViewModel _User)) { return; }

            // Only EditUserID changes are handled; the assignment in
            // DoSearchActiveDirectoryCommand also lands here.
            if (e.PropertyName == "EditUserID")
            {
                // we need to temporarily priovide a password value so that we can validate the user
                //  for all user types other than kiosk
                // sense user ids that contain an @ are likely to be upn, disable password values
                // else let them enter a password
                if (_User.UserTypeType != UserTypeType.Kiosk)
                {
                    // Trace: a non-kiosk user typing an ID with '@' gets IsEmptyPassword true and
                    // IsSettingPassword false; editing it back to a plain ID restores entry only
                    // if InitialIsEmptyPassword is true, otherwise the flags stay as the '@'
                    // branch left them.
                    if (!String.IsNullOrEmpty(_User.UserID) && (_User.UserID.Contains("@")))
                    {
                        _User.IsEmptyPassword = true;
                        _User.IsSettingPassword = false;
                    }
                    else
                    {
                        // only process for new users sense existing user passwords should be left alone
                        if (_User.InitialIsEmptyPassword)
                        {
                            _User.IsEmptyPassword = false;
                            _User.IsSettingPassword = true;
                        }
                    }
                }
            }
            
        }
        #endregion Event Handlers

        #region Command Handlers
        private void DoSearchActiveDirectoryCommand()
        {
            // The guard is repeated because the method can run without the command's CanExecute
            // check.
            if (!CanDoSearchActiveDirectoryCommand()) { return; }

            UserViewModel _User = this.ActiveUser;
            if (_User == null) { return; }

            try
            {
                // Single-selection picker restricted to domain user objects, so SelectedObject is
                // one user.
                DirectoryObjectPicker _DirectoryObjectPicker = new DirectoryObjectPicker()
                {
                    AvailableLocations = ADLocations.Domain,
                    DefaultLocations = ADLocations.Domain,
                    AvailableObjects = ADObjectTypes.Users,
                    DefaultObjects = ADObjectTypes.Users,
                    IsMultiSelect = false,
                    ShowUpLevelAdvancedOnlyObjects = true
                };
                Form _Form = null;
                try
                {
                    IWin32Window _DialogOwner = null;
                    // Without MDI positioning the picker is owned by OwnerHandle as given, which
                    // may be null.
                    if (!UseMdiSearchActiveDirectoryPositioning)
                    {
                        _DialogOwner = OwnerHandle;
                    }
                    else
                    {
                        _Form = new Form();
                        if (OwnerHandle != null)
                        {
                            // Makes the owner window the native parent of the temporary form
                            // through GWL_HWNDPARENT before it is used as the dialog owner.
                            NativeMethods.SetWindowLong(_Form.Handle, NativeMethods.GWL_HWNDPARENT, OwnerHandle.Handle.ToInt32());
                            Point _PointOffset;
                            
                            ICUSIMDI _CUSIMDI = AccessManager.CUSIMDI;
                            if (_CUSIMDI != null &&
                                _CUSIMDI.MdiClient != null)
                            {
                                // The offset is the screen position of the MDI client's location;
                                // the form is placed at OwnerBounds plus that offset, e.g. owner
                                // bounds at (100, 50) and offset (8, 30) put the form at (108,
                                // 80). Without an MDI client the offset is (0, 0).
                                _PointOffset = _CUSIMDI.MdiClient.PointToScreen(_CUSIMDI.MdiClient.Location);
                            }
                            else
                            {
                                _PointOffset = new Point(0, 0);
                            }

                            Rectangle _WinFormBounds = OwnerBounds;
                            _Form.Location = new Point(_WinFormBounds.Location.X + _PointOffset.X,
                                                        _WinFormBounds.Location.Y + _PointOffset.Y);
                        }
                        // The temporary form is the owner even when OwnerHandle is null, in which
                        // case it keeps its default position.
                        _DialogOwner = _Form;
                    }
                    if (_DirectoryObjectPicker.ShowDialog(_DialogOwner) == DialogResult.OK)
                    {
                        // Assigning EditUserID raises User_PropertyChanged, which resets the
                        // password flags according to whether the principal name contains '@'.
                        _User.EditUserID = _DirectoryObjectPicker.SelectedObject.UserPrincipalName;

                        UserPrincipal _UserPrincipal;
                        _UserPrincipal = ActiveDirectoryUtils.FindUserByIdentity(IdentityType.UserPrincipalName, _DirectoryObjectPicker.SelectedObject.UserPrincipalName);
                        if (_UserPrincipal != null)
                        {
                            // Names are copied only when the directory value is non-empty, so
                            // blanks in the directory do not erase names already entered.
                            if (!String.IsNullOrEmpty(_UserPrincipal.GivenName)) { _User.FirstName = _UserPrincipal.GivenName; }
                            if (!String.IsNullOrEmpty(_UserPrincipal.MiddleName)) { _User.MiddleName = _UserPrincipal.MiddleName; }
                            if (!String.IsNullOrEmpty(_UserPrincipal.Surname)) { _User.LastName = _UserPrincipal.Surname; }
                        }
                    }
                }
                finally
                {
                    // The temporary form is disposed once the dialog returns, including when the
                    // picker or lookup throws.
                    if (_Form != null) { _Form.Dispose(); }
                }
            }
            catch (Exception ex)
            {
                // Any failure from the picker, the native call or the directory lookup is shown
                // instead of propagating.
                this.ShowMessageBox(ex);
            }
        }
        private bool CanDoSearchActiveDirectoryCommand()
        {
            return ActiveUser != null && ShowSearchActiveDirectory;
        }

        private void DoSaveCommand()
        {
            if (!CanDoSaveCommand()) { return; }

            UserViewModel _ActiveUser = this.ActiveUser;
            if (_ActiveUser == null) { return; }

            try
            {
                // Validation is off while the user ID and password validators are reinstalled and
                // back on before IsValid is read, so IsValid reflects the rules just set.
                _ActiveUser.IsValidating = false;
                SecurityHelper.SetUserIDValidators(_ActiveUser);
                SecurityHelper.SetPasswordValidators(_ActiveUser);
                _ActiveUser.IsValidating = true;
                if (!_ActiveUser.IsValid) { return; }

                // Checked after IsValid, so a blank old password is reported only once the other
                // fields pass.
                if (_ActiveUser.RequireOldPassword &&
                    String.IsNullOrEmpty(_ActiveUser.OldPassword))
                {
                    this.ShowMessageBox(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.PasswordInvalid_BlankExisting));
                    return;
                }

                // A positive UserIDNo is an existing user; otherwise the user is created.
                if (_ActiveUser.UserIDNo > 0)
                {
                    // A password record is sent when a new password is being set, or when a user
                    // who started with a password is now marked empty. E.g. InitialIsEmptyPassword
                    // false, IsEmptyPassword true, IsSettingPassword false sends IsEmptyPassword
                    // true with ValidateNewPassword false; with neither condition only the user
                    // model is persisted.
                    if (_ActiveUser.IsSettingPassword ||
                        (!_ActiveUser.InitialIsEmptyPassword && _ActiveUser.IsEmptyPassword))
                    {
                        UserPassword _Password = new UserPassword()
                        {
                            IsEmptyPassword = _ActiveUser.IsEmptyPassword,
                            ValidateNewPassword = !_ActiveUser.IsEmptyPassword && _ActiveUser.IsSettingPassword,
                            RequireOldPassword = _ActiveUser.RequireOldPassword,
                            OldPasssword = _ActiveUser.OldPassword,
                            NewPassword = _ActiveUser.NewPassword,
                            WithUser = true,
                            User = _ActiveUser.Model,
                            MustChangePassword = this.RequirePasswordChange
                        };
                        WcfFactoryController.Invoke<Interfaces.IAdministration, int>(a => { return a.PersistUserWithPassword(_Password); });
                    }
                    else
                    {
                        WcfFactoryController.Invoke<Interfaces.IAdministration, int>(a => { return a.PersistUser(_ActiveUser.Model); });
                    }

                    // Enable or disable is logged only when IsActive differs from its value when
                    // loaded.
                    if (_ActiveUser.InitialIsActive != _ActiveUser.IsActive)
                    {
                        LogAction _Action = (_ActiveUser.IsActive) ? LogAction.EnabledUser : LogAction.DisabledUser;
                        this.LogUserActionByMachine(_ActiveUser.UserIDNo, _Action, AccessManager.MachineName);
                    }
                }
                else
                {
                    // For a new user no old password is required and ValidateNewPassword is false;
                    // the returned integer becomes the model's UserIDNo.
                    UserPassword _Password = new UserPassword()
                    {
                        IsEmptyPassword = _ActiveUser.IsEmptyPassword,
                        ValidateNewPassword = false,
                        RequireOldPassword = false,
                        NewPassword = _ActiveUser.NewPassword,
                        WithUser = true,
                        User = _ActiveUser.Model,
                        MustChangePassword = this.RequirePasswordChange
                    };
                    _ActiveUser.Model.UserIDNo = WcfFactoryController.Invoke<Interfaces.IAdministration, int>(a => { return a.PersistUserWithPassword(_Password); });
                    // Creation is logged as EnabledUser, using the ID just returned by the
                    // service.
                    this.LogUserActionByMachine(_ActiveUser.Model.UserIDNo, LogAction.EnabledUser, AccessManager.MachineName);
                }
                // The dialog closes with a positive result only after the persistence calls return
                // without throwing; any exception leaves it open.
                RaiseRequestClose(true);
            }
            catch (FacadeException ex)
            {
                // Codes 90800 and 90802 show just the message text as an exclamation; other facade
                // errors use the general exception display.
                if (ex.ErrorCode == 90800 ||
                    ex.ErrorCode == 90802)
                {
                    this.ShowMessageBox(ex.Message, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
                else
                {
                    this.ShowMessageBox(ex);
                }
                // Checked after the message is shown, so the focus request follows the message
                // box.
                if (ex.ErrorCode == 95512)
                {
                    this.RaiseEvent(this.RequestNewPasswordFocus);
                }
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(ex);
            }
        }
        private bool CanDoSaveCommand()
        {
            return ActiveUser != null;
        }

        private void DoCloseCommand()
        {
            RaiseRequestClose(false);
        }
        private bool CanDoCloseCommand()
        {
            return true;
        }
        #endregion Command Handlers

        #region Helper Methods
        /// <summary>
        /// Throws on null, though the ActiveUser setter only calls it with a user.
        /// </summary>
        private void AttachUser(UserViewModel User)
        {
            if (User == null) { throw new ArgumentNullException("User"); }

            // The user type and the password-change flag are set inside User.DeferUpdate(); the
            // PropertyChanged handler is attached only after that scope ends.
            using (User.DeferUpdate())
            {
                // Matches by UserTypeType and replaces UserType with the instance from
                // AllUserTypes, so the bound list selection is the same object; with no match
                // UserType is left as it was.
                UserTypeViewModel _UserTypeViewModel = AllUserTypes.Where(o => o.UserTypeType == User.UserTypeType).FirstOrDefault();
                if (_UserTypeViewModel != null) { User.UserType = _UserTypeViewModel; }

                if (User.UserIDNo > 0)
                {
                    // A synchronous service call runs each time an existing user is attached.
                    this.RequirePasswordChange = WcfFactoryController.Invoke<Interfaces.IAdministration, bool>(a => { return a.CheckMustChangePassword(User.UserIDNo); });
                }
                else
                {
                    this.RequirePasswordChange = false;
                }
            }
            User.PropertyChanged += User_PropertyChanged;
        }
        private void DetachUser(UserViewModel User)
        {
            if (User == null) { throw new ArgumentNullException("User"); }

            // Removes the handler so a replaced user's later edits no longer change password flags
            // here.
            User.PropertyChanged -= User_PropertyChanged;
        }

        protected override string GetFormText()
        {
            // IsNew picks Add or Edit mode, so the title changes once a new user is assigned a
            // positive ID on a later attach.
            return AccessManager.GetFormText(this.FormTextLabel, (this.IsNew) ? FormMode.Add : FormMode.Edit);
        }

        private void LogUserActionByMachine(int userIdNo, LogAction action, string machineName)
        {
            // The log call runs as queued work, so saving does not wait on it; a failure there is
            // published rather than shown and does not change the save result.
            ThreadingHelper.QueueWork(() =>
            {
                try
                {
                    WcfFactoryController.Invoke<Interfaces.IAdministration>(a => { a.LogUserActionByMachine(userIdNo, action, machineName); });
                }
                catch (Exception ex)
                {
                    ExceptionManager.Publisher.Publish(ex);
                }
            });

        }
        #endregion Helper Methods
    }
}
