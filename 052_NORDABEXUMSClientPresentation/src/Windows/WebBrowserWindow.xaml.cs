/*
 * Window that hosts a WPF WebBrowser control and exposes it through IBrowser. The constructor
 * gives page scripts a BrowserScriptHelper and forwards the control's Navigated, Navigating and
 * LoadCompleted events as the window's own, with the window as sender. Complete marks the browsing
 * as finished and closes the window.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Navigation;
using NORDABEX.UMS.FWK.UI.Browser;

namespace NORDABEX.UMS.Client.Presentation.Windows
{
	/// <summary>
	/// Interaction logic for WebBrowserWindow.xaml
	/// </summary>
	public partial class WebBrowserWindow : NordabexWindow, IBrowser
	{
		#region Public Properties

		/// <summary>
		/// Reads and writes the control's Source directly, so setting it starts navigation just as
		/// NavigateTo does.
		/// </summary>
		public System.Uri WebBrowserSource
		{
			get => WebBrowserControl.Source;
			set => WebBrowserControl.Source = value;
		}

		public System.Windows.Controls.WebBrowser WebBrowserObject
		{
			get => WebBrowserControl;
		}

		public bool Completed { get; private set; }

		#endregion

		#region Private Properties

		/// <summary>
		/// Created with this window and kept for the window's lifetime as the control's scripting
		/// object.
		/// </summary>
		private BrowserScriptHelper bcs;

		#endregion

		#region Public Events

		public event NavigatedEventHandler Navigated;
		public event NavigatingCancelEventHandler Navigating;
		public event LoadCompletedEventHandler LoadCompleted;

		#endregion

		#region Constructors

		public WebBrowserWindow()
		{
			InitializeComponent();
			bcs = new BrowserScriptHelper(this);
			// Pages loaded in the control reach this object through window.external. It is set
			// right after InitializeComponent, which creates WebBrowserControl.
			WebBrowserControl.ObjectForScripting = bcs;
			WebBrowserControl.Navigated += new System.Windows.Navigation.NavigatedEventHandler(WebBrowserControl_Navigated);
			WebBrowserControl.Navigating += new System.Windows.Navigation.NavigatingCancelEventHandler(WebBrowserControl_Navigating);
			WebBrowserControl.LoadCompleted += new LoadCompletedEventHandler(WebBrowserControl_LoadCompleted);
            // Closing sets the IsClosed flag inherited from NordabexWindow, so callers can tell
            // the window is gone whether it was closed by Complete or by the user.
            Closing += new System.ComponentModel.CancelEventHandler(WebBrowserWindow_Closing);
        }
        #endregion

        #region Event Handlers

        private void WebBrowserWindow_Closing(object sender, CancelEventArgs e)
        {
            IsClosed = true;
        }

        private void WebBrowserControl_Navigated(object sender, NavigationEventArgs e)
		{
			// Copying the delegate to a local keeps the null check and the call on the same list,
			// even if a subscriber detaches between them.
			var handler = Navigated;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		private void WebBrowserControl_Navigating(object sender, NavigatingCancelEventArgs e)
		{
			var handler = Navigating;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		private void WebBrowserControl_LoadCompleted(object sender, NavigationEventArgs e)
		{
			var handler = LoadCompleted;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		#endregion

		#region Public Methods

		public void NavigateTo(string url)
		{
			WebBrowserControl.Navigate(url);
		}

		public virtual void Complete()
		{
			// Completed is set before Close so that Closing handlers and callers can tell a
			// finished session from a user closing the window.
			Completed = true;
			this.Close();
		}

		#endregion
	}
}
