/*
 * Edits one mail server settings record. Assigning ActiveMailSettings decrypts the model's stored
 * password into the editable Password property. The save command validates the form, encrypts that
 * plain Password back onto the model and sends the model to the remote administration service. The
 * setter swaps settings under a lock, detaching the old object and attaching the new one, then
 * raises change notifications for ActiveMailSettings, IsNew and FormText. Saving needs admin
 * rights and loaded settings; a successful save closes with a true result, while close reports
 * false.
 */
using System;
using System.Windows.Input;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using Nordabex.Ums.Security.Cryptography;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Interfaces;
using FormMode = NORDABEX.UMS.FWK.UI.FormMode;

namespace NORDABEX.UMS.Client.Common.ViewModels.Admin
{
    public class EditMailServerViewModel : FormViewModelBase
    {
        private readonly object MailSettingsLock = new object();
        private MailSettingsViewModel _ActiveMailSettings;
        private readonly DelegateCommand _SaveCommand;
        private readonly DelegateCommand _CloseCommand;

        public MailSettingsViewModel ActiveMailSettings
        {
            get { return _ActiveMailSettings; }
            set
            {
                // Assigning the same instance again does nothing, so the password is not decrypted
                // again and no notifications fire.
                if (ReferenceEquals(_ActiveMailSettings, value)) return;

                lock (MailSettingsLock)
                {
                    if (_ActiveMailSettings != null)
                    {
                        DetachMailSettings(_ActiveMailSettings);
                    }

                    _ActiveMailSettings = value;

                    if (_ActiveMailSettings != null)
                    {
                        AttachMailSettings(_ActiveMailSettings);
                    }

                    // IsNew and FormText both derive from the active settings, so they are
                    // announced again whenever it changes.
                    OnPropertyChanged(() => ActiveMailSettings);
                    OnPropertyChanged(() => IsNew);
                    OnPropertyChanged(() => FormText);
                }
            }
        }

        /// <summary>
        /// True only for loaded settings whose ID is zero or less: ID 0 gives true, ID 7 gives
        /// false, and null settings give false.
        /// </summary>
        public Boolean IsNew
        { get { return ActiveMailSettings == null ? false : ActiveMailSettings.MailSettingID <= 0; } }

        public Boolean IsAdmin
        { get { return AccessManager.IsAdmin; } }

        public ICommand SaveCommand
        { get { return _SaveCommand; } }

        public ICommand CloseCommand
        { get { return _CloseCommand; } }

        public EditMailServerViewModel()
        {
            _SaveCommand = new DelegateCommand(DoSaveCommand, CanDoSaveCommand);
            _CloseCommand = new DelegateCommand(DoCloseCommand, CanDoCloseCommand);
        }

        private void DoSaveCommand()
        {
            // Repeats the can-execute check so a direct call cannot save without admin rights or
            // loaded settings.
            if (!CanDoSaveCommand()) return;

            MailSettingsViewModel ActiveMailSettings = this.ActiveMailSettings;
            if (ActiveMailSettings == null) return;

            // Validation is switched on before IsValid is read; an invalid form returns here and
            // stays open.
            ActiveMailSettings.IsValidating = true;

            if (!ActiveMailSettings.IsValid) return;

            // An empty plain password sets the model's stored value to null instead of encrypting
            // an empty string.
            if (!String.IsNullOrEmpty(ActiveMailSettings.Password))
            {
                using (TripleDesCryptography Cryptography = new TripleDesCryptography())
                {
                    ActiveMailSettings.Model.Password = Cryptography.Encrypt(ActiveMailSettings.Password);
                }
            }
            else
            {
                ActiveMailSettings.Model.Password = null;
            }

            try
            {
                // On failure the form stays open: a FacadeException is shown as is, and any other
                // exception is shown as an unexpected error.
                RemoteObjects.Invoke<IAdministration>(r => r.PersistMailSettings(ActiveMailSettings.Model));
                RaiseRequestClose(true);
            }
            catch (FacadeException Ex)
            {
                this.ShowMessageBox(Ex);
            }
            catch (Exception Ex)
            {
                this.ShowMessageBox(Ex, ErrorType.Unexpected);
            }
        }

        private Boolean CanDoSaveCommand()
        { return IsAdmin && ActiveMailSettings != null; }

        private void DoCloseCommand()
        {
            if (!CanDoCloseCommand()) return;
            RaiseRequestClose(false);
        }

        private Boolean CanDoCloseCommand()
        { return true; }

        private void AttachMailSettings(MailSettingsViewModel MailSettings)
        {
            if (MailSettings == null) throw new ArgumentNullException("MailSettings");

            // A null or empty stored password loads as String.Empty rather than null.
            if (MailSettings.Model.Password != null && MailSettings.Model.Password.Length > 0)
            {
                using (TripleDesCryptography Cryptography = new TripleDesCryptography())
                {
                    MailSettings.Password = (String)Cryptography.Decrypt(MailSettings.Model.Password);
                }
            }
            else
                MailSettings.Password = String.Empty;
        }

        private void DetachMailSettings(MailSettingsViewModel MailSettings)
        {
            if (MailSettings == null) throw new ArgumentNullException("MailSettings");

        }

        protected override String GetFormText()
        {
            // IsNew picks the title mode: AddNew for an ID of zero or less, otherwise Edit.
            return AccessManager.GetFormText("EditMailServer", IsNew ? FormMode.AddNew : FormMode.Edit);
        }
    }
}
