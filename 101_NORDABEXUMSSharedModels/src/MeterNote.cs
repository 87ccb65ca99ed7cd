/*
 * Attaches a Note to a Meter and a Location. MeterNoteID lives in its own private _id field rather
 * than in any inherited ID.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable, DataContract]
    public class MeterNote : Note
    {
        private int _id;
        private Meter _meter;
        [DataMember]
        public virtual int MeterNoteID
        {
            get { return _id; }
            set { _id = value; }
        }

        [DataMember]
        public virtual Meter Meter { get { return _meter; } set { _meter = value; } }

        /// <summary>
        /// Location and Meter are independent; setting one does not set the other.
        /// </summary>
        private Location _location;
        [DataMember]
        public virtual Location Location { get { return _location; } set { _location = value; } }
    }
}
