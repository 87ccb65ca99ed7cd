/*
 * Pairs a CommunicationSeed with a numeric statement ID. It serves as one entry of
 * StatementCommunicationBatchParameters.
 */
using NORDABEX.UMS.Shared.Models;
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.AMS
{
    [Serializable]
    [DataContract]
    public class CommunicationSeedStatement
    {
        [DataMember]
        public CommunicationSeed Seed { get; set; }

        [DataMember]
        public long StatementId { get; set; }
    }
}
