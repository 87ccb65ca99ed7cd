using NORDABEX.UMS.Client.Presentation;


namespace NORDABEX.UMS.Client.Common.Windows.Inventory
{
  /// <summary>
  /// Adds or edits a note of an inventory item and its attachments. Its content is the view
  /// that EditInventoryItemNoteController binds to itself.
  /// </summary>
  public partial class EditInventoryItemNoteWindow : NordabexWindow
  {
    public EditInventoryItemNoteWindow()
    {
      this.InitializeComponent();
    }

  }
}
