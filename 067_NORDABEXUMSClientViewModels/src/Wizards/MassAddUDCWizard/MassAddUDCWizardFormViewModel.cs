using System.Linq.Expressions;
using System.Text;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.Client.ViewModels.Wizards.MassAddUDCWizard
{
	/// <summary>
	/// Represents a form view model that encapsulates the wizard's logic and contains the page view models.
	/// </summary>
	public class MassAddUDCWizardFormViewModel : WizardFormViewModel
	{
		/// <summary>
		/// Initializes a new instance of the MassAddUDCWizardFormViewModel class.
		/// </summary>
		public MassAddUDCWizardFormViewModel()
			: base()
		{
			// Fixed title for the form; shown unless UseActivePageFormText is turned on and the
			// active page has a name.
			this.FormText = ResourceHolder.GetString("MassAddUDCWizard_Title");
		}
	}
}
