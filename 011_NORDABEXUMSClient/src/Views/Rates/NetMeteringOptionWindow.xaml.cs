/*
 * Net metering options window whose code only builds the controls declared in its XAML, adding no
 * behavior.
 */
using System.Windows.Controls;

using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Rates
{
	/// <summary>
	/// Interaction logic for NetMeteringOptionWindow.xaml
	/// </summary>
	public partial class NetMeteringOptionWindow : NordabexWindow
	{
		public NetMeteringOptionWindow()
		{
			InitializeComponent();
		}
	}
}
