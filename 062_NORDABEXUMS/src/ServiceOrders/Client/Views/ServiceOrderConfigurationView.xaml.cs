/*
 * Code-behind for a user control that only loads its XAML layout in its constructor.
 */
using System.Windows.Controls;

namespace Nordabex.Ums.ServiceOrders.Client.Views
{
	/// <summary>
	/// Interaction logic for ServiceOrderConfigurationView.xaml
	/// </summary>
	public partial class ServiceOrderConfigurationView : NORDABEX.UMS.Client.Presentation.NordabexUserControl
	{
		public ServiceOrderConfigurationView()
		{
			InitializeComponent();
		}
	}
}
