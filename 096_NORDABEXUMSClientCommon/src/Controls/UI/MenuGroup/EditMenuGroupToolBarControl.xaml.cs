namespace NORDABEX.UMS.Client.Common.Controls.UI.MenuGroup
{
	using System.Windows.Controls;

	/// <summary>
	/// Interaction logic for EditMenuGroupToolBarControl.xaml
	/// </summary>
	public partial class EditMenuGroupToolBarControl : UserControl
	{
		/// <summary>
		/// Edits the tool bar entries of a menu group.
		/// </summary>
		public EditMenuGroupToolBarControl()
		{
			InitializeComponent();
		}
	}
}
