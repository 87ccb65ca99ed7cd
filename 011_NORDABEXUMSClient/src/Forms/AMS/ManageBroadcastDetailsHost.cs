/*
 * Hosts a ManageBroadcastDetailsView inside a resizable 585 by 575 form without an icon, so the
 * view can be shown as an ordinary window.
 */
using NORDABEX.UMS.Client.Presentation.Forms;
using NORDABEX.UMS.Client.Views.AMS;

namespace NORDABEX.UMS.Client.Forms.AMS
{
    /// <summary>
    /// Manage AMS Broadcast Type Details Host class
    /// </summary>
    public class ManageBroadcastDetailsHost : NordabexBaseElementHostForm
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public ManageBroadcastDetailsHost()
        {
            InitializeComponent();
            // Here the view is set directly as the ElementHost child after the form's layout is
            // set, rather than being passed to the base constructor.
            ElementHost.Child = new ManageBroadcastDetailsView();
        }

        #region InitializeComponent
        /// <summary>
        /// Initialize Component
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ManageBroadcastDetailsHost
            // 
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(585, 575);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Name = "ManageBroadcastDetailsHost";
            this.ShowIcon = false;
            this.Text = "Manage Broadcast Details";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
