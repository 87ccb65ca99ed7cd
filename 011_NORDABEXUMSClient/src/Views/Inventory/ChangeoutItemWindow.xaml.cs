using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Inventory
{
    /// <summary>
    /// The dialog in which ChangeoutItemController replaces an installed item with another: the incoming item, the outgoing item's disposition and removal reason, and the reads of both.
    /// </summary>
    public partial class ChangeoutItemWindow : NordabexWindow
    {
        public ChangeoutItemWindow()
        {
            InitializeComponent();
        }
    }
}
