/*
 * Shows a web page in an embedded browser inside a form, with a footer holding the browser's
 * status text, a marquee progress bar while a page loads, and Print and Close buttons. The
 * constructors chain so that the parameterless one builds the controls and wires the browser
 * events before the URL is assigned, and the company id is stored last. After each navigation a
 * script is added to the page that redirects window.close to the nested ScriptHelper, which the
 * browser exposes to page script, so the page can close this form. Requests to open a new window
 * are cancelled and loaded in this same browser instead.
 */
using System;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using System.Reflection;
using System.ComponentModel;
using System.Runtime.InteropServices;
using NORDABEX.UMS.Client.Utils;

namespace NORDABEX.UMS.Client.CityworksModule.Forms
{
    using NORDABEX.UMS.FWK.UI.Browser;
    using NORDABEX.UMS.FWK.UI.Label;
    using NORDABEX.UMS.FWK.UI.Splitters;

    [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
    public class CityworksView : NordabexBaseForm
    {
        public readonly int CompanyID;

        private ScriptHelper helper;

        private IContainer components;
        private NordabexSplitContainer cwSplitContainer;
        private NordabexWebBrowserEx wbrCityworksView;
        private NordabexSplitContainer cscFooter;
        private NordabexSplitContainer cscProgressControl;
        private ProgressBar pbrProgress;
        private NordabexButtonBase btnClose;
        private NordabexLabel lblStatus;
        private NordabexButtonBase btnPrint;

        /// <summary>
        /// Lets the base class handle child forms first, then closes this form. The isCloseForm
        /// flag is passed through without change here.
        /// </summary>
        public override void CloseChildForms(ref bool isCloseForm)
        {
            base.CloseChildForms(ref isCloseForm);
            this.Close();
        }

        /// <summary>
        /// Runs the parameterless constructor first, so every browser handler is attached before
        /// assigning Url starts the first navigation.
        /// </summary>
        private CityworksView(string url)
            : this()
        {
            this.wbrCityworksView.Url = new Uri(url);
        }

        public CityworksView(int companyid, string url)
            : this(url)
        {
            this.CompanyID = companyid;
        }

        private CityworksView()
        {
            this.InitializeComponent();
            this.helper = new ScriptHelper(this);

            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.btnPrint.Click += new EventHandler(this.btnPrint_Click);

            // Exposes the helper to page script as window.external. The injected window.close
            // override depends on this.
            this.wbrCityworksView.ObjectForScripting = this.helper;
            this.wbrCityworksView.DocumentTitleChanged += new EventHandler(this.wbrCityworksView_DocumentTitleChanged);
            this.wbrCityworksView.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(this.wbrCityworksView_DocumentCompleted);
            this.wbrCityworksView.Navigating += new WebBrowserNavigatingEventHandler(this.wbrCityworksView_Navigating);
            this.wbrCityworksView.Navigated += new WebBrowserNavigatedEventHandler(this.wbrCityworksView_Navigated);
            this.wbrCityworksView.StatusTextChanged += new EventHandler(this.wbrCityworksView_StatusTextChanged);
            this.wbrCityworksView.BeforeNewWindow += new EventHandler<WebBrowserExNavigatingEventArgs>(this.wbrCityworksView_BeforeNewWindow);

            ClientUtilities.EnsureBrowserCompatSettings();
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            this.wbrCityworksView.ShowPrintPreviewDialog();
        }

        /// <summary>
        /// Turning mnemonics off makes an '&amp;' in status text, such as in a URL query, show
        /// literally instead of being taken as an underline marker.
        /// </summary>
        public override bool PreLoadData()
        {
            this.FormBorderStyle = FormBorderStyle.Sizable;
            this.lblStatus.UseMnemonic = false;
            this.lblStatus.AutoSize = false;
            this.lblStatus.Dock = DockStyle.Fill;
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            return base.PreLoadData();
        }

        private void wbrCityworksView_StatusTextChanged(object sender, EventArgs e)
        {
            this.lblStatus.Text = this.wbrCityworksView.StatusText;
        }

        /// <summary>
        /// Starts the marquee while a page loads. The DocumentCompleted handler hides it and sets
        /// its speed back to zero.
        /// </summary>
        private void wbrCityworksView_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            this.pbrProgress.Visible = true;
            this.pbrProgress.Style = ProgressBarStyle.Marquee;
            this.pbrProgress.MarqueeAnimationSpeed = 50;
        }

        private void wbrCityworksView_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            this.pbrProgress.Visible = false;
            this.pbrProgress.Style = ProgressBarStyle.Blocks;
            this.pbrProgress.MarqueeAnimationSpeed = 0;
        }

        private void wbrCityworksView_DocumentTitleChanged(object sender, EventArgs e)
        {
            // Shows the loaded page's title as the form's caption.
            this.Text = this.wbrCityworksView.Document.Title;
        }

        private void wbrCityworksView_BeforeNewWindow(object sender, WebBrowserExNavigatingEventArgs e)
        {
            // Cancelling stops a separate window from opening. The target URL is loaded here
            // instead, resolved against the current page.
            e.Cancel = true;
            this.NavigateTo(e.Url);
        }

        private void wbrCityworksView_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            // register close event
            HtmlElement headElement = wbrCityworksView.Document.GetElementsByTagName("HEAD")[0];
            HtmlElement scriptElement = wbrCityworksView.Document.CreateElement("script");

            PropertyInfo propertyInfo = TypeDescriptor.GetReflectionType(scriptElement.DomElement).GetProperty("text");
            // The DOM type of the script element may lack a "text" property, therefore check it before setting its value
            if (propertyInfo != null)
            {
                // Replaces the page's window.close, so a page that closes itself calls
                // ScriptHelper.CloseWindow, which closes this form.
                string script = "window.close = function(){window.external.CloseWindow();}";
                propertyInfo.SetValue(scriptElement.DomElement, script, null);
            }
            // The element is appended even when no text property was found. In that case it is an
            // empty script.
            headElement.AppendChild(scriptElement);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected internal void NavigateTo(string url)
        {
            Uri uri = new Uri(wbrCityworksView.Url, url);

            this.wbrCityworksView.Navigate(uri);
        }

        public override bool PrintScreen()
        {
            // Unlike the Print button, which opens a print preview, this opens the print dialog
            // directly.
            this.wbrCityworksView.ShowPrintDialog();
            return false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.cwSplitContainer = new NordabexSplitContainer();
            this.wbrCityworksView = new NordabexWebBrowserEx();
            this.cscFooter = new NordabexSplitContainer();
            this.lblStatus = new NordabexLabel(this.components);
            this.cscProgressControl = new NordabexSplitContainer();
            this.pbrProgress = new ProgressBar();
            this.btnPrint = new NordabexButtonBase();
            this.btnClose = new NordabexButtonBase();
            this.cwSplitContainer.Panel1.SuspendLayout();
            this.cwSplitContainer.Panel2.SuspendLayout();
            this.cwSplitContainer.SuspendLayout();
            this.cscFooter.Panel1.SuspendLayout();
            this.cscFooter.Panel2.SuspendLayout();
            this.cscFooter.SuspendLayout();
            this.cscProgressControl.Panel1.SuspendLayout();
            this.cscProgressControl.Panel2.SuspendLayout();
            this.cscProgressControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // cwSplitContainer
            // 
            this.cwSplitContainer.Dock = DockStyle.Fill;
            this.cwSplitContainer.FixedPanel = FixedPanel.Panel2;
            this.cwSplitContainer.IsSplitterFixed = true;
            this.cwSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.cwSplitContainer.Name = "cwSplitContainer";
            this.cwSplitContainer.Orientation = Orientation.Horizontal;
            this.cwSplitContainer.Panel1.Controls.Add(this.wbrCityworksView);
            this.cwSplitContainer.Panel2.Controls.Add(this.cscFooter);
            this.cwSplitContainer.Size = new System.Drawing.Size(1064, 847);
            this.cwSplitContainer.SplitterDistance = 812;
            this.cwSplitContainer.TabIndex = 0;
            // 
            // wbrCityworksView
            // 
            this.wbrCityworksView.Dock = DockStyle.Fill;
            this.wbrCityworksView.Location = new System.Drawing.Point(0, 0);
            this.wbrCityworksView.Name = "wbrCityworksView";
            this.wbrCityworksView.Size = new System.Drawing.Size(1064, 812);
            this.wbrCityworksView.TabIndex = 10;
            // 
            // cscFooter
            // 
            this.cscFooter.Dock = DockStyle.Fill;
            this.cscFooter.Location = new System.Drawing.Point(0, 0);
            this.cscFooter.Name = "cscFooter";
            this.cscFooter.Panel1.Controls.Add(this.lblStatus);
            this.cscFooter.Panel2.Controls.Add(this.cscProgressControl);
            this.cscFooter.Size = new System.Drawing.Size(1064, 31);
            this.cscFooter.SplitterDistance = 380;
            this.cscFooter.TabIndex = 0;
            // 
            // lblStatus
            // 
            this.lblStatus.IsLabelFromResource = true;
            this.lblStatus.Location = new System.Drawing.Point(10, 10);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(0, 13);
            this.lblStatus.TabIndex = 0;
            // 
            // cscProgressControl
            // 
            this.cscProgressControl.Dock = DockStyle.Fill;
            this.cscProgressControl.Location = new System.Drawing.Point(0, 0);
            this.cscProgressControl.Name = "cscProgressControl";
            this.cscProgressControl.Panel1.Controls.Add(this.pbrProgress);
            this.cscProgressControl.Panel2.Controls.Add(this.btnPrint);
            this.cscProgressControl.Panel2.Controls.Add(this.btnClose);
            this.cscProgressControl.Size = new System.Drawing.Size(680, 31);
            this.cscProgressControl.SplitterDistance = 489;
            this.cscProgressControl.TabIndex = 0;
            // 
            // pbrProgress
            // 
            this.pbrProgress.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.pbrProgress.Location = new System.Drawing.Point(10, 5);
            this.pbrProgress.Margin = new Padding(10);
            this.pbrProgress.Name = "pbrProgress";
            this.pbrProgress.Size = new System.Drawing.Size(469, 22);
            this.pbrProgress.TabIndex = 0;
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnPrint.Location = new System.Drawing.Point(3, 5);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.ParentElement = null;
            this.btnPrint.Size = new System.Drawing.Size(75, 23);
            this.btnPrint.TabIndex = 1;
            this.btnPrint.Tag = "btnPrint";
            this.btnPrint.Text = "Print";
            this.btnPrint.UseVisualStyleBackColor = true;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnClose.Location = new System.Drawing.Point(94, 5);
            this.btnClose.Name = "btnClose";
            this.btnClose.ParentElement = null;
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // CityworksView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.BackgroundImageLayout = ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(1064, 847);
            this.Controls.Add(this.cwSplitContainer);
            this.MinimizeBox = true;
            this.Name = "CityworksView";
            this.ShowIcon = false;
            this.Text = "CityworksView";
            this.cwSplitContainer.Panel1.ResumeLayout(false);
            this.cwSplitContainer.Panel2.ResumeLayout(false);
            this.cwSplitContainer.ResumeLayout(false);
            this.cscFooter.Panel1.ResumeLayout(false);
            this.cscFooter.Panel1.PerformLayout();
            this.cscFooter.Panel2.ResumeLayout(false);
            this.cscFooter.ResumeLayout(false);
            this.cscProgressControl.Panel1.ResumeLayout(false);
            this.cscProgressControl.Panel2.ResumeLayout(false);
            this.cscProgressControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// ComVisible lets the browser's script engine call this class's public methods through
        /// window.external.
        /// </summary>
        [ComVisible(true)]
        public class ScriptHelper
        {
            private CityworksView parent;

            public ScriptHelper(CityworksView frm)
            {
                this.parent = frm;
            }

            public void CloseWindow()
            {
                this.parent.Close();
                // Drops the reference to the form once it has been closed.
                this.parent = null;
            }

            public object NavigateTo(string url)
            {
                this.parent.NavigateTo(url);
                // Returns the helper itself to the calling script, not a window object.
                return this;
            }

            /// <summary>
            /// Empty, so a script that calls focus() on the object returned by NavigateTo finds the
            /// method.
            /// </summary>
            public void focus() { }
        }
    }
}
