/*
 * Declares the WCF contract for demographic maintenance across four levels: demographics, their
 * factors, factor details and demographic items. Each level has XML-string create, edit and delete
 * calls, and the creates return an int. Customer-location demographics are instead saved and
 * deleted as typed models. Several reads come in two forms, a DataTable and a ModelCollection of
 * the matching model, so callers can use either loose rows or typed models for the same lookup.
 */
using System.Data;
using System.ServiceModel;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.UMS.Interfaces;

using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Interfaces
{
    [ServiceContract(Namespace = "NORDABEX.UMS.Interfaces")]
    [NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions.ExceptionMarshallingBehavior]
    [WcfServicePath("rubs")]
    public interface IRUBS
    {
        [OperationContract]
        int CreateDemographic(string inXML);
        [OperationContract]
        void EditDemographic(string inXML);
        [OperationContract]
        void DeleteDemographic(string inXML);
        [OperationContract]
        int CreateDemographicFactor(string inXML);
        [OperationContract]
        void EditDemographicFactor(string inXML);
        /// <summary>
        /// Only this delete takes a flag, blnDeleteDetail, alongside the XML; the other XML deletes
        /// take the string alone.
        /// </summary>
        [OperationContract]
        void DeleteDemographicFactor(string inXML, bool blnDeleteDetail);
        [OperationContract]
        int CreateDemographicFactorDetail(string inXML);
        [OperationContract]
        void EditDemographicFactorDetail(string inXML);
        [OperationContract]
        void DeleteDemographicFactorDetail(string inXML);
        [OperationContract]
        int CreateDemographicItem(string inXML);
        [OperationContract]
        void EditDemographicItem(string inXML);
        [OperationContract]
        void DeleteDemographicItem(string inXML);

        /// <summary>
        /// Persist returns an int, while the matching delete takes the same
        /// CustomerLocationDemographic model and returns nothing.
        /// </summary>
        [OperationContract]
        int PersistCustomerLocationDemographic(CustomerLocationDemographic customerLocationDemographic);
        [OperationContract]
        void DeleteCustomerLocationDemographic(CustomerLocationDemographic customerLocationDemographic);

        [OperationContract]
        DataTable ListDemographicType();
        [OperationContract]
        ModelCollection<DemographicType> ListDemographicTypeModels();
        [OperationContract]
        DataTable ListDemographicFactor(int demographicID);
        [OperationContract]
        DataTable ListDemographicItem(int companyID, int demographicTypeID, int demographicID, string demographicItem);
        [OperationContract]
        DataTable GetDemographicDetails(int demographicID);
        [OperationContract]
        DataTable GetDemographicFactor(int demographicFactorID);
        [OperationContract]
        DataTable GetNewDemographicFactorDetail(int demographicFactorID);
        [OperationContract]
        DataTable GetDemographicItemForType(int companyID, int demographicTypeID);
        [OperationContract]
        ModelCollection<DemographicItem> GetDemographicItemModelsForType(int companyID, int demographicTypeID);

        [OperationContract]
        DataTable GetCustomerLocationDemographic(int customerID, int locationID);
        /// <summary>
        /// Answers only whether the customer and location pair has a demographic, as a bool,
        /// without returning the rows that GetCustomerLocationDemographic gives.
        /// </summary>
        [OperationContract]
        bool GetCustomerLocationHasDemographic(int customerID, int locationID);
        [OperationContract]
        ModelCollection<CustomerLocationDemographic> GetCustomerLocationDemographicModels(int customerID, int locationID);
    }
}
