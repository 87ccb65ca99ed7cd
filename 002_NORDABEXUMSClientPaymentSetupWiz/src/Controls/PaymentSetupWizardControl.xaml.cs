using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.PaymentSetupWizard.Controls
{
	/// <summary>
	/// Interaction logic for PaymentSetupWizardControl.xaml: the wizard view the payment setup
	/// wizard form hosts. It shows the active group's active page, with that page's own control
	/// where it has one, and the page's navigation buttons.
	/// </summary>
	public partial class PaymentSetupWizardControl : NordabexUserControl
	{
		public PaymentSetupWizardControl()
		{
			InitializeComponent();
		}
	}
}
