/*
 * Wraps a work order code model so it can be bound as a service order code. The ID and Description
 * properties map onto the model's WorkOrderCodeID and WorkOrder fields under different names. Each
 * setter writes through to the model and raises a notification only on a real change. A matching
 * collection type wraps lists of these models.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.ViewModels.ServiceOrders
{
    [Serializable]
    public class ServiceOrderCodeViewModel : ViewModelBase<Shared.Models.WorkOrderCode>
    {
        public ServiceOrderCodeViewModel(Shared.Models.WorkOrderCode model) : base(model)
        {

        }

        public int ServiceOrderCodeID
        {
            get { return this.Model.WorkOrderCodeID; }
            set
            {
                if (this.Model.WorkOrderCodeID != value)
                {
                    this.Model.WorkOrderCodeID = value;
                    this.OnPropertyChanged(() => this.ServiceOrderCodeID);
                }
            }
        }

        public string Code
        {
            get { return this.Model.Code; }
            set
            {
                if (this.Model.Code != value)
                {
                    this.Model.Code = value;
                    this.OnPropertyChanged(() => this.Code);
                }
            }
        }

        /// <summary>
        /// Description reads and writes the model's WorkOrder field; the model has no field named
        /// Description behind it.
        /// </summary>
        public string Description
        {
            get { return this.Model.WorkOrder; }
            set
            {
                if (this.Model.WorkOrder != value)
                {
                    this.Model.WorkOrder = value;
                    this.OnPropertyChanged(() => this.Description);
                }
            }
        }
    }

    [Serializable]
    public class ServiceOrderCodeViewModelCollection : DeepObservableCollection<ServiceOrderCodeViewModel>
    {
        public ServiceOrderCodeViewModelCollection(IEnumerable<ServiceOrderCodeViewModel> list)
            : base(list)
        {
        }

        /// <summary>
        /// Builds one view model per work order code model, then reuses the wrapper-based
        /// constructor.
        /// </summary>
        public ServiceOrderCodeViewModelCollection(IEnumerable<Shared.Models.WorkOrderCode> list)
            : this(list.Select(p => new ServiceOrderCodeViewModel(p)))
        {
        }
    }
}
