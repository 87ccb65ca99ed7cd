/*
 * Carries the outcome of one OSG export as an order number, an HTTP status code and a message.
 */
using System.Net;

namespace NORDABEX.UMS.Shared.Models.Billing.ExternalBillExport.OSG
{
    public class OSGExportResult
    {
        public string OrderNumber { get; set; }

        public System.Net.HttpStatusCode ReturnCode { get; set; }

        public string Message { get; set; }
       
    }
}
