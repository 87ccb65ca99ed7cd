/*
 * Wizard variant: on a background thread, ActivateNextPopulate waits for any running populate via
 * PopulateLock, clears the lines and re-raises CanContinue. It then starts a fresh populate on
 * another background thread.
 */
using System.Threading;


namespace NORDABEX.UMS.Client.Common.ViewModels.Transactions.EditNSF
{


    public class SelectNSFPayMethodsWizardViewModel: SelectNSFPayMethodsViewModelBase
    {


        #region ----- Public Methods -----

        public void ActivateNextPopulate()
        {
            new Thread(ActivateNextPopulateCore) { IsBackground = true }.Start();
        }

        #endregion


        #region ----- Private Methods -----

        private void ActivateNextPopulateCore()
        {
            lock (PopulateLock)
            {
                ClearPayMethodDetails();
            }
            RaiseContinueEvents();

            PopulatePayMethodDetails();
        }
        #endregion


    }

}
