/*
 * Extends the customer search contract with a settable location ID.
 */
namespace NORDABEX.UMS.Client.Common
{
    public interface ITransferSearch : ICustomerSearch, ISearch
    {
        int LocationID { get; set; }
    }
}
