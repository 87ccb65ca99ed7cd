/*
 * Shows ConfigureEbillView inside the base form's element host, in a sizable 800 by 550 window
 * without an icon, titled Configure eBill.
 */
using NORDABEX.UMS.Client.Presentation.Forms;
using NORDABEX.UMS.Client.Views.Admin;
using System.Drawing;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Forms.Company
{
	public class ConfigureEbillHost : NordabexBaseElementHostForm
	{
		public ConfigureEbillHost()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			ElementHost.Child = new ConfigureEbillView();
		}

		private void InitializeComponent()
		{
			SuspendLayout();
			BackgroundImageLayout = ImageLayout.None;
			ClientSize = new Size(800, 550);
			Name = "Configure eBill";
			ResumeLayout(false);

			Text = "Configure eBill";
			FormBorderStyle = FormBorderStyle.Sizable;
			ShowIcon = false;
		}
	}
}
