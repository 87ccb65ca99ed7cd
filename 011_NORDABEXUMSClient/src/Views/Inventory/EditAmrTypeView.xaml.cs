using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Inventory
{
    /// <summary>
    /// The view EditAmrTypeHost hosts: one AMR type's import and export file configurations,
    /// bound to an EditAmrTypeController (editable only with full access, CanEdit).
    /// </summary>
    public partial class EditAmrTypeView : NordabexUserControl
    {
        public EditAmrTypeView()
        {
            InitializeComponent();
        }
    }
}
