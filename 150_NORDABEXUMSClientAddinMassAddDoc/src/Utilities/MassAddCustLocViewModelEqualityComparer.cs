/*
 * Comparer that treats two customer/location view models as equal when both their customer and
 * location IDs match.
 */
using System.Collections.Generic;
using NORDABEX.UMS.Client.Addin.MassAddDocumentsNotesContacts.ViewModels;

namespace NORDABEX.UMS.Client.Addin.MassAddDocumentsNotesContacts.Utilities
{
    internal class MassAddCustLocViewModelEqualityComparer : IEqualityComparer<MassAddCustLocViewModel> 
    {
        public bool Equals(MassAddCustLocViewModel x, MassAddCustLocViewModel y)
        {
            // Two nulls compare equal; null against non-null compares unequal.
            return x?.CustomerId == y?.CustomerId && x?.LocationId == y?.LocationId;
        }

        public int GetHashCode(MassAddCustLocViewModel obj)
        {
            // Hashes on CustomerId alone, consistent with Equals; a null item hashes to 0.
            return (obj != null ? obj.CustomerId : 0);
        }
    }
}
