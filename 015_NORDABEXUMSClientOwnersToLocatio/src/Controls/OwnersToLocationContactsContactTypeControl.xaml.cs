using NORDABEX.UMS.Client.Presentation;
namespace NORDABEX.UMS.Client.OwnersToLocationContacts.Controls
{
	/// <summary>
	/// The contact type page's view: the contact type to create for the owners, and the button that
	/// opens contact type setup. The page sets its ViewModel.
	/// </summary>
	public partial class OwnersToLocationContactsContactTypeControl : NordabexUserControl
	{
		public OwnersToLocationContactsContactTypeControl()
		{
			this.InitializeComponent();
		}
	}
}
