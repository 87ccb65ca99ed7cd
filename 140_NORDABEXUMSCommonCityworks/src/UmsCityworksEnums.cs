/*
 * Nests the Status enum of request states; explicit values 1 to 5 leave 0 unnamed.
 */
namespace NORDABEX.UMS.Common.Cityworks
{
    public static class UmsCityworksEnums
    {
        public enum Status
        {
            Open = 1,
            Closeable = 2,
            Closed = 3,
            Error = 4,
            Canceled = 5
        }
    }
}
