/*
 * Holds view models for linking a company to one service order interface configuration and for
 * choosing a work order provider. The company view model pairs a company with a list of
 * configuration view models. It preselects the configuration named by that company's association
 * record, keeps the association's row version, and requires a selection with a positive ID to pass
 * validation. Each configuration view model writes its properties through to a model and has an
 * edit command that passes the configuration to the provider's client. The provider chooser loads
 * providers from a WCF service into a name-sorted list when it is constructed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Company;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.SDK.Client.ExternalInterfaces.WorkOrder;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.ServiceOrders;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.WorkOrder;


namespace NORDABEX.UMS.Client.ViewModels.ServiceOrders {
    public class CompanyServiceOrderInterfaceConfigurationViewModel : ViewModelBase {
        private CompanyViewModel _company;
        private ServiceOrderInterfaceConfigurationViewModelCollection _configurations;
        private ServiceOrderInterfaceConfigurationViewModel _selectedConfiguration;
        private bool _isConfigSelected;
        private byte[] _associationRowVersion;

        #region Constructors

        public CompanyServiceOrderInterfaceConfigurationViewModel() { }

        /// <summary>
        /// The association is looked up by CompanyID for both the configuration ID and the row
        /// version. If assocs is null or has no row for the company, the lifted comparison against
        /// null is false, so no configuration is selected and the row version is null. The
        /// configurations argument and the company must not be null.
        /// </summary>
        public CompanyServiceOrderInterfaceConfigurationViewModel(NORDABEX.UMS.Shared.Models.Company company, ServiceOrderInterfaceConfigurationViewModelCollection configurations, ModelCollection<CompanyServiceOrderInterfaceConfigurationAssociation> assocs) {
            Company = new CompanyViewModel(company);

            Configurations = configurations;
            SelectedConfiguration = configurations.FirstOrDefault(c => c.ServiceOrderProviderConfigurationID == assocs?.FirstOrDefault(o => o.CompanyID == company.CompanyID)?.ServiceOrderProviderConfigurationID);
            AssociationRowVersion = assocs?.FirstOrDefault(o => o.CompanyID == company.CompanyID)?.AssociationRowVersion;
        }
        #endregion

        #region ViewModel Methods

        public CompanyViewModel Company {
            get { return _company; }
            set {
                _company = value;
                OnPropertyChanged(() => this.Company);
            }
        }

        public ServiceOrderInterfaceConfigurationViewModelCollection Configurations {
            get { return _configurations; }
            set {
                _configurations = value;
                OnPropertyChanged(() => this.Configurations);
            }
        }

        [NordabexIsTrueProperty("IsConfigSelected", ClientExceptionName.ApplicationValidationException, "config")]
        public ServiceOrderInterfaceConfigurationViewModel SelectedConfiguration {
            get { return _selectedConfiguration; }
            set {
                _selectedConfiguration = value;
                OnPropertyChanged(() => this.SelectedConfiguration);
                // IsConfigSelected is derived from this property, so it is raised together with
                // it.
                OnPropertyChanged(() => this.IsConfigSelected);
            }
        }

        public byte[] AssociationRowVersion {
            get { return _associationRowVersion; }
            set {
                _associationRowVersion = value;
                OnPropertyChanged(() => this.AssociationRowVersion);
            }
        }

        public bool IsConfigSelected {
            get {
                // A selected configuration whose ID is 0 or negative counts as not selected, so a
                // configuration that has not yet been saved cannot satisfy the check.
                if (SelectedConfiguration == null || SelectedConfiguration.ServiceOrderProviderConfigurationID <= 0) return false;
                return true;
            }
            set {
                _isConfigSelected = value;
                OnPropertyChanged(() => this.IsConfigSelected);
            }
        }

        #endregion

        #region Data Validation

        public override string this[string columnName] {
            get {
                return ValidateData(columnName);
            }
        }

        private string ValidateData(string columnName) {
            // When annotation validation is off, every column reports no error.
            if (!IsDataAnnotationValidationEnabled) return null;

            // A null or empty column name stands for the whole object, so the selection rule
            // applies to it as well as to the ID column.
            if (string.IsNullOrEmpty(columnName) || columnName.Equals("ServiceOrderProviderConfigurationID")) { if (!IsConfigSelected) return "A configuration must be selected for this company."; }

            return null;
        }
        #endregion
    }

    public class ServiceOrderInterfaceConfigurationViewModel : ViewModelBase<ServiceOrderInterfaceConfigurationBase> {
        public DelegateCommand EditCommand { get; private set; }

        public ServiceOrderInterfaceConfigurationViewModel(ServiceOrderInterfaceConfigurationBase model)
            : base(model) {
            EditCommand = new DelegateCommand(DoEdit);
        }

        /// <summary>
        /// Passed as the owner window to the provider's configuration call; it stays null unless it
        /// is assigned.
        /// </summary>
        internal IWin32Window OwnerForm { get; set; }

        public int WorkOrderProviderID {
            get { return Model.WorkOrderProviderID; }
            set {
                // Like the setters below, this one writes straight into the model and raises a
                // notification only when the value actually differs.
                if (Model.WorkOrderProviderID != value) {
                    Model.WorkOrderProviderID = value;
                    OnPropertyChanged(() => this.WorkOrderProviderID);
                }
            }
        }

        public string WorkOrderProvider {
            get { return Model.WorkOrderProvider; }
            set {
                if (Model.WorkOrderProvider != value) {
                    Model.WorkOrderProvider = value;
                    OnPropertyChanged(() => this.WorkOrderProvider);
                }
            }
        }

        public string ProviderConfiguration {
            get { return Model.ProviderConfiguration; }
            set {
                if (Model.ProviderConfiguration != value) {
                    Model.ProviderConfiguration = value;
                    OnPropertyChanged(() => this.ProviderConfiguration);
                }
            }
        }

        public string ConfigurationName {
            get { return Model.ConfigurationName; }
            set {
                if (Model.ConfigurationName != value) {
                    Model.ConfigurationName = value;
                    OnPropertyChanged(() => this.ConfigurationName);
                }
            }
        }

        public int ServiceOrderProviderConfigurationID {
            get { return Model.ServiceOrderProviderConfigurationID; }
            set {
                if (Model.ServiceOrderProviderConfigurationID != value) {
                    Model.ServiceOrderProviderConfigurationID = value;
                    OnPropertyChanged(() => this.ServiceOrderProviderConfigurationID);
                }
            }
        }

        public byte[] ConfigurationRowVersion {
            get { return Model.ConfigurationRowVersion; }
            set {
                // Byte arrays compare by reference here, so a new array with identical contents
                // still counts as a change and raises a notification.
                if (Model.ConfigurationRowVersion != value) {
                    Model.ConfigurationRowVersion = value;
                    OnPropertyChanged(() => this.ConfigurationRowVersion);
                }
            }
        }

        private void DoEdit() {
            // The stored integer ID is cast to the ServiceOrderProvider enum to find the client
            // provider. If no provider comes back, an error box is shown and the edit stops.
            IWorkOrderClientProvider provider = ServiceOrderClientManager.Instance.GetProvider((ServiceOrderProvider) WorkOrderProviderID);
            if (provider == null) {
                MessageBox.Show("Unable to load service order provider.", "Edit Configuration", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            object result = provider.ConfigureApplication(OwnerForm, WorkOrderProviderID, ServiceOrderProviderConfigurationID);

            // A refresh happens only when the result's runtime type is exactly object, not a
            // subclass of it. In that case every property notification is raised again so that
            // bindings re-read the model.
            if (result != null && result.GetType() == typeof(object)) {
                this.NotifyAllPropertiesChanged();
            }

        }
    }

    public class ServiceOrderInterfaceConfigurationViewModelCollection : DeepObservableCollection<ServiceOrderInterfaceConfigurationViewModel> {
        public ServiceOrderInterfaceConfigurationViewModelCollection(IEnumerable<ServiceOrderInterfaceConfigurationViewModel> list)
            : base(list) { }

        public ServiceOrderInterfaceConfigurationViewModelCollection(IEnumerable<ServiceOrderInterfaceConfigurationBase> list)
            : this(list.Select(t => new ServiceOrderInterfaceConfigurationViewModel(t))) { }
    }

    public class ServiceOrderProvidersViewModel : FormViewModelBase {
        private ModelCollection<WorkOrderProvider<object>> _providers;
        private WorkOrderProvider<object> _selectedProvider;

        public DelegateCommand OkCommand { get; private set; }
        public DelegateCommand CancelCommand { get; private set; }

        public ServiceOrderProvidersViewModel() {
            // Can always returns true, so both commands are always enabled.
            OkCommand = new DelegateCommand(DoOk, Can);
            CancelCommand = new DelegateCommand(DoCancel, Can);
            // Loading runs synchronously inside the constructor, so creating this view model calls
            // the service.
            Load();
        }

        public ModelCollection<WorkOrderProvider<object>> Providers {
            get { return _providers; }
            set {
                _providers = value;
                OnPropertyChanged(() => Providers);
            }
        }

        public WorkOrderProvider<object> SelectedProvider {
            get { return _selectedProvider; }
            set {
                _selectedProvider = value;
                OnPropertyChanged(() => SelectedProvider);
            }
        }

        private void Load() {
            // The result is cast to a DataTable. Each row must hold an int WorkOrderProviderID and
            // a non-null string WorkOrderProvider, otherwise the casts below throw.
            System.Data.DataTable providers = (System.Data.DataTable) Nordabex.Ums.Wcf.Infrastructure.Shared.WcfFactoryController.Invoke<IWorkOrderService, System.Data.DataTable>(w => w.ListWorkOrderProviders(null, 2));

            ModelCollection<WorkOrderProvider<object>> tmp = new ModelCollection<WorkOrderProvider<object>>();

            foreach (System.Data.DataRow row in providers.Rows) {
                tmp.Add(new WorkOrderProvider<object>{ ProviderID = (int)row["WorkOrderProviderID"], ProviderName = (string) row["WorkOrderProvider"]});
            }

            if (tmp.Any()) {
                // The field is assigned directly, so no Providers notification is raised. This is
                // harmless here only because Load runs during construction. An empty list is kept
                // as it is.
                _providers = tmp.OrderBy(p => p.ProviderName).ToModelCollection();
            } else {
                _providers = tmp;
            }
        }
        private void DoOk() {
            RaiseRequestClose(true);
        }

        private bool Can() {
            return true;
        }
        private void DoCancel() {

            // Cancel clears the selection before closing, and OK leaves it as chosen. Both paths
            // pass true to RaiseRequestClose, so a null SelectedProvider after closing is what
            // marks a cancel.
            SelectedProvider = null;
            RaiseRequestClose(true);
        }
    }

}
