/*
 * Defines serializable request shapes that hold lists of work order ids, descriptions, customer
 * ids and location ids; the by-ids variant carries only the customer and location lists.
 */
using System.Collections.Generic;

namespace NORDABEX.UMS.Cityworks.Shared.Models.Requests
{
    [System.Serializable]
    public class WorkOrderSearchRequest
    {
        public List<string> WorkOrderId { get; set; }
        public List<string> Description { get; set; }
        public List<int> CustomerID { get; set; }
        public List<int> LocationID { get; set; }
    }

    [System.Serializable]
    public class WorkOrderSearchByIdsRequest
    {
        public List<int> CustomerID { get; set; }
        public List<int> LocationID { get; set; }
    }
}
