using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Reports
{
    /// <summary>
    /// The list of saved user reports and its add, edit, delete and close buttons, bound to SetupUserReportsController.
    /// </summary>
    public partial class SetupUserReportsView : NordabexUserControl
    {
        public SetupUserReportsView()
        {
            InitializeComponent();
        }
    }
}
