/*
 * Exposes a PopupNote read-only under display names: the note id, the note subject, the priority
 * as an int and the note text.
 */
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Client.ViewModels.Common
{
    public class PopupNoteViewModel : ViewModelBase<PopupNote>
    {
        public PopupNoteViewModel(PopupNote PopupNote) : base(PopupNote) { }

        public int SubjectID
        {
            get { return this.Model.NoteID; }
        }
        public string MessageText
        {
            get { return this.Model.NoteSubject; }
        }
        public int MessageValue
        {
            // The same PriorityID value feeds both MessageValue and IsCritical, which is true only
            // for a priority of 1.
            get { return (int)this.Model.PriorityID; }
        }
        public string Remarks
        {
            get { return this.Model.Note; }
        }
        public bool IsCritical
        {
            get { return this.Model.PriorityID == 1; }
        }
    }
}
