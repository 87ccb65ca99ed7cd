/*
 * Read-only wrapper that exposes a NoteType model's values and sorts instances by NoteTypeID.
 */
using NORDABEX.UMS.Shared.Models;
using System;

namespace NORDABEX.UMS.Client.ViewModels.Common.Notes
{
    public class NoteTypeViewModel : ViewModelBase<NoteType>, IComparable, IComparable<NoteTypeViewModel>
    {
        public int NoteTypeID
        { get => Model.NoteTypeID; }

        public string Description
        { get => Model.Description; }

        public int NoteForID
        { get => Model.NoteForID; }

        public NoteTypeViewModel(NoteType NoteType) : base(NoteType)
        {
        }

        /// <summary>
        /// Objects of another type cast to null and compare as ID 0.
        /// </summary>
        public int CompareTo(object obj)
        => this.CompareTo(obj as NoteTypeViewModel);

        /// <summary>
        /// Sorts ascending by NoteTypeID. For example, ID 3 compared with ID 7 gives a negative
        /// result.
        /// </summary>
        public int CompareTo(NoteTypeViewModel other)
        {
            var result = NoteTypeID;
            return result.CompareTo(other?.NoteTypeID ?? 0);
        }
    }
}
