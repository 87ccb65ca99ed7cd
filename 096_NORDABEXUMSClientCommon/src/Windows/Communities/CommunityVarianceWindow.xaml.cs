using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Common.Windows.Communities
{
    /// <summary>
    /// The dialog in which CommunityVarianceController ticks the usage variances associated with one community;
    /// its content, CommunityVarianceView, is the window's View.
    /// </summary>
    public partial class CommunityVarianceWindow : NordabexWindow
    {
        public CommunityVarianceWindow()
        {
            InitializeComponent();
        }
    }
}
