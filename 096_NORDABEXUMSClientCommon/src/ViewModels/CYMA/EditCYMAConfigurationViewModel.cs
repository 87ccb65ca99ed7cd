/*
 * Loads the current company's CYMA configuration through a remote call while the form is being
 * built. If none comes back, it starts a new configuration for that company. It wraps the
 * configuration in an editable view model with data-annotation validation switched off. OK turns
 * validation on, makes every field report again so errors show, and saves on a separate thread
 * only when the data is valid. That thread skips the remote save when nothing changed and closes
 * the form with a true result, or shows an error and keeps the form open. Cancel closes with a
 * false result.
 */
using System.Windows;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.CYMA;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.Common.ViewModels.CYMA
{
    public class EditCYMAConfigurationViewModel : FormViewModelBase
    {
        #region Fields

        private CYMAConfigurationViewModel _CYMAConfiguration;
        private DelegateCommand _OkCommand;
        private DelegateCommand _CancelComand;
        private bool _IsSaving;
        #endregion

        #region Properties

        public ICommand OkCommand
        {
            get
            {
                return _OkCommand;
            }
        }

        public ICommand CancelCommand
        {
            get
            {
                return _CancelComand;
            }
        }

        /// <summary>
        /// Indicates whether the save operation is inprogress or not
        /// </summary>
        public bool IsSaving
        {
            get
            {
                return _IsSaving;
            }
            set
            {
                if (_IsSaving != value)
                {
                    _IsSaving = value;
                    OnPropertyChanged(() => IsSaving);
                }
            }
        }

        public CYMAConfigurationViewModel CYMAConfiguration
        {
            get
            {
                return _CYMAConfiguration;
            }
            set
            {
                if (_CYMAConfiguration != value)
                {
                    _CYMAConfiguration = value;
                    OnPropertyChanged(() => CYMAConfiguration);
                }
            }
        }
        #endregion

        #region Constructors

        public EditCYMAConfigurationViewModel()
        {
            _OkCommand = new DelegateCommand(DoOk, CanDoOk);
            _CancelComand = new DelegateCommand(DoCancel);

            // Invoke returns the configuration, so constructing the form waits on this remote
            // call; a null result is treated as no stored configuration for the company.
            var Configuration = RemoteObjects.Invoke<IExternalInterfaceUtils, CYMAConfiguration>(r => r.GetCYMAConfiguration(AccessManager.CompanyID));

            if (Configuration == null)
            {
                // Only the company ID is filled in, so a later save is tied to the current company
                // while every other field starts at its default.
                Configuration = new CYMAConfiguration() { UMSCompanyID = AccessManager.CompanyID };
            }

            CYMAConfiguration = new CYMAConfigurationViewModel(Configuration);
            // Validation starts off so an empty or incomplete form is not shown in error before
            // the user first presses OK.
            CYMAConfiguration.IsDataAnnotationValidationEnabled = false;
        }

        #endregion

        #region Command Handling

        private bool CanDoOk()
        {
            // While validation is off, OK is always enabled; after the first OK press it stays
            // enabled only while the configuration is valid.
            return (!_CYMAConfiguration.IsDataAnnotationValidationEnabled) || _CYMAConfiguration.IsValid;
        }

        private void DoOk()
        {
            // Never switched back off here, so from this point on CanDoOk follows IsValid.
            _CYMAConfiguration.IsDataAnnotationValidationEnabled = true;

            // Raising every property inside the deferral makes the bindings re-read all fields, so
            // validation errors appear even on fields the user never touched.
            using (_CYMAConfiguration.DeferUpdate())
            {
                _CYMAConfiguration.NotifyAllPropertiesChanged();
            }

            if (_CYMAConfiguration.IsValid)
            {
                // Invalid input leaves the form open with the errors shown, and nothing is sent.
                Save();
            }
        }

        private void DoCancel()
        {
            RaiseRequestClose(false);
        }

        #endregion

        #region Functions

        private void Save()
        {
            // A new thread runs SaveCore, so the remote save and everything after it run off the
            // thread that handled OK.
            new System.Threading.Thread(
                SaveCore
            )
            {
                Name = "EditCYMAConfigurationViewModel.saveThread"
            }.Start();
        }

        private void SaveCore()
        {
            try
            {
                // With no changes the remote call is skipped, but the form still closes with a
                // true result below.
                if (_CYMAConfiguration.HasChanges)
                {
                    using (new MinimumSeconds(0.75))
                    {
                        this.IsSaving = true;

                        RemoteObjects.Invoke<IExternalInterfaceUtils>(r => r.SaveCYMAConfiguration(_CYMAConfiguration.Model, AccessManager.UserIDNo));
                    }
                }
                // Reached only when the save, or the skip, did not throw.
                this.RaiseRequestClose(true);
            }
            catch
            {
                // Cleared before the error dialog so the saving state is off while the message is
                // up; the finally block clears it again.
                IsSaving = false;
                // RaiseRequestClose is not called on this path, so the form stays open and the
                // user can press OK again.
                this.InvokeExpression(() => ShowError());
            }
            finally
            {
                IsSaving = false;
            }
        }

        private void ShowError()
        {
            MessageBox.Show(ResourceHolder.GetMessage(ClientExceptionName.AmsCYMAConfigSaveFailed), FormText, MessageBoxButton.OK, MessageBoxImage.Error);
        }
        #endregion
    }
}
