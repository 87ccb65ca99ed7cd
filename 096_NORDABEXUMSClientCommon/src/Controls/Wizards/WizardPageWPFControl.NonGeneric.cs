/*
 * Hosts a WPF element on a WinForms wizard page through a FormElementHost docked to fill the page.
 * Content reads and writes the host's Child. Setting the page view model passes it to that element
 * as its DataContext. Disposal disposes the element when it is IDisposable and then detaches it.
 */
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.Client.Presentation.Forms;
using System.Windows;

namespace NORDABEX.UMS.Client.Common.Controls.Wizards
{
    /// <summary>
    /// Represents a Wizard Page Control with an embedded WPF element
    /// </summary>
    public class WizardPageWPFControl : Client.Controls.Wizards.WizardPageControl
    {
        #region Private Fields
        private FormElementHost _ContentHost;
        #endregion

        #region Public Properties
        /// <summary>
        /// Get/Sets the element being hosted in the page
        /// </summary>
        public FrameworkElement Content
        {
            get
            {
                // The as-cast yields null both when there is no child and when the child isn't a
                // FrameworkElement.
                return _ContentHost.Child as FrameworkElement;
            }

            set
            {
                _ContentHost.Child = value;
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public WizardPageWPFControl()
        {
            InitializeComponent();
        }
        #endregion

        #region Init
        private void InitializeComponent()
        {
            _ContentHost = new FormElementHost();
            this.SuspendLayout();
            // 
            // _ContentHost
            // 
            this._ContentHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this._ContentHost.Location = new System.Drawing.Point(0, 0);
            this._ContentHost.Name = "_ContentHost";
            this._ContentHost.Size = new System.Drawing.Size(150, 36);
            this._ContentHost.TabIndex = 0;
            this._ContentHost.Text = "elementHost1";
            // 
            // WizardPageWPFControl
            // 
            this._ContentHost.Child = null;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this._ContentHost);
            this.Name = "WizardPageWPFControl";
            this.ResumeLayout(false);

        }
		#endregion

		#region Overrides
		/// <summary>
		/// Content must be assigned before this runs for the element to receive the view model; the
		/// Content setter copies nothing itself.
		/// </summary>
		protected override void SetViewModelCore(WizardPageViewModel PageModel)
		{
			base.SetViewModelCore(PageModel);

			if (Content != null)
			{
				Content.DataContext = PageModel;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (!IsDisposed)
			{
				if (disposing)
				{
					if (Content != null)
					{
						if (Content is System.IDisposable)
						{
							(Content as System.IDisposable).Dispose();
						}
						Content = null;
					}
				}
			}
			base.Dispose(disposing);
		}
		#endregion
	}
}
