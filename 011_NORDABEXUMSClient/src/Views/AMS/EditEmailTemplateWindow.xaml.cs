using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.AMS
{
    /// <summary>
    /// The dialog in which EditEmailTemplateController adds or edits one message template; its content, EditEmailTemplateView, is the window's View.
    /// </summary>
    public partial class EditEmailTemplateWindow : NordabexWindow
    {
        public EditEmailTemplateWindow()
        {
            InitializeComponent();
        }
    }
}
