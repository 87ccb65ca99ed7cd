/*
 * Carries one note for display: nullable customer and location note IDs, a note type, subject and
 * text, creation and effective dates, grace and expiration settings, a print target and a
 * priority. The type, print target and priority each come both as an ID and as display text.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Common
{
    [Serializable]
    [DataContract]
    public partial class PopupNote : ModelBase
    {
        /// <summary>
        /// NoteID is a property of its own and is not mapped onto the inherited ModelID.
        /// </summary>
        [DataMember]
        public int NoteID { get; set; }

        [DataMember]
        public int? CustomerNoteID { get; set; }

        [DataMember]
        public int? LocationNoteID { get; set; }

        [DataMember]
        public int NoteForID { get; set; }

        [DataMember]
        public int NoteTypeID { get; set; }

        [DataMember]
        public string NoteType { get; set; }

        [DataMember]
        public string NoteSubject { get; set; }

        [DataMember]
        public string Note { get; set; }

        [DataMember]
        public DateTime DateCreated { get; set; }

        [DataMember]
        public bool IsGrace { get; set; }

        /// <summary>
        /// Nullable and separate from IsGrace; nothing here keeps the flag and the date consistent.
        /// </summary>
        [DataMember]
        public DateTime? GraceDate { get; set; }

        [DataMember]
        public bool IsDisplayed { get; set; }

        [DataMember]
        public int? PrintOnID { get; set; }

        [DataMember]
        public string PrintOn { get; set; }

        [DataMember]
        public DateTime? ExpirationDate { get; set; }

        /// <summary>
        /// PriorityID and Priority are set independently, so the text is not derived from the ID.
        /// </summary>
        [DataMember]
        public int? PriorityID { get; set; }
        [DataMember]
        public DateTime EffectiveDate { get; set; }

        [DataMember]
        public string Priority { get; set; }
    }
}
