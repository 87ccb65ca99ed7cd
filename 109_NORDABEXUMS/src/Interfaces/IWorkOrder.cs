/*
 * Declares a WCF contract for work orders and service orders. One group of operations exchanges
 * string arguments and untyped DataTable or DataSet results for work orders, tasks, codes, meters,
 * filters and shutoffs. Another group exchanges typed models such as ServiceOrder,
 * ServiceOrderWorker, WorkOrderCode and ModelCollection lists. The create, edit and complete
 * service order operations also take a User along with the order.
 */
using System;
using System.Data;
using System.ServiceModel;
using NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.ServiceOrders;
using Nordabex.Ums.Wcf.Infrastructure.Shared;

namespace NORDABEX.UMS.Interfaces
{
	[ServiceContract(Namespace = "NORDABEX.UMS.Interfaces")]
	[WcfServicePath("workorder")]
	[ExceptionMarshallingBehavior]
	public interface IWorkOrder
	{
		[OperationContract]
		DataTable CreateWorkOrder(string WorkOrderXML);

		[OperationContract]
		void EditWorkOrder(string workOrderXML, int companyId);

		[OperationContract]
		void DeleteWorkOrder(string WorkOrderXML);

		[OperationContract]
		DataTable ListWorkOrders(string FilterXML);

		[OperationContract]
		DataTable FetchWorkOrder(int WorkOrderID);

		[OperationContract]
		DataTable FetchWorkOrder2(int workOrderID, bool includeCompleted);

		/// <summary>
		/// Returns an Int64, while the other int results in this contract are int, so storing the
		/// result in an int needs an explicit cast that can overflow.
		/// </summary>
		[OperationContract]
		Int64 CompleteWorkOrder(string WOCompletionXML);

		[OperationContract]
		void CreateWorkOrderTask(string WOTaskXML);

		[OperationContract]
		void EditWorkOrderTask(string WOTaskXML);

		[OperationContract]
		void DeleteWorkOrderTask(string WOTaskXML, int companyId);

		[OperationContract]
		DataTable ListWorkOrderTasks(int WorkOrderID);

		[OperationContract]
		DataTable FetchWorkOrderTask(int WOTaskID);

		[OperationContract]
		DataTable FetchWorkOrderCodeTax(string WOCodeXML);

		[OperationContract]
		DataTable FetchWorkOrderCodeMeters(string WOCodeXML);

		[OperationContract]
		DataTable FetchLocationMeters(int LocationID, int companyID);

		[OperationContract]
		DataTable FetchCustomerInfo(string CustomerInfoXML);

		[OperationContract]
		DataSet WorkOrderPrepopulate(int CompanyId);

		[OperationContract]
		DataSet WorkOrderTaskPrepopulate(int companyID, int LocationID, int CustomerID);

		[OperationContract]
		DataTable ListFilter();

		[OperationContract]
		DataTable ListWorkOrderFromShutoff(string strXml);

		[OperationContract]
		DataTable FetchIncomingMeter(int LocationID, int MeterID);

		[OperationContract]
		DataTable GetServiceForLocation(int companyID, int LocationID);

		[OperationContract]
		DataTable FetchAllWorkOrderList(int CompanyID, int CustomerID);

		[OperationContract]
		DataSet GetServiceOrderTemplateTasks(string ServiceOrderTemplateID, int LocationID, int CompanyID);

		[OperationContract]
		DataTable FetchServiceOrderSelectedMeters(int WorkOrderDetailID);

		/// <summary>
		/// Shared binds to NORDABEX.UMS.Shared here because C# searches the enclosing NORDABEX.UMS
		/// namespace before NORDABEX; moving the interface out of NORDABEX.UMS could make it bind
		/// to NORDABEX.Shared instead.
		/// </summary>
		[OperationContract]
		Shared.Models.ModelCollection<ServiceOrderTemplate> ListServiceOrderTemplates(int companyID);

		[OperationContract]
		ModelCollection<Service> ListLocationServices(int locationID);

		[OperationContract]
		ModelCollection<WorkOrderCode> ListServiceOrderCodesForCompany(int companyID);

		/// <summary>
		/// Because isActive is nullable, a caller can send null as a third value distinct from true
		/// and false; the shown contract does not fix what null selects.
		/// </summary>
		[OperationContract]
		ModelCollection<WorkOrderCode> ListServiceOrderCodes(int companyID, bool? isActive);

		[OperationContract]
		ModelCollection<ServiceOrderWorker> ListWorkersForCompany(int companyID);

		[OperationContract]
		ModelCollection<ServiceOrderWorker> ListWorkers(int companyID, bool? isActive);

		[OperationContract]
		ModelCollection<ServiceOrderCategory> ListServiceOrderCategory();

		[OperationContract]
		DataTable ListServiceOrderStatus();

		[OperationContract]
		ServiceOrderPreRequisiteWrapper PrePopulateServiceOrder(int companyID, int locationID);

		/// <summary>
		/// Uses decimal for the taxable amount and the result, so values keep exact base-ten digits
		/// across the call instead of picking up the rounding that double would bring.
		/// </summary>
		[OperationContract]
		decimal CalculateServiceOrderTax(int serviceOrderCodeID, int customerID, int locationID, int serviceID, decimal taxableAmount);

		[OperationContract]
		ModelCollection<ServiceOrderTaskInventoryItem> ListServiceOrderTaskInventoryItem(int locationID, int serviceID, int? serviceOrderTaskID);

		[OperationContract]
		ServiceOrder FetchServiceOrder(int serviceOrderID);

		[OperationContract]
		ServiceOrder FetchServiceOrderFromTemplate(int locationID, int serviceOrderTemplateID);

		/// <summary>
		/// The ServiceOrder and User arrive at the service as serialized copies, so any change the
		/// service makes to them is not seen by the caller; only the returned int comes back.
		/// </summary>
		[OperationContract]
		int CreateServiceOrder(ServiceOrder so, User user);

		[OperationContract]
		void EditServiceOrder(ServiceOrder so, User user);

		[OperationContract]
		void CompleteServiceOrder(ServiceOrder so, User user);
	}
}
