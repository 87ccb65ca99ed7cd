using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Nordabex.Ums.PaymentProviders.Soltera.Shared
{
    /// <summary>
    /// Batch report reply; each row in transactions reuses the single-transaction SolteraResponse
    /// shape.
    /// </summary>
    [Serializable]
    [DataContract]
    public class SolteraReportingResponse
    {
        [DataMember(Name = "api")]
        public string Api { get; set; }

        [DataMember(Name = "version")]
        public string Version { get; set; }

        [DataMember(Name = "count")]
        public int Count { get; set; }

        [DataMember(Name = "transactions")]
        public List<SolteraResponse> Transactions  { get; set; }
    }
}
