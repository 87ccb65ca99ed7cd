/*
 * Holds one row of a customer-location search: account, location, customer and address fields,
 * plus three encrypted byte columns paired with string columns that receive their decrypted text
 * through the DecryptedColumn attribute. Equality always requires the same customer, location and
 * utility status IDs. For phone, inventory, permit and manufacturer searches it also requires the
 * same value of the matching field, chosen by this instance's SearchType, and GetHashCode mirrors
 * that choice so that equal rows hash alike. IsAltFilterValid applies a secondary account or
 * location number filter to the row, and ToAccount turns the row into an Account with its Customer
 * and Location parts.
 */
using System;
using NORDABEX.Shared.Models;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Diagnostics;

namespace NORDABEX.UMS.Shared.Models.Search.CustomerLocation
{
    [Serializable]
    [DataContract]
    [SearchCategory(SearchCategory.CustomerLocation)]
    [DebuggerDisplay("{ResultIndex}: {AccountNo} - {LocationNo}")]
    public class CustomerLocationResult : SearchResultBase
    {
        #region strings

        [DataMember] public string AccountNo { get; set; }
        [DataMember] public string LocationNo { get; set; }
        [DataMember] public string CustomerName { get; set; }
        [DataMember] public string ServiceAddress { get; set; }
        [DataMember] public string UtilityStatus { get; set; }

        /// <summary>
        /// Holds the decrypted text of the PersonSSN bytes; the attribute argument must match that
        /// property's name exactly for GetDecryptTargetProperties to find the pair.
        /// </summary>
        [DataMember, DecryptedColumn("PersonSSN")]
        public string PersonSSNString { get; set; }

        [DataMember] public string PhoneNumber { get; set; }
        [DataMember] public string BusinessTaxNoString { get; set; }

        /// <summary>
        /// Paired the same way with the PersonDLNo bytes.
        /// </summary>
        [DataMember, DecryptedColumn("PersonDLNo")]
        public string PersonDLNoString { get; set; }
        [DataMember] public string Location { get; set; }
        [DataMember] public string ParcelNo { get; set; }
        [DataMember] public string UnitNo { get; set; }
        [DataMember] public string PropertyName { get; set; }
        [DataMember] public string CBSWCustID { get; set; }
        [DataMember] public string Region { get; set; }
        [DataMember] public string ConvID { get; set; }
        [DataMember] public string PermitNo { get; set; }
        [DataMember] public string PermitDescription { get; set; }
        [DataMember] public string UnitNoStreeNameNoSfx { get; set; }
        [DataMember] public string StreeNameNoSfx { get; set; }
        [DataMember] public string SerialNo { get; set; }
        [DataMember] public string ManufacturerNo { get; set; }

        #endregion


        #region bytes (encrypted data)

        /// <summary>
        /// Raw encrypted bytes; GetEncryptedProperties finds the three properties in this region by
        /// their EncryptedColumn attribute.
        /// </summary>
        [EncryptedColumn]
        [DataMember]
        public byte[] PersonSSN { get; set; }

        [EncryptedColumn]
        [DataMember]
        public byte[] PersonDLNo { get; set; }

        [EncryptedColumn]
        [DataMember]
        public byte[] BusinessTaxNo { get; set; }

        #endregion


        #region other values

        [DataMember]
        public string PersonFName { get; set; }

        [DataMember]
        public string PersonMName { get; set; }

        [DataMember]
        public string PersonLName { get; set; }

        [DataMember]
        public int CustomerTypeID { get; set; }

        [DataMember]
        public string PersonSfx { get; set; }

        [DataMember]
        public string BusinessName { get; set; }


        [DataMember]
        public int CustomerID { get; set; }

        [DataMember]
        public int LocationID { get; set; }

        [DataMember]
        public string StreetNo { get; set; }

        [DataMember]
        public string StreetName { get; set; }

        [DataMember]
        public string City { get; set; }

        [DataMember]
        public string StreetSuffix { get; set; }

        [DataMember]
        public string LocationAdrs2 { get; set; }

        [DataMember]
        public string LocationAdrs3 { get; set; }

        [DataMember]
        public string ZIPCode { get; set; }

        [DataMember]
        public string BuildingNo { get; set; }

        [DataMember]
        public int BillPeriodID { get; set; }

        [DataMember]
        public string StateName { get; set; }

        [DataMember]
        public string StateAbv { get; set; }

        [DataMember]
        public string CountyName { get; set; }

        [DataMember]
        public string CountyAbv { get; set; }

        [DataMember]
        public string CountryName { get; set; }

        [DataMember]
        public string CountryAbv { get; set; }

        [DataMember]
        public string LocAddress { get; set; }

        [DataMember]
        public string CustLastFirstName { get; set; }

        [DataMember]
        public string PhoneNo { get; set; }

        [DataMember]
        public int CompanyID { get; set; }


        [DataMember]
        public string CustomerAdrs1 { get; set; }

        [DataMember]
        public string CustomerAdrs2 { get; set; }

        [DataMember]
        public string CustomerAdrs3 { get; set; }

        [DataMember]
        public string CareOf { get; set; }

        [DataMember]
        public string CustomerCity { get; set; }

        [DataMember]
        public string CustomerZip { get; set; }

        [DataMember]
        public string CustomerStateName { get; set; }

        [DataMember]
        public string CustomerStateAbv { get; set; }

        [DataMember]
        public string CustomerCountyName { get; set; }

        [DataMember]
        public string CustomerCountyAbv { get; set; }

        [DataMember]
        public string CustomerCountryName { get; set; }

        [DataMember]
        public string CustomerCountryAbv { get; set; }

        [DataMember]
        public string AreaCode { get; set; }

        [DataMember]
        public bool IsBillGroup { get; set; }

        [DataMember]
        public int UtilityStatusID { get; set; }

        [DataMember]
        public string RevenueClass { get; set; }

        [DataMember]
        public int PropertyID { get; set; }

        [DataMember]
        public bool IsActive { get; set; }

        [DataMember]
        public string CustomerType { get; set; }

        [DataMember]
        public int TitleID { get; set; }

        [DataMember]
        public string Title { get; set; }

        [DataMember]
        public int CustomerAdrsID { get; set; }

        [DataMember]
        public int StateID { get; set; }

        [DataMember]
        public int CountryID { get; set; }

        [DataMember]
        public int CustomerStateID { get; set; }

        [DataMember]
        public int CustomerCountryID { get; set; }

        [DataMember]
        public int CustomerPhoneID { get; set; }

        [DataMember]
        public string Extention { get; set; }

        [DataMember]
        public string CrossStreet { get; set; }

        [DataMember]
        public string EmailAdrs { get; set; }

        [DataMember]
        public bool PhoneIsPrimary { get; set; }

        [DataMember]
        public string FullLocationAddress { get; set; }

        [DataMember]
        public string AccountStatus { get; set; }

        [DataMember]
        public int AccountStatusID { get; set; }
        
        [DataMember]
        public int InventoryItemID { get; set; }

        [DataMember]
        public int CycleID { get; set; }
       
        [DataMember]
        public string Cycle { get; set; }

        /// <summary>
        /// Has no DataMember, so data contract serialization leaves it out and it arrives as false
        /// on the receiving side.
        /// </summary>
        public bool DisableWebAccountCreation { get; set; }

        #endregion


        public override bool Equals(object obj)
        {
            // Any object that is not a CustomerLocationResult, null included, is unequal.
            var c = obj as CustomerLocationResult;

            if (c == null)
                return false;

            // The three IDs must match for every search type; only after they do does the extra
            // field below matter.
            if (CustomerID != c.CustomerID ||
                LocationID != c.LocationID ||
                UtilityStatusID != c.UtilityStatusID)
                return false;

            // The extra field is chosen by this instance's SearchType, not the other's. For
            // example, two rows with CustomerID 5, LocationID 9 and UtilityStatusID 1 but
            // different PhoneNo are unequal under a PhoneNumber search and equal under any type
            // not listed here.
            switch (SearchType)
            {
                case SearchType.PhoneNumber:
                    // String == compares ordinally and treats two nulls as equal.
                    return PhoneNo == c.PhoneNo;

                case SearchType.Inventory:
                    return SerialNo == c.SerialNo;

                case SearchType.PermitNumber:
                    return PermitNo == c.PermitNo;

                case SearchType.ManufacturerNumber:
                    return ManufacturerNo == c.ManufacturerNo;

                default:
                    return true;
            }
        }


        public override int GetHashCode()
        {
            // int.GetHashCode returns the value itself, so CustomerID 5, LocationID 9 and
            // UtilityStatusID 1 give 5 ^ 9 ^ 1 = 13. XOR ignores order, so swapping the customer
            // and location IDs gives the same hash, which only costs a collision.
            var hash = CustomerID.GetHashCode()
                ^ LocationID.GetHashCode()
                ^ UtilityStatusID.GetHashCode();

            // Uses the same SearchType branches as Equals, so rows that Equals treats as equal get
            // the same hash.
            switch (SearchType)
            {
                case SearchType.PhoneNumber:
                    // A null field hashes as 0, matching the null-tolerant comparison in Equals.
                    return hash ^ (PhoneNo == null ? 0 : PhoneNo.GetHashCode());

                case SearchType.Inventory:
                    return hash ^ (SerialNo == null ? 0 : SerialNo.GetHashCode());

                case SearchType.PermitNumber:
                    return hash ^ (PermitNo == null ? 0 : PermitNo.GetHashCode());

                case SearchType.ManufacturerNumber:
                    return hash ^ (ManufacturerNo == null ? 0 : ManufacturerNo.GetHashCode());

                default:
                    // For an int this is the hash itself, which is 13 in the example above.
                    return hash.GetHashCode();
            }
        }


        public override bool IsAltFilterValid(SearchType AltFilter, string AltFilterText)
        {
            // With no alternate filter or an empty filter text, every row passes.
            if (AltFilter != SearchType.None && !String.IsNullOrEmpty(AltFilterText))
            {
                switch (AltFilter)
                {
                    case SearchType.AccountNumber:
                        // Case-insensitive substring match: AccountNo "AB-1002" with filter "b-10"
                        // is found at index 1 and passes, while an empty or null AccountNo fails.
                        return !String.IsNullOrEmpty(AccountNo) && AccountNo.IndexOf(AltFilterText, StringComparison.OrdinalIgnoreCase) > -1;
                    case SearchType.LocationNumber:
                        // Same substring rule applied to LocationNo.
                        return !String.IsNullOrEmpty(LocationNo) && LocationNo.IndexOf(AltFilterText, StringComparison.OrdinalIgnoreCase) > -1;
                }
            }

            // Alternate filters other than account and location number are not applied here, so
            // they pass.
            return true;
        }


        public Account ToAccount()
        {
            // The IDs are always copied onto the Account itself, whatever the checks below decide.
            Account Result = new Account { CustomerID = CustomerID, LocationID = LocationID };

            // A Customer is attached when the ID is zero or more or an account number is present.
            // CustomerID 0 alone is enough, while -1 with a blank AccountNo attaches none.
            if (CustomerID >= 0 || !String.IsNullOrWhiteSpace(AccountNo))
                Result.Customer = new Customer { CustomerID = CustomerID, AccountNo = AccountNo };

            // Same rule for Location, using LocationID and LocationNo.
            if (LocationID >= 0 || !String.IsNullOrWhiteSpace(LocationNo))
                Result.Location = new Location { LocationID = LocationID, LocationNo = LocationNo };

            return Result;
        }
    }
}
