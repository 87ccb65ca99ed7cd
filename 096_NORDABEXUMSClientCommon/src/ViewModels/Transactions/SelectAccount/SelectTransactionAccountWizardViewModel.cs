/*
 * Adds a wizard entry point that reloads the payment list for the current account on a background
 * thread.
 */
namespace NORDABEX.UMS.Client.Common.ViewModels.Transactions.SelectAccount;

using System.Threading;



/// <summary>
/// Provides MVVM support for the transactions wizard.
/// </summary>
public class SelectTransactionAccountWizardViewModel : SelectTransactionAccountViewModelBase
{
    public SelectTransactionAccountWizardViewModel() { }

    public void ActivateNextPopulate()
    {
        var thread = new Thread(ActivateNextPopulateCore) { IsBackground = true };
        thread.Start();
    }

    private void ActivateNextPopulateCore()
    {
        lock (PopulateLock)
        {
            // The clear takes the lock briefly and releases it. PopulatePaymentsCore then takes
            // the same lock again.
            FilterConditions.ClearItems();
        }

        PopulatePaymentsCore();
    }
}
