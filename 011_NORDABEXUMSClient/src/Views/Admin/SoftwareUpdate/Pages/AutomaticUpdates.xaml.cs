namespace NORDABEX.UMS.Client.Views.Admin.SoftwareUpdate.Pages
{
	/// <summary>
	/// Interaction logic for AutomaticUpdates.xaml
	/// </summary>
	public partial class AutomaticUpdates
	{
		/// <summary>
		/// Loads the XAML layout; the page's named elements are null until this runs.
		/// </summary>
		public AutomaticUpdates()
		{
			InitializeComponent();
		}
	}
}
