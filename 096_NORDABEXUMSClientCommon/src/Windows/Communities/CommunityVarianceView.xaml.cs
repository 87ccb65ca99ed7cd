using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Common.Windows.Communities
{
    /// <summary>
    /// The usage variances of one community, each with its Associated tick, bound to CommunityVarianceController.
    /// </summary>
    public partial class CommunityVarianceView : NordabexUserControl
    {
        public CommunityVarianceView()
        {
            InitializeComponent();
        }
    }
}
