using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Common.Views.ServiceRequests
{
    /// <summary>
    /// The service request list with its filters and approve, reject and process buttons, bound to
    /// ServiceRequestProcessController (hosted by ServiceRequestProcessPresenter).
    /// </summary>
    public partial class ServiceRequestProcessView : NordabexUserControl
    {
        public ServiceRequestProcessView()
        {
            InitializeComponent();
        }
    }
}
