/*
 * Top-level view model for the import wizard window; it sets the form title.
 */
using NORDABEX.UMS.Client.ViewModels.Wizards;

namespace NORDABEX.UMS.Client.OwnershipUpdate.ViewModels
{
	public class OwnershipImportViewModel : WizardFormViewModel
	{
		public OwnershipImportViewModel()
		{
			FormText = "Ownership Import";
		}
	}
}
