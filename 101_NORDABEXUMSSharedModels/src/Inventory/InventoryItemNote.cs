/*
 * Extends the shared note with a link to an inventory item and attachment lists. The constructor
 * fills in defaults so a new note starts with empty text and subject, a priority and a creation
 * time.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Inventory
{
    /// <summary>
    /// General purpose note for an inventory item.
    /// </summary>
    [Serializable]
    [DataContract]
    public class InventoryItemNote : Note
    {
        public InventoryItemNote()
        {
            NoteText = string.Empty;
            Subject = string.Empty;
            Priority = new Priority();
            // Only the ID is set on the new Priority object; its other fields keep their defaults.
            Priority.PriorityID =  2; // Normal;
            // DateTime.Now gives local time, taken when the object is constructed.
            DateCreated = DateTime.Now;
            AttachmentsToAddEdit = new List<Document>();
            AttachmentsToDelete = new List<Document>();
        }

        [DataMember]
        public int InventoryItemNoteID { get; set; }

        [DataMember]
        public InventoryItem InventoryItem { get; set; }

        [DataMember]
        public ModelCollection<Document> Attachments { get; set; }

        /// <summary>
        /// The constructor starts this list and AttachmentsToDelete empty, but leaves Attachments
        /// null.
        /// </summary>
        [DataMember]
        public List<Document> AttachmentsToAddEdit { get; set; }
        [DataMember]
        public List<Document> AttachmentsToDelete { get; set; }
    }
}
