namespace NORDABEX.UMS.Client.Common.Controls.UI.MenuGroup
{
	using System.Windows.Controls;

	/// <summary>
	/// Interaction logic for EditMenuGroupUsersControl.xaml
	/// </summary>
	public partial class EditMenuGroupUsersControl : UserControl
	{
		/// <summary>
		/// Edits the users assigned to a menu group.
		/// </summary>
		public EditMenuGroupUsersControl()
		{
			InitializeComponent();
		}
	}
}
