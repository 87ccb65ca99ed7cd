/*
 * Code-behind for a user control whose constructor only loads its markup and adds no logic.
 */
namespace NORDABEX.UMS.Client.Common.Controls.UI.MenuGroup
{
    using System.Windows.Controls;

	/// <summary>
	/// Interaction logic for EditMenuGroupMainMenuControl.xaml
	/// </summary>
	public partial class EditMenuGroupMainMenuControl : UserControl
	{
		public EditMenuGroupMainMenuControl()
		{
			InitializeComponent();
		}
	}
}
