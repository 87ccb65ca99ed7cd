/*
 * Pairs a sent communication with its error text. Success is derived and is true exactly when
 * ErrorMessage is null or empty.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.AMS
{
    [Serializable]
    [DataContract]
    public class CommunicationResult
    {
        [DataMember]
        public SendableCommunication Communication { get; set; }

        [IgnoreDataMember]
        public bool CommunicationSucceeded => string.IsNullOrEmpty(ErrorMessage);

        [DataMember]
        public string ErrorMessage { get; set; }
    }
}
