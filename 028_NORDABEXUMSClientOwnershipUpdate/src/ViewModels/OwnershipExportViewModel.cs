namespace NORDABEX.UMS.Client.OwnershipUpdate.ViewModels
{
	/// <summary>
	/// ViewModel for Ownership Export Wizard Form
	/// </summary>
	public class OwnershipExportViewModel : Client.ViewModels.Wizards.WizardFormViewModel
	{
		public OwnershipExportViewModel() : base()
		{
			// Title shown on the wizard form.
			this.FormText = "Ownership Export";
		}
	}
}
