using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Common.Forms.Company
{
    /// <summary>
    /// The usage variance list with its Add, Edit, Delete and Close buttons, bound to SetupUsageVarianceController
    /// (hosted by SetupUsageVariancePresenter).
    /// </summary>
    public partial class SetupUsageVarianceView : NordabexUserControl
    {
        public SetupUsageVarianceView()
        {
            InitializeComponent();
        }
    }
}
