/*
 * Wizard form view model for importing payments; its constructor only sets the form title from a
 * resource string.
 */
using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.ViewModels.Wizards.ImportPayments
{
    public class ImportPaymentsFormViewModel : WizardFormViewModel
    {
        public ImportPaymentsFormViewModel()
        {
            this.FormText = ResourceHolder.GetString("PaymentWizard_Title");
        }
    }
}
