using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Common.Windows.Inventory
{
    /// <summary>
    /// Adds or edits one custom field (caption and value) of an inventory item; its DataContext is
    /// an EditInventoryItemUDCViewModel, whose OK closes it with a true result.
    /// </summary>
    public partial class EditInventoryItemUDCWindow : NordabexWindow
    {
        public EditInventoryItemUDCWindow()
        {
            InitializeComponent();
        }
    }
}
