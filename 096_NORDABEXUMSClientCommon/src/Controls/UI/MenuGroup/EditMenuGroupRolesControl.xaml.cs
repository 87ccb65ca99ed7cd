namespace NORDABEX.UMS.Client.Common.Controls.UI.MenuGroup
{
	using System.Windows.Controls;

    /// <summary>
	/// Interaction logic for EditMenuGroupRolesControl.xaml
	/// </summary>
	public partial class EditMenuGroupRolesControl : UserControl
	{
		/// <summary>
		/// Edits the roles assigned to a menu group.
		/// </summary>
		public EditMenuGroupRolesControl()
		{
			InitializeComponent();
		}
	}
}
