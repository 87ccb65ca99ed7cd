/*
 * Drives a password reset dialog for one saved user. Assigning ActiveUser switches the user into
 * password-only entry; the save command reinstalls validators, checks the old password when it is
 * required, and sends a password-only change keyed by UserIDNo with the model's RowVersion.
 * Success closes the dialog, while failures are shown and may ask the view to focus the old or new
 * password box.
 */
using System;
using System.Linq.Expressions;
using System.Windows.Input;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models.Admin;
using Nordabex.Ums.Wcf.Infrastructure.Shared;

namespace NORDABEX.UMS.Client.Common.ViewModels.Admin
{
    public class ResetPasswordViewModel : FormViewModelBase
    {
        /// <summary>
        /// Held only while the setter detaches, swaps and attaches the user; the getter reads the
        /// field without it.
        /// </summary>
        private readonly object ActiveUserLock = new object();

        private UserViewModel _ActiveUser;
        private readonly DelegateCommand _SaveCommand;
        private readonly DelegateCommand _CloseCommand;
       
        public ResetPasswordViewModel()
        {
            _SaveCommand = new DelegateCommand(DoSaveCommand, CanDoSaveCommand);
            _CloseCommand = new DelegateCommand(DoCloseCommand, CanDoCloseCommand);
        }

        #region Primitive Properties
        public UserViewModel ActiveUser
        {
            get { return _ActiveUser; }
            set
            {
                lock (ActiveUserLock)
                {
                    // Assigning the instance already held returns without re-running AttachUser or
                    // notifying.
                    if (_ActiveUser == value) { return; }

                    if (_ActiveUser != null) { DetachUser(_ActiveUser); }

                    _ActiveUser = value;

                    if (_ActiveUser != null) { AttachUser(_ActiveUser); }
                }

                OnPropertyChanged(() => ActiveUser);
            }
        }
        #endregion Primitive Properties

        public ICommand SaveCommand
        {
            get { return _SaveCommand; }
        }
        public ICommand CloseCommand
        {
            get { return _CloseCommand; }
        }
        /// <summary>
        /// Raised when the old password is required but blank.
        /// </summary>
        public event EventHandler RequestOldPasswordFocus;
        /// <summary>
        /// Raised after the error message when the service fails with error code 95512.
        /// </summary>
        public event EventHandler RequestNewPasswordFocus;

        #region Command Handlers
        private void DoSaveCommand()
        {
            if (!CanDoSaveCommand()) { return; }

            UserViewModel _ActiveUser = this.ActiveUser;
            if (_ActiveUser == null) { return; }
            try
            {
                // Validation is off while the validators are reinstalled and back on before
                // IsValid is read, so the result reflects the rules just set.
                _ActiveUser.IsValidating = false;
                Client.Common.Controllers.Admin.Security.SecurityHelper.SetUserIDValidators(_ActiveUser);
                Client.Common.Controllers.Admin.Security.SecurityHelper.SetPasswordValidators(_ActiveUser);
                _ActiveUser.IsValidating = true;
                if (!_ActiveUser.IsValid) { return; }


                // WithUser is false and no User model is attached, so only password data is sent,
                // identified by UserIDNo; IsEmptyPassword is false and ValidateNewPassword is true
                // for every reset.
                UserPassword _Password = new UserPassword()
                {
                    UserIDNo = _ActiveUser.UserIDNo,
                    IsEmptyPassword = false,
                    ValidateNewPassword = true,
                    RequireOldPassword = _ActiveUser.RequireOldPassword,
                    OldPasssword = _ActiveUser.OldPassword,
                    NewPassword = _ActiveUser.NewPassword,
                    WithUser = false,
                    MustChangePassword = false,
                    RowVersion = _ActiveUser.Model.RowVersion
                };

                // Checked after the password record is built but before the service call, so a
                // blank required old password sends nothing and moves focus to that box.
                if (_ActiveUser.RequireOldPassword &&
                    String.IsNullOrEmpty(_ActiveUser.OldPassword))
                {
                    this.ShowMessageBox(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.PasswordInvalid_BlankExisting));
                    this.RaiseEvent(this.RequestOldPasswordFocus);
                    return;
                }

                WcfFactoryController.Invoke<Interfaces.IAdministration>(a => { a.ChangeUserPassword(_Password); });

                // Closes with a positive result only after ChangeUserPassword returns without
                // throwing.
                RaiseRequestClose(true);
            }
            catch (ExceptionManager.FacadeException ex)
            {
                this.ShowMessageBox(ex);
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
            // Requires a saved user, so an unsaved user (UserIDNo 0 or below) leaves the command
            // disabled.
            return ActiveUser != null &&
                    ActiveUser.UserIDNo > 0;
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
        private void AttachUser(UserViewModel User)
        {
            if (User == null) { throw new ArgumentNullException("User"); }

            using (User.DeferUpdate())
            {
                // Turns on password entry and password-only validation, so the user ID and other
                // fields shown do not block the reset.
                User.IsSettingPassword = true;
                User.ValidatePasswordOnly = true;
            }
        }
        private void DetachUser(UserViewModel User)
        {
            if (User == null) { throw new ArgumentNullException("User"); }
        }

        protected override string GetFormText()
        {
            // The title uses the fixed label "ResetPassword" in Save mode, unlike the edit
            // dialog's configurable label.
            return AccessManager.GetFormText("ResetPassword", FormMode.Save);
        }
        #endregion Helper Methods
    }
}
