/*
 * Client contract for launching a work order application in batch mode, given an owner window and
 * a typed WorkOrderProvider.
 */
using NORDABEX.UMS.SDK.Common.ExternalInterfaces;
using NORDABEX.UMS.Shared.Models;
using System.Windows.Forms;

namespace NORDABEX.UMS.SDK.Client.ExternalInterfaces.WorkOrder
{
	public interface IWorkOrderBatchClientProvider : IExternalInterfaceProvider
	{
		void LaunchApplicationBatchMode<T>(IWin32Window owner, WorkOrderProvider<T> provider) where T : class;
	}
}
