/*
 * Four states: None is the zero default, followed by three distinct warning kinds.
 */
namespace NORDABEX.UMS.Client.ViewModels.Wizards.RefundProcess
{
    public enum WarningStatus
    {
        None,
        SameAccountNo,
        SameCustomer,
        HasSOC
    }
}
