using System;
using System.Data;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.WorkOrder;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.SDK.Server.ExternalInterfaces.WorkOrder
{
	/// <summary>
	/// Provides methods to handle WorkOrder providers.  All modules are required to implemeted this interface.
	/// </summary>
	public interface IWorkOrderServiceProvider
	{
		/// <summary>
		/// These older overloads are keyed by provider ID, and the newer ones are keyed by
		/// configuration ID.
		/// </summary>
		[Obsolete("Replace calls with SaveConfiguration(int providerID, object inObj, int userAltered, int? configurationID);")]
		void SaveSettings(int providerID, object inObj);
		[Obsolete("Replace calls with SaveConfiguration(int providerID, object inObj, int userAltered, int? configurationID);")]
		void SaveSettings(int providerID, object inObj, int companyID, int userAltered);
		void SaveConfiguration(int providerID, object inObj, int userAltered, int? configurationID);
		[Obsolete("Use ReadConfiguration(int) instead.")]
		object ReadSettings(int providerID);
		[Obsolete("Use ReadConfiguration(int) instead.")]
		object ReadSettings(int providerID, int companyID);
		object ReadConfiguration(int configurationID);
		InterfaceCapabilities GetInterfaceCapabilities();
		/// <summary>
		/// A null user ID is permitted by the signature.
		/// </summary>
		string GetExternalApplicationCommand(int? intUserID);
		
		void SyncronizeService(DataTable dtbService);
		void SyncronizeLocation(object data);
		void SyncronizeCustomer(object data);
		[Obsolete("Use ReadWorkOrdersListByCustomerLocation2(int, Account) instead.  Pass in the configuration ID there instead of the provider.")]
		object ReadWorkOrdersListByCustomerLocation(int providerID, Account account);
		/// <summary>
		/// data is optional and defaults to null.
		/// </summary>
		object ReadWorkOrdersListByCustomerLocation2(int configurationID, Account account, string data = null);
		void SetLocationAccount(string accountID, string locationID);
        /// <summary>
        /// Tests if the DataStore being passed to this Service was set to a different server, via DB Link.
        /// This should only be called after properly configuring the DataStore to point to the correct configuration.
        /// 
        /// Throws an execption: <see cref="UmsDifferentDBLinkException"/> if a different DataStore source was detected.
        /// </summary>
        /// <param name="differentDataStore">The data store to check.  Ignored if null.</param>
        bool TestDifferentDBConnection(INonUmsDataConnection differentDataStore);
		/// <summary>
		/// Both user and data are untyped, and data defaults to null.
		/// </summary>
		object CreateServiceOrder(int configurationID, Account account, string user, object data = null);
	}
}
