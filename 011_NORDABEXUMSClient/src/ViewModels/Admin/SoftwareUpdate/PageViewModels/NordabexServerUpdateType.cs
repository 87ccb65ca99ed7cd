/*
 * Two server update kinds, each tagged with a Description attribute that holds a dotted label key
 * string.
 */
using System.ComponentModel;

namespace NORDABEX.UMS.Client.ViewModels.Admin.SoftwareUpdate.PageViewModels
{
    public enum NordabexServerUpdateType
    {
        [Description("SoftwareUpdates.AutomaticUpdates.Label.ServerType.ServerOnly")]
        ServerOnly,

        [Description("SoftwareUpdates.AutomaticUpdates.Label.ServerType.Full")]
        Full
    }
}
