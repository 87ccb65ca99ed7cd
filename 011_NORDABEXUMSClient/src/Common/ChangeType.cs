/*
 * Two-member enum numbered 1 and 2, so the default value 0 names no member.
 */
namespace NORDABEX.UMS.Client.Common
{
    public enum ChangeType
    {
        AccountNumber = 1,
        LocationNumber = 2
    }
}
