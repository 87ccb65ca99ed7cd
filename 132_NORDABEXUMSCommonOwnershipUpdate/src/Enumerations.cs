/*
 * Lists the filter kinds for reading ownership updates; None is first, so it is the default zero
 * value.
 */
namespace NORDABEX.UMS.Common.OwnershipUpdate
{
    public static class Enumerations
    {
        public enum OwnershipUpdateReadFilterType
        {
            None,
            LocationID,
            CustomerID,
            CycleID,
            RouteID,
            Parcel,
            LocationNumber
        }
    }
}
