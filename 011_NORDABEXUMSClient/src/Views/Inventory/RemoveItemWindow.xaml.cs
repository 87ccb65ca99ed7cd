using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Inventory
{
    /// <summary>
    /// The dialog in which RemoveItemController takes an installed item out of its location: the date, disposition, removal reason and the last reads.
    /// </summary>
    public partial class RemoveItemWindow : NordabexWindow
    {
        public RemoveItemWindow()
        {
            InitializeComponent();
        }
    }
}
