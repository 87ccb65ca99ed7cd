using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Inventory
{
    /// <summary>
    /// Adds or edits a note of an inventory item installed at a location, with its attachments;
    /// a new note first picks its item from the items at the location. Its DataContext is an
    /// InventoryItemNoteController.
    /// </summary>
    public partial class InventoryItemNoteWindow : NordabexWindow
    {
        public InventoryItemNoteWindow()
        {
            InitializeComponent();
        }
    }
}
