/*
 * Keeps popup notes in one collection that is never replaced. Setting Notes clears it and adds the
 * new notes, then signals that the derived flags have changed. CriticalNotes, HasNotes and
 * HasCriticalNotes are computed from the notes on every read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

using NORDABEX.UMS.Client.ViewModels.Collections;

namespace NORDABEX.UMS.Client.ViewModels.Common
{
    public class PopupViewModel : ViewModelBase
    {
        private readonly SyncObservableCollection<PopupNoteViewModel> _Notes = new SyncObservableCollection<PopupNoteViewModel>();

        public IEnumerable<PopupNoteViewModel> Notes
        {
            get => _Notes;

            set
            {
                // Clearing first makes the assignment replace the current notes rather than add to
                // them.
                if (_Notes != null)
                    ClearNotes();

                foreach (var note in value)
                    AddNote(note);

                // Both flags have no backing field, so they are notified here by hand after the
                // notes change.
                OnPropertyChanged(() => HasNotes, true);
                OnPropertyChanged(() => HasCriticalNotes, true);
            }
        }

        public IEnumerable<PopupNoteViewModel> CriticalNotes => Notes.Where(n => n.IsCritical);


        /// <summary>
        /// Count() walks the whole sequence on each read. For example, with three notes it counts
        /// all three just to return true.
        /// </summary>
        public bool HasNotes => Notes.Count() > 0;


        public bool HasCriticalNotes => CriticalNotes.Count() > 0;

        public PopupViewModel()
        { }

        private void AddNote(PopupNoteViewModel Note)
        {
            _Notes.Add(Note);
        }

        private void ClearNotes()
        {
            _Notes.Clear();
        }

    }
}
