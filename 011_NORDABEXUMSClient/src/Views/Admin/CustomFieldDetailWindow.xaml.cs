using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Admin
{
    /// <summary>
    /// The dialog in which CustomFieldDetailController adds or edits one custom field detail; its content, CustomFieldDetailView, is the window's View.
    /// </summary>
    public partial class CustomFieldDetailWindow : NordabexWindow
    {
        public CustomFieldDetailWindow()
        {
            InitializeComponent();
        }
    }
}
