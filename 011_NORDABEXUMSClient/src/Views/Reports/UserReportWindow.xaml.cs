using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Reports
{
    /// <summary>
    /// The dialog in which UserReportController adds or edits one user report; its content is the
    /// view that the controller binds to itself.
    /// </summary>
    public partial class UserReportWindow : NordabexWindow
    {
        public UserReportWindow()
        {
            InitializeComponent();
        }
    }
}
