/*
 * Lists the modes for a service order screen; View is zero, the default.
 */
namespace NORDABEX.UMS.Client.ViewModels.ServiceOrders
{
    public enum ServiceOrderMode
    {
        View = 0,
        Add,
        Edit,
        Complete
    }
}
