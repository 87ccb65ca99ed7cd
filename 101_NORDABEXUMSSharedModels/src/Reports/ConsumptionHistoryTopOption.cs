/*
 * What top results are ranked by: bills, accounts or customers. Bills is 0, the default.
 */
namespace NORDABEX.UMS.Shared.Models.Reports
{
    public enum ConsumptionHistoryTopOption
    {
        Bills = 0,
        Accounts = 1,
        Customers = 2
    }
}
