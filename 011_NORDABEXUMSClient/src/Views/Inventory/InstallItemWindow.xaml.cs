using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Inventory
{
    /// <summary>
    /// The dialog in which InstallItemController installs an inventory item at a location: the item, its slot, the date, backflow hazard and isolation, and the first reads.
    /// </summary>
    public partial class InstallItemWindow : NordabexWindow
    {
        public InstallItemWindow()
        {
            InitializeComponent();
        }
    }
}
