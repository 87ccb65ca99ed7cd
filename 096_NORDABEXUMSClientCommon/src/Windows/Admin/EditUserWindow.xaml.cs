/*
 * Code-behind for an admin window; construction only loads the layout declared in its XAML.
 */
#region USING
using NORDABEX.UMS.Client.Presentation;
#endregion USING
namespace NORDABEX.UMS.Client.Common.Windows.Admin
{
	/// <summary>
	/// EditUserWindow
	/// </summary>
	public partial class EditUserWindow : NordabexWindow
	{
		#region CLASS CONSTRUCTORS

		/// <summary>
		/// EditUserWindow
		/// </summary>
		public EditUserWindow()
		{
			// Creates the window's XAML-defined elements.
			InitializeComponent();
		}

		#endregion CLASS CONSTRUCTORS
	}
}
