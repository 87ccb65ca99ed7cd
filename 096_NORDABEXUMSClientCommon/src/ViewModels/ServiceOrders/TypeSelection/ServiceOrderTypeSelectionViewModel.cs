/*
 * Offers a choice between the service request and work order types. The constructor reads the
 * display labels of those two ServiceOrderType values from DescriptiveEnum once and keeps them.
 * SelectedSOType holds the choice and stays null until it is set.
 */
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.Shared.Models.ServiceOrders;
using NORDABEX.UMS.Client.ViewModels;

namespace NORDABEX.UMS.Client.Common.ViewModels.ServiceOrders.TypeSelection
{
    public class ServiceOrderTypeSelectionViewModel : ViewModelBase
    {
        private string _serviceRequestLabel;
        private string _workOrderLabel;

        public string ServiceRequestLabel
        {
            get { return _serviceRequestLabel; }
        }

        public string WorkOrderLabel
        {
            get { return _workOrderLabel; }
        }

        public ServiceOrderType? SelectedSOType { get; set; }


        public ServiceOrderTypeSelectionViewModel()
        {
            _serviceRequestLabel = DescriptiveEnum<ServiceOrderType>.Entries[ServiceOrderType.ServiceRequest];
            _workOrderLabel = DescriptiveEnum<ServiceOrderType>.Entries[ServiceOrderType.WorkOrder];
        }
    }
}
