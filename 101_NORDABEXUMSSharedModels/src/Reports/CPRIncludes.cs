/*
 * Report scope: customers, contacts or both. Customers is 0, the default.
 */
namespace NORDABEX.UMS.Shared.Models.Reports
{
    public enum CPRIncludes
    {
        Customers = 0,
        Contacts = 1,
        Both = 2
    }
}
