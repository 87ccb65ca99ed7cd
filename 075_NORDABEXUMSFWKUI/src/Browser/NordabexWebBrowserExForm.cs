/*
 * Shows a NordabexWebBrowserEx docked to fill a fixed tool window and re-raises the browser's
 * BeforeNavigate event from the form, passing the same args so a handler's Cancel still reaches
 * the browser.
 */
using System;
using System.Windows.Forms;

namespace NORDABEX.UMS.FWK.UI.Browser
{
    public class NordabexWebBrowserExForm : Form
    {
        private NordabexWebBrowserEx _WebBrowser;

        public NordabexWebBrowserEx NordabexWebBrowserEx
        {
            get { return _WebBrowser; }
        }

        public event EventHandler<WebBrowserExNavigatingEventArgs> BeforeNavigate;

        public NordabexWebBrowserExForm()
        {
            InitializeComponent(); 

            // Subscribes only after InitializeComponent, because that is where _WebBrowser is
            // created.
            _WebBrowser.BeforeNavigate += new EventHandler<WebBrowserExNavigatingEventArgs>(WebBrowser_BeforeNavigate);
        }

        private void InitializeComponent()
        {
            this._WebBrowser = new NordabexWebBrowserEx();
            this.SuspendLayout();
            // 
            // _WebBrowser
            // 
            this._WebBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this._WebBrowser.Location = new System.Drawing.Point(0, 0);
            this._WebBrowser.Name = "_WebBrowser";
            this._WebBrowser.Size = new System.Drawing.Size(634, 456);
            this._WebBrowser.TabIndex = 0;
            // 
            // NordabexWebBrowserExForm
            // 
            this.ClientSize = new System.Drawing.Size(634, 456);
            this.Controls.Add(this._WebBrowser);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NordabexWebBrowserExForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Web Browser";
            this.ResumeLayout(false);
        }

        private void WebBrowser_BeforeNavigate(object sender, WebBrowserExNavigatingEventArgs e)
        {
            EventHandler<WebBrowserExNavigatingEventArgs> handler = BeforeNavigate;
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
