/*
 * Records one failed communication by its account number and customer name, with the error message
 * for that failure.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.AMS
{
    [Serializable]
    [DataContract]
    public class MandatoryCommunicationError
    {
        [DataMember]
        public string AccountNo { get; set; }
        [DataMember]
        public string CustomerName { get; set; }
        [DataMember]
        public string ErrorMessage { get; set; }
    }
}
