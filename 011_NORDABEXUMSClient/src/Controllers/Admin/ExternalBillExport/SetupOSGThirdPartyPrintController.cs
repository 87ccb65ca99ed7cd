/*
 * Loads the OSG external bill-export configuration through the administration service, wraps it in
 * a new view model and sizes the host form to match, then saves it back with the current user's
 * ID. Password editing is a toggle: the update-password command flips IsChangingPassword, which
 * starts or cancels the change on the view model, swaps the button caption and resizes the form.
 * RefreshCore must run before the toggle is used, because it creates the view model and reads both
 * button captions; the captions are read only when a password is already stored.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Presentation.Forms;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Admin.ExternalBillExport;
using NORDABEX.UMS.Client.Views;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Controllers;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models.ExternalInterfaces.BillExport;
using NORDABEX.UMS.Shared.Models.Billing.ExternalBillExport.OSG;
using Nordabex.Ums.Wcf.Infrastructure.Shared;

namespace NORDABEX.UMS.Client.Controllers.Admin.ExternalBillExport
{
    public class SetupOSGThirdPartyPrintController : UmsPersistController<SetupOSGThirdPartyPrintViewModel>
    {

        #region Data Members

        private bool _isChangingPassword;
        private string _passwordButtonContent;
        private string _cancelString;
        private string _changePasswordString;
        private NordabexBaseElementHostForm _formHost;
        private readonly Dictionary<int, Size> _formSizes;

        #endregion


        #region Public Properties

        public DelegateCommand UpdatePasswordButtonCommand { get; private set; }

        public bool IsPasswordRequired
        {
            // The null-conditional makes a missing view model count as having no password, so a
            // password is required then; with a stored password it is required only while a change
            // is in progress.
            get { return IsChangingPassword || ViewModel?.HasPassword != true; }
        }

        public bool IsChangingPassword
        {
            get { return _isChangingPassword; }
            private set {

                // Returning early on an unchanged value keeps StartPasswordChange or
                // CancelPasswordChange from being called twice for one state.
                if (_isChangingPassword == value)
                    return;

                _isChangingPassword = value;

                if (_isChangingPassword)
                {
                    ViewModel.StartPasswordChange();
                }
                else
                {
                    ViewModel.CancelPasswordChange();
                }

                // IsPasswordRequired is derived from IsChangingPassword, so bindings on it must
                // also be told to re-read.
                OnPropertyChanged("IsChangingPassword");
                OnPropertyChanged("IsPasswordRequired"); 
            }
        }

        public string PasswordButtonContent
        {
            get { return _passwordButtonContent; }
            private set {
                if (_passwordButtonContent == value)
                    return;

                _passwordButtonContent = value;
                OnPropertyChanged("PasswordButtonContent");
            }
        }

        #endregion


        #region Constructor(s)

        public SetupOSGThirdPartyPrintController(NordabexBaseElementHostForm host) : base(
            host.ElementHost.Child as IUmsView, 
            new UmsMessageService(host), 
            new UmsErrorService(host))
        {

            _formHost = host;

            // Form size per layout: key 1 is a stored password with no change in progress, key 2
            // is no stored password, key 3 is a password change in progress.
            _formSizes = new Dictionary<int, Size>
            {
                {1, new Size(500, 351)},
                {2, new Size(500, 418)},
                {3, new Size(500, 456)}
            };

            UpdatePasswordButtonCommand = new DelegateCommand(ToggleIsChangingPassword);
        }

        #endregion

        #region Public Methods

        public override bool Initialize()
        {
            return Refresh();
        }

        #endregion



        #region Protected Methods

        protected override bool PersistCore()
        {
            try
            {
                // An invalid model is not saved; raising change notice for every property makes
                // the view show its validation messages.
                if (!ViewModel.IsValid)
                {
                    ViewModel.NotifyAllPropertiesChanged();

                    return false;
                }

                // The password is encrypted on the model before it is sent, so the saved
                // configuration carries the encrypted form.
                ViewModel.EncryptPassword();

                WcfFactoryController.Invoke<IAdministration>(adminService =>
                { adminService.SaveExternalBillExportConfiguration(ExternalBillExportType.Osg, ViewModel.Model, AccessManager.User.UserIDNo); });

                return true;
            }
            catch (Exception e)
            {
                // Failures are published rather than rethrown, so the caller only sees false.
                Publisher.Publish(e);
            }
            return false;
        }

        protected override bool RefreshCore()
        {
            try
            {
                var config = WcfFactoryController.Invoke<IAdministration, object>(adminService =>
                    adminService.GetExternalBillExportConfiguration(ExternalBillExportType.Osg)) as OSGThirdPartyPrintConfig;

                // A new view model replaces the old one on every refresh, which drops any pending
                // password change state held by the old one.
                ViewModel = new SetupOSGThirdPartyPrintViewModel(config)
                {
                    IsDataAnnotationValidationEnabled = false
                };

                if (ViewModel.HasPassword)
                {
                    _cancelString = ResourceHolder.GetString("Cancel");
                    _changePasswordString = ResourceHolder.GetString("EditPassword");
                    // Setting MinimumSize along with Size stops the user from shrinking the form
                    // below the chosen layout.
                    _formHost.Size = _formHost.MinimumSize = _formSizes[1];

                    PasswordButtonContent = _changePasswordString;
                }
                else
                {
                    _formHost.Size = _formHost.MinimumSize = _formSizes[2];
                }

                // HasPassword may differ on the replaced view model, so IsPasswordRequired is
                // raised again.
                OnPropertyChanged("IsPasswordRequired");

                return true;
            }
            catch (Exception e)
            {
                Publisher.Publish(e);
            }

            return false;
        }

        protected override bool CanPersist()
        {
            // Saving is offered only while the base conditions hold and the current model passes
            // validation.
            return base.CanPersist() && ViewModel.IsValid;
        }

        #endregion


        private void ToggleIsChangingPassword()
        {
            // The setter calls the view model first; the caption and size below then follow the
            // new state.
            IsChangingPassword = !IsChangingPassword;

            if (_isChangingPassword)
            {
                PasswordButtonContent = _cancelString;
                _formHost.Size = _formHost.MinimumSize = _formSizes[3];
            }
            else
            {
                PasswordButtonContent = _changePasswordString;
                _formHost.Size = _formHost.MinimumSize = _formSizes[1];
            }
        }
    }

}
