using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Common.Windows.Company
{
    /// <summary>
    /// The dialog in which UsageVarianceController adds, edits or clones one usage variance rule; its content,
    /// UsageVarianceView, is the window's View.
    /// </summary>
    public partial class UsageVarianceWindow : NordabexWindow
    {
        public UsageVarianceWindow()
        {
            InitializeComponent();
        }
    }
}
