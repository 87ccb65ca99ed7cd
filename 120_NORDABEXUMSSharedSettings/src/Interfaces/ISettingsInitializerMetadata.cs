/*
 * Export metadata whose Identifier, parsed as a Guid, orders migrations and marks them done.
 */
namespace NORDABEX.UMS.Shared.Settings.Interfaces
{
    public interface ISettingsInitializerMetadata
    {
        string Identifier { get; }
    }
}
