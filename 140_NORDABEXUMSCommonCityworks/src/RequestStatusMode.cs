/*
 * Kind of change made to a request; values start at 1, so an unset field (0) matches no member.
 */
namespace NORDABEX.UMS.Common.Cityworks
{
    public enum RequestStatusMode
    {
        Create = 1,
        Edit = 2,
        Delete = 3
    }
}
