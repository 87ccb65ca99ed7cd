namespace NORDABEX.UMS.Client.Common.ViewModels.Transactions.EditReversal;

using System.Threading;



/// <summary>
/// Provides MVVM support for the Reversal Selection Wizard.
/// </summary>
public class EditReversalWizardViewModel : EditReversalViewModelBase
{
    //** Constructors

    public EditReversalWizardViewModel() { }


    //** API

    /// <summary>
    /// Runs code on a threaded event after ActivateNext is called.
    /// </summary>
    public void ActivateNextPopulate()
    {
        // Clears the current details, then reloads them on a background thread.
        var thread = new Thread(ActivateNextPopulateCore) { IsBackground = true };
        thread.Start();
    }

    private void ActivateNextPopulateCore()
    {
        // The clear is locked separately and released before PopulatePaymentDetailsCore takes the
        // same lock, so the two never deadlock.
        lock (PopulateLock)
        {
            FilterConditions.ClearItems();
        }

        PopulatePaymentDetailsCore();
    }
}
