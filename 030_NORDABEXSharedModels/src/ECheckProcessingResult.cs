/*
 * Reports the outcome of an e-check payment: a success flag, an ECheckProcessingErrorType naming
 * the kind of failure, the gateway's message, and the authorization code and transaction ID.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.Shared.Models
{
    [DataContract, Serializable]
    public class ECheckProcessingResult
    {
        [DataMember]
        public bool Success { get; set; }

        [DataMember]
        public ECheckProcessingErrorType ErrorType { get; set; }

        [DataMember]
        public string ResponseMessage { get; set; }

        [DataMember]
        public string AuthCode { get; set; }

        [DataMember]
        public string TransactionID { get; set; }
    }
}
