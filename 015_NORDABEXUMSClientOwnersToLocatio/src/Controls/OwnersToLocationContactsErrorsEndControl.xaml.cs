using NORDABEX.UMS.Client.Presentation;
namespace NORDABEX.UMS.Client.OwnersToLocationContacts.Controls
{
	/// <summary>
	/// Last page of the owners-to-location contacts wizard: the outcome and the records that could not be created.
	/// </summary>
	public partial class OwnersToLocationContactsErrorsEndControl : NordabexUserControl
	{
		public OwnersToLocationContactsErrorsEndControl()
		{
			this.InitializeComponent();
		}
	}
}
