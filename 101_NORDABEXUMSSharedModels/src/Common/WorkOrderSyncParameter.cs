/*
 * Pairs a configuration ID with a DataTable of data.
 */
using System.Data;

namespace NORDABEX.UMS.Shared.Models.Common
{
    public class WorkOrderSyncParameter
    {
        public int ConfigurationID { get; set; }
        public DataTable Data { get; set; }
    }
}
