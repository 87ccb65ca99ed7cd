/*
 * Code-behind for the splash window. It keeps the assigned splash view model only to subscribe to
 * its two focus requests, and moves focus to the user name or password box when they fire.
 * Rebinding, clearing and closing all go through UnhookViewModel, so at most one view model is
 * subscribed.
 */
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.ViewModels;
using System;

namespace NORDABEX.UMS.Client.Forms
{
    /// <summary>
    /// Interaction logic for UMSSplashScreenWindow.xaml
    /// </summary>
    public partial class UMSSplashScreenWindow : NordabexWindow
    {
        /// <summary>
        /// Non-null only while its focus events are hooked to this window.
        /// </summary>
        private UMSSplashScreenViewModel SplashViewModel;

        /// <summary>
        /// Splash window; its view model is assigned by the caller. The focus requests are the only
        /// things the markup can't bind, so they are joined here.
        /// </summary>
        public UMSSplashScreenWindow()
        {
            InitializeComponent();
        }

        protected override void SetManualDataBindings(IUmsViewModel ViewModel)
        {
            base.SetManualDataBindings(ViewModel);
            // Old subscriptions are removed first, so switching view models leaves no stale
            // handlers; a view model of another type leaves nothing hooked.
            UnhookViewModel();
            SplashViewModel = ViewModel as UMSSplashScreenViewModel;
            if (SplashViewModel == null)
                return;
            SplashViewModel.RequestUserIDFocus += ViewModel_RequestUserIDFocus;
            SplashViewModel.RequestPasswordFocus += ViewModel_RequestPasswordFocus;
        }

        protected override void ClearManualDataBindings(IUmsViewModel ViewModel)
        {
            UnhookViewModel();
            base.ClearManualDataBindings(ViewModel);
        }

        protected override void OnClosed(EventArgs e)
        {
            // Unhooking on close removes the view model's references to this window's handlers.
            UnhookViewModel();
            base.OnClosed(e);
        }

        private void UnhookViewModel()
        {
            if (SplashViewModel == null)
                return;
            SplashViewModel.RequestUserIDFocus -= ViewModel_RequestUserIDFocus;
            SplashViewModel.RequestPasswordFocus -= ViewModel_RequestPasswordFocus;
            SplashViewModel = null;
        }

        private void ViewModel_RequestUserIDFocus(object sender, EventArgs e)
        {
            // BeginInvoke queues the focus call on the window's dispatcher, so it runs on the UI
            // thread after the current work.
            Dispatcher.BeginInvoke(new Action(() => userNameTextBox.Focus()));
        }

        private void ViewModel_RequestPasswordFocus(object sender, EventArgs e)
        {
            Dispatcher.BeginInvoke(new Action(() => passwordBox.Focus()));
        }
    }
}
