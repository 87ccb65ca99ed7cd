/*
 * Window that hosts a WPF WebBrowser and exposes its source, the control itself and navigation
 * through IBrowser, plus an InstructionalText dependency property. The browser's Navigated,
 * Navigating and LoadCompleted events are raised again from the window, and a BrowserScriptHelper
 * is made callable from page script. The close button and Complete both close through
 * NordabexWindow's closing path.
 */
using NORDABEX.UMS.FWK.UI.Browser;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;

namespace NORDABEX.UMS.Client.Presentation.Windows
{
    public partial class InstructionalWebBrowserWindow : NordabexWindow, IBrowser
    {
        public static DependencyProperty InstructionalTextProperty = DependencyProperty.Register(
            "InstructionalText",typeof(string),
            typeof(InstructionalWebBrowserWindow),
            new PropertyMetadata(null));

        public string InstructionalText
        {
            get { return (string)GetValue(InstructionalTextProperty); }
            set { SetValue(InstructionalTextProperty, value); }
        }

        public Uri WebBrowserSource 
        { 
            get
            {
                return this.WebBrowserControl.Source;
            }
            set
            {
                this.WebBrowserControl.Source = value;
            }
        }

        public WebBrowser WebBrowserObject
        {
            get
            {
                return this.WebBrowserControl;
            }
        }

        public event NavigatedEventHandler Navigated;
        public event NavigatingCancelEventHandler Navigating;
        public event LoadCompletedEventHandler LoadCompleted;

        public InstructionalWebBrowserWindow()
            : base()
        {
            // InitializeComponent must run first because it creates WebBrowserControl, which the
            // lines below use.
            InitializeComponent();

            var host = new BrowserScriptHelper(this);
            this.WebBrowserControl.Navigated += WebBrowserControl_Navigated;
            this.WebBrowserControl.Navigating += WebBrowserControl_Navigating;
            this.WebBrowserControl.LoadCompleted += WebBrowserControl_LoadCompleted;

            // ObjectForScripting makes the helper reachable from page script as window.external.
            this.WebBrowserControl.ObjectForScripting = host;
        }

        #region Control Events
        private void WebBrowserControl_Navigated(object sender, NavigationEventArgs e)
        {
            // Handlers receive this window as sender instead of the inner browser, and the event
            // args pass through unchanged.
            Navigated?.Invoke(this, e);
        }

        private void WebBrowserControl_Navigating(object sender, NavigatingCancelEventArgs e)
        {
            // The same args object is passed on, so a handler that sets Cancel stops the browser's
            // navigation.
            Navigating?.Invoke(this, e);
        }

        private void WebBrowserControl_LoadCompleted(object sender, NavigationEventArgs e)
        {
            LoadCompleted?.Invoke(this, e);
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        #endregion

        public virtual void Complete()
        {
            // Subclasses may override this method. The base version only closes the window.
            this.Close();
        }

        public void NavigateTo(string url)
        {
            WebBrowserControl.Navigate(url);
        }
    }
}
