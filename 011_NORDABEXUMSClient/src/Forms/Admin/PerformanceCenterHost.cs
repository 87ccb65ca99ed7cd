/*
 * Passes a new PerformanceCenterView to the base form's constructor, then gives the window a 900
 * by 600 client area, a resizable border, no icon and the caption Performance Center.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using NORDABEX.UMS.Client.Presentation.Forms;

namespace NORDABEX.UMS.Client.Forms.Admin
{
	/// <summary>
	/// Summary description for PerformanceCenter.
	/// </summary>
	public class PerformanceCenterHost : NordabexBaseElementHostForm
	{		
		public PerformanceCenterHost() : base(new Views.Admin.PerformanceCenterPages.PerformanceCenterView())
		{
			this.InitializeComponent();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(900, 600);
			this.Name = "PerformanceCenter";
			this.ResumeLayout(false);

            this.Text = "Performance Center";
            this.FormBorderStyle = FormBorderStyle.Sizable;
            this.ShowIcon = false;
		}
		#endregion
	}
}
