/*
 * Code-behind for an admin window whose constructor only loads the XAML layout.
 */
using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Common.Windows.Admin
{
	/// <summary>
	/// ResetPasswordWindow
	/// </summary>
	public partial class ResetPasswordWindow : NordabexWindow
	{
		#region CLASS CONSTRUCTORS
		/// <summary>
		/// ResetPasswordWindow
		/// </summary>
		public ResetPasswordWindow()
		{
			// Loads the elements declared in the window's XAML.
			InitializeComponent();
		}

		#endregion CLASS CONSTRUCTORS
	}
}
