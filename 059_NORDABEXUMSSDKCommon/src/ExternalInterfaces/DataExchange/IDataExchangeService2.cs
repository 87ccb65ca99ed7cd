using System.ServiceModel;
using Nordabex.Ums.Wcf.Infrastructure.Shared;

namespace NORDABEX.UMS.SDK.Common.ExternalInterfaces.DataExchange
{
    /// <summary>
    /// The one data-exchange contract the server exports at "dataexchange": the provider export
    /// operations and the property-management interface operations together.
    /// </summary>
    [ServiceContract(Namespace = "NORDABEX.UMS.Interfaces")]
    [WcfServicePath("dataexchange")]
    [NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions.ExceptionMarshallingBehavior]
    public interface IDataExchangeService2 : IDataExchangeService, IPropertyManagement
    {
    }
}
