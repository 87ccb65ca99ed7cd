using System.ServiceModel;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions;
using NORDABEX.UMS.Common.MUMUCommon.Models;
using NORDABEX.UMS.Shared.Models;


namespace NORDABEX.UMS.Common.MUMUCommon.Interfaces
{
	/// <summary>
	/// Defines the services that will be made available to the Client
	/// </summary>
	[ServiceContract(Namespace = "NORDABEX.UMS.Interfaces")]
	[WcfServicePath(NORDABEX.UMS.Common.MUMUCommon.MUMUModuleConstants.EndPointSite)]
	[ExceptionMarshallingBehavior]
	public interface IMUMUService
	{
		/// <summary>
		/// Retrieves the unique ServiceLocationMultipliers that match the list of Rate codes provided,
		/// for service addresses that have the Service responsible for billing
		/// </summary>
		[OperationContract]
		ModelCollection<ServiceLocationMultiplier> FetchSLMultipliers(
			ModelCollection<Rate> selectedRates, int userIDNo);

		/// <summary>
		/// Fetches all services matching the company ID and which the User has rights to see
		/// </summary>
		[OperationContract]
		ModelCollection<NORDABEX.UMS.Shared.Models.Service> FetchServices(int companyID, int userID);

		/// <summary>
		/// Fetches the rates that match thle passed in service, and which the User has access to
		/// </summary>
		[OperationContract]
		ModelCollection<Rate> FetchRates(Shared.Models.Service service, int userID);

		/// <summary>
		/// Saves one location's multipliers for the given user and returns the resulting model,
		/// which the caller should use in place of the one it sent.
		/// </summary>
		[OperationContract]
		ServiceLocationMultiplier SaveServiceLocationMultiplier(ServiceLocationMultiplier persist, int userIDNo);


   }
}
