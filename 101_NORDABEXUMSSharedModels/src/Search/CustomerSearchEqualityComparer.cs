using System.Collections.Generic;

namespace NORDABEX.UMS.Shared.Models.Search
{
    /// <summary>
    /// Treats two searches as one when CustomerID and LocationID match, so Distinct drops duplicate
    /// rows.
    /// </summary>
    public class CustomerSearchEqualityComparer : IEqualityComparer<CustomerSearch>
    {
        //Class to compare two Customer Searches
        //They are considered equal if the CustomerID and LocationID are 
        //equal
        public bool Equals(CustomerSearch cs1, CustomerSearch cs2)
        {

            // Two nulls are equal and one null is not.
            if (cs1 == null && cs2 == null)
                return true;
            else if (cs1 == null || cs2 == null)
                return false;
            else if ((cs1.CustomerID == cs2.CustomerID) && (cs1.LocationID == cs2.LocationID))
                return true;
            else
                return false;
        }

        // If Equals() returns true for a pair of objects 
        // then GetHashCode() must return the same value for these objects.
        public int GetHashCode(CustomerSearch cs)
        {
            // XOR gives equal hashes for equal pairs, but swapped values collide, e.g. 3,5 and 5,3
            // both hash to 6. A null cs throws here.
            int hCode = cs.CustomerID ^ cs.LocationID;
            return hCode.GetHashCode();
        }

    }
}
