/*
 * Presents a Service model for binding and identity. ServiceViewModel reads and writes most fields
 * straight through to the model and keeps a nullable rate-usage flag of its own. At construction
 * it fills in an empty Company and ServiceTypeModel when the model lacks them, so code that
 * reaches through those objects finds an instance. It identifies itself by ServiceID, uses its
 * name as the display name, and compares equal only to other ServiceViewModel instances with the
 * same ID. ServiceViewModelCollection wraps a sequence of models or view models into a deep
 * observable collection. ServiceVM keeps its own copies of the same fields, including a nested
 * ServiceTypeVM, under the stateful base.
 */
using System;
using NORDABEX.UMS.Client.ViewModels.Interfaces;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Common;
using NORDABEX.UMS.Shared.Models;

using System.Linq;
using System.Diagnostics;

namespace NORDABEX.UMS.Client.ViewModels.Services
{
    using Company = NORDABEX.UMS.Shared.Models.Company;
    /// <summary>
    /// In the debugger each instance is shown as its ID, abbreviation and name.
    /// </summary>
    [DebuggerDisplay("{ServiceID} - {ServiceAbv} - {ServiceName}")]
    public class ServiceViewModel : ViewModelBase<Service>, IModelIdentifier<int>
    {
        #region IsRateUsage

        /// <summary>
        /// A three-state flag held only in this view model. Null is a distinct value, and setting
        /// the same value again, including null, raises nothing.
        /// </summary>
        private bool? _IsRateUsage;
        public bool? IsRateUsage
        {
            get { return _IsRateUsage; }
            set
            {
                if (_IsRateUsage == value) return;
                _IsRateUsage = value;
                OnPropertyChanged(() => IsRateUsage);
            }
        }

        #endregion

        /// <summary>
        /// ServiceID has no setter. It comes from the model and also serves as ModelID for identity
        /// comparisons.
        /// </summary>
        public int ServiceID
        {
            get { return Model.ServiceID; }
        }
        /// <summary>
        /// DisplayName returns ServiceName, so both notices are raised to keep bindings on either
        /// property in step.
        /// </summary>
        public string ServiceName
        {
            get { return Model.ServiceName; }
            set
            {
                if (Model.ServiceName == value) return;
                Model.ServiceName = value;
                OnPropertyChanged(() => ServiceName);
                OnPropertyChanged(() => DisplayName);
            }
        }
        public string ServiceAbv
        {
            get { return Model.ServiceAbv; }
            set
            {
                if (Model.ServiceAbv == value) return;
                Model.ServiceAbv = value;
                OnPropertyChanged(() => ServiceAbv);
            }
        }
        public bool IsAvailable
        {
            get { return Model.IsAvailable; }
            set
            {
                if (Model.IsAvailable == value) return;
                Model.IsAvailable = value;
                OnPropertyChanged(() => IsAvailable);
            }
        }
        public bool IsBillable
        {
            get { return Model.IsBillable; }
            set
            {
                if (Model.IsBillable == value) return;
                Model.IsBillable = value;
                OnPropertyChanged(() => IsBillable);
            }
        }
        /// <summary>
        /// Code and PayOffOrder are read-only here and change only through the model.
        /// </summary>
        public string Code
        {
            get { return Model.Code; }
        }
        public int PayOffOrder
        {
            get { return Model.PayOffOrder; }
        }

        /// <summary>
        /// The passed model is changed in place. A missing Company or ServiceType is replaced with
        /// a new empty instance, and existing ones are kept.
        /// </summary>
        public ServiceViewModel(Service Service)
            : base(Service)
        {
            if (Model.Company == null) Model.Company = new Company();
            if (Model.ServiceType == null) Model.ServiceType = new ServiceTypeModel();
        }

        #region IModelIdentifier<int>

        public int ModelID
        {
            get { return ServiceID; }
        }

        public string DisplayName
        {
            get { return ServiceName; }
        }

        /// <summary>
        /// Only ServiceViewModel instances, including subclasses such as
        /// SelectableServiceViewModel, can match, and then only by ModelID. For example, two view
        /// models over ServiceID 5 are equal, but any other IModelIdentifier with ModelID 5 is not.
        /// Two services that both have ID 0 also compare equal.
        /// </summary>
        public bool Equals(IModelIdentifier<int> other)
        {
            if (other == null || !(other is ServiceViewModel)) return false;
            return ModelID.Equals(other.ModelID);
        }

        #endregion
    }

    [Serializable]
    public class ServiceViewModelCollection : Collections.DeepObservableCollection<ServiceViewModel>
    {
        public ServiceViewModelCollection(System.Collections.Generic.IEnumerable<ServiceViewModel> list) : base(list)
        {
        }

        /// <summary>
        /// Wraps every Service in a new ServiceViewModel. Each one runs the constructor above, so a
        /// model that lacked a Company or ServiceTypeModel gains an empty one.
        /// </summary>
        public ServiceViewModelCollection(System.Collections.Generic.IEnumerable<Service> list) : this(list.Select(p => new ServiceViewModel(p)))
        {
        }
    }

    /// <summary>
    /// Holds its own copies of the service fields instead of reading a model. ServiceType is
    /// another stateful ServiceTypeVM, so the service type is a nested view model, not a plain ID.
    /// </summary>
    [Serializable]
    public class ServiceVM : StatefulViewModelBase<Service, ServiceVM>
    {

        #region Properties

        private int serviceID;
        private string serviceAbv;
        private string serviceName;
        private bool isAvailable;
        private bool isBillable;
        private int companyID;
        private ServiceTypeVM serviceType;
        private string code;
        private int payoffOrder;

        #endregion
        #region Model Properties

        public int ServiceID
        {
            get { return serviceID; }
            set
            {
                if (serviceID != value)
                {
                    OnPropertyChanging(() => ServiceID);
                    serviceID = value;
                    OnPropertyChanged(() => ServiceID);
                }
            }
        }

        public string ServiceAbv
        {
            get { return serviceAbv; }
            set
            {
                if (serviceAbv != value)
                {
                    OnPropertyChanging(() => ServiceAbv);
                    serviceAbv = value;
                    OnPropertyChanged(() => ServiceAbv);
                }
            }
        }

        public string ServiceName
        {
            get { return serviceName; }
            set
            {
                if (serviceName != value)
                {
                    OnPropertyChanging(() => ServiceName);
                    serviceName = value;
                    OnPropertyChanged(() => ServiceName);
                }
            }
        }

        public bool IsAvailable
        {
            get { return isAvailable; }
            set
            {
                if (isAvailable != value)
                {
                    OnPropertyChanging(() => IsAvailable);
                    isAvailable = value;
                    OnPropertyChanged(() => IsAvailable);
                }
            }
        }

        public bool IsBillable
        {
            get { return isBillable; }
            set
            {
                if (isBillable != value)
                {
                    OnPropertyChanging(() => IsBillable);
                    isBillable = value;
                    OnPropertyChanged(() => IsBillable);
                }
            }
        }
        public int CompanyID
        {
            get { return companyID; }
            set
            {
                if (companyID != value)
                {
                    OnPropertyChanging(() => CompanyID);
                    companyID = value;
                    OnPropertyChanged(() => CompanyID);
                }
            }
        }

        public ServiceTypeVM ServiceType
        {
            get { return serviceType; }
            set
            {
                if (serviceType != value)
                {
                    OnPropertyChanging(() => ServiceType);
                    serviceType = value;
                    OnPropertyChanged(() => ServiceType);
                }
            }
        }
        public string Code
        {
            get { return code; }
            set
            {
                if (code != value)
                {
                    OnPropertyChanging(() => Code);
                    code = value;
                    OnPropertyChanged(() => Code);
                }
            }
        }
        public int PayoffOrder
        {
            get { return payoffOrder; }
            set
            {
                if (payoffOrder != value)
                {
                    OnPropertyChanging(() => PayoffOrder);
                    payoffOrder = value;
                    OnPropertyChanged(() => PayoffOrder);
                }
            }
        }

        #endregion
    }
}
