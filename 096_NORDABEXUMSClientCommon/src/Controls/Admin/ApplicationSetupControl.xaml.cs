using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Common.Controls.Admin
{
    /// <summary>
    /// Interaction logic for ApplicationSetupControl.xaml: the page list on the left, the
    /// active page on the right.
    /// </summary>
    public partial class ApplicationSetupControl : NordabexUserControl
    {
        public ApplicationSetupControl()
        {
            InitializeComponent();
        }
    }
}
