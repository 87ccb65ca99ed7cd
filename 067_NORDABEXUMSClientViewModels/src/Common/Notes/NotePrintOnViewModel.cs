/*
 * Read-only wrapper that exposes the values of a NotePrintOn model and orders instances by
 * PrintOnID.
 */
using NORDABEX.UMS.Shared.Models;
using System;

namespace NORDABEX.UMS.Client.ViewModels.Common.Notes
{
    public class NotePrintOnViewModel : ViewModelBase<NotePrintOn>, IComparable, IComparable<NotePrintOnViewModel>
    {
        public int PrintOnID
        { get => Model.PrintOnID; }

        public string PrintOn
        { get => Model.PrintOn; }

        public bool Expires
        { get => Model.Expires; }

        public int PrintOnFor
        { get => Model.PrintOnFor; }

        public NotePrintOnViewModel(NotePrintOn NotePrintOn) : base(NotePrintOn)
        {
        }

        /// <summary>
        /// Sorts ascending by PrintOnID. A null other counts as ID 0, so an item with ID 5 sorts
        /// after null.
        /// </summary>
        public int CompareTo(NotePrintOnViewModel other)
        {
            var result = PrintOnID;
            return result.CompareTo(other?.PrintOnID ?? 0);
        }

        /// <summary>
        /// Any object that is not this type becomes null and is treated as ID 0.
        /// </summary>
        public int CompareTo(object obj)
        => CompareTo(obj as NotePrintOnViewModel);
    }
}
