/*
 * Exposes a payment entry's balance, current-due, applied-amount and service-address values, all
 * settable.
 */
namespace NORDABEX.UMS.Client.ViewModels.Payments
{
    public interface IBalanceEntryViewModel
    {
        decimal Balance { get; set; }
        decimal CurrentDue { get; set; }
        decimal AppliedAmount { get; set; }
        string ServiceAddress { get; set; }
    }
}
