using System.Windows;
using NORDABEX.UMS.Client.Common.Controllers.Common;
using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Common.ViewModels.Common.Login
{
    /// <summary>
    /// The login prompt. Its content is the view that LoginController.GetLoginInformation binds
    /// to the controller: the instructional text, the user name and password, OK and Cancel.
    /// </summary>
    public partial class LoginWindow : NordabexWindow
    {
        public LoginWindow()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// A password box does not bind, so each change is handed to the view model here.
        /// </summary>
        private void PasswordBox_PasswordChanged(object sender, RoutedEventArgs e)
        {
            var controller = View?.DataContext as LoginController;
            if (controller?.ViewModel == null)
                return;

            controller.ViewModel.Password = passwordBox.Password;
        }
    }
}
