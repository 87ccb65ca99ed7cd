/*
 * Wizard form view model whose only behavior is setting its window title from a string resource at
 * construction.
 */
using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.ViewModels.Wizards.CustomerContactWizard
{
    public class CustomerContactWizardFormViewModel : WizardFormViewModel
    {
        #region "Constructors"

        public CustomerContactWizardFormViewModel()
            : base()
        {
            FormText = ResourceHolder.GetString("CustomerContactWizard_Title");
        }

        #endregion
    }

}
