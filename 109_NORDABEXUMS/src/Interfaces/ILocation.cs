/*
 * Declares the location service contract exposed over WCF. Every operation in the Customer
 * Location region before the Fetch methods takes its input as one XML string, whose format the
 * compiler cannot check. Most fetch and list calls return DataTable or DataSet, so callers find
 * columns by name at run time. Later operations, from UpdateLocationNumber on, work with typed
 * shared models instead, covering templates, stock certificates, proxy voting, rate changes,
 * street data and combining or splitting routes. The interface holds no state, so each call must
 * carry all the identifiers it needs.
 */
using System;
using System.Collections.Generic;
using NORDABEX.UMS.Shared.Models;
using System.Data;
using System.ServiceModel;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using System.ServiceModel.Channels;
using NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions;

namespace NORDABEX.UMS.Interfaces
{
    /// <summary>
    /// ServiceKnownType adds ServiceLocation and DemographicItem to the serializer's known types
    /// for every operation. Instances of them can then travel where a declared parameter or result
    /// type is a base type or Object.
    /// </summary>
    [ServiceContract(Namespace = "NORDABEX.UMS.Interfaces")]

    [ExceptionMarshallingBehavior]
    [WcfServicePath("location")]

    [ServiceKnownType(typeof(ServiceLocation))]
    [ServiceKnownType(typeof(DemographicItem))]
    public interface ILocation
    {
        #region Customer Location
        /// <summary>
        /// The input is a single XML string, and the result is also a string. Malformed input
        /// compiles and is only detected by the service.
        /// </summary>
        [OperationContract]
        string CreateLocation(string xmlLocationInfo);
        [OperationContract]
        int AssociateServiceLocation(string serviceLocationXml);
        [OperationContract]
        int CreateLocationNote(string xmlLocationNote);
        [OperationContract]
        void CreateServiceLocationTemplate(string serviceLocationXML);
        [OperationContract]
        void CreateServiceContract(string xmlServiceContract);
        [OperationContract]
        void AssociateUDC(string xmlLocationUdc);
        [OperationContract]
        void AssociateLocationPermit(string xmlLocationPermit);
        [OperationContract]
        void AssociateMultiFixedItem(string xmlMFILocation);
        /// <summary>
        /// EditLocation returns a string, while EditLocationInfo, which takes the same kind of
        /// argument, returns void.
        /// </summary>
        [OperationContract]
        string EditLocation(string xmlLocation);  
        [OperationContract]
        void EditMultiFixedItemAssociation(string xmlMultiFixedItem);          
        [OperationContract]
        void EditLocationUDC(string xmlLocationUDC);
        [OperationContract]
        void EditLocationNote(string xmlLocationNote);
        [OperationContract]
        void EditLocationInfo(string xmlLocation);
        [OperationContract]
        void EditServiceContract(string xmlServiceContract);
        [OperationContract]
        void EditServiceLocationInfo(string xmlServiceLocation);
        
        [OperationContract]
        void VoidServiceLocationContract(string xmlServiceContract);  
        [OperationContract]
        void DeleteServiceLocationTemplate(string ServiceLocationxml);
        [OperationContract]
        void DeleteServiceLocation(String delServiceLocationXML); 
        [OperationContract]
        void DeleteBillGroupCustomer(string xmlDelBillGroupCustomer);
        [OperationContract]
        void DeleteUDCAssociation(string xmlDellocUDC);
        [OperationContract]
        void DeleteLocationPermit(string xmlDellocPermit); 
        [OperationContract]
        void DeleteServiceContract(String xmlDelServiceContract);
        [OperationContract]
        void DeleteNote(String xmlDelcustLocNotes);
        [OperationContract]
        void DeleteMultiFixeditemAssociation(string xmlDelmultiFixedItem);
        [OperationContract]
        void DeleteUtility(string xmlDelUtility);

        # region Fetch Methods
        /// <summary>
        /// A DataTable result has no column schema in the contract. If the service renames or drops
        /// a column, callers that index by name fail at run time rather than at compile time.
        /// </summary>
        [OperationContract]
        DataTable FetchLocationUDC(int locationUDCID);
        [OperationContract]
        DataTable FetchLocationMFItem(int LocationID);
        [OperationContract]
        DataTable FetchLocationNote(int custLocID);
        [OperationContract]
        DataTable FetchServiceContract(int serviceLocationContractID);
        [OperationContract]
        DataTable FetchTemplate(int locationTemplateID);
        /// <summary>
        /// This returns a DataSet rather than a DataTable, so callers must pick the table they need
        /// out of the set.
        /// </summary>
        [OperationContract]
        DataSet FetchServiceLocation(int serviceLocationID);
        [OperationContract]
        DataSet FetchServiceLocationTemplate(int serviceLocationTemplateID);
        /// <summary>
        /// FetchBillGroupCustomerInfo, AssociateBillGroupCustomerInfo and
        /// DeleteBillGroupCustomerInfo all exchange the typed LocationOwner model, unlike the
        /// XML-string DeleteBillGroupCustomer above.
        /// </summary>
        [OperationContract]
        LocationOwner FetchBillGroupCustomerInfo(int locationID);

        [OperationContract]
        void AssociateBillGroupCustomerInfo(LocationOwner locationOwner);

        [OperationContract]
        void DeleteBillGroupCustomerInfo(LocationOwner locationOwner);

        #endregion

        #region List Methods
        /// <summary>
        /// The operation name is part of the wire contract, so it must keep its current spelling to
        /// stay compatible with existing clients.
        /// </summary>
        [OperationContract]
        DataTable ListUDCAssocaition(int locationID);
        [OperationContract]
        DataTable ListLocationPermits(int locationID);
        [OperationContract]
        DataTable ListLocationCommRates(int propertyID, int companyID, int billPeriodID);
        [OperationContract]
        DataTable ListLocationCommService(int propertyID, int companyID, int locationID, int customerID);
        [OperationContract]
        DataTable ListServiceLocation(int locationID);
        [OperationContract]
        DataTable ListServiceLocationMFI(int serviceLocationID);
        [OperationContract]
        DataTable ListConsumptionUtilization(int serviceLocationID);
        [OperationContract]
        DataTable ListServiceContract(int serviceLocationID);
        /// <summary>
        /// Unlike the other list calls, which take an ID, this one takes its filter as an XML
        /// string.
        /// </summary>
        [OperationContract]
        DataTable ListLocationNotes(string custLocNotesXML);
        [OperationContract]
        DataTable ListTemplates(int companyID);
        [OperationContract]
        DataTable ListServiceLocationTemplates(int companyID);
        [OperationContract]
        DataTable NonMeteredServiceInfo(int serviceLocationID);
        /// <summary>
        /// Lookup is by location number string, with no company ID, rather than by numeric ID.
        /// </summary>
        [OperationContract]
        DataTable MeterMaintenance(string LocationNo);
        /// <summary>
        /// There are no arguments, so the count cannot be limited by company or property through
        /// this call. The overloads that follow add property with route, service, or service and
        /// rate.
        /// </summary>
        [OperationContract]
        int GetLocationCount();
        [OperationContract]
        int GetLocationCountByPropertyRoute(int propertyId, int routeId);

        [OperationContract]
        int GetLocationCountByPropertyService(int propertyID, int serviceID);

        [OperationContract]
        int GetLocationCountByPropertyServiceRate(int propertyID, int serviceID, int rateID);

        [OperationContract]
        string CreateLocationFromTemplate(string locationXML);

        [OperationContract]
        DataTable AddCustomerControlPanel(string locationDataXml, string ownerXml);

        [OperationContract]
        DataTable EditCustomerControlPanel(string locationDataXml, string ownerXml);

        /// <summary>
        /// The meaning of intMode is set entirely by the service, because the contract gives it no
        /// named values.
        /// </summary>
        [OperationContract]
        bool IsValidAccountNoOrLocationNo(string AccountNoOrLocationNo, int CompanyID, int intMode);

        /// <summary>
        /// A location number is only looked up together with a company ID, so two companies can
        /// resolve the same number to different IDs.
        /// </summary>
        [OperationContract]
        int GetLocationID(int companyID, string locationNo);

        #endregion
        #endregion 
        /// <summary>
        /// Shared resolves from the enclosing NORDABEX.UMS namespace to
        /// NORDABEX.UMS.Shared.Models.Location. Callers should use the returned Location, because
        /// over a channel the one they sent is not updated.
        /// </summary>
        [OperationContract]
        Shared.Models.Location UpdateLocationNumber(Shared.Models.Location Location);

        /// <summary>
        /// This returns the persisted template, so callers should keep the result rather than the
        /// serialized argument they sent.
        /// </summary>
        [OperationContract]
        Shared.Models.LocationTemplate PersistLocationTemplate(Shared.Models.LocationTemplate locationTemplate, int locationID);

        [OperationContract]
        ModelCollection<Shared.Models.LocationTemplate> ListLocationTemplates(int companyID);

        [OperationContract]
        Shared.Models.LocationTemplate FetchLocationTemplate(int locationTemplateID);

        [OperationContract]
        void DeleteLocationTemplate(Shared.Models.LocationTemplate locationTemplate);

        [OperationContract]
        ModelCollection<ProxyVoteModel> GetLocationProxyVoteOptions(int companyID);

        [OperationContract]
        ModelCollection<StockCertificateModel> GetActiveStockCertificates(int companyID, int locationID);

        /// <summary>
        /// mode is a plain int whose values are not named in the contract, so callers must pass
        /// values the service recognises.
        /// </summary>
        [OperationContract]
        void UpdateLocationStockCertificate(int companyID, StockCertificateModel stockCertificate, int mode, int userAltered);

        [OperationContract]
        bool GetStockCertificateExists(int locationID);

        [OperationContract]
        DataTable GetReassignStockCertificateInfo(int stockCertificateID);

        [OperationContract]
        void ReassignStockCertificate(int stockCertificateID, int currentLocationID, int reassignLocationID, int userAltered);

        [OperationContract]
        void ChangeStockCertificateNo(int stockCertificateID, string newCertificateNo, int userAltered);

        [OperationContract]
        ModelCollection<StockCertificateModel> GetStockHistory(int locationID);

        [OperationContract]
        DataSet GetPrintBallotsComboOptions(int companyID);

        [OperationContract]
        DataSet GetVotingListComboOptions(int companyID);

        [OperationContract]
        void ResetProxyVotes(int companyID, int userAltered);

        /// <summary>
        /// The share range and the stock class list come with separate flags, isFilteredBetween and
        /// isLimitByStockClass, so callers must still send minShareAmount, maxShareAmount and
        /// strStockClasses even when those flags are false.
        /// </summary>
        [OperationContract]
        void UpdateProxyVotingBallotDateMailed(int companyID, int ballotsForID, bool isFilteredBetween, decimal minShareAmount, decimal maxShareAmount, string strStockClasses, bool isLimitByStockClass, int userAltered);

        [OperationContract]
        ModelCollection<Shared.Models.Rates.UsageBasedRateChange> ListUsageBasedRateChanges(int companyID, string limitsXml);

        [OperationContract]
        ModelCollection<Shared.Models.Rates.UsageBasedRateChangerRule> ListUsageBasedRateChangerRules(int companyID);

        /// <summary>
        /// The sequences are serialized as collections on the wire. A deferred query returned by
        /// the service is enumerated while the reply is written, and the caller receives the
        /// materialised items.
        /// </summary>
        [OperationContract]
        IEnumerable<string> ListStreetNames(int companyID, IEnumerable<int> communities);

        [OperationContract]
        IEnumerable<string> ListRegions(int companyID, IEnumerable<int> communities);

        #region Combine/Split Routes

        [OperationContract]
        ModelCollection<Route> ListRoutes(int companyID);

        /// <summary>
        /// All the inputs for combining routes travel in one request object, with userAltered sent
        /// separately, in the same way as SplitRoute.
        /// </summary>
        [OperationContract]
        void CombineRoutes(CombineRoutesRequest request, int userAltered);

        [OperationContract]
        ModelCollection<RouteDetail> GetRouteDetails(int routeID, int companyID);

        [OperationContract]
        void SplitRoute(SplitRouteRequest request, int userAltered);

        /// <summary>
        /// This takes a collection of service location IDs, so one call covers many locations,
        /// while SetServiceLocationIsActive below handles a single ID.
        /// </summary>
        [OperationContract]
        void SetServiceLocationsAndUtilitiesInActive(IEnumerable<int> serviceLocations, int userAltered);

        /// <summary>
        /// Only an ID and a user are passed, with no flag, so this call cannot choose between
        /// setting a location active and setting it inactive.
        /// </summary>
        [OperationContract]
        void SetServiceLocationIsActive(int serviceLocationID, int userAltered);

        #endregion

    }

}
