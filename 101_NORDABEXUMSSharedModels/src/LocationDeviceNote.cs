/*
 * Holds the text of one device note. LocationDeviceNoteID is ModelBase.ModelID, so equality and
 * hashing follow the base class's ID rules.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable, DataContract]
    public class LocationDeviceNote : ModelBase
    {
        private string _note;

        [DataMember]
        public virtual int LocationDeviceNoteID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }
        [DataMember]
        public virtual string DeviceNote
        {
            get { return _note; }
            set { _note = value; }
        }
    }
}
