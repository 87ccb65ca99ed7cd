using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Common.Views.Common
{
    /// <summary>
    /// The dialog in which CommunicationPreferenceMessageTemplateController sets the message template of each
    /// communication activity and type; its content, CommunicationPreferenceMessageTemplateView, is the window's View.
    /// </summary>
    public partial class CommunicationPreferenceMessageTemplateWindow : NordabexWindow
    {
        public CommunicationPreferenceMessageTemplateWindow()
        {
            InitializeComponent();
        }
    }
}
