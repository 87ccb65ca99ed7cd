/*
 * Loads, on a queued background work item, the service-order interface configurations for active
 * providers and the per-company associations, and exposes them as bindable collections. LoadAsync
 * fetches the configurations, appends an unassigned placeholder with ID 0, and sorts them. It then
 * builds one company view model per company from the full configuration list and all associations.
 * Change and error state come only from those company view models. Failures are published and
 * reported in a message box on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.ServiceOrders;
using Nordabex.Ums.Wcf.Infrastructure.Shared;

namespace NORDABEX.UMS.Client.ViewModels.ServiceOrders
{
    public class SetupServiceOrderProviderConfigurationsViewModel : ViewModelBase
    {
        private ServiceOrderInterfaceConfigurationViewModelCollection _configurations;
        private ServiceOrderInterfaceConfigurationViewModel _selectedConfiguration;
        private DeepObservableCollection<CompanyServiceOrderInterfaceConfigurationViewModel> _companyConfigurations;
        private string _caption;

        public SetupServiceOrderProviderConfigurationsViewModel()
        {
            // The caption is set before Load runs so that both error handlers can use it as the
            // message box title.
            _caption = ResourceHolder.GetString("SetupServiceOrderProviderConfigurations");

            // Loading is queued rather than awaited, so the collections stay null until LoadAsync
            // finishes. Until then, HasChanges and HasErrors return false.
            Load();
        }

        public ServiceOrderInterfaceConfigurationViewModelCollection Configurations
        {
            get
            {
                return _configurations;
            }

            set
            {
                if (_configurations != value)
                {
                    _configurations = value;
                    OnPropertyChanged(() => Configurations);
                    // FilteredConfigurations is computed from Configurations, so it must be
                    // re-announced whenever Configurations is replaced.
                    OnPropertyChanged(() => FilteredConfigurations);
                }
            }
        }

        public ServiceOrderInterfaceConfigurationViewModelCollection FilteredConfigurations
        {
            // Builds a new collection on every read and leaves out the placeholder with
            // configuration ID 0. For example, a placeholder plus configurations with IDs 5 and 7
            // yields only 5 and 7. A null or empty source yields an empty collection.
            get => Configurations?.Any() is not true ? new(new List<ServiceOrderInterfaceConfigurationViewModel>()) : new ServiceOrderInterfaceConfigurationViewModelCollection(Configurations.Where(o => o.ServiceOrderProviderConfigurationID != 0));
        }

        public ServiceOrderInterfaceConfigurationViewModel SelectedConfiguration
        {
            get
            {
                return _selectedConfiguration;
            }

            set
            {
                if (_selectedConfiguration != value)
                {
                    _selectedConfiguration = value;
                    OnPropertyChanged(() => SelectedConfiguration);
                }
            }
        }

        public DeepObservableCollection<CompanyServiceOrderInterfaceConfigurationViewModel> CompanyConfigurations
        {
            get
            {
                return _companyConfigurations;
            }

            set
            {
                // There is no equality check here, so every assignment raises a notification.
                _companyConfigurations = value;
                OnPropertyChanged(() => CompanyConfigurations);
            }
        }

        public override bool HasChanges
        {
            get
            {
                // The collection is null until background loading completes, and that state
                // reports no changes.
                if (CompanyConfigurations == null)
                {
                    return false;
                }

                return CompanyConfigurations.Any(c => c.HasChanges);
            }
        }

        public override bool HasErrors
        {
            get
            {
                if (CompanyConfigurations == null)
                {
                    return false;
                }

                return CompanyConfigurations.Any(c => c.HasErrors);
            }
        }

        public override bool IsDataAnnotationValidationEnabled
        {
            get
            {
                return base.IsDataAnnotationValidationEnabled;
            }

            set
            {
                // The flag is not forwarded to the company view models. LoadAsync enables
                // validation on each of them individually.
                base.IsDataAnnotationValidationEnabled = value;
            }
        }

        internal void Load()
        {
            try
            {
                // This catch only covers failures to queue the work. Errors inside LoadAsync are
                // handled by its own catch.
                ThreadingHelper.QueueWork(LoadAsync);
            }
            catch (Exception ex)
            {
                Publisher.Publish(ex);
                ThreadingHelper.SyncInvoke(() => MessageBox.Show(ex.Message, _caption, MessageBoxButton.OK, MessageBoxImage.Error));
            }
        }

        private void LoadAsync()
        {
            try
            {
                ModelCollection<ServiceOrderInterfaceConfigurationBase> allConfigurations = WcfFactoryController.Invoke<IWorkOrderInterface, ModelCollection<ServiceOrderInterfaceConfigurationBase>>(
                    w => w.GetConfigurationBasesForActiveProviders());

                //Placeholder for un-assigned provider to at least be selectable when no provider is chosen

                if (allConfigurations == null)
                {
                    // Throwing sends control to the catch below, which shows the generic localized
                    // failure message.
                    throw new Exception("Failed fetching allConfigurations");
                }

                // Adds a placeholder with provider and configuration IDs of 0 and no name, so a
                // company row can select "no provider". It is appended before sorting, so it takes
                // part in the ordering.
                allConfigurations.Add(
                    new ServiceOrderInterfaceConfigurationBase
                    {
                        WorkOrderProviderID = 0,
                        ServiceOrderProviderConfigurationID = 0,
                        ConfigurationName = null,
                        ProviderConfiguration = null,
                    });

                // Configurations are sorted by provider and then by name. Assigning through the
                // property raises notifications for both Configurations and
                // FilteredConfigurations.
                Configurations =
                    new(allConfigurations.OrderBy(c => c.WorkOrderProvider).ThenBy(c => c.ConfigurationName));

                //Start Company Configuration Stuffs

                ModelCollection<CompanyServiceOrderInterfaceConfigurationAssociation> companyConfigurations =
                    WcfFactoryController.Invoke<IWorkOrderInterface, ModelCollection<CompanyServiceOrderInterfaceConfigurationAssociation>>(
                        w => w.GetCompanyConfigurationAssociations(null));

                // The same null check as for the configurations applies, so a missing association
                // list aborts loading before any company rows are built.
                if (companyConfigurations == null)
                {
                    throw new Exception("Failed fetching companyConfigurations");
                }

                var allCompanies = WcfFactoryController.Invoke<ICompany, ModelCollection<Shared.Models.Company>>(
                    c => c.ListCompaniesInfo());

                var companyConfigurationViewModels = new DeepObservableCollection<CompanyServiceOrderInterfaceConfigurationViewModel>();

                foreach (var company in allCompanies)
                {
                    // Every company view model receives the same Configurations instance and the
                    // full, unfiltered association list.
                    companyConfigurationViewModels.Add(new(company, Configurations, companyConfigurations));
                }

                // Rows are ordered by CompanyID and assigned through the property so that bindings
                // are notified.
                CompanyConfigurations = companyConfigurationViewModels.OrderBy(c => c.Company.CompanyID).ToDeepObservableCollection();
                // Validation is enabled first and changes are reset afterwards, so state produced
                // during setup does not count as user changes.
                CompanyConfigurations.Do(c =>
                {
                    c.IsDataAnnotationValidationEnabled = true;
                    c.ResetHasChanges();
                });

                //End Company Configuration Stuffs
            }
            catch (Exception ex)
            {
                // Shows a localized generic message instead of ex.Message, unlike Load, and
                // publishes the exception after the box is closed.
                ThreadingHelper.SyncInvoke(() => MessageBox.Show(Globalization.GetMessage("MSG_FAIL_GET_SERVICE_ORDER_CONFIGURATIONS"), _caption, MessageBoxButton.OK, MessageBoxImage.Hand));
                Publisher.Publish(ex);
            }
        }
    }
}
