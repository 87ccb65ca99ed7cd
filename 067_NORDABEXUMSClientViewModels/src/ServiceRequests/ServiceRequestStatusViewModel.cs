/*
 * Wraps a ServiceRequestStatus in the shared description view-model base and adds its numeric ID,
 * which is written to the model and announced only when it differs.
 */
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Shared.Models.ServiceRequests;

namespace NORDABEX.UMS.Client.ViewModels.ServiceRequests
{
    public class ServiceRequestStatusViewModel : DescriptionBaseViewModel<ServiceRequestStatus>
    {
        public ServiceRequestStatusViewModel(ServiceRequestStatus model) : base(model)
        {
        }

        /// <summary>
        /// ServiceRequestProcessViewModel compares this value with the Approved status to pick out
        /// approved requests from its list.
        /// </summary>
        public int ServiceRequestStatusID
        {
            get { return Model.ServiceRequestStatusID; }
            set
            {
                if (Model.ServiceRequestStatusID != value)
                {
                    OnPropertyChanging("ServiceRequestStatusID");
                    Model.ServiceRequestStatusID = value;
                    OnPropertyChanged("ServiceRequestStatusID");
                }
            }
        }
    }
}
