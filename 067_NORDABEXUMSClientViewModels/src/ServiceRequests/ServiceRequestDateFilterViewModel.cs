/*
 * Wraps a ServiceRequestDateFilter in the shared description view-model base and adds its
 * identifier. The identifier is exposed as ServiceRequestDateFilterID but stored on the model as
 * DateFilterID, and the setter writes and notifies only when the value changes.
 */
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Shared.Models.ServiceRequests;

namespace NORDABEX.UMS.Client.ViewModels.ServiceRequests
{
    public class ServiceRequestDateFilterViewModel : DescriptionBaseViewModel<ServiceRequestDateFilter>
    {
        public ServiceRequestDateFilterViewModel(ServiceRequestDateFilter model) : base(model)
        {
        }

        public int ServiceRequestDateFilterID {
            get { return Model.DateFilterID; }
            set {
                if (Model.DateFilterID != value)
                {
                    OnPropertyChanging("ServiceRequestDateFilterID");
                    Model.DateFilterID = value;
                    OnPropertyChanged("ServiceRequestDateFilterID");
                }
            }
        }

    }
}
