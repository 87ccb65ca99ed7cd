using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Input;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI.Browser;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using Microsoft.Web.WebView2.Core;

namespace NORDABEX.UMS.Client.Presentation.Windows
{
	/// <summary>
	/// Interaction logic for WebBrowserWindow2.xaml
	/// </summary>
	public partial class WebBrowserWindow2 : NordabexWindow, IBrowser
    {
        #region Public Properties

        public Uri WebBrowserSource
        {
            get => WebView.Source;
            set => WebView.Source = value;
        }

        public CoreWebView2 WebBrowserObject
        {
            get => WebView.CoreWebView2;
        }

        /// <summary>
        /// Set by the initialization-completed handler; Wait spins on it.
        /// </summary>
        private bool WebView2Ready { get; set; }

        public bool Completed { get; private set; }

        #endregion

        #region Public Events

        public event System.EventHandler Navigated;
		public event System.EventHandler Navigating;

        #endregion

        // URL to navigate to when web browser control is ready.
        private string NavigationUrl { get; set; }

		// POST data and content type to post to the NavigationUrl, if any.
		private byte[] PostData { get; set; }
		private string ContentType { get; set; }

        // Header values to set for each HTTP request.
        private Dictionary<string, string> Headers { get; set; }

        public WebBrowserWindow2()
		{
			InitializeComponent();

			// Handlers are attached before initialization starts so the ready event cannot be
			// missed.
			WebView.NavigationCompleted += new System.EventHandler<CoreWebView2NavigationCompletedEventArgs>(WebBrowserControl_Navigated);
			WebView.NavigationStarting += new System.EventHandler<CoreWebView2NavigationStartingEventArgs>(WebBrowserControl_Navigating);
			Closing += new System.ComponentModel.CancelEventHandler(WebBrowserWindow_Closing);
			WebView.CoreWebView2InitializationCompleted += new System.EventHandler<CoreWebView2InitializationCompletedEventArgs>(WebView2_CoreWebView2Ready);

			// Not awaited: the constructor returns while the WebView2 environment is still being
			// created.
			InitializeAsync();
		}

		#region Public Methods

		public void NavigateTo(string url)
		{
            // Blocks the caller until the browser core exists, because requests cannot be built
            // before then.
            EnsureCoreWebView2();
            if (HasFailed) return;
            
            string method;
            string headers = null;
            Stream dataStream = null;

            if (this.PostData != null)
			{
				method = "POST";
				// The content-type string is passed as the raw request header text of the POST.
				headers = this.ContentType;
				dataStream = new MemoryStream(this.PostData);
			}
			else
			{
				method = "GET";
			}

			CoreWebView2WebResourceRequest request = WebView.CoreWebView2.Environment.CreateWebResourceRequest(url, method, dataStream, headers);

			WebView.CoreWebView2.NavigateWithWebResourceRequest(request);
		}

        /// <summary>
        /// Call before the core is ready; the ready handler then navigates to this URL
        /// automatically.
        /// </summary>
        public void PrepNavigation(string url, byte[] postData, string contentType)
        {
            this.NavigationUrl = url;
            this.PostData = postData;
            this.ContentType = contentType;
        }

        /// <summary>
        /// These headers are set on every request the page makes, not only the first navigation.
        /// </summary>
        public void PrepNavigation(string url, byte[] postData, Dictionary<string, string> headers)
        {
            this.NavigationUrl = url;
            this.PostData = postData;
            this.Headers = headers;
        }

		public virtual void Complete()
		{
			Completed = true;
			this.Close();
		}

        #endregion

        #region Event Handlers

        private void WebBrowserWindow_Closing(object sender, CancelEventArgs e)
        {
            // The control is disposed on closing, so the browser must not be used after the window
            // starts to close.
            WebView.Dispose();
            IsClosed = true;
        }

        private void WebBrowserControl_Navigated(object sender, CoreWebView2NavigationCompletedEventArgs e)
        {
            var handler = Navigated;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void WebBrowserControl_Navigating(object sender, CoreWebView2NavigationStartingEventArgs e)
        {
            var handler = Navigating;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        #endregion

        #region Private Methods


        async private void InitializeAsync(string path = "")
		{
            // UserDataFolder - the default user data folder will be placed.
            // The default user data folder is the parent directory of the parent "NORDABEX UMS Core/version#".
            // If the folder is not specified, then the temporary folder of % Temp% '/ <exe name>.Wv2'.

            // Therefore, the default user data folder will always be different depending on the exe name or version.

            string UserDataFolder = path;

            if (string.IsNullOrEmpty(UserDataFolder))
            {
                // An empty or null path falls back to a shared WebView2 folder under the user's
                // temp directory.
                UserDataFolder = Path.GetTempPath() + "/WebView2";
            }

            try
            {
                var environment = await CoreWebView2Environment.CreateAsync(null, UserDataFolder);

                await WebView.EnsureCoreWebView2Async(environment);
            }
            catch (Exception)
            {
                HasFailed = true;
            }

		}

        private void EnsureCoreWebView2()
        {
            if (WebView.CoreWebView2 == null) Wait();

            if (WebView.CoreWebView2 == null)
            {
                HasFailed = true;
            }
            
        }

        void Wait()
        {
            // Pumps the message loop so the async initialization can finish; the loop ends when the
            // core is ready or initialization has failed.
            while (!WebView2Ready && !HasFailed)
            {
                System.Windows.Forms.Application.DoEvents();
            }
        }

        private void WebView2_CoreWebView2Ready(object sender, EventArgs e)
        {
            var initArgs = e as CoreWebView2InitializationCompletedEventArgs;
            if ((initArgs != null && !initArgs.IsSuccess) || WebView.CoreWebView2 == null)
            {
                HasFailed = true;
                return;
            }
            // The "*" filter for all contexts routes every request through the handler below, so
            // extra headers reach subresources too.
            WebView.CoreWebView2.AddWebResourceRequestedFilter("*", CoreWebView2WebResourceContext.All);
            WebView.CoreWebView2.WebResourceRequested += CoreWebView2_WebResourceRequested;
            WebView2Ready = true;

            // if a URL was provided, navigate to it once the web browser control is in the ready state
            if (!string.IsNullOrEmpty(this.NavigationUrl)) this.NavigateTo(this.NavigationUrl);
        }

        #region WebView WebResourceRequested event handler

        private void CoreWebView2_WebResourceRequested(object sender, CoreWebView2WebResourceRequestedEventArgs e)
        {
            if (this.Headers != null)
            {
                foreach (var header in this.Headers)
                {
                    // SetHeader replaces any existing value for the same name.
                    e.Request.Headers.SetHeader(header.Key, header.Value);
                }
            }
        }
        #endregion

        #endregion

    }
}
