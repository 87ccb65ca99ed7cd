/*
 * Code-behind for a window derived from NordabexWindow; its constructor simply loads the window
 * content declared in the XAML.
 */
using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Common.Windows.Admin.ApplicationSetup
{
	/// <summary>
	/// EditApplicationSetupPageNoteWindow
	/// </summary>
	public partial class EditApplicationSetupPageNoteWindow : NordabexWindow
	{
		#region CLASS CONSTRUCTORS

		/// <summary>
		/// EditApplicationSetupPageNoteWindow
		/// </summary>
		public EditApplicationSetupPageNoteWindow()
		{
			// Builds the window's elements from the XAML definition.
			InitializeComponent();
		}

		#endregion CLASS CONSTRUCTORS
	}
}
