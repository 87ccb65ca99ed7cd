namespace NORDABEX.UMS.Client.Views.Admin.SoftwareUpdate.Pages
{
	/// <summary>
	/// Interaction logic for HubLink.xaml
	/// </summary>
	public partial class HubLink
	{
		/// <summary>
		/// Loads the XAML layout; the Link and Unlink buttons exist only after this call.
		/// </summary>
		public HubLink()
		{
			InitializeComponent();
		}
	}
}
