/*
 * Chooses a server-only or a full update; ServerOnly, being 0, is the default.
 */
namespace NORDABEX.UMS.Shared.Deployment
{
    public enum NordabexServerUpdateType
    {
        ServerOnly = 0,
        Full = 1
    }
}
