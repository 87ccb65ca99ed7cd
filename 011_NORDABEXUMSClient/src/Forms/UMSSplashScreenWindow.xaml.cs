using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.ViewModels;
using System;
using System.Windows;

namespace NORDABEX.UMS.Client.Forms
{
    /// <summary>
    /// Interaction logic for UMSSplashScreenWindow.xaml
    /// </summary>
    public partial class UMSSplashScreenWindow : NordabexWindow
    {
        private UMSSplashScreenViewModel SplashViewModel;

        /// <summary>
        /// Splash window; its view model is assigned by the caller. The password box and the focus
        /// requests are the only things the markup can't bind, so they are joined here.
        /// </summary>
        public UMSSplashScreenWindow()
        {
            InitializeComponent();
        }

        protected override void SetManualDataBindings(IUmsViewModel ViewModel)
        {
            base.SetManualDataBindings(ViewModel);
            UnhookViewModel();
            SplashViewModel = ViewModel as UMSSplashScreenViewModel;
            if (SplashViewModel == null)
                return;
            SplashViewModel.RequestUserIDFocus += ViewModel_RequestUserIDFocus;
            SplashViewModel.RequestPasswordFocus += ViewModel_RequestPasswordFocus;
            SplashViewModel.UMSLoginCredentialsViewModel.PasswordChanged += Credentials_PasswordChanged;
        }

        protected override void ClearManualDataBindings(IUmsViewModel ViewModel)
        {
            UnhookViewModel();
            base.ClearManualDataBindings(ViewModel);
        }

        protected override void OnClosed(EventArgs e)
        {
            UnhookViewModel();
            base.OnClosed(e);
        }

        private void UnhookViewModel()
        {
            if (SplashViewModel == null)
                return;
            SplashViewModel.RequestUserIDFocus -= ViewModel_RequestUserIDFocus;
            SplashViewModel.RequestPasswordFocus -= ViewModel_RequestPasswordFocus;
            SplashViewModel.UMSLoginCredentialsViewModel.PasswordChanged -= Credentials_PasswordChanged;
            SplashViewModel = null;
        }

        private void ViewModel_RequestUserIDFocus(object sender, EventArgs e)
        {
            Dispatcher.BeginInvoke(new Action(() => userNameTextBox.Focus()));
        }

        private void ViewModel_RequestPasswordFocus(object sender, EventArgs e)
        {
            Dispatcher.BeginInvoke(new Action(() => passwordBox.Focus()));
        }

        /// <summary>
        /// A password box does not bind, so each change is handed to the view model here.
        /// </summary>
        private void PasswordBox_PasswordChanged(object sender, RoutedEventArgs e)
        {
            if (SplashViewModel != null)
                SplashViewModel.UMSLoginCredentialsViewModel.Password = passwordBox.Password;
        }

        /// <summary>
        /// The view model clears the password after a refused sign-in; the box follows it.
        /// </summary>
        private void Credentials_PasswordChanged(object sender, EventArgs e)
        {
            Dispatcher.BeginInvoke(new Action(() =>
            {
                var credentials = sender as NORDABEX.UMS.Client.ViewModels.Common.UMSLoginCredentialsViewModel;
                var password = credentials?.Password ?? string.Empty;
                if (passwordBox.Password != password)
                    passwordBox.Password = password;
            }));
        }
    }
}
