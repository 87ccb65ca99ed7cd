using System.Windows.Controls;

namespace Nordabex.Ums.Deployment.Shared.Views
{
    public partial class InstallationCompleteView : UserControl
    {
        /// <summary>
        /// Code-behind for the completion view; layout lives in XAML.
        /// </summary>
        public InstallationCompleteView()
        {
            InitializeComponent();
        }
    }
}
