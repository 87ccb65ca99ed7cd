/*
 * AccountNote is a note attached to a customer or location. It carries the note's ID columns,
 * category, print-on setting, subject, text, flags, dates, the users who created and altered it,
 * and its attachments. AccountNotePrepopulate bundles the option lists for note-for entries,
 * categories and print-on choices, which can be used to fill a note editor.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Shared.Models.Customers
{
    [Serializable]
    [DataContract]
    public class AccountNote : ModelBase
    {
        /// <summary>
        /// Customer property.
        /// </summary>
        [DataMember]
        public Customer Customer { get; set; }

        /// <summary>
        /// Location property.
        /// </summary>
        [DataMember]
        public Location Location { get; set; }
        
        /// <summary>
        /// The query column for Customer notes.
        /// </summary>
        [DataMember]
        public int CustomerNoteID { get; set; }
        
        /// <summary>
        /// The query column for Location notes.
        /// </summary>
        [DataMember]
        public int LocationNoteID { get; set; }
        
        /// <summary>
        /// Additional ID used to match to the output model field. Defaults to the Note's Model id.
        /// </summary>
        [DataMember]
        public int NoteID
        {
            // Reads and writes the inherited ModelID, so the base identity and NoteID are always
            // the same value.
            get { return ModelID; }
            set { ModelID = value; }
        }

        [DataMember]
        public int NoteForID { get; set; }

        [DataMember]
        public NoteType NoteCategory { get; set; }

        [DataMember]
        public NotePrintOn NotePrintOn { get; set; }

        [DataMember]
        public string NoteSubject { get; set; }

        [DataMember]
        public string Note { get; set; }

        [DataMember]
        public bool IsGrace { get; set; }

        [DataMember]
        public bool IsDisplayed { get; set; }

        [DataMember]
        public bool IsPaymentCenter { get; set; }

        [DataMember]
        public string NoteDocFileName { get; set; }

        [DataMember]
        public bool Swapped { get; set; }

        /// <summary>
        /// Both dates are non-nullable, so an unset date is DateTime.MinValue rather than null.
        /// </summary>
        [DataMember]
        public DateTime GraceDate { get; set; }

        [DataMember]
        public DateTime ExpirationDate { get; set; }

        [DataMember]
        public User UserAltered { get; set; }

        [DataMember]
        public User UserCreated { get; set; }

        [DataMember]
        public DateTime DateCreated { get; set; }

        [DataMember]
        public DateTime DateAltered { get; set; }

        /// <summary>
        /// Nothing initializes this collection, so it stays null until it is assigned.
        /// </summary>
        [DataMember]
        public ModelCollection<Document> Attachments { get; set; }
    }

    /// <summary>
    /// Does not derive from ModelBase, so it has no model ID and works only as a container for the
    /// three lists.
    /// </summary>
    [Serializable]
    [DataContract]
    public class AccountNotePrepopulate
    {

        [DataMember]
        public ModelCollection<NORDABEXConstantEntry> NoteFor { get; set; }

        [DataMember]
        public ModelCollection<NoteType> NoteCategories { get; set; }

        [DataMember]
        public ModelCollection<NotePrintOn> NotePrintOn { get; set; }

    }
}
