/*
 * Describes one row of a user log report: who acted, on which machine, what kind of action, when,
 * and for which customer.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Admin.Security
{
    [Serializable]
    [DataContract]
    public class UserLogReportEntry : ModelBase
    {
        /// <summary>
        /// UserLogID maps onto the inherited LongModelID, so both names hold one 64-bit value.
        /// </summary>
        [DataMember]
        public long UserLogID
        {
            get { return LongModelID; }
            set { LongModelID = value; }
        }

        [DataMember]
        public User User { get; set; }

        [DataMember]
        public string MachineName { get; set; }

        [DataMember]
        public LogActionType LogActionType { get; set; }

        /// <summary>
        /// Non-nullable, so an entry built without a date reads as DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime DateCreated { get; set; }

        [DataMember]
        public Customer Customer { get; set; }

        [DataMember]
        public string LimitParameters { get; set; }
    }
}
