/*
 * Tells service requests from work orders, each carrying a readable label in its Description
 * attribute.
 */
namespace NORDABEX.UMS.Shared.Models.ServiceOrders
{
    public enum ServiceOrderType
    {
        [System.ComponentModel.Description("Service Request")]
        ServiceRequest = 0,
        [System.ComponentModel.Description("Work Order")]
        WorkOrder = 1
    }
}
