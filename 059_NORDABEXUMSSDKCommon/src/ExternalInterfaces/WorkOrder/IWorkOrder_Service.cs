/*
 * Declares the WCF contract through which clients configure, read, synchronize and query external
 * work-order (service order) providers, along with the flag and id enums its operations exchange.
 * Most older operations are kept as Obsolete entries beside company-scoped replacements that add a
 * companyID or configurationID parameter. Settings, providers and order lists often travel as
 * object, so the attribute list on the interface registers the concrete types the serializer may
 * meet at runtime. GetInterfaceCapabilities and GetActiveProviderCapabilitiesForCompany report
 * what a provider supports as InterfaceCapabilities flags.
 */
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using System;
using System.Data;
using System.Runtime.Serialization;
using System.ServiceModel;
using NORDABEX.Shared.WcfExtensions.ExceptionHandling;
using System.Collections.Generic;

namespace NORDABEX.UMS.SDK.Common.ExternalInterfaces.WorkOrder
{
	// The data contract serializer can only send a value declared as object, or as a generic over
	// object, if its runtime type is listed as a known type. A new provider therefore needs its
	// WorkOrderProvider<T>, ModelCollection<WorkOrderProvider<T>>, configuration and order model
	// types added here, or replies carrying them fail to serialize.
	[ServiceContract(Namespace = "NORDABEX.UMS.Interfaces")]
	[WcfServicePath("externalworkorder")]
	[NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions.ExceptionMarshallingBehavior]
	[ServiceKnownType(typeof(string))]
	[ServiceKnownType(typeof(WorkOrderProvider<object>))]
	[ServiceKnownType(typeof(WorkOrderProvider<NORDABEX.UMS.ElementsXS.Shared.Configuration>))]
	[ServiceKnownType(typeof(WorkOrderProvider<global::Nordabex.Ums.ServiceOrders.Shared.Configuration>))]
	[ServiceKnownType(typeof(WorkOrderProvider<NORDABEX.UMS.Shared.CityworksModule.CWConfiguration>))]
	[ServiceKnownType(typeof(WorkOrderProvider<NORDABEX.UMS.Maximo.Shared.Configuration>))]
	[ServiceKnownType(typeof(WorkOrderProvider<NORDABEX.UMS.Cartegraph.Shared.Configuration>))]
	[ServiceKnownType(typeof(ModelCollection<WorkOrderProvider<object>>))]
	[ServiceKnownType(typeof(ModelCollection<WorkOrderProvider<NORDABEX.UMS.ElementsXS.Shared.Configuration>>))]
	[ServiceKnownType(typeof(ModelCollection<WorkOrderProvider<global::Nordabex.Ums.ServiceOrders.Shared.Configuration>>))]
	[ServiceKnownType(typeof(ModelCollection<WorkOrderProvider<NORDABEX.UMS.Shared.CityworksModule.CWConfiguration>>))]
	[ServiceKnownType(typeof(ModelCollection<WorkOrderProvider<NORDABEX.UMS.Maximo.Shared.Configuration>>))]
	[ServiceKnownType(typeof(ModelCollection<WorkOrderProvider<NORDABEX.UMS.Cartegraph.Shared.Configuration>>))]
	[ServiceKnownType(typeof(NORDABEX.UMS.Shared.CityworksModule.CWConfiguration))]
	[ServiceKnownType(typeof(System.Data.DataSet))]
	[ServiceKnownType(typeof(System.Collections.ObjectModel.ObservableCollection<NORDABEX.UMS.ElementsXS.Shared.Models.ServiceOrderModel>))]
	[ServiceKnownType(typeof(System.Collections.ObjectModel.ObservableCollection<NORDABEX.UMS.Common.Cityworks.ViewModels.CwRequestUmsDisplay>))]
	[ServiceKnownType(typeof(System.Collections.ObjectModel.ObservableCollection<global::Nordabex.Ums.ServiceOrders.Shared.ServiceOrderModel>))]
	[ServiceKnownType(typeof(System.Collections.ObjectModel.ObservableCollection<NORDABEX.UMS.Maximo.Shared.MaximoServiceOrderModel>))]
	[ServiceKnownType(typeof(System.Collections.ObjectModel.ObservableCollection<NORDABEX.UMS.Cartegraph.Shared.CartegraphServiceOrderModel>))]
	[ServiceKnownType(typeof(NORDABEX.UMS.Maximo.Shared.MaximoServiceOrderModel))]
	[ServiceKnownType(typeof(NORDABEX.UMS.Cartegraph.Shared.CartegraphServiceOrderModel))]
    [ServiceKnownType(typeof(NORDABEX.UMS.Cityworks.Shared.Models.CityworksConfiguration))]
    [ServiceKnownType(typeof(System.Collections.Generic.List<NORDABEX.UMS.Cityworks.Shared.Models.CityworksDisplayModel>))]
	public interface IWorkOrderService
	{
		// A plain Obsolete attribute only raises a compiler warning, so existing callers still
		// build and the operation stays in the contract.
		[Obsolete("Replace calls with SaveConfiguration(int providerID, object inObj, int userAltered, int? configurationID);")]
		[OperationContract]
		void SaveSettings(int intWorkOrderAppID, object inObj);

		[Obsolete("Replace calls with SaveConfiguration(int providerID, object inObj, int userAltered, int? configurationID);")]
		[OperationContract]
		void SaveCompanySettings(int intWorkOrderAppID, object inObj, int companyID, int userAltered);

		// inObj is typed object, so whatever configuration is passed must be one of the known
		// types registered on the interface to cross the wire.
		[OperationContract]
		void SaveConfiguration(int intWorkOrderAppID, object inObj, int userAltered, int? configurationID);

		[Obsolete("Use ReadConfiguration(int) instead.")]
		[OperationContract]
		object ReadSettings(int intWorkOrderAppID);

		[Obsolete("Use ReadConfiguration(int) instead.")]
		[OperationContract]
		object ReadCompanySettings(int intWorkOrderAppID, int companyID);
		// Reads one stored configuration picked by provider id and configurationID, in place of
		// the single settings record per provider or per company read by the obsolete calls.
		[OperationContract]
		object ReadConfiguration(int intWorkOrderAppID, int configurationID);

		// Looks up capabilities by provider kind, whereas the next operation resolves them from
		// whichever provider is active for the given company.
		[OperationContract]
		InterfaceCapabilities GetInterfaceCapabilities(ServiceOrderProvider providerType);

		[OperationContract]
		InterfaceCapabilities GetActiveProviderCapabilitiesForCompany(int companyID);

		[Obsolete("Use GetExternalApplicationCommandForCompany(int companyID, int? intUserID) instead.")]
		[OperationContract]
		string GetExternalApplicationCommand(int? intUserID);

		[OperationContract]
		string GetExternalApplicationCommandForCompany(int companyID, int? intUserID);

		[Obsolete("Use GetActiveWorkOrderProviderNameForCompany(int companyID) instead.")]
		[OperationContract]
		string GetActiveWorkOrderProviderName();

		[OperationContract]
		string GetActiveWorkOrderProviderNameForCompany(int companyID);

		[OperationContract]
		DataTable ListWorkOrderProviders(int? intWorkOrderFilterID, int? intFilterType);

		// Obsolete with true turns any compiled call into an error, yet OperationContract still
		// exposes the operation in the service contract.
		[Obsolete("No longer implemented.", true)]
		[OperationContract]
		void SetActiveProvider(int intWorkOrderAppID);

		[Obsolete("Use SyncronizeServiceForCompany(int companyID, int intServiceID) instead.")]
		[OperationContract]
		void SyncronizeService(int intServiceID);

		[OperationContract]
		void SyncronizeServiceForCompany(int companyID, int intServiceID);

		[Obsolete("Use SyncronizeLocationForCompany(int companyID, int intLocationID) instead.")]
		[OperationContract]
		void SyncronizeLocation(int intLocationID);

		[OperationContract]
		void SyncronizeLocationForCompany(int companyID, int intLocationID);

		// Like SetActiveProvider, marked as an error for compiled callers while remaining part of
		// the contract.
		[Obsolete("Use SyncronizeCustomerForCompany(int companyID, int intCustomerID) instead.", true)]
		[OperationContract]
		void SyncronizeCustomer(int intCustomerID);

		[OperationContract]
		void SyncronizeCustomerForCompany(int companyID, int intCustomerID);

		[Obsolete("Use ReadWorkOrdersListByCustomerLocationForCompany(int companyID, int configurationID, Account account) instead.")]
		[OperationContract]
		object ReadWorkOrdersListByCustomerLocation(int providerID, Account account);

		// The default value for data is a C# feature only; WCF does not carry defaults, so clients
		// using a proxy generated from metadata see an ordinary parameter.
		[OperationContract]
		object ReadWorkOrdersListByCustomerLocationForCompany(int companyID, int configurationID, Account account, string data = null);

		// As with the previous operation, the data = null default exists only for callers
		// compiling against this interface.
		[OperationContract]
		object CreateServiceOrder(int companyId, int configurationID, Account account, string user, object data = null);

		[Obsolete("Use SetLocationAccountForCompany(int companyID, string accountID, string locationID) instead.")]
		[OperationContract]
		void SetLocationAccount(string accountID, string locationID);

		[OperationContract]
		void SetLocationAccountForCompany(int companyID, string accountID, string locationID);

		[Obsolete("Use GetActiveProviderForCompany(int companyID) instead.")]
		[OperationContract]
		WorkOrderProvider<object> GetActiveProvider();

		[OperationContract]
		WorkOrderProvider<object> GetActiveProviderForCompany(int companyID);

		// Returns a collection for the company, unlike GetActiveProviderForCompany, which returns
		// a single provider.
		[OperationContract]
		ModelCollection<object> GetActiveProvidersForCompany(int companyID);

		[OperationContract]
		object GetThisActiveProviderForCompany(int companyID, int providerID);

		[OperationContract]
		DataTable ListInterfaceUsers(InterfaceType type);

		[OperationContract]
		DataTable ListProxies();

		[OperationContract]
		bool TestDifferentDBConnection(int intWorkOrderAppID, INonUmsDataConnection differentDataStore);

		[Obsolete("Use GetThisActiveProviderForCompany(int companyID, int providerID) instead.")]
		[OperationContract]
		WorkOrderProvider<object> GetProvider(ServiceOrderProvider providerType);
	}

	/// <summary>
	/// Each member is a distinct power of two, so a provider's support is one combined value:
	/// ListServiceOrders | AddServiceOrders gives 32 + 64 = 96, and testing (value &amp;
	/// AddServiceOrders) != 0 finds the 64 bit. None is 0, so HasFlag(None) is true for every
	/// value.
	/// </summary>
	[DataContract]
	[Serializable]
	[Flags]
	public enum InterfaceCapabilities
	{
		[EnumMember]
		None = 0,
		[EnumMember]
		ManagedInternally = 1,
		[EnumMember]
		ManagedExternally = 2,
		[EnumMember]
		SyncServices = 4,
		[EnumMember]
		SyncLocations = 8,
		[EnumMember]
		SyncCustomers = 16,
		[EnumMember]
		ListServiceOrders = 32,
		[EnumMember]
		AddServiceOrders = 64,
		[EnumMember]
		EditServiceOrders = 128,
		[EnumMember]
		DeleteServiceOrders = 256,
		[EnumMember]
		CreateServiceOrdersInMass = 512,
		[EnumMember]
		CompatibleWithSOControlPanel = 1024,
		// The provider writes service orders out to a file for the outside system to pick up.
		[EnumMember]
		ExportMode = 2048,
		// The entries above under the names their callers use.
		SyncService = SyncServices,
		/// <summary>
		/// Members without EnumMember are not data-contract names, but each alias equals a
		/// serialized member, so a value set through an alias goes over the wire under that
		/// member's name.
		/// </summary>
		SyncLocation = SyncLocations,
		SyncCustomer = SyncCustomers,
		/// <summary>
		/// Equals 32, the same bit as ListServiceOrders.
		/// </summary>
		ReadWorkOrdersList = ListServiceOrders,
		// The Service Orders menu's check (ManagementCommandManager.CheckServiceOrderProviderIsSOControlPanelCompatible).
		ReadWorkOrders = CompatibleWithSOControlPanel,
		/// <summary>
		/// CreateWorkOrder and CreateServiceOrder both equal 64, so checking either tests the
		/// AddServiceOrders bit. Because several names share one value, ToString is not guaranteed
		/// to return a particular one of them.
		/// </summary>
		CreateWorkOrder = AddServiceOrders,
		CreateServiceOrder = AddServiceOrders
	}

    /// <summary>
    /// Unlike InterfaceCapabilities, these are plain ids from 0 to 8 and are not meant to be
    /// combined.
    /// </summary>
    [DataContract]
    [Serializable]
	public enum ServiceOrderProvider
	{
        [EnumMember]
        None = 0,
		[EnumMember]
		Ums = 1,
		[EnumMember]
		NordabexMobileWorks = 2,
		[EnumMember]
		ElementsXS = 3,
		[EnumMember]
		Cityworks = 4,
		[EnumMember]
		Maximo = 5,
		[EnumMember]
		Cartegraph = 6,
		[EnumMember]
		CityworksCore = 7,
		[EnumMember]
		CloudSoftware = 8,
        // The entries above under the names their callers use.
        Elements = ElementsXS,
        /// <summary>
        /// Elements equals 3 and CityWorksAssetViewer equals 4, so comparisons against either alias
        /// match ElementsXS and Cityworks respectively.
        /// </summary>
        CityWorksAssetViewer = Cityworks
	}
	/// <summary>
	/// Values 0 to 2 choose whether all providers, one provider by id, or the active provider are
	/// meant; the alias ServiceOrderProvider equals 1.
	/// </summary>
	[DataContract]
	[Serializable]
	public enum WorkOrderFilterType
	{
		[EnumMember]
		AllProviders = 0,
		[EnumMember]
		WorkOrderProviderID = 1,
		[EnumMember]
		ActiveProvider = 2,
		// The entries above under the names their callers use.
		ServiceOrderProvider = WorkOrderProviderID
	}
}
