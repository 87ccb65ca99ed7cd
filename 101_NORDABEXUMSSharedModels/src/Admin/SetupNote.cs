/*
 * Stores one note for a menu item: its label and text, checked and system flags, control type, and
 * who altered it and when.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Admin
{
    [Serializable]
    [DataContract]
    public class SetupNote : ModelBase
    {
        /// <summary>
        /// SetupNoteID maps onto the inherited ModelID, so either name reads and writes one value.
        /// </summary>
        [DataMember]
        public int SetupNoteID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        [DataMember]
        public int MenuItemID { get; set; }

        [DataMember]
        public string LabelText { get; set; }

        [DataMember]
        public string NoteText { get; set; }

        /// <summary>
        /// Both flags are plain bools and default to false when unset.
        /// </summary>
        [DataMember]
        public bool IsChecked { get; set; }

        [DataMember]
        public bool IsSystem { get; set; }

        [DataMember]
        public ControlType ControlType { get; set; }

        [DataMember]
        public User UserAltered { get; set; }

        [DataMember]
        public DateTime DateAltered { get; set; }
    }
}
