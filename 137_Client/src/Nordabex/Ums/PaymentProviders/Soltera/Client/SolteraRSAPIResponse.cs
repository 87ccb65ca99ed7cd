/*
 * Report API envelope holding the api name, version, a count and the list of SolteraReportResponse
 * transaction rows.
 */
using System.Collections.Generic;

namespace Nordabex.Ums.PaymentProviders.Soltera.Client
{
    public class SolteraRSAPIResponse
    {
        public string api { get; set; }

        public string version { get; set; }

        public int count { get; set; }

        public List<SolteraReportResponse> transactions { get; set; }
    }
}
