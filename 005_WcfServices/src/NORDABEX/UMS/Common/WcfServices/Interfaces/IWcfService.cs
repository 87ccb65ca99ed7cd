namespace NORDABEX.UMS.Common.WcfServices.Interfaces
{
    /// <summary>
    /// Marks a class as a WCF service that the server hosts: WcfServiceExportAttribute exports
    /// each service under this contract, and the services controller finds them by it, with
    /// IWcfServiceMetadata as the export's metadata.
    /// </summary>
    public interface IWcfService
    {
    }
}
