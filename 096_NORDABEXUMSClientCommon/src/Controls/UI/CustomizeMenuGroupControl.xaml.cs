namespace NORDABEX.UMS.Client.Common.Controls.UI
{
	using System.Windows.Controls;

	/// <summary>
	/// Interaction logic for CustomizeMenuGroupControl.xaml
	/// </summary>
	public partial class CustomizeMenuGroupControl : UserControl
	{
		/// <summary>
		/// Host control for customizing menu groups.
		/// </summary>
		public CustomizeMenuGroupControl()
		{
			InitializeComponent();
		}
	}
}
