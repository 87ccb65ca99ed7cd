/*
 * Three named sizes, saved by name and read back with Small as the fallback.
 */
namespace NORDABEX.UMS.Client.Settings
{
    public enum ACPSize
    {
        Small,
        Medium,
        Large
    }
}
