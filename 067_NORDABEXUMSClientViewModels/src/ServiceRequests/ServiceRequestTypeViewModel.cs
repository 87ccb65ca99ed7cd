/*
 * Wraps a ServiceRequestType in the shared description view-model base and adds its numeric ID.
 * The setter writes through to the model and raises changing and changed notices only when the
 * value actually differs.
 */
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Shared.Models.ServiceRequests;

namespace NORDABEX.UMS.Client.ViewModels.ServiceRequests
{
    public class ServiceRequestTypeViewModel : DescriptionBaseViewModel<ServiceRequestType>
    {
        public ServiceRequestTypeViewModel(ServiceRequestType model) : base(model)
        {
        }

        public int ServiceRequestTypeID
        {
            get { return Model.ServiceRequestTypeID; }
            set
            {
                if (Model.ServiceRequestTypeID != value)
                {
                    OnPropertyChanging("ServiceRequestTypeID");
                    Model.ServiceRequestTypeID = value;
                    OnPropertyChanged("ServiceRequestTypeID");
                }
            }
        }
    }
}
