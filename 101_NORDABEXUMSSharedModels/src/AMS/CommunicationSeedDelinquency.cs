/*
 * Pairs a CommunicationSeed with a DataTable of report data. Both are plain serializable members,
 * and the class has no behavior.
 */
using NORDABEX.UMS.Shared.Models;
using System;
using System.Runtime.Serialization;
using System.Data;

namespace NORDABEX.UMS.Shared.Models.AMS
{
    [Serializable]
    [DataContract]
    public class CommunicationSeedDelinquency
    {
        [DataMember]
        public CommunicationSeed Seed { get; set; }

        [DataMember]
        public DataTable ReportData { get; set; }
    }
}
