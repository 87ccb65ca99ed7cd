/*
 * Builds lookup objects for states, counties and countries from WCF code library tables, and
 * writes geocodes back into address rows. Each GetXByID overload can take a preloaded DataTable,
 * so callers resolving many rows can reuse one table; when none is given, or it is empty, the
 * table is fetched from the ICodeLibrary service. GeoCodeAddress reads one row of an address table
 * and builds an Address from the columns used by the given entity kind. It resolves the state,
 * country and county through those lookups, then asks TaxInterfaceClientManager for a geocode and
 * stores it in the row's GeoCode column.
 */
using System.Data;
using System.Linq;
using Nordabex.Ums.Wcf.Infrastructure.Shared;

using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.Taxes;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.SDK.Client.ExternalInterfaces.Taxes;


namespace NORDABEX.UMS.SDK.Client
{
    public static class SdkClientUtils
    {
        public static State GetStateByID(int stateID)
        {
            return GetStateByID(stateID, null);
        }

        public static State GetStateByID(int stateID, DataTable stateList)
        {
            // IDs of zero or less return null before any service call; this is also how an address
            // row with no state assigned ends up with a null State.
            if (stateID <= 0) return null;
            if (stateList == null || stateList.Rows.Count == 0)
            {
                // Fetches the full state list, and the filter below still picks the single row:
                // stateID 12 gives the expression "StateID = 12", and the first matching row is
                // used.
                stateList = WcfFactoryController.Invoke<ICodeLibrary, DataTable>(c => c.ListStates());
            }

            if (stateList == null || stateList.Rows.Count == 0) return null;

            var row = stateList.Select($"StateID = {stateID}").FirstOrDefault();
            if (row is null) return null;
            return new State
            {
                StateID = stateID,
                StateAbv = row.GetValue<string>("StateAbv"),
                StateName = row.GetValue<string>("StateName")
            };
        }

        public static County GetCountyByID(int countyID)
        {
            return GetCountyByID(countyID, null);
        }

        public static County GetCountyByID(int countyID, DataTable countyList)
        {
            if (countyID <= 0) return null;
            if (countyList == null || countyList.Rows.Count == 0)
            {
                // Unlike the state lookup, only the requested county is fetched. The same row
                // filter is still applied, so a caller-supplied table holding many counties works
                // the same way.
                countyList = WcfFactoryController.Invoke<ICodeLibrary, DataTable>(
                    c => c.FetchCounty(countyID));
            }
            if (countyList == null || countyList.Rows.Count == 0) return null;
            var row = countyList.Select($"CountyID = {countyID}").FirstOrDefault();
            if (row is null) return null;
            return new County
            {
                CountyID = countyID,
                CountyAbv = row.GetValue<string>("CountyAbv"),
                CountyName = row.GetValue<string>("CountyName")
            };
        }

        public static Country GetCountryByID(int countryID)
        {
            return GetCountryByID(countryID, null);
        }

        public static Country GetCountryByID(int countryID, DataTable countryList)
        {
            if (countryID <= 0) return null;
            if (countryList == null || countryList.Rows.Count == 0)
            {
                // Fetches just the requested country; a null or empty result returns null.
                countryList = WcfFactoryController.Invoke<ICodeLibrary, DataTable>(c => c.FetchCountry(countryID));
            }
            if (countryList == null || countryList.Rows.Count == 0) return null;
            var row = countryList.Select($"CountryID = {countryID}").FirstOrDefault();
            if (row is null) return null;
            return new Country
            {
                CountryID = countryID,
                CountryAbv = row.GetValue<string>("CountryAbv"),
                CountryName = row.GetValue<string>("CountryName")
            };
        }

        public static void GeoCodeAddress(int companyID, GeoCodeAddressEntity entity,
            ref DataTable addressTable, bool force)
        {
            // Discards the success flag and passes no lookup tables, so each state, country and
            // county is fetched from the service.
            GeoCodeAddress(companyID, entity, ref addressTable, force, null, null, null);
        }

        public static bool GeoCodeAddress(int companyID, GeoCodeAddressEntity entity,
            ref DataTable addressTable, bool force, DataTable stateList, DataTable countyList,
            DataTable countryList)
        {
            // Gives up before any row is read when there is no row, no GeoCode column to write
            // into, or the company's active tax provider cannot geocode; the last check is a
            // service call.
            if (addressTable == null || addressTable.Rows.Count == 0 ||
                !addressTable.Columns.Contains("GeoCode") ||
                !TaxInterfaceClientManager.Instance.CanGeoCode(companyID))
            {
                return false;
            }

            Address adrs = null;

            DataRow row = null;

            if (entity == GeoCodeAddressEntity.Customer)
            {
                // A customer table may hold several addresses, and only the primary one is
                // geocoded; if no row has IsPrimary = 1, the method returns false. Company and
                // location tables use their first row.
                row = addressTable.Select("IsPrimary = 1").FirstOrDefault();
            }
            else
            {
                row = addressTable.Rows[0];
            }

            if (row == null) return false;
            // Without force an existing geocode is kept, so repeated calls skip rows that already
            // have one.
            if (!force && !string.IsNullOrEmpty(row.GetValue<string>("GeoCode"))) return false;

            switch (entity)
            {
                case GeoCodeAddressEntity.Company:
                    adrs = new Address
                    {
                        Address1 = row.GetValue<string>("CompanyAdrs1"),
                        Address2 = row.GetValue<string>("CompanyAdrs2"),
                        Address3 = row.GetValue<string>("CompanyAdrs3"),
                        City = row.GetValue<string>("CompanyCity"),
                        ZIPCode = row.GetValue<string>("CompanyZip"),
                        State = GetStateByID(row.GetValue<int>("StateID"), stateList),
                        Country = GetCountryByID(row.GetValue<int>("CountryID"), countryList),
                        County = GetCountyByID(row.GetValue<int>("CountyID"), countyList)
                    };
                    break;
                case GeoCodeAddressEntity.Location:
                    adrs = new Address
                    {
                        StreetNo = row.GetValue<string>("StreetNo"),
                        StreetName = row.GetValue<string>("StreetName"),
                        StreetSuffix = row.GetValue<string>("StreetSuffix"),
                        Address2 = row.GetValue<string>("LocationAdrs2"),
                        Address3 = row.GetValue<string>("LocationAdrs3"),
                        City = row.GetValue<string>("City"),
                        ZIPCode = row.GetValue<string>("ZIPCode"),
                        State = GetStateByID(row.GetValue<int>("StateID"), stateList),
                        Country = GetCountryByID(row.GetValue<int>("CountryID"), countryList),
                        County = GetCountyByID(row.GetValue<int>("CountyID"), countyList)
                    };
                    break;
                case GeoCodeAddressEntity.Customer:
                    adrs = new Address
                    {
                        StreetName = row.GetValue<string>("CustomerAdrs1"),
                        Address2 = row.GetValue<string>("CustomerAdrs2"),
                        Address3 = row.GetValue<string>("CustomerAdrs3"),
                        City = row.GetValue<string>("CustomerCity"),
                        State = GetStateByID(row.GetValue<int>("StateID"), stateList),
                        Country = GetCountryByID(row.GetValue<int>("CountryID"), countryList),
                        County = GetCountyByID(row.GetValue<int>("CountyID"), countyList),
                        ZIPCode = row.GetValue<string>("ZIPCode")
                    };
                    break;
            }

            // Reached with null when entity is not one of the three handled kinds.
            if (adrs is null) return false;

            // The returned Address replaces the built one. The row changes only when that address
            // carries a non-empty GeoCode, and the change is made in the table the caller passed
            // in.
            adrs = TaxInterfaceClientManager.Instance.GeoCodeAddress(companyID, adrs);
            if (adrs is not null && !string.IsNullOrEmpty(adrs.GeoCode))
            {
                row["GeoCode"] = adrs.GeoCode;
                return true;
            }

            return false;

        }
    }
}
