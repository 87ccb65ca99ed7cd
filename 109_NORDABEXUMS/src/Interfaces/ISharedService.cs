using System;
using System.ServiceModel;
using NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions;
using NORDABEX.UMS.Shared.Models;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.UMS.Shared.Models.Search;

namespace NORDABEX.UMS.Interfaces
{
    /// <summary>
    /// Represents a shared service defining methods shared by multiple windows.
    /// </summary>
    [ServiceContract(Namespace = "NORDABEX.UMS.Interfaces")]
    [ExceptionMarshallingBehavior]
    [WcfServicePath("shared")]
    public interface ISharedService
    {
        /// <summary>
        /// Gets a list of companies.
        /// </summary>
        /// <returns>A ModelCollection of type Company</returns>
        [OperationContract]
        ModelCollection<Company> ListCompanies();

        /// <summary>
        /// Gets a Company based on company ID.
        /// </summary>
        /// <param name="companyID">The company ID.</param>
        /// <returns>A Company object.</returns>
        [OperationContract]
        Company GetCompanyDetails(int companyID);

        /// <summary>
        /// Gets a collection of active users for a given company.
        /// </summary>
        /// <param name="companyID">The selected company ID.</param>
        /// <returns>A collection of User object.</returns>
        [OperationContract]
        ModelCollection<User> ListActiveUsersForCompany(int companyID);

        /// <summary>
        /// Gets a User by user ID.
        /// </summary>
        /// <param name="userID">The user ID.</param>
        /// <returns>A User object.</returns>
        [OperationContract]
        User GetUserInfo(string userID);

        /// <summary>
        /// Gets list of billable services given company ID
        /// </summary>
        /// <param name="companyID">The company ID</param>
        /// <returns>ModelCollection of billable services</returns>
        [OperationContract]
        ModelCollection<Service> ListBillableServices(int companyID);

        /// <summary>
        /// Gets the list of location search.
        /// </summary>
        /// <param name="companyID">The Company ID</param>
        /// <param name="filterTypeID">The search type ID</param>
        /// <param name="filterText">The search string</param>
        /// <param name="wildcardOptionID">The wildcard option ID</param>
        /// <param name="noOfRecordsToReturn">The number of records to fetch</param>
        /// <returns>ModelCollection of type LocationSearch</returns>
        [OperationContract]
        ModelCollection<LocationSearch> FindLocations(int companyID, byte filterTypeID,
            string filterText, byte wildcardOptionID,
            long noOfRecordsToReturn);

        /// <summary>
        /// Finds locations by a device serial number of the given inventory item type, scoped to
        /// one company.
        /// </summary>
        [OperationContract]
        ModelCollection<LocationDeviceSearch> FindLocationsByDevice(int companyID,
            int inventoryItemTypeID, string serialNo);

        /// <summary>
        /// Gets the list of customer search.
        /// </summary>
        /// <param name="companyID">The Company ID</param>
        /// <param name="filterTypeID">The search type ID</param>
        /// <param name="filterText">The search string</param>
        /// <param name="wildcardOptionID">The wildcard option ID</param>
        /// <param name="noOfRecordsToReturn">No of records ro fetch</param>
        /// <returns>ModelCollection of type CustomerSearch</returns>
        [OperationContract]
        ModelCollection<CustomerSearch> FindCustomers(int companyID,
            byte filterTypeID, string filterText, byte wildcardOptionID,
            long noOfRecordsToReturn);

        /// <summary>
        /// Fetches the location address information.
        /// </summary>
        /// <param name="companyID">Company ID</param>
        /// <param name="locationNo">The return location no parameter.</param>
        /// <returns>Object of type Location</returns>
        [OperationContract]
        Location GetLocationAddressInfo(int companyID, string locationNo);

        /// <summary>
        /// Fetches the customer address information.
        /// </summary>
        /// <param name="companyID">The Company ID</param>
        /// <param name="accountNo">The parameter holding the return value - Account no.</param>
        /// <returns>Object of type Customer</returns>
        [OperationContract]
        Customer GetCustomerAddressInfo(int companyID, string accountNo);

        /// <summary>
        /// Fetches the location customer search details.
        /// </summary>
        /// <param name="companyID">The Company ID.</param>
        /// <param name="locationNo">The Location No.</param>
        /// <returns></returns>
        [OperationContract]
        Location GetLocationCustomerInfo(int companyID, string locationNo);

        /// <summary>
        /// Fetches the customer location information.
        /// </summary>
        /// <param name="companyID">The Company ID</param>
        /// <param name="accountNo">The parameter holding the return value - Account no.</param>
        /// <returns>Object of type Customer</returns>
        [OperationContract]
        Customer GetCustomerLocationInfo(int companyID, string accountNo);

        /// <summary>
        /// Fetches the summarized location details for the given customer.
        /// </summary>
        /// <param name="companyID">The Company ID</param>
        /// <param name="accountNo">The Account no.</param>
        /// <returns>The populated Customer object</returns>
        [OperationContract]
        Customer GetCustomerLocationSummaryInfo(int companyID, string accountNo);

        /// <summary>
        /// Same as GetCustomerLocationSummaryInfo but also takes a location number, so the summary
        /// can be narrowed to one location of the account.
        /// </summary>
        [OperationContract]
        Customer GetCustomerLocationSummaryInfoWithLocationNo(int companyID, string accountNo, string locationNo);
    }
}
