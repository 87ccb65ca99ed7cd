/*
 * Holds the relative WCF path that IOwnershipUpdate is registered under.
 */
namespace NORDABEX.UMS.Common.OwnershipUpdate
{
    public static class OwnershipUpdateConstants
    {
        public const string ServicePath = "ownershipupdate";
    }
}
