using NORDABEX.UMS.Client.Presentation;


namespace NORDABEX.UMS.Client.Common.Windows.Contacts
{
  /// <summary>
  /// Edits a contact type and its default communication preferences. Its content is the view
  /// that EditContactTypeController binds to itself.
  /// </summary>
  public partial class EditContactTypeWindow : NordabexWindow
  {
    public EditContactTypeWindow()
    {
      this.InitializeComponent();
    }

  }
}
