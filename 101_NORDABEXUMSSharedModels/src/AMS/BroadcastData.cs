/*
 * Holds one broadcast's data for serialization: its identifiers, name and description, the
 * MessageTemplate it sends, its BroadcastDetail entries and status, and who last altered it and
 * when. It has no logic, and every property is a plain data contract member.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.AMS
{
    [Serializable]
    [DataContract]
    public class BroadcastData : ModelBase
    {
		[DataMember]
        public int BroadcastID { get; set; }

		[DataMember]
        public int MsgSystemBroadcastID { get; set; }

		[DataMember]
        public int CompanyID { get; set; }

		[DataMember]
        public int UserAltered { get; set; }

        [DataMember]
        public DateTime DateAltered { get; set; }

		[DataMember]
        public string BroadcastName { get; set; }

		[DataMember]
        public string BroadcastDescription { get; set; }

		[DataMember]
        public MessageTemplate MessageTemplate { get; set; }

		/// <summary>
		/// Nothing in this class initializes the collection, so it stays null until a caller sets
		/// it.
		/// </summary>
		[DataMember]
        public ModelCollection<BroadcastDetail> BroadcastDetails { get; set; }

		[DataMember]
        public string LimitParameters { get; set; }

		[DataMember]
        public BroadcastStatus BroadcastStatus { get; set; }

        [DataMember]
        public int AMSTypeID { get; set; }
    }
}
