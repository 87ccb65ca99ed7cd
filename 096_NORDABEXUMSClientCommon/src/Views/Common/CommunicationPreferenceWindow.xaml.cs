using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Common.Views.Common
{
    /// <summary>
    /// The dialog in which CommunicationPreferenceController and CompanyCommunicationPreferenceController
    /// edit communication preferences; its content, CommunicationPreferenceView, is the window's View.
    /// </summary>
    public partial class CommunicationPreferenceWindow : NordabexWindow
    {
        public CommunicationPreferenceWindow()
        {
            InitializeComponent();
        }
    }
}
