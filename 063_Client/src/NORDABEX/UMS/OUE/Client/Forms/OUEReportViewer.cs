/*
 * Displays a report given as an HTML string in a maximized form filled by a web browser, and keeps
 * the window caption in step with the loaded page's title. Callers set DisplayHtml. The browser's
 * title-change event then copies the document title into Text. The Close button, also bound to Esc
 * as the form's CancelButton, closes the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Client;

namespace NORDABEX.UMS.OUE.Client.Forms
{
	/// <summary>
	/// Shows a report as HTML.
	/// </summary>
	public class OUEReportViewer: NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm
	{
		private System.ComponentModel.IContainer components;

        private NORDABEX.UMS.FWK.UI.Panel.NordabexPanel cplReportViewer;
        private NORDABEX.UMS.FWK.UI.Splitter.NordabexSplitter splReportViewer;
        private System.Windows.Forms.WebBrowser brsReportViewer;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnClose;

		public OUEReportViewer()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Subscribed after InitializeComponent because the browser control only exists once
			// that method has created it.
			this.brsReportViewer.DocumentTitleChanged += new System.EventHandler(this.brsReportViewer_DocumentTitleChanged);
		}

		private void brsReportViewer_DocumentTitleChanged(object sender, System.EventArgs e)
		{
			this.Text = brsReportViewer.DocumentTitle;
		}

		/// <summary>
		/// Setting replaces the whole browser document with the given markup, and getting returns
		/// the browser's current document text.
		/// </summary>
		public string DisplayHtml
		{
			set
			{
				brsReportViewer.DocumentText = value;
			}
			get
			{
				return brsReportViewer.DocumentText;
			}
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		#region Dispose
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.cplReportViewer = new NORDABEX.UMS.FWK.UI.Panel.NordabexPanel(this.components);
            this.splReportViewer = new NORDABEX.UMS.FWK.UI.Splitter.NordabexSplitter(this.components);
            this.brsReportViewer = new System.Windows.Forms.WebBrowser();
            this.btnClose = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.cplReportViewer.SuspendLayout();
            this.SuspendLayout();
            // 
            // cplReportViewer
            // 
            this.cplReportViewer.Controls.Add(this.btnClose);
            this.cplReportViewer.Controls.Add(this.brsReportViewer);
            this.cplReportViewer.Controls.Add(this.splReportViewer);
            this.cplReportViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cplReportViewer.Location = new System.Drawing.Point(0, 0);
            this.cplReportViewer.Name = "cplReportViewer";
            this.cplReportViewer.Size = new System.Drawing.Size(292, 273);
            this.cplReportViewer.TabIndex = 0;
            // 
            // splReportViewer
            // 
            this.splReportViewer.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splReportViewer.Location = new System.Drawing.Point(0, 230);
            this.splReportViewer.Name = "splReportViewer";
            this.splReportViewer.Size = new System.Drawing.Size(292, 43);
            this.splReportViewer.TabIndex = 0;
            this.splReportViewer.TabStop = false;
            // 
            // brsReportViewer
            // 
            this.brsReportViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.brsReportViewer.Location = new System.Drawing.Point(0, 0);
            this.brsReportViewer.MinimumSize = new System.Drawing.Size(20, 20);
            this.brsReportViewer.Name = "brsReportViewer";
            this.brsReportViewer.Size = new System.Drawing.Size(292, 230);
            this.brsReportViewer.TabIndex = 1;
            // 
            // btnClose
            // 
            this.btnClose.ActivityForm = NORDABEX.UMS.FWK.UI.UMSActivity.New;
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)
            | System.Windows.Forms.AnchorStyles.None)));
            this.btnClose.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(240)));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnClose.ForeColor = System.Drawing.Color.Yellow;
            this.btnClose.Image = null;
            this.btnClose.Location = new System.Drawing.Point(207, 240);
            this.btnClose.Name = "btnClose";
            this.btnClose.SelectNextWhenDisabled = true;
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "&Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // OUEReportViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.Controls.Add(this.cplReportViewer);
            this.MaximizeBox = true;
            this.Name = "OUEReportViewer";
            this.Text = "OUEReportViewer";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.cplReportViewer.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
