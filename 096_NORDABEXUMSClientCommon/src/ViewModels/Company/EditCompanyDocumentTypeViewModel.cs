/*
 * Represents one row of the company document type chooser and holds its active company document
 * type configuration. Its add command opens the SetupDocumentType dialog for the configuration's
 * company, but only when a configuration is set and the user may add document types. After the
 * dialog, even one that failed, the row raises RequestDocumentTypesUpdate so that its owner can
 * reload the document types.
 */
using System;
using System.Windows.Input;
using NORDABEX.UMS.Client.Forms.Company;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Company;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using FormResources = NORDABEX.UMS.FWK.UI.ResourceHolder;
using UmsUI = NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.Common.ViewModels.Company
{
    public class EditCompanyDocumentTypeViewModel : FormViewModelBase
    {
        #region Fields

        private CompanyDocumentTypeViewModel _ActiveConfiguration;

        private readonly DelegateCommand _AddDocumentTypeCommand;

        #endregion Fields

        #region Instance Properties

        /// <summary>
        /// The active <see cref="CompanyDocumentType"/>.
        /// </summary>
        public CompanyDocumentTypeViewModel ActiveConfiguration
        {
            get => _ActiveConfiguration;
            set
            {
                // Assigning the same instance returns early, with no change notification.
                if (ReferenceEquals(_ActiveConfiguration, value))
                {
                    return;
                }

                _ActiveConfiguration = value;

                OnPropertyChanged(() => ActiveConfiguration);
            }
        }

        public ICommand AddDocumentTypeCommand => _AddDocumentTypeCommand;

        /// <summary>
        /// Read from AccessHelper on each access, so it reflects the current permission rather than
        /// one captured at construction.
        /// </summary>
        public bool HasAddDocumentTypePermission => UmsUI.AccessHelper.CanAdd(UmsUI.UMSActivity.SetupDocumentType);

        #endregion Instance Properties

        #region Constructors

        public EditCompanyDocumentTypeViewModel()
        {
            _AddDocumentTypeCommand = new DelegateCommand(DoAddDocumentTypeCommand, CanDoAddDocumentTypeCommand);
        }

        #endregion Constructors

        #region Event Handlers

        public event EventHandler RequestDocumentTypesUpdate;

        #endregion Event Handlers

        #region Instance Methods

        private void DoAddDocumentTypeCommand()
        {
            // Repeats the CanExecute check, so a direct call with no configuration or no
            // permission does nothing.
            if (!CanDoAddDocumentTypeCommand())
            {
                return;
            }

            var configuration = ActiveConfiguration;

            if (configuration == null)
            {
                return;
            }

            try
            {
                var setupCompanyDocumentType = new SetupDocumentType()
                {
                    FormID = (int)UmsUI.UMSActivity.SetupDocumentType,
                    CompanyID = configuration.CompanyID
                };

                // Shown modally with OwnerHandle, so the update request below is raised only after
                // the dialog closes.
                setupCompanyDocumentType.ShowDialog(OwnerHandle);
            }
            catch (ExceptionManager.FacadeException ex)
            {
                this.ShowMessageBox(CustomMessage.Get(ex));
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(CustomMessage.Get(ex));
            }
            finally
            {
                // Raised from finally, so the owner reloads after a success, a cancel or a
                // reported error; ChooseCompanyDocumentTypeViewModel handles it with a background
                // reload.
                Events.RaiseEvent(this, RequestDocumentTypesUpdate);
            }
        }

        private bool CanDoAddDocumentTypeCommand()
        {
            if (ActiveConfiguration == null)
            {
                return false;
            }

            return HasAddDocumentTypePermission;
        }

        protected override string GetFormText()
        {
            // The title is the resource string named EditOAISYSConfiguration.
            return FormResources.GetString("EditOAISYSConfiguration");
        }

        #endregion Instance Methods
    }
}
