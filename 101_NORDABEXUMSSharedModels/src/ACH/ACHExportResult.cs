/*
 * Returns the outcome of an ACH export: the parameters it ran with, the generated file text, the
 * customer entries that failed, each with its own ErrorMessage, and an overall error message.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace NORDABEX.UMS.Shared.Models.ACH
{
    [Serializable]
    [DataContract]
    public class ACHExportResult
    {
        [DataMember]
        public ACHExportParameters ACHExportParameters { get; set; }

        [DataMember]
        public String FileContents { get; set; }

        [DataMember]
        public IEnumerable<ACHCustomerEntry> ACHErrorRecords { get; set; }

        [DataMember]
        public String ErrorMessage { get; set; }
    }
}
