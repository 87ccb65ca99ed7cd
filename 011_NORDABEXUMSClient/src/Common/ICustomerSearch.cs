/*
 * Adds a settable customer ID to the ISearch contract.
 */
namespace NORDABEX.UMS.Client.Common
{
    public interface ICustomerSearch : ISearch
    {
        int CustomerID { get; set; }
    }
}
