/*
 * Code-behind for the test-broadcast window; the constructor only loads its XAML content on top of
 * NordabexWindow.
 */
using NORDABEX.UMS.Client.Presentation;
using System.Windows;
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Common.Windows.Company
{
	/// <summary>
	/// Interaction logic for TestBroadcastWindow.xaml
	/// </summary>
	public partial class TestBroadcastWindow : NordabexWindow
	{
		public TestBroadcastWindow()
		{
			this.InitializeComponent();
        }
	}
}
