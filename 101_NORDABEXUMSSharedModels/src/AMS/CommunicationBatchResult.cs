/*
 * Reports a batch outcome at three levels: one batch-wide message, errors tied to a communication
 * type and provider, and the individual results. It does not derive from ModelBase.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.AMS
{
    [Serializable]
    [DataContract]
    public class CommunicationBatchResult
    {
        [DataMember]
        public string BatchLevelErrorMessage { get; set; }

        /// <summary>
        /// Both collections are null until assigned; the class creates neither.
        /// </summary>
        [DataMember]
        public ModelCollection<TypeLevelError> TypeLevelErrors { get; set; }

        [DataMember]
        public ModelCollection<CommunicationResult> Results { get; set; }
    }
}
