/*
 * Read-only metadata for a WCF service: its contract type, a base path, and override values for
 * address, port and binding.
 */
namespace NORDABEX.UMS.Common.WcfServices.Interfaces
{
    using System;

    using NORDABEX.UMS.Common.WcfServices;

    public interface IWcfServiceMetadata
    {
        Type ServiceContractType { get; }
        string BasePath { get; }
        string OverrideBaseAddress { get; }
        ushort OverridePort { get; }
        ServiceBindingType OverrideBindingType { get; }
    }
}
