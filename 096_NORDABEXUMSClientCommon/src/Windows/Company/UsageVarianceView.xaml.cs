using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Common.Windows.Company
{
    /// <summary>
    /// One usage variance rule (service, revenue class, high and low limits), bound to UsageVarianceController.
    /// </summary>
    public partial class UsageVarianceView : NordabexUserControl
    {
        public UsageVarianceView()
        {
            InitializeComponent();
        }
    }
}
