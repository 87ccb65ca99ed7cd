/*
 * Wizard form view model for the data extract wizard; its only behaviour is setting the form
 * caption from the resource title.
 */
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.Common.DataExtractModule;
using NORDABEX.UMS.FWK.UI;


namespace NORDABEX.UMS.Client.DataExtractModule.ViewModels
{
    public class DataExtractFormViewModel : WizardFormViewModel
    {
        #region Construstors

        public DataExtractFormViewModel()
            : base()
        {
            this.FormText = ResourceHolder.GetString(DataExtractConstants.Title);
        }
        #endregion Construstors 
		}
}
