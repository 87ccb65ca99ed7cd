namespace NORDABEX.UMS.Client.Common.Controls.UI
{
	using System.Windows.Controls;

	/// <summary>
	/// Interaction logic for CustomizeUserInterfaceControl.xaml
	/// </summary>
	public partial class CustomizeUserInterfaceControl : UserControl
	{
		/// <summary>
		/// Host control for customizing the user interface.
		/// </summary>
		public CustomizeUserInterfaceControl()
		{
			InitializeComponent();
		}
	}
}
