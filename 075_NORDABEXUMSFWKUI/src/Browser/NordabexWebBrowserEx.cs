/*
 * Extends the WinForms web browser so handlers can inspect a navigation or new-window request and
 * cancel it before it happens. Outside design mode, CreateSink connects a nested COM-visible sink
 * to the native control's DWebBrowserEvents2 connection point. The sink's BeforeNavigate2 and
 * NewWindow3 callbacks pass the URL, and the target frame for navigation, to OnBeforeNavigate or
 * OnBeforeNewWindow. Those methods raise the public events and write the handlers' Cancel choice
 * back to the native cancel flag. DetachSink disconnects that connection point before the base
 * detaches its own.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace NORDABEX.UMS.FWK.UI.Browser
{
    public class NordabexWebBrowserEx : WebBrowser
    {
        public event EventHandler<WebBrowserExNavigatingEventArgs> BeforeNavigate;
        public event EventHandler<WebBrowserExNavigatingEventArgs> BeforeNewWindow;

        /// <summary>
        /// Builds one args object per request, so with no handler attached, cancel keeps the
        /// CancelEventArgs default of false and navigation goes ahead; with several handlers all
        /// share the args, so the last to set Cancel decides.
        /// </summary>
        protected virtual void OnBeforeNavigate(string url, string targetFrame, out bool cancel)
        {
            // Copying the delegate to a local keeps an unsubscribe between the null check and the
            // call from leaving a null delegate to invoke.
            EventHandler<WebBrowserExNavigatingEventArgs> handler = BeforeNavigate;
            WebBrowserExNavigatingEventArgs e = new WebBrowserExNavigatingEventArgs(url, targetFrame);
            if (handler != null)
            {
                handler(this, e);
            }
            cancel = e.Cancel;
        }

        protected virtual void OnBeforeNewWindow(string url, out bool cancel)
        {
            EventHandler<WebBrowserExNavigatingEventArgs> handler = BeforeNewWindow;
            // A new-window request carries no target frame, so Frame is null in these args.
            WebBrowserExNavigatingEventArgs e = new WebBrowserExNavigatingEventArgs(url, null);
            if (handler != null)
            {
                handler(this, e);
            }
            cancel = e.Cancel;
        }

        /// <summary>
        /// Must be COM-visible for the native control to call back into it through the connection
        /// point.
        /// </summary>
        [ComVisible(true)]
        public class WebBrowserExEvents : StandardOleMarshalObject, DWebBrowserEvents2
        {
            private NordabexWebBrowserEx _browser;

            public WebBrowserExEvents(NordabexWebBrowserEx browser)
            {
                _browser = browser;
            }

            /// <summary>
            /// BeforeNavigate2 event handler
            /// </summary>
            public void BeforeNavigate2(object pDisp, ref object URL, ref object flags,
                                        ref object targetFrameName, ref object postData,
                                        ref object headers, ref bool cancel)
            {
                // The out parameter writes the handlers' decision straight into the native ref
                // cancel flag.
                _browser.OnBeforeNavigate((string)URL, (string)targetFrameName, out cancel);
            }

            /// <summary>
            /// NewWindow3 event handler
            /// </summary>
            public void NewWindow3(object pDisp, ref bool cancel, ref object flags,
                                   ref object URLContext, ref object URL)
            {
                _browser.OnBeforeNewWindow((string)URL, out cancel);
            }
        }

        /// <summary>
        /// Non-null only while the sink is connected; DetachSink relies on this to decide whether
        /// to disconnect.
        /// </summary>
        private AxHost.ConnectionPointCookie cookie;
        private WebBrowserExEvents events;

        /// <summary>
        /// Creates the connection between the control and the client.
        /// </summary>
        protected override void CreateSink()
        {
            // MUST call the base          
            base.CreateSink();
            // Get a ConnectionPointCookie object for the connection
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                // Runs only at run time, so in the designer the cookie stays null and DetachSink
                // skips disconnecting.
                events = new WebBrowserExEvents(this);
                cookie = new AxHost.ConnectionPointCookie(this.ActiveXInstance,
                                                          events,
                                                          typeof(DWebBrowserEvents2));
            }
        }

        /// <summary>
        /// Releases the connection between the control and the client.
        /// </summary>
        protected override void DetachSink()
        {
            if (cookie != null)
            {
                cookie.Disconnect();
                // Clearing the cookie keeps a repeated DetachSink from disconnecting twice.
                cookie = null;
            }
            // MUST call the base
            base.DetachSink();
        }
    }

    public class WebBrowserExNavigatingEventArgs : CancelEventArgs
    {
        private string _url;
        private string _frame;

        public WebBrowserExNavigatingEventArgs(string url, string frame)
        {
            _url = url;
            _frame = frame;
        }

        public string Url
        {
            get { return _url; }
        }

        public string Frame
        {
            get { return _frame; }
        }
    }
}
