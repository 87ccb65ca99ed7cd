/*
 * Pairs a LogAction value with its description; unlike the other models here, it does not derive
 * from ModelBase.
 */
namespace NORDABEX.UMS.Shared.Models
{
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    [DataContract]
    public class LogActionType
    {
        [DataMember]
        public LogAction LogAction { get; set; }

        [DataMember]
        public string LogActionDesc { get; set; }
    }
}
