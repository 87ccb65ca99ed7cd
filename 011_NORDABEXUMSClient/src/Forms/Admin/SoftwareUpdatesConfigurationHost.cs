/*
 * Hands a new SoftwareUpdateView to the base form's constructor, then sets a resizable window with
 * a 640 by 450 minimum size, no icon and a title read from the resource strings.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.Presentation.Forms;

namespace NORDABEX.UMS.Client.Forms.Admin
{
	/// <summary>
	/// Summary description for SoftwareUpdatesConfigurationHost.
	/// </summary>
	public class SoftwareUpdatesConfigurationHost : NordabexBaseElementHostForm
	{
		public SoftwareUpdatesConfigurationHost() : base(new Views.Admin.SoftwareUpdate.SoftwareUpdateView())
		{
			InitializeComponent();
		}

        #region Windows Form Designer generated code
        private void InitializeComponent()
		{
			this.SuspendLayout();

            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.MinimumSize = new Size(640, 450);
			this.FormBorderStyle = FormBorderStyle.Sizable;

 			this.Name = "SoftwareUpdatesConfigurationHost";
            this.ShowIcon = false;
			this.Text = ResourceHolder.GetString("SoftwareUpdates.Form.Title");
			this.ResumeLayout(false);
        }
        #endregion
	}
}
