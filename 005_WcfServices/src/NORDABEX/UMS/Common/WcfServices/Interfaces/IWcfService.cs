namespace NORDABEX.UMS.Common.WcfServices.Interfaces
{
    /// <summary>
    /// The contract under which every hosted WCF service is exported, so the services controller
    /// can find it together with its <see cref="IWcfServiceMetadata"/>.
    /// </summary>
    public interface IWcfService
    {
    }
}
