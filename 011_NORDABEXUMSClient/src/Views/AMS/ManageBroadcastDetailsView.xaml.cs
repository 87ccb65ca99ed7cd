using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.AMS
{
    /// <summary>
    /// The details of one broadcast and its report and refresh buttons, bound to ManageBroadcastDetailsController.
    /// </summary>
    public partial class ManageBroadcastDetailsView : NordabexUserControl
    {
        public ManageBroadcastDetailsView()
        {
            InitializeComponent();
        }
    }
}
