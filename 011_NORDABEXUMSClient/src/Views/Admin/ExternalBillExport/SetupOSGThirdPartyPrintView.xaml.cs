using System.Windows;
using NORDABEX.UMS.Client.Controllers.Admin.ExternalBillExport;
using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views
{
    /// <summary>
    /// The OSG third-party print settings, bound to SetupOSGThirdPartyPrintController.
    /// </summary>
    public partial class SetupOSGThirdPartyPrintView : NordabexUserControl
    {
        public SetupOSGThirdPartyPrintView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A password box does not bind, so each change is handed to the view model here.
        /// </summary>
        private void Password_PasswordChanged(object sender, RoutedEventArgs e)
        {
            var controller = DataContext as SetupOSGThirdPartyPrintController;
            if (controller?.ViewModel == null)
                return;

            if (sender == passwordBox)
                controller.ViewModel.Password = passwordBox.Password;
            else
                controller.ViewModel.ConfirmedPassword = confirmedPasswordBox.Password;
        }
    }
}
