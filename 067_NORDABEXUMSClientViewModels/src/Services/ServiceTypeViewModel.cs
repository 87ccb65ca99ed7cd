/*
 * Three types serve service categories. ServiceTypeViewModel reads and writes a ServiceTypeModel
 * directly and adds validation attributes on the abbreviation and the name. It allows editing
 * based on whether the record already exists and on the user's permission level, and that same
 * check masks the changes it reports. ServiceTypeViewModelCollection builds a deep observable
 * collection, either from existing view models or by wrapping each model. ServiceTypeVM instead
 * keeps every value in its own private fields under the stateful view-model base, raising changing
 * and changed notices around each real change.
 */
using System;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models;

using System.Linq;

namespace NORDABEX.UMS.Client.ViewModels.Services
{
    [Serializable]
    public class ServiceTypeViewModel : ViewModelBase<ServiceTypeModel>
    {
        public ServiceTypeViewModel(ServiceTypeModel serviceType) : base(serviceType) { }

        /// <summary>
        /// This setter and the next three raise only the changed notice. AllowMultReadings and
        /// IsActive also raise a changing notice first.
        /// </summary>
        public int ServiceTypeID
        {
            get { return Model.ServiceTypeID; }
            set
            {
                if (Model.ServiceTypeID != value)
                {
                    Model.ServiceTypeID = value;
                    OnPropertyChanged(() => ServiceTypeID);
                }
            }
        }

        /// <summary>
        /// Limits the abbreviation to 25 characters, so a 26-character value fails with the message
        /// given here. The required check is a separate attribute with its own message.
        /// </summary>
        [NordabexRequired("Service Category Abv is required")]
        [System.ComponentModel.DataAnnotations.StringLength(25, ErrorMessage = "Service Category Abv is too long 25 character maximum.")]
        public string ServiceTypeAbv
        {
            get { return Model.ServiceTypeAbv; }
            set
            {
                if (Model.ServiceTypeAbv != value)
                {
                    Model.ServiceTypeAbv = value;
                    OnPropertyChanged(() => ServiceTypeAbv);
                }
            }
        }

        [NordabexRequired("Service Category is required.")]
        public string ServiceType
        {
            get { return Model.ServiceType; }
            set
            {
                if (Model.ServiceType != value)
                {
                    Model.ServiceType = value;
                    OnPropertyChanged(() => ServiceType);
                }
            }
        }

        public bool HasBackflow
        {
            get { return Model.HasBackflow; }
            set
            {
                if (Model.HasBackflow != value)
                {
                    Model.HasBackflow = value;
                    OnPropertyChanged(() => HasBackflow);
                }
            }
        }

        public bool AllowMultReadings
        {
            get { return Model.AllowMultReadings; }
            set
            {
                if (Model.AllowMultReadings != value)
                {
                    OnPropertyChanging(() => AllowMultReadings);
                    Model.AllowMultReadings = value;
                    OnPropertyChanged(() => AllowMultReadings);
                }
            }
        }

        public bool IsActive
        {
            get { return Model.IsActive; }
            set
            {
                if (Model.IsActive != value)
                {
                    OnPropertyChanging(() => IsActive);
                    Model.IsActive = value;
                    OnPropertyChanged(() => IsActive);
                }
            }
        }

        /// <summary>
        /// A view-only flag that is not stored on the model. Nothing in this class sets it, so the
        /// owner decides when AllowMultReadings may be changed.
        /// </summary>
        private bool canChangeAllowMultReadings;
        public bool CanChangeAllowMultReadings
        {
            get { return canChangeAllowMultReadings; }
            set
            {
                if (canChangeAllowMultReadings != value)
                {
                    OnPropertyChanging(() => CanChangeAllowMultReadings);
                    canChangeAllowMultReadings = value;
                    OnPropertyChanged(() => CanChangeAllowMultReadings);
                }
            }
        }

        /// <summary>
        /// A positive ServiceTypeID means the record already exists. An ID of 0 or below means a
        /// new category.
        /// </summary>
        public bool IsInEditMode
        {
            get { return Model.ServiceTypeID > 0; }
        }

        public bool CanEdit
        {
            // New categories are always editable, while existing ones need an EditServices
            // permission of at least 7. For example, ID 12 with permission 5 gives false, and ID 0
            // gives true whatever the permission.
            get { return !IsInEditMode || !(AccessManager.GetPermission(UMSActivity.EditServices) < 7); }
        }

        public bool IsTextUppercase
        {
            get { return CompanyOptions.Instance.IsTextUpperCase; }
        }

        /// <summary>
        /// Reports no pending changes when the user cannot edit, even if the base reports changes.
        /// </summary>
        public override bool HasChanges
        {
            get
            {
                return CanEdit && base.HasChanges;
            }
        }
    }

    public class ServiceTypeViewModelCollection : Collections.DeepObservableCollection<ServiceTypeViewModel>
    {
        public ServiceTypeViewModelCollection(System.Collections.Generic.IEnumerable<ServiceTypeViewModel> list) : base(list)
        {
        }

        /// <summary>
        /// Wraps each model in a new ServiceTypeViewModel, then delegates to the other constructor.
        /// A null list makes Select throw ArgumentNullException.
        /// </summary>
        public ServiceTypeViewModelCollection(System.Collections.Generic.IEnumerable<ServiceTypeModel> list) : this(list.Select(m => new ServiceTypeViewModel(m)))
        {
        }
    }

    /// <summary>
    /// Unlike ServiceTypeViewModel, this class keeps its values in private fields instead of
    /// reading through to a model. Every setter raises a changing notice before an actual change
    /// and a changed notice after it.
    /// </summary>
    [Serializable]
    public class ServiceTypeVM : StatefulViewModelBase<ServiceTypeModel, ServiceTypeVM>
    {
        #region Properties

        private int serviceTypeID;
        private string serviceType;
        private string serviceTypeAbv;

        private bool isActive;
        private bool hasBackflow;
        private bool allowMultReadings;
        #endregion
        #region Model Properties

        public int ServiceTypeID
        {
            get { return serviceTypeID; }
            set
            {
                if (serviceTypeID != value)
                {
                    OnPropertyChanging(() => ServiceTypeID);
                    serviceTypeID = value;
                    OnPropertyChanged(() => ServiceTypeID);
                }
            }
        }

        public string ServiceType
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

        public string ServiceTypeAbv
        {
            get { return serviceTypeAbv; }
            set
            {
                if (serviceTypeAbv != value)
                {
                    OnPropertyChanging(() => ServiceTypeAbv);
                    serviceTypeAbv = value;
                    OnPropertyChanged(() => ServiceTypeAbv);
                }
            }
        }

        public bool IsActive
        {
            get { return isActive; }
            set
            {
                if (isActive != value)
                {
                    OnPropertyChanging(() => IsActive);
                    isActive = value;
                    OnPropertyChanged(() => IsActive);
                }
            }
        }

        public bool HasBackflow
        {
            get { return hasBackflow; }
            set
            {
                if (hasBackflow != value)
                {
                    OnPropertyChanging(() => HasBackflow);
                    hasBackflow = value;
                    OnPropertyChanged(() => HasBackflow);
                }
            }
        }

        public bool AllowMultReadings
        {
            get { return allowMultReadings; }
            set
            {
                if (allowMultReadings != value)
                {
                    OnPropertyChanging(() => AllowMultReadings);
                    allowMultReadings = value;
                    OnPropertyChanged(() => AllowMultReadings);
                }
            }
        }

        #endregion
    }
}
