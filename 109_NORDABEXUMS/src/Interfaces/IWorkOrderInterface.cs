/*
 * Declares a WCF contract for service order interface settings: form options, configuration bases,
 * and associations between companies and configurations, which callers can fetch, save and delete.
 */
using System.Data;
using System.ServiceModel;
using NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.ServiceOrders;
using Nordabex.Ums.Wcf.Infrastructure.Shared;

namespace NORDABEX.UMS.Interfaces
{
	/// <summary>
	/// The two ServiceKnownType attributes register the closed ModelCollection types as known types
	/// for every operation of this contract, so the serializer recognises them wherever they appear
	/// in messages.
	/// </summary>
	[ServiceContract(Namespace = "NORDABEX.UMS.Interfaces")]
	[WcfServicePath("workorderinterface")]
	[ExceptionMarshallingBehavior]
	[ServiceKnownType(typeof(Shared.Models.ModelCollection<ServiceOrderInterfaceConfigurationBase>))]
	[ServiceKnownType(typeof(Shared.Models.ModelCollection<CompanyServiceOrderInterfaceConfigurationAssociation>))]
	public interface IWorkOrderInterface
	{
		[OperationContract]
		DataSet FetchWOInterfaceFormOptions(int CompanyID);

		[OperationContract]
		Shared.Models.ModelCollection<ServiceOrderInterfaceConfigurationBase> GetConfigurationBases();
		[OperationContract]
		Shared.Models.ModelCollection<ServiceOrderInterfaceConfigurationBase> GetConfigurationBasesForActiveProviders();
		/// <summary>
		/// The C# compiler applies the null default at each call site, and it is not part of WCF
		/// metadata, so proxies generated from the service description require the argument
		/// explicitly.
		/// </summary>
		[OperationContract]
		Shared.Models.ModelCollection<CompanyServiceOrderInterfaceConfigurationAssociation> GetCompanyConfigurationAssociations(int? companyID = null);
		[OperationContract]
		bool SaveCompanyConfigurationAssociation(Shared.Models.ModelCollection<CompanyServiceOrderInterfaceConfigurationAssociation> associations, int userAltered);
		[OperationContract]
		bool DeleteConfiguration(int serviceOrderProviderConfigurationID, byte[] rowVersion);
	}
}
