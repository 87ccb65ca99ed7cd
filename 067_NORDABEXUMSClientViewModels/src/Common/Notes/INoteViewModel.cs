/*
 * Exposes a note's fields as read-only properties for display, on top of IUmsViewModel's members.
 */
using System;

namespace NORDABEX.UMS.Client.ViewModels.Common.Notes
{
    /// <summary>
    /// Defines a Note View Model.
    /// </summary>
    /// <seealso cref="NORDABEX.UMS.Client.ViewModels.IUmsViewModel" />
    public interface INoteViewModel : IUmsViewModel
    {
        /// <summary>
        /// Only getters are declared, so changes to a note must go through the implementing class.
        /// </summary>
        int NoteID { get; }
        NoteTypeViewModel NoteType { get; }
        String Subject { get; }
        String NoteText { get; }
        DateTime DateCreated { get; }
        UserViewModel UserCreated { get; }
        bool IsDisplayed { get; }
        bool IsGraceNote { get; }
        bool IsMessageCenterNote { get; } 
        NotePrintOnViewModel PrintOn { get; }
        /// <summary>
        /// ExpirationDate and EffectiveDate are non-nullable DateTime values, so every note reports
        /// a value for each.
        /// </summary>
        DateTime ExpirationDate { get; }
        bool IsPaymentCenterNote { get; }
        PriorityViewModel Priority { get; }  
        DateTime EffectiveDate { get; }
    }
}
