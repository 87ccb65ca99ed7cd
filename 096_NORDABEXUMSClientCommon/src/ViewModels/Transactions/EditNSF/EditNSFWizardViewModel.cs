/*
 * Wizard-page variant of the edit-NSF view model. ActivateNextPopulate starts a background thread
 * that clears the inherited FilterConditions under PopulateLock, waits for UpdateTaxLock to be
 * free, then runs the inherited PopulatePaymentDetailsCore.
 */
using System.Threading;

using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;

namespace NORDABEX.UMS.Client.Common.ViewModels.Transactions.EditNSF
{
    public class EditNSFWizardViewModel: EditNSFViewModelBase
    {


        #region -----Public Methods-----

        public void ActivateNextPopulate()
        {
            new Thread(ActivateNextPopulateCore) { IsBackground = true }.Start();
        }
        #endregion


        #region -----Private Methods-----

        private void ActivateNextPopulateCore()
        {
            lock (PopulateLock)
            {
                FilterConditions.ClearItems();
            }
            // The empty body means acquiring and releasing the lock only waits until whichever
            // thread holds it lets go.
            lock (UpdateTaxLock)
            {
            }
            PopulatePaymentDetailsCore(); 
        }
        #endregion
    }

}
