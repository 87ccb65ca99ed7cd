/*
 * Hands a new ImportCustomersToTwilioView to the element-host base form, then creates the designer
 * container and sets the title.
 */
using NORDABEX.UMS.Client.Common.Views.Common;
using NORDABEX.UMS.Client.Presentation.Forms;

namespace NORDABEX.UMS.Client.Common.Forms.Common
{
	/// <summary>
	/// Windows Forms host for the WPF import-customers-to-Twilio view.
	/// </summary>
	public class ImportCustomersToTwilioPresenter : NordabexBaseElementHostForm
	{
		private System.ComponentModel.IContainer components = null;

		public ImportCustomersToTwilioPresenter()
			: base(new ImportCustomersToTwilioView(), true)
		{
			this.InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			// Releases the designer components only on an explicit Dispose; the base form is
			// disposed either way.
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Text = "ImportCustomersToTwilioPresenter";
		}
	}
}
