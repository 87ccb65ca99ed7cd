using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Contacts
{
    /// <summary>
    /// Interaction logic for ManageContactsView.xaml: the customer's contact list that the
    /// account wizard's contacts page hosts, with ManageContactsController as its data context.
    /// </summary>
    public partial class ManageContactsView : NordabexUserControl
    {
        public ManageContactsView()
        {
            InitializeComponent();
        }
    }
}
