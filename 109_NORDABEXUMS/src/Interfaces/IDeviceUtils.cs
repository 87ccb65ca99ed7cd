using System;
using System.Data;
using System.ServiceModel;
using NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Interfaces
{
    ///<summary>
    ///Handles the utilities for Device
    ///</summary>
    [ServiceContract(Namespace = "NORDABEX.UMS.Interfaces")]
    [ExceptionMarshallingBehavior]
    [WcfServicePath("deviceutils")]
    public interface IDeviceUtils
    {
        #region ListGenericTable - 1 - 9
        /// <summary>
        /// Lists UDC entries of one UDC type for a company. Same arguments as
        /// ICustomerUtils.GetUDC, but this one is exposed under the deviceutils service path.
        /// </summary>
        [OperationContract]
        DataTable ListUDC(int udcTypeID, int companyId);

        /// <summary>
        /// Gets the values defined for a single UDC. It takes no company argument, so the UDC ID
        /// alone must identify the entry.
        /// </summary>
        [OperationContract]
        DataTable ListUDCValue(int udcID);

        ///<summary>
        ///List of customers, who have same meter installed.
        ///</summary>
        [OperationContract]
        DataTable ListMFIItems(int locationID);

        ///<summary>
        ///List Account No for Meter.
        ///</summary>
        [OperationContract]
        DataTable LocationNo(int customerID);

        ///<summary>
        ///List Account No for Meter.
        ///</summary>
        [OperationContract]
        DataTable CustomerAccountNo(int locationID);

        ///<summary>
        ///Lists the meter model details
        ///</summary>
        [OperationContract]
        DataTable ListMeterModel(int manufacturerID, int inventoryItemTypeID, int serviceID, int rateID);

        /// <summary>
        /// Lists transmitter models
        /// </summary>
        [OperationContract]
        DataTable ListTransmitterModel(int manufacturerID, int serviceID);

        /// <summary>
        /// Lists  customer location service
        /// </summary>
        [OperationContract]
        DataTable ListLocationService2(int locationID, int companyID);

        ///<summary>
        ///List Customer Location Services
        ///</summary>
        [OperationContract]
        DataTable ListLocationService(int companyID);

        /// <summary>
        /// Gets a list of rates
        /// </summary>
        [OperationContract]
        DataTable ListRate();

        /// <summary>
        /// To list the contract types.
        /// </summary>
        [OperationContract]
        DataTable ListContractTypes();

        ///<summary>
        ///To Get Location Owner
        ///</summary>
        [OperationContract]
        DataTable GetLocationOwner(string accountNo, int companyID);

        ///<summary>
        ///To Fetch the location details of the customers
        ///</summary>
        [OperationContract]
        DataTable FetchLocationDetails(string locationNo, int companyID);

        ///<summary>
        ///Lists Current Meter Notes
        ///</summary>
        [OperationContract]
        DataTable ListMeterNote(string meterNoteXML);
        /// <summary>
        /// List the testing company Certificate
        /// </summary>
        [OperationContract]
        DataTable ListTestingCompanyCertificate(int testingCompanyID);

        /// <summary>
        /// List Meter and backflow model Unit Of Measure
        /// </summary>
        [OperationContract]
        DataTable GetMeterModelData(int modelID);

        /// <summary>
        /// Returns model data for a remote model ID, like GetMeterModelData does for meter and
        /// backflow models. The ID must belong to that model kind for the row to match.
        /// </summary>
        [OperationContract]
        DataTable GetRemoteModelData(int modelID);

        /// <summary>
        /// Returns model data for a transmitter model ID. Use it with ListTransmitterModel results
        /// rather than meter model IDs.
        /// </summary>
        [OperationContract]
        DataTable GetTranModelData(int modelID);

        /// <summary>
        /// To list the service route for location
        /// </summary>
        [OperationContract]
        DataTable GetLocationRoute(int locationID);

        /// <summary>
        /// To list all the unit of measures associated with the rate and rate unit of measure
        /// </summary>
        [OperationContract]
        DataTable ListRateMeasureUnit(int rateID);
        #endregion

        #region Dispositions, Hazards, Isolation Conditions
        /// <summary>
        /// Gets all of the model's defined hazard levels.
        /// </summary>
        /// <returns>The collection requested</returns>
        [OperationContract]
        ModelCollection<HazardLevel> GetHazardLevels();

        /// <summary>
        /// Gets all of the model's defined isolation conditions.
        /// </summary>
        /// <returns>The collection requested</returns>
        [OperationContract]
        ModelCollection<IsolationCondition> GetIsolationConditions();

        /// <summary>
        /// Saves the hazard level passed in to the database.
        /// </summary>
        /// <param name="saveMe">The hazard level being saved</param>
        /// <returns>The pointer or -1 for not saved</returns>
        [OperationContract]
        int SaveHazardLevel(HazardLevel saveMe);

        /// <summary>
        /// Saves the isolation condition passed in to the database.
        /// </summary>
        /// <param name="saveMe">The condition being saved</param>
        /// <returns>The pointer or -1 for not saved</returns>
        [OperationContract]
        int SaveIsolationCondition(IsolationCondition saveMe);

        /// <summary>
        /// Deletes the passed isolation condition from the database.
        /// </summary>
        /// <param name="saveMe">The condition being deleted</param>
        [OperationContract]
        void DeleteIsolationCondition(IsolationCondition saveMe);

        /// <summary>
        /// Gets a collection of all defined testing dispositions.
        /// </summary>
        /// <returns>The collection requested</returns>
        [OperationContract]
        ModelCollection<Disposition> GetDispositions();
        #endregion

        ///<summary>
        ///Lists Generic Testing Results
        ///</summary>
        [OperationContract]
        ModelCollection<GenericTestResult> ListGenericTestingResults(int companyID, int userIDNo, DateTime fromDate, DateTime toDate);

        /// <summary>
        /// Location-scoped form of ListGenericTestingResults. It replaces the from/to date window
        /// with a location ID, so results are not limited by date.
        /// </summary>
        [OperationContract]
        ModelCollection<GenericTestResult> ListGenericTestingResultsForLocation(int companyID, int userIDNo, int locationID);

        ///<summary>
        ///List Back Flow Test Results
        ///</summary>
        [OperationContract]
        ModelCollection<BackflowTestResult> ListBackflowTestingResults(int companyID, int userIDNo, DateTime fromDate, DateTime toDate);

        /// <summary>
        /// Location-scoped form of ListBackflowTestingResults. It takes a location ID in place of
        /// the date range and keeps the same company and user arguments.
        /// </summary>
        [OperationContract]
        ModelCollection<BackflowTestResult> ListBackflowTestingResultsForLocation(int companyID, int userIDNo, int locationID);

        /// <summary>
        /// Lists backflow test results for one device. There is no company or user argument, so the
        /// backflow ID alone selects the rows.
        /// </summary>
        [OperationContract]
        ModelCollection<BackflowTestResult> ListBackflowTestingResultsForDevice(int backflowID);

        ///<summary>
        ///List Generic and Backflow Test Results from TestResult View
        ///</summary>
        [OperationContract]
        ModelCollection<TestResult> ListTestResults();

        /// <summary>
        /// Gets a single instance from the model of a hazard level with a
        /// matching ID.
        /// </summary>
        [OperationContract]
        HazardLevel GetHazardLevel(int hazardLevelID);

        /// <summary>
        /// Gets a single instance from the model of an isolation condition with a
        /// matching ID.
        /// </summary>
        [OperationContract]
        IsolationCondition GetIsolationCondition(int isolationConditionID);

        #region Removal Reasons

        /// <summary>
        /// Gets a collection of the removal reasons based on the specified company id.
        /// </summary>
        /// <param name="companyID">The company ID.</param>
        /// <returns>The requested collection</returns>
        [OperationContract]
        ModelCollection<RemovalReason> ListRemovalReasons(int companyID);

        /// <summary>
        /// Saves the removal reason instance.
        /// </summary>
        /// <param name="removalReason">The removal reason instance.</param>
        /// <param name="userAltered">The user saving this instance.</param>
        /// <returns>The pointer for the newly saved instance</returns>
        [OperationContract]
        int SaveRemovalReason(RemovalReason removalReason, int userAltered);

        /// <summary>
        /// Deletes the hazard level instance.
        /// </summary>
        /// <param name="saveMe">The hazard level instance</param>
        [OperationContract]
        void DeleteHazardLevel(HazardLevel saveMe);
        #endregion
    }
}
