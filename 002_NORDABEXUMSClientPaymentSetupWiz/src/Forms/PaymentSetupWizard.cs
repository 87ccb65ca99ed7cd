/*
 * Hosts the wizard in a Windows Forms window: InitializeComponent sizes and titles the form, then
 * the constructor places a PaymentSetupWizardControl as the element host's child.
 */
namespace NORDABEX.UMS.Client.PaymentSetupWizard.Forms {

	using System.Drawing;

	using NORDABEX.UMS.Client.Presentation.Forms;
	using NORDABEX.UMS.Client.PaymentSetupWizard.Controls;

	/// <summary>
	/// The main form for the Payment Setup Wizard Client.
	/// </summary>
	public class PaymentSetupWizard : NordabexBaseElementHostForm {

		#region Constructors

		public PaymentSetupWizard() {
			this.InitializeComponent();

			this.ElementHost.Child = new PaymentSetupWizardControl();
		}

		#endregion

		#region Methods

		private void InitializeComponent() {
			this.SuspendLayout();
			this.ClientSize = new Size(800, 600);
			this.Name = "PaymentSetupWizard";
			this.Text = "Payment Setup Wizard";
			this.ResumeLayout(false);
		}

		#endregion

	}

}
