namespace NORDABEX.UMS.Client.Views.ServiceOrders
{
    /// <summary>
    /// The service order view: the order's fields, its tasks, and the save, complete and print commands.
    /// </summary>
    public partial class ServiceOrderView
    {
        public ServiceOrderView()
        {
            InitializeComponent();
        }
    }
}
