/*
 * Declares the client contract for a work order provider: reading, fetching and saving
 * configurations keyed by application and configuration IDs, launching the application, adding,
 * editing and deleting service orders for an Account, building a grid table style, listing work
 * orders by customer location and reporting capabilities.
 */
using NORDABEX.UMS.SDK.Common.ExternalInterfaces;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.WorkOrder;
using NORDABEX.UMS.Shared.Models;
using System.Windows.Forms;

namespace NORDABEX.UMS.SDK.Client.ExternalInterfaces.WorkOrder
{
    public interface IWorkOrderClientProvider : IExternalInterfaceProvider
	{
		object ConfigureApplication(IWin32Window owner, int intWorkOrderAppID, int configurationID);

		void SaveConfiguration(int intWorkOrderAppID, object inObj, int userAltered, int? configurationID);

		object ReadSettings(int intWorkOrderAppID);

		object GetThisConfiguration(int intWorkOrderAppID, int configurationID);

		void LaunchApplication<T>(IWin32Window owner, WorkOrderProvider<T> provider) where T : class;

		void AddServiceOrder<T>(IWin32Window owner, WorkOrderProvider<T> provider, Account account) where T : class;

		/// <summary>
		/// Only T is constrained to reference types; the row type Trow has no constraint.
		/// </summary>
		void EditServiceOrder<T, Trow>(IWin32Window owner, WorkOrderProvider<T> provider, Account account, Trow row) where T : class;

		void DeleteServiceOrder<T, Trow>(IWin32Window owner, WorkOrderProvider<T> provider, Account account, Trow row) where T : class;

		System.Windows.Forms.DataGridTableStyle CreateTableStyle<T>(WorkOrderProvider<T> provider);

		object ReadWorkOrdersListByCustomerLocation(int providerID, Account account);

		InterfaceCapabilities GetInterfaceCapabilities();
	}
}
