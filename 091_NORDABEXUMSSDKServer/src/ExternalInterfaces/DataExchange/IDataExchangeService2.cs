using System.ServiceModel;
using Nordabex.Ums.Wcf.Infrastructure.Shared;

namespace NORDABEX.UMS.SDK.Common.ExternalInterfaces.DataExchange
{
	/// <summary>
	/// The "dataexchange" service as one contract: the data exchange operations and the property
	/// management operations, both of which DataExchangeService implements and the client's
	/// DataExchangeServiceClient calls.
	/// </summary>
	[ServiceContract(Namespace = "NORDABEX.UMS.Interfaces")]
	[WcfServicePath("dataexchange")]
	[NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions.ExceptionMarshallingBehavior]
	public interface IDataExchangeService2 : IDataExchangeService, IPropertyManagement
	{
	}
}
