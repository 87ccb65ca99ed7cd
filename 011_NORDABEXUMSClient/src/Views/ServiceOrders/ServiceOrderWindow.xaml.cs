using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.ServiceOrders
{
    /// <summary>
    /// The dialog in which ServiceOrderController adds, edits or completes a service order; its content, ServiceOrderView, is the window's View.
    /// </summary>
    public partial class ServiceOrderWindow : NordabexWindow
    {
        public ServiceOrderWindow()
        {
            InitializeComponent();
        }
    }
}
