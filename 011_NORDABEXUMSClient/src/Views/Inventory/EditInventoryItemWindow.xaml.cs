using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Inventory
{
    /// <summary>
    /// The dialog in which an inventory item is edited (its DataContext is an
    /// EditInventoryItemViewModel): item, model, disposition, transmitter and backflow details,
    /// registers and notes.
    /// </summary>
    public partial class EditInventoryItemWindow : NordabexWindow
    {
        public EditInventoryItemWindow()
        {
            InitializeComponent();
        }
    }
}
