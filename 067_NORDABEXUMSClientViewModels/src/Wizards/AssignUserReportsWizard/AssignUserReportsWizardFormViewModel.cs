using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.ViewModels.Wizards.AssignUserReportsWizard
{
	/// <summary>
	/// View model for the Assign User Reports wizard form.
	/// </summary>
	/// <seealso cref="NORDABEX.UMS.Client.ViewModels.WizardFormViewModel" />
	public class AssignUserReportsWizardFormViewModel : WizardFormViewModel
	{
		public AssignUserReportsWizardFormViewModel()
		{
			// The title comes from a resource key, so a missing key shows whatever ResourceHolder
			// returns for it.
			this.FormText = ResourceHolder.GetString("AssignUserReportsWizardTitle");
		}
	}
}
