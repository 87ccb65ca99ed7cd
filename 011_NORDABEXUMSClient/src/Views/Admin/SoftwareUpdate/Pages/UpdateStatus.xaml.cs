namespace NORDABEX.UMS.Client.Views.Admin.SoftwareUpdate.Pages
{
	/// <summary>
	/// Interaction logic for UpdateStatus.xaml
	/// </summary>
	public partial class UpdateStatus
	{
		/// <summary>
		/// Loads the XAML layout; the status and version panels are null until this runs.
		/// </summary>
		public UpdateStatus()
		{
			InitializeComponent();
		}
	}
}
