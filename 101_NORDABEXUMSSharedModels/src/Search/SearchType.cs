using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Search
{
    /// <summary>
    /// Each number identifies a search field across the contract, so existing numbers must stay as
    /// they are.
    /// </summary>
    [Serializable]
    [DataContract]
    public enum SearchType
    {
        [EnumMember] None = 0,
        [EnumMember] AccountNumber = 1,
        [EnumMember] CustomerName = 2,
        [EnumMember] SocialSecurityNumber = 3,
        [EnumMember] PhoneNumber = 4,
        [EnumMember] TaxID = 5,
        [EnumMember] LocationNumber = 6,
        [EnumMember] LocationDescription = 7,
        [EnumMember] StreetNumber = 8,
        [EnumMember] StreetName = 9,
        [EnumMember] ParcelNumber = 10,
        [EnumMember] MeterNumber = 11,
        [EnumMember] DriverLicenseNumber = 12,
        /// <summary>
        /// Numbers 14 to 16 are not used. The next member continues at 17, so these gaps must not
        /// be filled with new meanings.
        /// </summary>
        [EnumMember] Inventory = 13,
        [EnumMember] UnitNumber = 17,
        [EnumMember] PermitNumber = 18,
        [EnumMember] ManufacturerNumber = 19,
        [EnumMember] CommunityName = 20,
        [EnumMember] RegionSubdivision = 21,
        [EnumMember] AlternateID = 22,
        [EnumMember] ConversionID= 23,
        [EnumMember] EmailAdrs = 24,
        [EnumMember] FullLocationAddress = 25,
        [EnumMember] StatementNumber = 26,
        [EnumMember] CustomerMailingAddress = 27,
        [EnumMember] CustomerLocationID = 28,
        // Search fields the control panel routes on that have no number above.
        [EnumMember] DayPhone = 29,
        [EnumMember] Document = 30,
        [EnumMember] Service = 31,
        [EnumMember] SDD = 32,
        [EnumMember] BillAddress = 33,
        // UtilityMaintenance's own search (this account / this location, billing agent name).
        [EnumMember] ByThisAccount = 34,
        [EnumMember] ByThisLocation = 35,
        [EnumMember] ByBillingAgentName = 36,
        // Second names that the client's forms give the same search fields.
        All = None,
        NoCombination = None,
        AccountNo = AccountNumber,
        UMSAccountNo = AccountNumber,
        Account = AccountNumber,
        CustomerNumber = AccountNumber,
        CUSTOMER = AccountNumber,
        LocationNo = LocationNumber,
        Location = LocationNumber,
        // The import payments validation page finds a record's service location by its number.
        ServiceLocation = LocationNumber,
        LOCATION = LocationNumber,
        Meter = MeterNumber,
        Customer = AccountNumber,
        Name = CustomerName,
        HomePhone = PhoneNumber,
        SSN = SocialSecurityNumber,
        DL = DriverLicenseNumber,
        NordabexLocationID = CustomerLocationID,
        Address = FullLocationAddress,
        MailAddress = CustomerMailingAddress,
        // The final deposit application's account and location number searches.
        CustomerAccountNumber = AccountNumber,
        LocationAccountNumber = LocationNumber,
        // The service request screen looks up the service address of a new-customer request.
        ServiceAddressForCustomerRequest = FullLocationAddress,
        ByName = CustomerName,
        ByAccountNo = AccountNumber,
        ByLocationNo = LocationNumber,
        ByLocAddress = FullLocationAddress,
        ByLocName = LocationDescription,
        ByPhone = PhoneNumber
    }
}
