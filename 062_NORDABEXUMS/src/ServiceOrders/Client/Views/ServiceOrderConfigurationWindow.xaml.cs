/*
 * Code-behind for a NordabexWindow that only loads its XAML layout when it is constructed.
 */
using NORDABEX.UMS.Client.Presentation;

namespace Nordabex.Ums.ServiceOrders.Client.Views
{
	/// <summary>
	/// Interaction logic for ServiceOrderConfigurationWindow.xaml
	/// </summary>
	public partial class ServiceOrderConfigurationWindow : NordabexWindow
	{
		public ServiceOrderConfigurationWindow()
		{
			InitializeComponent();
		}
	}
}
