using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Common.Windows.Admin
{
	/// <summary>
	/// Interaction logic for TestGatewayWindow.xaml
	/// </summary>
	public partial class TestGatewayWindow : NordabexWindow
	{
		#region CLASS CONSTRUCTORS
		/// <summary>
		/// TestGatewayWindow
		/// </summary>
		public TestGatewayWindow()
		{
			// Builds the controls declared in the XAML before the window is shown or used.
			InitializeComponent();
		}
		#endregion CLASS CONSTRUCTORS
	}
}
