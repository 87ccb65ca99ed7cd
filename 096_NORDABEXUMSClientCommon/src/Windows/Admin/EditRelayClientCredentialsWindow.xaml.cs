/*
 * Code-behind for an admin window derived from NordabexWindow, with no logic beyond loading the
 * interface defined in its XAML at construction.
 */
#region USING
using NORDABEX.UMS.Client.Presentation;
#endregion USING
namespace NORDABEX.UMS.Client.Common.Windows.Admin
{
	/// <summary>
	/// Interaction logic for EditRelayClientCredentialsWindow.xaml
	/// </summary>
	public partial class EditRelayClientCredentialsWindow : NordabexWindow
	{
		#region CLASS CONSTRUCTORS
		/// <summary>
		/// EditRelayClientCredentialsWindow
		/// </summary>
		public EditRelayClientCredentialsWindow()
		{
			// Loads the markup-defined content of the window.
			InitializeComponent();
		}
		#endregion CLASS CONSTRUCTORS
	}
}
