/*
 * Runs a code-setup screen for adding, editing and deleting service order provider configurations,
 * and for assigning a configuration to each company. Show opens the host form through a shared
 * helper. The helper's CreateInstance builds the view, wires a new controller to it and runs
 * Initialize. Adding lets the user pick a provider and then hands control to that provider's own
 * configuration UI. OK sends every company's chosen configuration to the server in one batch. It
 * then closes the screen on success or reloads it on failure.
 */
namespace NORDABEX.UMS.Client.Controllers.ServiceOrders
{
    using System;
    using System.Linq;
    using System.Text;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using NORDABEX.UMS.ExceptionManager;
    using NORDABEX.UMS.Client.Utils;
    using NORDABEX.UMS.Client.Common;
    using NORDABEX.UMS.Client.ViewModels;
    using NORDABEX.UMS.Client.Services;
    using NORDABEX.UMS.FWK.UI;
    using NORDABEX.UMS.FWK.UI.Views;
    using NORDABEX.UMS.FWK.UI.Controllers;
    using NORDABEX.UMS.Client.ViewModels.ServiceOrders;
    using NORDABEX.UMS.Client.Controls.ServiceOrders;
    using NORDABEX.UMS.SDK.Client.ExternalInterfaces.WorkOrder;
    using NORDABEX.UMS.Shared.Models.ServiceOrders;
    using NORDABEX.UMS.Shared.Models;
    using Nordabex.Ums.Wcf.Infrastructure.Shared;
    using NORDABEX.UMS.SDK.Common.Utils.Extensions;
    using NORDABEX.UMS.Interfaces;

    public class SetupServiceOrderProviderConfigurationsController : UmsCodeSetupControllerBase<SetupServiceOrderProviderConfigurationsViewModel>
    {
        #region Constructor
        public SetupServiceOrderProviderConfigurationsController(IUmsView view, IUmsMessageService messageService, IUmsErrorService errorService)
            : base(view, messageService, errorService)
        {
            // The OK button's enablement comes from CanDoOk, which also recomputes each company's
            // IsConfigSelected flag whenever it is evaluated.
            OKCommand = new DelegateCommand(DoOk, CanDoOk);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Title used for the error box in Show and for the save confirmation and save-failure
        /// messages.
        /// </summary>
        private static string _caption = "Service Order Provider Configuration";

        /// <summary>
        /// accept command.
        /// </summary>
        public DelegateCommand OKCommand { get; private set; }
        #endregion

        #region Show
        /// <summary>
        /// Supplies the MDI parent with a display name and a factory for the host form, so the form
        /// is built only when ShowFormEx asks for it.
        /// </summary>
        private class SetupServiceOrderProviderConfigurationsPresenterHelper : IFormInstanceController<SetupServiceOrderProviderConfigurationsHost>
        {
            private static SetupServiceOrderProviderConfigurationsPresenterHelper _instance = null;
            public static SetupServiceOrderProviderConfigurationsPresenterHelper Instance
            {
                get
                {
                    // Created on first access and then reused by every later call to Show.
                    if (_instance == null)
                    {
                        _instance = new SetupServiceOrderProviderConfigurationsPresenterHelper();
                    }

                    return _instance;
                }
            }

            public string CustomName
            {
                get
                {
                    return ResourceHolder.GetString("SetupServiceOrderProviderConfigurations");
                }
            }

            public SetupServiceOrderProviderConfigurationsHost CreateInstance()
            {
                var view = new SetupServiceOrderProviderConfigurationsHost();

                var controller = new SetupServiceOrderProviderConfigurationsController(view.View, new UmsMessageService(view), new UmsErrorService(view));
                // Initialize must run before the form is used, because it creates the view model
                // and sets the data context. Here it returns true, so the dispose-and-null branch
                // below does not run with this controller.
                bool success = controller.Initialize();

                if (!success)
                {
                    view.Dispose();
                    return null;
                }

                return view;
            }
        }

        /// <summary>
        /// show.
        /// </summary>
        public static void Show()
        {
            try
            {
                // An exception thrown while opening the form is shown in a message box and does
                // not reach the caller.
                AccessManager.CUSIMDI.ShowFormEx<SetupServiceOrderProviderConfigurationsHost>(SetupServiceOrderProviderConfigurationsPresenterHelper.Instance, UMSActivity.SetupServiceOrderProviderConfigurations, ShowWindowStyle.Normal);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, _caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region UmsCodeSetupControllerBase overrides 

        /// <summary>
        /// Activity.
        /// </summary>
        protected override UMSActivity Activity
        {
            get
            {
                return UMSActivity.SetupServiceOrderProviderConfigurations;
            }
        }

        public override bool Initialize()
        {
            ViewModel = new SetupServiceOrderProviderConfigurationsViewModel();
            // Bindings resolve against the controller, not the view model, so they can reach both
            // OKCommand and the ViewModel property.
            View.DataContext = this;

            return true;
        }

        protected override void DoAddCore()
        {
            TryExecute(SelectProviderAndAdd);
        }

        private void SelectProviderAndAdd()
        {
            try
            {
                // Both objects are disposed when the blocks exit, including when an exception
                // leaves them.
                using (var selectedProviderViewModel = new ServiceOrderProvidersViewModel())
                {
                    using (var selectorHost = new ServiceOrderProviderSelectorHost())
                    {
                        // A null or empty provider list throws, and the catch below shows the
                        // message under the "Service Order Provider Selection" title.
                        if (selectedProviderViewModel.Providers?.Any() != true)
                        {
                            throw new Exception(Globalization.GetMessage("MSG_NO_SERVICE_ORDER_PROVIDERS_ENABLED")); // Show no-providers exception from here.
                        }
                        else if (selectedProviderViewModel.Providers.Count == 1)
                        {
                            // Example: with exactly one provider, that provider is selected
                            // directly and the selector dialog never opens.
                            selectedProviderViewModel.SelectedProvider = selectedProviderViewModel.Providers.First(); // There is only one provider - no need to show the selector host.
                        }
                        else
                        {
                            selectorHost.ViewModel = selectedProviderViewModel;
                            selectorHost.StartPosition = FormStartPosition.CenterParent;
                            // The dialog is modal. If SelectedProvider is still null when it
                            // returns, the block below is skipped and nothing changes.
                            selectorHost.ShowDialog();
                        }

                        if (selectedProviderViewModel.SelectedProvider != null)
                        {
                            var provider = ServiceOrderClientManager.Instance.GetProvider(selectedProviderViewModel.SelectedProvider);

                            // When no client-side provider is found, the method returns without a
                            // message and without reloading.
                            if (provider == null) // Might happen if the add-in DLL is somehow available to the server but not to the calling client.
                            {
                                return;
                            }

                            provider.ConfigureApplication(selectorHost.Owner, selectedProviderViewModel.SelectedProvider.ProviderID, 0);

                            // The provider's own UI may have created a configuration, so the view
                            // model is reloaded to show it.
                            ViewModel.NotifyAllPropertiesChanged();
                            ViewModel.Load();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageService.ShowError(ex.Message, "Service Order Provider Selection");
            }
        }

        protected override bool CanDeleteCore()
        {
            // A configuration whose ID is 0 cannot be deleted.
            return ViewModel.SelectedConfiguration != null && ViewModel.SelectedConfiguration.ServiceOrderProviderConfigurationID != 0;
        }

        protected override void DoDeleteCore()
        {
            try
            {
                // The ID and row version go to the server first. The local list changes only if
                // this call returns without throwing.
                WcfFactoryController.Invoke<IWorkOrderInterface>(o => o.DeleteConfiguration(ViewModel.SelectedConfiguration.ServiceOrderProviderConfigurationID, ViewModel.SelectedConfiguration.ConfigurationRowVersion));

                try
                {
                    ViewModel.Configurations.Remove(ViewModel.SelectedConfiguration); // Remove single item.
                    ViewModel.SelectedConfiguration = null;
                    ViewModel.NotifyAllPropertiesChanged();
                    ViewModel.ResetHasChanges();
                }
                catch (Exception ex)
                {
                    // If the local update fails after a successful server delete, the error is
                    // published and the view model is reloaded to match the stored state.
                    Publisher.Publish(ex);
                    ViewModel.Load(); // Reset
                }
            }
            catch (Exception ex)
            {
                // A failed server delete leaves the list untouched and shows a generic message
                // instead of the exception text.
                Publisher.Publish(ex);

                MessageService.ShowError(Globalization.GetMessage("MSG_FAIL_DELETE_SERVICE_ORDER_CONFIGURATION"), "Delete Configuration");
            }
        }

        protected override bool CanEditCore()
        {
            // Editing needs both a selected configuration and the base class's own condition.
            return ViewModel.SelectedConfiguration != null && base.CanEditCore();
        }

        protected override void DoEditCore()
        {
            TryExecute(EditConfig);
        }

        private void EditConfig()
        {
            var configuration = ViewModel.SelectedConfiguration;

            if (configuration != null)
            {
                // Setting the owner before running the edit command gives the configuration's edit
                // UI this form as its owner. The view model is reloaded afterwards to show the
                // changes.
                configuration.OwnerForm = Owner;
                configuration.EditCommand.Execute();

                ViewModel.NotifyAllPropertiesChanged();
                ViewModel.Load();
            }
        }

        private bool CanDoOk()
        {
            // Side effect of the can-execute check: a company counts as configured only when its
            // selected configuration has an ID greater than 0.
            ViewModel.CompanyConfigurations.Do(c => c.IsConfigSelected = c.SelectedConfiguration != null && c.SelectedConfiguration.ServiceOrderProviderConfigurationID > 0);

            // OK is enabled only when at least one company has changes. A null list yields false.
            return ViewModel?.CompanyConfigurations?.Any(c => c.HasChanges) == true;
        }

        private void DoOk()
        {
            try
            {
                DoOkCore();
            }
            catch (Exception ex)
            {
                // Any failure in the save flow, including server exceptions, is published and then
                // shown in a message box owned by the MDI parent.
                Publisher.Publish(ex);

                MessageBox.Show(AccessManager.CUSIMDI, CustomMessage.Get(ex), AccessManager.CUSIMDI?.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void DoOkCore()
        {
            var confirmMessage = new StringBuilder()
                                .AppendInNewLine("After saving changes, all Account Control Panels must be closed and re-opened for configuration changes to be recognized.").AppendLine()
                                .AppendInNewLine("Please have your users close any Account Control Panels or restart UMS Client.").AppendLine()
                                .AppendInNewLine("Do you still want to save these changes?");
            // Answering No returns without saving and leaves the screen unchanged.
            if (MessageBox.Show(confirmMessage.ToString(), _caption, MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // One association is built for every company, whether or not it changed, and all
                // of them are sent in a single call.
                var updates = new ModelCollection<CompanyServiceOrderInterfaceConfigurationAssociation>();

                foreach (var configuration in ViewModel.CompanyConfigurations)
                {
                    // A company with no selected configuration is sent with ID 0 and a null
                    // ConfigurationRowVersion.
                    updates.Add(new CompanyServiceOrderInterfaceConfigurationAssociation
                    {
                        CompanyID = configuration.Company.CompanyID,
                        ServiceOrderProviderConfigurationID = configuration.SelectedConfiguration?.ServiceOrderProviderConfigurationID ?? 0,
                        AssociationRowVersion = configuration?.AssociationRowVersion,
                        ConfigurationRowVersion = configuration.SelectedConfiguration?.ConfigurationRowVersion
                    });
                }

                // The server returns a success flag. Exceptions from the call propagate to DoOk.
                var success = WcfFactoryController.Invoke<IWorkOrderInterface, bool>(i => i.SaveCompanyConfigurationAssociation(updates, AccessManager.UserIDNo));

                // First throws if no entry matches the current company, and DoOk then reports that
                // error. This check runs before the save result is examined.
                if (ViewModel.CompanyConfigurations?.First(c => c.Company.CompanyID == AccessManager.CompanyID)?.HasChanges == true)
                {
                    // A change to the signed-in company's own provider is announced, and the
                    // command managers are refreshed.
                    NORDABEXInit.OnServiceOrderProviderChanged();
                    AccessManager.RefreshCommandManagers();
                }

                if (!success)
                {
                    MessageService.ShowError(Globalization.GetMessage("MSG_FAIL_SAVE_COMPANY_SERVICE_ORDER_CONFIGURATION"), _caption);
                    // After a failed save, the view model is reloaded so the screen shows the
                    // stored associations again.
                    ViewModel.NotifyAllPropertiesChanged();
                    ViewModel.Load();
                }
                else
                {
                    // A successful save closes the screen.
                    DoCloseCore();
                }
            }
        }
        #endregion
    }
}
