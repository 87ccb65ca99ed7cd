/*
 * Backs an admin dialog that edits one relay client credential record and saves it both to the
 * relay server and to the administration service. InitializeCore checks that the credentials point
 * at saved company credentials and a relay server, puts them in Edit mode and decrypts the stored
 * password into the view model. The OK command validates the input, then Save starts a background
 * thread that runs SaveCore and InnerSaveCore: these test the server, call the relay web API for
 * the current edit type, re-encrypt the password and persist the record. The shared IsSaving state
 * blocks both commands and the user closing the form until the save ends, and a successful save
 * closes the dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Net;
using System.Net.Security;
using System.ServiceModel;
using System.ServiceModel.Security;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Admin;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway;
using ForeignModels = NORDABEX.UMS.Shared.Models.Payments.RelayServer;
using NORDABEX.UMS.Shared.Models;
using Nordabex.Ums.Security.Cryptography;
using ErrorType = NORDABEX.UMS.Client.Utils.Enumerations.ErrorType;
using ClientExceptionName = NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName;
using FormMode = NORDABEX.UMS.FWK.UI.FormMode;

namespace NORDABEX.UMS.Client.Common.ViewModels.Admin
{
    /// <summary>
    /// ActiveClientCredentials must be assigned before initialization runs, and CompanyAssociations
    /// is read only when the record is persisted.
    /// </summary>
    public class EditRelayClientCredentialsViewModel : InitFormViewModelBase
    {
        private RelayClientCredentialsViewModel _ActiveClientCredentials;
        private NORDABEX.UMS.Shared.Models.Company[] _CompanyAssociations;
        private readonly DelegateCommand _OKCommand;
        private readonly DelegateCommand _CloseCommand;
        /// <summary>
        /// Every assignment of true through IsSaving must be matched by an assignment of false,
        /// because the setter adjusts this value by one rather than storing a flag.
        /// </summary>
        private Int32 _IsSaving;  // this is 0 if "not saving", and 1 if saving. It's a Int32 because locks only work on reference types and we wanted to use the Interlocked class to get memory synchronization.

        public RelayClientCredentialsViewModel ActiveClientCredentials
        {
            get
            {
                return _ActiveClientCredentials;
            }
            set
            {
                // This is a reference comparison, so assigning the same view model again raises no
                // notifications. FormText is also raised because GetFormText chooses Add or Edit
                // from this object's IsNew.
                if (_ActiveClientCredentials == value) { return; }
                _ActiveClientCredentials = value;

                OnPropertyChanged(() => ActiveClientCredentials);
                OnPropertyChanged(() => FormText);
            }
        }

        public NORDABEX.UMS.Shared.Models.Company[] CompanyAssociations
        {
            get
            {
                return _CompanyAssociations;
            }
            set
            {
                // Arrays are compared by reference, so changing the items inside the current array
                // raises no notification.
                if (_CompanyAssociations == value) { return; }
                _CompanyAssociations = value;

                OnPropertyChanged(() => CompanyAssociations);
            }
        }

        public ICommand OKCommand
        {
            get
            {
                return _OKCommand;
            }
        }

        public ICommand CloseCommand
        {
            get
            {
                return _CloseCommand;
            }
        }

        /// <summary>
        /// Use this property when showing a "Waiting for Response" message on the form.
        /// </summary>
        public Boolean IsSaving
        {
            get
            {
                // The value counts up and down. For example, setting true twice and false once
                // leaves it at 1, so this still returns true.
                return _IsSaving > 0;
            }
            set
            {
                // The update is atomic because Save sets this on the UI thread while SaveCore
                // clears it on the background save thread.
                if (value)
                {
                    Interlocked.Increment(ref _IsSaving);
                }
                else
                {
                    Interlocked.Decrement(ref _IsSaving);
                }

                // The notification is raised on whichever thread sets the value, which is the
                // background thread when SaveCore finishes.
                OnPropertyChanged(() => IsSaving);
            }
        }

        public Boolean IsAdmin
        {
            get
            {
                // Only admins can run the OK command; CanDoOKCommand checks this first.
                return AccessManager.IsAdmin;
            }
        }

        public EditRelayClientCredentialsViewModel()
            : base()
        {
            // Each command runs its Do method only when its matching CanDo method allows it, and
            // both Do methods check again before acting.
            this._OKCommand = new DelegateCommand(DoOKCommand, CanDoOKCommand);
            this._CloseCommand = new DelegateCommand(DoCloseCommand, CanDoCloseCommand);
        }

        protected override void InitializeCore(Object state)
        {
            base.InitializeCore(state);
            // Both preconditions throw instead of returning, so the form cannot start with
            // credentials that SaveCore could not resolve to a relay server.
            if (ActiveClientCredentials == null) { throw new InvalidOperationException("Must set active client credentials before initializing."); }
            if (!IsClientCredentialsSufficient(ActiveClientCredentials))  { throw new InvalidOperationException("Client credentials do not specify relay server and company credentials."); }

            using (ActiveClientCredentials.DeferUpdate())
            {
                // this sets the initial state of the viewmodel
                ActiveClientCredentials.CredentialsEditType = CredentialsEditType.Edit;

                // decrypt the client password, if any
                if (ActiveClientCredentials.Model.Password != null && ActiveClientCredentials.Model.Password.Length > 0)
                {
                    // Use of TripleDes maintained from prior implementation
                    using (TripleDesCryptography passwordCryptography = new TripleDesCryptography())
                    {
                        // Model.Password holds the encrypted bytes while the view model's Password
                        // holds plain text. The Edit branch of InnerSaveCore encrypts it back, and
                        // a null or empty stored password leaves the view model's Password
                        // untouched.
                        ActiveClientCredentials.Password = passwordCryptography.Decrypt(ActiveClientCredentials.Model.Password);
                    }
                }
            }
        }

        protected override void OnIsInitializingChanged()
        {
            base.OnIsInitializingChanged();
        }


        private void DoOKCommand()
        {
            // A second check is made because the command can run without its CanExecute being
            // consulted.
            if (!CanDoOKCommand()) { return; }
            RelayClientCredentialsViewModel clientCredentials = ActiveClientCredentials;
            if (clientCredentials == null)
            {
                //Most Likely this is called from a Show Dialog so when we cancel we'll return null.
                return;
            }

            // Validation is switched on at the first OK, and every property is re-announced so
            // errors appear on fields the user never touched.
            if (!clientCredentials.IsDataAnnotationValidationEnabled)
            {
                clientCredentials.IsDataAnnotationValidationEnabled = true;
                clientCredentials.NotifyAllPropertiesChanged();
            }

            // Validate the client credentials
            if (!clientCredentials.IsValid) { return; }

            // Save returns as soon as the thread starts. Success is reported only by the dialog
            // closing, and failures appear as message boxes.
            Save(clientCredentials);
        }

        private Boolean CanDoOKCommand()
        {
            // A save in progress disables OK, which stops a second save from starting.
            if (!IsAdmin || IsSaving) { return false; }
            RelayClientCredentialsViewModel clientCredentials = ActiveClientCredentials;
            if (clientCredentials == null) { return false; }

            return IsClientCredentialsSufficient(clientCredentials);
        }

        private Boolean IsClientCredentialsSufficient(RelayClientCredentialsViewModel clientCredentials)
        {
            if (clientCredentials == null) { throw new ArgumentNullException("clientCredentials"); }

            ForeignModels.RelayCompanyCredentials companyCredentials = clientCredentials.Model.RelayCompanyCredentials;
            // An ID of 0 is treated as company credentials that have not been stored, so they are
            // not enough to save against.
            if (companyCredentials == null || companyCredentials.RelayCompanyCredentialsID == 0) { return false; }

            ForeignModels.RelayServer relayServer = companyCredentials.RelayServer;
            // The server needs a stored ID and a URL because InnerSaveCore connects to it before
            // saving anything.
            if (relayServer == null || relayServer.RelayServerID == 0 || relayServer.RelayServerURL == null) { return false; }

            return true;
        }

        private void Save(RelayClientCredentialsViewModel clientCredentials)
        {
            if (clientCredentials == null) { throw new ArgumentNullException("clientCredentials"); }
            // Save is not re-entrant: the check matches the OK command being disabled while
            // IsSaving is true.
            if (IsSaving) { throw new InvalidOperationException("Cannot call save while saving."); }

            // IsSaving is set before the thread starts, because SaveCore and InnerSaveCore throw
            // when they see it false.
            IsSaving = true;
            UseWaitCursor = true;

            // The save runs off the UI thread so the form stays responsive. As a background
            // thread, it does not keep the process alive on exit.
            Thread thread = new Thread(SaveCore) { IsBackground = true };
            // The credentials travel in a one-element object array, which SaveCore unpacks from
            // index 0.
            thread.Start(new object[] { clientCredentials });
        }

        private void SaveCore(Object state)
        {
            if (IsSaving == false) { throw new InvalidOperationException("Can only call while saving."); }
            if (state == null) { throw new ArgumentNullException("state"); }
            Object[] arr = state as Object[];
            if (arr == null || arr.Length < 1) { throw new ArgumentException("Unexpected state.", "state"); }
            
            RelayClientCredentialsViewModel clientCredentials = arr[0] as RelayClientCredentialsViewModel;
            // These lookups rely on IsClientCredentialsSufficient having passed in CanDoOKCommand,
            // which ensures the company credentials and relay server are present.
            ForeignModels.RelayCompanyCredentials companyCredentials = clientCredentials.Model.RelayCompanyCredentials;
            ForeignModels.RelayServer relayServer = companyCredentials.RelayServer;

            Boolean result = false;
            Boolean revertCertificateValidationCallback = false;
            RemoteCertificateValidationCallback relayCertificateValidationCallback = null;
            try
            {
                // For servers flagged to ignore certificate errors, a validation callback built by
                // RelayUtils for that server is attached for the length of this save only.
                if (relayServer.IgnoreCertificateErrors)
                {
                    relayCertificateValidationCallback = RelayUtils.RelayHostCertificateValidationCallback(relayServer);
                    revertCertificateValidationCallback = true;
                    // Delegate.Combine adds to any callback already set process-wide instead of
                    // replacing it, and the finally block removes only this one.
                    ServicePointManager.ServerCertificateValidationCallback = (RemoteCertificateValidationCallback)Delegate.Combine(ServicePointManager.ServerCertificateValidationCallback, relayCertificateValidationCallback);
                }

                // The result is true only when InnerSaveCore has persisted the record. Offline
                // checks and exceptions leave it false.
                result = InnerSaveCore(clientCredentials, companyCredentials, relayServer);                
            }
            catch (FacadeException ex)
            {
                this.ShowMessageBox(ex);
            }
            catch (MessageSecurityException ex)
            {
                Exception inner = ex.InnerException;
                // When a FaultException is wrapped in the security exception, the inner fault is
                // shown because it carries the service's own message.
                if (inner != null && inner is FaultException) { this.ShowMessageBox(inner); }
                else { this.ShowMessageBox(ex); }
            }
            catch (CommunicationException ex)
            {
                this.ShowMessageBox(ex);
            }
            catch (WebException ex)
            {
                this.ShowMessageBox(ex);
            }
            catch (Exception ex)
            {
                // Any other exception, including an unknown edit type from InnerSaveCore, is shown
                // as a generic error.
                this.ShowMessageBox(ex, ErrorType.Generic);
            }
            finally
            {
                if (revertCertificateValidationCallback)
                {
                    // The callback is removed even when the save threw, so the process-wide hook
                    // does not outlive this save.
                    ServicePointManager.ServerCertificateValidationCallback = (RemoteCertificateValidationCallback)Delegate.Remove(ServicePointManager.ServerCertificateValidationCallback, relayCertificateValidationCallback);
                }

                // Both flags are cleared before RaiseRequestClose, so OnFormClosed and
                // CanDoCloseCommand no longer see a save in progress when the form closes.
                UseWaitCursor = false;
                IsSaving = false;

                // On failure the dialog stays open with the user's edits intact, so OK can be
                // tried again.
                if (result) { RaiseRequestClose(true); }
            }
        }

        private Boolean InnerSaveCore(RelayClientCredentialsViewModel clientCredentials, ForeignModels.RelayCompanyCredentials companyCredentials, ForeignModels.RelayServer relayServer)
        {
            if (clientCredentials == null) { throw new ArgumentNullException("clientCredentials"); }
            if (companyCredentials == null) { throw new ArgumentNullException("companyCredentials"); }
            if (relayServer == null) { throw new ArgumentNullException("relayServer"); }
            if (IsSaving == false) { throw new InvalidOperationException("Can only call while saving."); }

            // test service address to verify if it's up
            if (!EditRelayServerViewModel.TestGatewayConnection(relayServer))
            {
                this.ShowMessageBox(ResourceHolder.GetMessage(ClientExceptionName.RelayEndpointOffline));
                return false;
            }

            if (!RelayServerWebApiUtility.TestConnection(relayServer))
            {
                this.ShowMessageBox(ResourceHolder.GetMessage(ClientExceptionName.RelayEndpointOffline));
                return false;
            }

            // build the relay credentials of the company and the client
            RelayCredentials companyRelayCredentials = CreateCompanyRelayCredentials(companyCredentials);
            // Company credentials get their password decrypted from stored bytes, while client
            // credentials use the plain-text password already held by the view model.
            RelayCredentials clientRelayCredentials = CreateClientRelayCredentials(clientCredentials);

            // service call into payment gateway through the UMS service client
            switch (clientCredentials.CredentialsEditType)
            {
                // Add creates the credential on the relay server and then jumps straight to Edit
                // to persist it, skipping the ChangePassword branch.
                case CredentialsEditType.Add:
                    clientRelayCredentials.EmailAddress = clientCredentials.EmailAddress;
                    
                    RelayServerWebApiUtility.CreateClientCredential(relayServer, companyRelayCredentials, clientRelayCredentials);

                    // fall through to update UMS Admin
                    goto case CredentialsEditType.Edit;
                case CredentialsEditType.ChangePassword:
                    // The current client credentials authenticate the update, while this object
                    // carries the new password and email address.
                    RelayCredentials relayCredentialsWithNewPassword = new RelayCredentials
                    {
                        Password = clientCredentials.NewPassword,
                        EmailAddress = clientCredentials.EmailAddress
                    };

                    RelayServerWebApiUtility.UpdateClientCredentials(relayServer, companyRelayCredentials, clientRelayCredentials, relayCredentialsWithNewPassword);

                    // replace password on the credentials with the new password (since it's been validated) and blank out the new password
                    clientCredentials.Password = clientCredentials.NewPassword;
                    // After the relay server accepts the change, Password holds the new value, so
                    // the Edit branch encrypts and stores the new password, not the old one.
                    clientCredentials.NewPassword = null;
                    
                    // fall through to update UMS Admin
                    goto case CredentialsEditType.Edit;
                case CredentialsEditType.Edit:                    
                    // encrypt the client password, if any
                    if (!String.IsNullOrEmpty(clientCredentials.Password))
                    {
                        // Use of TripleDes maintained from prior implementation
                        using (TripleDesCryptography passwordCryptography = new TripleDesCryptography())
                        {
                            clientCredentials.Model.Password = passwordCryptography.Encrypt(clientCredentials.Password);
                        }
                    }
                    else
                    {
                        clientCredentials.Model.Password = new Byte[0];
                    }

                    
                    // wrap the company associations into a model collection
                    ModelCollection<NORDABEX.UMS.Shared.Models.Company> CompanyAssocModels;
                    NORDABEX.UMS.Shared.Models.Company[] CompanyAssocs = CompanyAssociations;
                    // A null or empty association array is sent as null, not as an empty
                    // collection.
                    if (CompanyAssocs != null && CompanyAssocs.Length > 0)
                    {
                        CompanyAssocModels = new ModelCollection<NORDABEX.UMS.Shared.Models.Company>(CompanyAssocs);
                    }
                    else
                    {
                        CompanyAssocModels = null;
                    }

                    // Persist client credentials to UMS db (i.e., username and encrypted password changes)
                    ForeignModels.RelayClientCredentials result = RemoteObjects.Invoke<IAdministration, ForeignModels.RelayClientCredentials>(r => r.PersistRelayClientCredentials(clientCredentials.Model,CompanyAssocModels));
                    
                    // The ID and row version from the service are copied back, so a new record
                    // gets its ID and a later save sends the current version.
                    clientCredentials.Model.RelayClientCredentialsID = result.RelayClientCredentialsID;
                    clientCredentials.Model.RowVersion = result.RowVersion;

                    // reset has changes flag
                    clientCredentials.ResetHasChanges();
                    
                    // success: return true to indicate a result
                    return true;
                default:
                    // Initialization always sets Edit, so the Add and ChangePassword branches run
                    // only when CredentialsEditType is changed after initialization.
                    throw new NotImplementedException(clientCredentials.CredentialsEditType.ToString());
            }
        }

        private void DoCloseCommand()
        {
            // we shouldn't get here if the command CanExecute is set appropriately. The target of the command
            // has the ultimate responsibility for making sure the command shouldn't have been executed
            if (!CanDoCloseCommand()) { return; }

            RaiseRequestClose(false);
        }

        private Boolean CanDoCloseCommand()
        {
            // Closing is refused only while a save is running.
            if (IsSaving) { return false; }
            return true;
        }

        private RelayCredentials CreateCompanyRelayCredentials(ForeignModels.RelayCompanyCredentials companyCredentials)
        {
            if (companyCredentials == null) { throw new ArgumentNullException("clientCredentials"); }

            return CreateRelayCredentials(companyCredentials.UserName, companyCredentials.Password);
        }

        /// <summary>
        /// A null or empty password leaves Password unset on the result; otherwise the stored bytes
        /// are decrypted to plain text.
        /// </summary>
        private RelayCredentials CreateRelayCredentials(String userName, byte[] password)
        {
            RelayCredentials retval = new RelayCredentials();

            retval.UserName = userName;

            if (password != null && password.Length != 0)
            {
                using (TripleDesCryptography cryptography = new TripleDesCryptography())
                {
                    retval.Password = cryptography.Decrypt(password);
                }
            }

            return retval;
        }

        private RelayCredentials CreateClientRelayCredentials(RelayClientCredentialsViewModel clientCredentials)
        {
            if (clientCredentials == null) { throw new ArgumentNullException("clientCredentials"); }

            // The view model's password is already plain text, so unlike the company credentials
            // nothing is decrypted here.
            return new RelayCredentials
            {
                UserName = clientCredentials.UserName,
                Password = clientCredentials.Password
            };
        }

        protected override void OnFormClosed(object sender, FormClosingEventArgs e)
        {
            // Closes that the user did not start, such as a shutdown, are never cancelled or
            // prompted here.
            if (e.CloseReason != CloseReason.UserClosing) //includes cases where End Task is initiated from Task Manager
            {
                base.OnFormClosed(sender, e);
                return;
            }
            if (IsSaving)
            {
                // A user close during a save is cancelled, because the background thread still
                // updates this view model and closes the form when it succeeds.
                e.Cancel = true;
                base.OnFormClosed(sender, e);
                return;
            }

            // if editing client credentials and if the user has made some changes, prompt them with yes and
            // no options to abort the actions they have taken on this dialog
            if (ActiveClientCredentials?.HasChanges == true && this.ShowFormClosingMessageBox() == System.Windows.MessageBoxResult.No)
            {
                e.Cancel = true;
            }

            base.OnFormClosed(sender, e);
        }

        protected override String GetFormText()
        {
            FormMode initialFormMode;
            RelayClientCredentialsViewModel clientCredentials = ActiveClientCredentials;
            // New or missing credentials give the Add form text, and saved ones give Edit. The
            // text is recomputed when ActiveClientCredentials changes.
            if (clientCredentials != null && !clientCredentials.IsNew)
            {
                initialFormMode = FormMode.Edit;
            }
            else
            {
                initialFormMode = FormMode.Add;
            }

            return AccessManager.GetFormText("EditRelayClientCredentials", initialFormMode);
        }
    }
}
