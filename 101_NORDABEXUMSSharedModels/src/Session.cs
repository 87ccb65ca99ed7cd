/*
 * One session with its user and date. SessionID wraps the inherited ModelID, and LedgerMaster
 * references sessions through this type.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable]
    [DataContract]
    public class Session : ModelBase
    {
        [DataMember]
        public int SessionID 
        {
            get { return this.ModelID; }
            set { this.ModelID = value; }
        }

        [DataMember]
        public User SessionUser { get; set; }

        [DataMember]
        public DateTime SessionDate { get; set; }
    }
}
