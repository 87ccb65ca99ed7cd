using NORDABEX.UMS.Client.Presentation;


namespace NORDABEX.UMS.Client.Common.Windows.ServiceOrders
{
  /// <summary>
  /// Asks whether the new service order is a service request or a work order. Its content is
  /// the view that ServiceOrderTypeSelectionController binds to itself.
  /// </summary>
  public partial class ServiceOrderTypeSelectionWindow : NordabexWindow
  {
    public ServiceOrderTypeSelectionWindow()
    {
      this.InitializeComponent();
    }

  }
}
