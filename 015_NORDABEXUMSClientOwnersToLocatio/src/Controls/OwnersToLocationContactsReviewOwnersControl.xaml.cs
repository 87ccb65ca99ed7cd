/*
 * Code-behind for the review-owners control, whose constructor only loads its XAML layout.
 */
using NORDABEX.UMS.Client.Presentation;
namespace NORDABEX.UMS.Client.OwnersToLocationContacts.Controls
{
	public partial class OwnersToLocationContactsReviewOwnersControl : NordabexUserControl
	{
		public OwnersToLocationContactsReviewOwnersControl()
		{
			this.InitializeComponent();
		}
	}
}
