/*
 * Collects the Maximo constants used to build REST requests and UI links: the service order kinds,
 * OSLC endpoint paths, query fragments and the field lists to select. The endpoint paths already
 * end in a query string, and the query fragments start with & so they can be appended to them. The
 * {0} and {1} placeholders are meant for string.Format.
 */
using System.Collections.Generic;

namespace NORDABEX.UMS.Maximo.Shared {
    public enum MaximoServiceOrderType {
        /// <summary>
        /// Description attributes give the display text for each kind; ServiceRequest is value 0
        /// and therefore the default.
        /// </summary>
        [System.ComponentModel.Description("Service Request")]
        ServiceRequest,
        [System.ComponentModel.Description("Work Order")]
        WorkOrder
    }

    public static class MaximoUtils {
        public const string ProviderName = "Maximo";

        public const string NordabexSREndpoint = "oslc/os/cusisr?lean=1";

        public const string NordabexWOEndpoint = "oslc/os/cusiwo?lean=1";

        public const string NordabexLocEndpoint = "oslc/os/cusiloc?lean=1";

        public const string NordabexCustEndpoint = "oslc/os/cusicust?lean=1";

        /// <summary>
        /// {0} sits in the path before the query string, so the formatted result still ends with
        /// lean=1.
        /// </summary>
        public const string NordabexLocUpdateEndpoint = "oslc/os/cusiloc/{0}?lean=1";

        public const string NordabexCustUpdateEndpoint = "oslc/os/cusicust/{0}?lean=1";

        /// <summary>
        /// Example: with location L and select list S, appending the formatted fragment turns
        /// oslc/os/cusisr?lean=1 into
        /// oslc/os/cusisr?lean=1&amp;oslc.where=location=L&amp;oslc.select=S.
        /// </summary>
        public const string ServiceRequestEndpoint = "&oslc.where=location={0}&oslc.select={1}";

        public const string WorkOrderEndpoint = "&oslc.where=location={0}&oslc.select={1}";

        /// <summary>
        /// {0} takes a work order's workorderid, the value the model reads into WorkOrderID; the
        /// service request link takes ticketuid in the same way.
        /// </summary>
        public const string WorkOrderExternalLink = "ui/?&event=loadapp&value=wotrack_cs&additionalevent=useqbe&additionaleventvalue=workorderid={0}&forcereload=true";

        public const string ServiceRequestExternalLink = "ui/?&event=loadapp&value=sr&additionalevent=useqbe&additionaleventvalue=ticketuid={0}&forcereload=true";

        /// <summary>
        /// Field names for oslc.select on service requests, including ticketuid, ticketid and the
        /// date keys that MaximoServiceOrderModel maps.
        /// </summary>
        public static readonly List<string> ServiceRequestParams = new List<string>() {
      "ticketuid",
      "owner",
      "ownergroup",
      "reportdate",
      "status",
      "description",
      "ticketid",
      "internalpriority",
      "class",
      "classstructure.description_class",
      "schedstart",
      "schedfinish",
      "actstart",
      "actfinish"
    };
        /// <summary>
        /// Work order counterpart, including wonum and workorderid.
        /// </summary>
        public static readonly List<string> WorkOrderParams = new List<string>() {
      "description",
      "reportdate",
      "reportedby",
      "status",
      "wonum",
      "opriority",
      "worktype",
      "class",
      "classstructure.description_class",
      "owner",
      "ownergroup",
      "workorderid",
      "schedstart",
      "schedfinish",
      "actstart",
      "actfinish"
    };
    }
}
