/*
 * Exposes a service order category model for data binding, adding an ID property on top of what
 * the description base view model provides. A matching collection type builds these view models
 * either from ready wrappers or directly from category models.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Shared.Models.ServiceOrders;

namespace NORDABEX.UMS.Client.ViewModels.ServiceOrders
{
    [Serializable]
    public class ServiceOrderCategoryViewModel : DescriptionBaseViewModel<ServiceOrderCategory>
    {
        public ServiceOrderCategoryViewModel(ServiceOrderCategory model) : base(model)
        {

        }

        public int ServiceOrderCategoryID
        {
            get { return this.Model.ServiceOrderCategoryID; }
            set
            {
                // Writes through to the model and raises a change notification only when the ID
                // actually differs.
                if (this.Model.ServiceOrderCategoryID != value)
                {
                    this.Model.ServiceOrderCategoryID = value;
                    this.OnPropertyChanged(() => this.ServiceOrderCategoryID);
                }
            }
        }
    }

    [Serializable]
    public class ServiceOrderCategoryViewModelCollection : DeepObservableCollection<ServiceOrderCategoryViewModel>
    {
        public ServiceOrderCategoryViewModelCollection(IEnumerable<ServiceOrderCategoryViewModel> list)
            : base(list)
        {
        }

        /// <summary>
        /// Wraps each category model in a new view model and hands that sequence to the
        /// wrapper-based constructor.
        /// </summary>
        public ServiceOrderCategoryViewModelCollection(IEnumerable<ServiceOrderCategory> list)
            : this(list.Select(p => new ServiceOrderCategoryViewModel(p)))
        {
        }
    }
}
