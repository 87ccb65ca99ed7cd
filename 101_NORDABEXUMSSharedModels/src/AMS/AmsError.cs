/*
 * Holds one error for an account, location and phone number: a message and a code, in a model
 * based on ModelBase.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.AMS
{
    [Serializable]
    [DataContract]
    public class AmsError : ModelBase
    {
        public String AccountNo { get; set; }
        public String LocationNo { get; set; }
        public String PhoneNo { get; set; }
        public String ErrorMessage { get; set; }
        public String ErrorCode { get; set; }
    }
}
