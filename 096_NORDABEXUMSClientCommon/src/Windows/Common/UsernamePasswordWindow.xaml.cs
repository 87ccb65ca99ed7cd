/*
 * Code-behind for a NordabexWindow that builds its XAML content on construction and, on OK, hands
 * the close to the base class.
 */
using NORDABEX.UMS.Client.Presentation;
using System.Windows;
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Common.Windows.Common
{
	/// <summary>
	/// Interaction logic for UsernamePasswordWindow.xaml
	/// </summary>
	public partial class UsernamePasswordWindow : NordabexWindow
	{
		public UsernamePasswordWindow()
		{
			this.InitializeComponent();
        }

		private void Ok_Click(object sender, RoutedEventArgs e)
		{
			// True is passed as the close outcome.
			OnViewModelRequestClose(true);
		}
	}
}
