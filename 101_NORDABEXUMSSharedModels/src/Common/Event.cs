using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Common
{
    /// <summary>
    /// An event is a Note with scheduling and assignment data added: an interval, a Frequency, a
    /// set of days of the week, and flags.
    /// </summary>
    [Serializable]
    [DataContract]
    public class Event : Note
    {
        /// <summary>
        /// EventID is another name for the inherited NoteID, so an event and its note share one
        /// key. Setting either one changes both.
        /// </summary>
        [DataMember]
        public int EventID
        {
            get { return NoteID; }
            set { NoteID = value; }
        }
        [DataMember]
        public UI.MenuItemEntry MenuItem { get; set; }

        [DataMember]
        public int Interval { get; set; }

        [DataMember]
        public Frequency Frequency { get; set; }

        [DataMember]
        public EventDayOfWeek DaysOfWeek { get; set; }

        [DataMember]
        public bool IsExpiring { get; set; }

        [DataMember]
        public bool HasAttachments { get; set; }

        [DataMember]
        public bool IsOnlyAssignedUser { get; set; }

        [DataMember]
        public bool IsNotAssigned { get; set; }
    }
}
