using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Admin
{
    /// <summary>
    /// The dialog in which CustomFieldMasterController adds or edits one custom field; its content, CustomFieldMasterView, is the window's View.
    /// </summary>
    public partial class CustomFieldMasterWindow : NordabexWindow
    {
        public CustomFieldMasterWindow()
        {
            InitializeComponent();
        }
    }
}
