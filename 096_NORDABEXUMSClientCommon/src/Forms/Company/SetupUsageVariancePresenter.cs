/*
 * Hosts a SetupUsageVarianceView in the base element-host form at 800 by 450, and disposes its
 * component container with the form.
 */
using System.ComponentModel;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Presentation.Forms;


namespace NORDABEX.UMS.Client.Common.Forms.Company
{
	public class SetupUsageVariancePresenter : NordabexBaseElementHostForm
	{
		#region private member variables

		private Container components = null;

		#endregion

		#region constructors and destructors

		/// <summary>
		/// The view and the flag are passed unchanged to the base constructor.
		/// </summary>
		public SetupUsageVariancePresenter()
			: base(new SetupUsageVarianceView(),true)
		{
			this.InitializeComponent();
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region private methods

		private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Text = "SetupUsageVariancePresenter";
		}

		#endregion

	}
}
