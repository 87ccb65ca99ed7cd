using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Common.Views.Common
{
    /// <summary>
    /// One row per communication activity and type with its Automatic tick and message template, bound to
    /// CommunicationPreferenceMessageTemplateController.
    /// </summary>
    public partial class CommunicationPreferenceMessageTemplateView : NordabexUserControl
    {
        public CommunicationPreferenceMessageTemplateView()
        {
            InitializeComponent();
        }
    }
}
