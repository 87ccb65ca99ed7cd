/*
 * Declares a WCF service contract whose operations list, fetch, create, edit, persist and delete
 * allocation types, allocation details, allocation factors, demographic variances and conservation
 * variances, and start a conservation calculation. Most entities are exposed twice: once as an
 * untyped DataTable and once as a ModelCollection or model object, so the two shapes have to be
 * kept in step when either side changes. Writes take either a whole model object or a single
 * string argument, and the Create and Persist operations return an int. No operation is marked
 * one-way, so callers of the void operations still wait for the service to finish and receive any
 * fault it raises.
 */
using System;
using System.Data;
using System.ServiceModel;
using NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.WaterConservation;
using Nordabex.Ums.Wcf.Infrastructure.Shared;

namespace NORDABEX.UMS.Interfaces
{
	/// <summary>
	/// The Namespace value becomes the XML namespace of every message in this contract, so changing
	/// it breaks clients built against the current value.
	/// </summary>
	[ServiceContract(Namespace = "NORDABEX.UMS.Interfaces")]
	[WcfServicePath("waterconservation")]
	[ExceptionMarshallingBehavior]
	public interface IWaterConservation
	{
		/// <summary>
		/// Under WCF, parameter names form part of the message body, so renaming companyID,
		/// allocationDetailID or any parameter below changes the wire format even though C# callers
		/// still compile.
		/// </summary>
		[OperationContract]
		EditAllocationDetailPrepopulate EditAllocationDetailPrepopulate(int companyID, int allocationDetailID);
		[OperationContract]
		DataTable ListConservationAllocationTypes(int companyId);
		[OperationContract]
		ModelCollection<ConservationAllocationType> ListConservationAllocationTypeModels(int companyID);
		/// <summary>
		/// A DataTable can only be serialized over WCF when its TableName is set, and this applies
		/// to every DataTable returned by this contract.
		/// </summary>
		[OperationContract]
		DataTable GetConservationAllocationType(System.Int32 AllocationTypeID);
		[OperationContract]
		System.Int32 CreateConservationAllocationType(string xmlCAT);
		[OperationContract]
		void EditConservationAllocationType(string xmlCAT);
		[OperationContract]
		void DeleteConservationAllocationType(string xmlCAT);
		[OperationContract]
		DataTable ListAllAllocationDetails();
		[OperationContract]
		DataTable ListAllocationDetails(int AllocationTypeID);
		[OperationContract]
		ModelCollection<AllocationDetail> ListAllAllocationDetailModels();
		[OperationContract]
		ModelCollection<AllocationDetail> ListAllocationDetailModels(int allocationTypeID);
		[OperationContract]
		DataTable ListAllocationDetailsWithAll(int AllocationTypeID);
		[OperationContract]
		DataTable GetAllocationDetail(System.Int32 AllocationDetailID);
		[OperationContract]
		AllocationDetail GetAllocationDetailModel(System.Int32 allocationDetailID);
		/// <summary>
		/// Sends the detail and an array of factors in one message and returns an Int32; a null
		/// array is a legal value on the wire, so an implementation can receive the factors as
		/// null.
		/// </summary>
		[OperationContract]
		System.Int32 PersistAllocationDetail(AllocationDetail allocationDetail, AllocationFactor[] allocationFactors);
		[OperationContract]
		void DeleteAllocationDetail(string xmlAD);
		[OperationContract]
		DataTable ListCalculationTypes();
		[OperationContract]
		ModelCollection<CalculationType> ListCalculationTypeModels();
		[OperationContract]
		DataTable GetDemographicItemForCompany(int companyID);
		[OperationContract]
		ModelCollection<DemographicItem> GetDemographicItemModelsForCompany(int companyID);
		[OperationContract]
		DataTable ListAllocationFactors(System.Int32 AllocationDetailID);
		[OperationContract]
		ModelCollection<AllocationFactor> ListAllocationFactorModels(int allocationDetailID);
		[OperationContract]
		DataTable GetAllocationFactor(System.Int32 AllocationFactorID);
		[OperationContract]
		AllocationFactor GetAllocationFactorModel(System.Int32 allocationfactorID);
		[OperationContract]
		System.Int32 PersistAllocationFactor(AllocationFactor allocationFactor);
		[OperationContract]
		void DeleteAllocationFactor(AllocationFactor allocationFactor);
		[OperationContract]
		ModelCollection<NORDABEX.UMS.Shared.Models.WaterConservation.Operation> ListOperationModels();

		[OperationContract]
		DataTable ListDemographicVariances(int CustLocDemographicID);
		[OperationContract]
		ModelCollection<DemographicVariance> ListDemographicVarianceModels(int custLocDemographicID);
		[OperationContract]
		void DeleteDemographicVariance(DemographicVariance demographicVariance);
		[OperationContract]
		int PersistDemographicVariance(DemographicVariance demographicVariance);

		[OperationContract]
		ModelCollection<ConservationVariance> ListConservationVarianceModels(int customerID, int serviceLocationID);
		[OperationContract]
		ConservationVariance GetConservationVarianceModel(int conservationVarianceID);
		[OperationContract]
		int PersistConservationVariance(ConservationVariance conservationVariance);
		[OperationContract]
		void DeleteConservationVariance(ConservationVariance conservationVariance);

		[OperationContract]
		ModelCollection<CalculatedConservation> ListCalculatedConservationModels(int customerID, int serviceLocationID);

		/// <summary>
		/// All inputs travel in one parameter object, so new inputs can be added as members of that
		/// type without changing this operation's signature.
		/// </summary>
		[OperationContract]
		void CalculateConservationAllocations(CalculateConservationAllocationsParameters parameters);

		[OperationContract]
		ModelCollection<ConservationHistory> ListConservationHistory(int customerID, int serviceLocationID);
	}
}
