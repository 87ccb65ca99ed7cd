using NORDABEX.UMS.Client.Presentation;
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.PaymentServicesDashboard.Windows
{
    /// <summary>
    /// Interaction logic for DashboardWindow.xaml
    /// </summary>
    public partial class DashboardWindow : NordabexWindow
    {
        #region Constructors and Destructors

        /// <summary>
        /// Class constructor
        /// </summary>
        public DashboardWindow()
        {
            // This loads the XAML-defined layout and must run before any named element of the
            // window is accessed.
            this.InitializeComponent();
        }

        #endregion
    }
}
