/*
 * Exposes a note's ID and its attached documents without requiring the rest of INoteViewModel.
 */
using System.Collections.Generic;
using NORDABEX.UMS.Client.ViewModels.Common.Notes;

namespace NORDABEX.UMS.Client.ViewModels.Customers.Notes
{
    public interface IAttachmentHostNoteViewModel : IUmsViewModel
    {
        /// <summary>
        /// A class that implements both interfaces can satisfy this NoteID and INoteViewModel's
        /// with one property.
        /// </summary>
        int NoteID { get; }
        IList<DocumentViewModel> Attachments { get; }
    }
}
