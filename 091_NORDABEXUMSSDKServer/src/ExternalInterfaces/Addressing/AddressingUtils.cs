/*
 * Loads the addresses a batch correction should check. It calls a read procedure with filters
 * derived from the limit options and maps each returned row to an AddressCorrection that wraps an
 * Address.
 */
using NORDABEX.UMS.FCL.DAL;
using NORDABEX.UMS.FCL.Utils;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common.Limits;
using NORDABEX.UMS.Shared.Models.ExternalInterfaces.Cass;
using System;
using System.Collections.Generic;
using System.Data;

namespace NORDABEX.UMS.SDK.Server.ExternalInterfaces.Addressing
{
    /// <summary>
    /// Provides extended functionality for addressing features
    /// </summary>
    public static class AddressingUtils
    {
        public static IEnumerable<AddressCorrection> FetchAdderssesToValidate(AddressCorrectionLimitOption option)
        {
            // Receives a record and a lookup from column name to ordinal. Columns read through
            // GetStringOrDefault or the other OrDefault helpers tolerate nulls. Those read
            // directly with GetString, GetInt32 or GetBoolean need a non-null value in every row.
            Func<IDataRecord, IDictionary<string, int>, AddressCorrection> mapFunc = (r, o) => {
                var correction = new AddressCorrection()
                {
                    FirstName = DataStoreHelper.GetStringOrDefault(r, o[ColumnMapping.FirstName]),
                    LastName = DataStoreHelper.GetStringOrDefault(r, o[ColumnMapping.LastName]),
                    AccountNo = DataStoreHelper.GetStringOrDefault(r, o[ColumnMapping.AccountNo]),
                    LocationNo = DataStoreHelper.GetStringOrDefault(r, o[ColumnMapping.LocationNo]),
                    IsContact = r.GetBoolean(o[ColumnMapping.IsContact]),
                    CompanyID = r.GetInt32(o[ColumnMapping.CompanyID]),
                    Id = r.GetInt32(o[ColumnMapping.ID])
                };

                // AddressID here and Id on the correction both come from the same ID column.
                // County gets only its ID, and RowVersion is read from the Version_No column.
                var curAddress = new Address
                {
                    AddressID = r.GetInt32(o[ColumnMapping.ID]),
                    Address1 = r.GetString(o[ColumnMapping.CustomerAdrs1]),
                    Address2 = DataStoreHelper.GetStringOrDefault(r, o[ColumnMapping.CustomerAdrs2]),
                    Address3 = DataStoreHelper.GetStringOrDefault(r, o[ColumnMapping.CustomerAdrs3]),
                    City = r.GetString(o[ColumnMapping.City]),
                    ZIPCode = DataStoreHelper.GetStringOrDefault(r, o[ColumnMapping.ZIPCode]),
                    CarrierRte = DataStoreHelper.GetStringOrDefault(r, o[ColumnMapping.CarrierRte]),
                    State = new State()
                    {
                        StateID = r.GetInt32(o[ColumnMapping.StateID]),
                        StateAbv = r.GetString(o[ColumnMapping.StateAbv])
                    },
                    County = new County()
                    {
                        CountyID = DataStoreHelper.GetInt32OrDefault(r, o[ColumnMapping.CountyID])
                    },
                    RowVersion = DataStoreHelper.GetBinary(r, o[ColumnMapping.Version_No])
                };

                correction.Address = curAddress;
                return correction;
            };

            var filter = new CFilter();
            var parameters = DataStoreHelper.CreateParameters();
            // Both values come from the same limits XML: a flag from GetIsBillgroup and the filter
            // text from GenerateFilter.
            parameters.AddInParameter(InputParameter.LimitOption, filter.GetIsBillgroup(option.LimitsXml));
            parameters.AddInParameter(InputParameter.Params, filter.GenerateFilter(option.LimitsXml));
            // The AddressesToInclude option is narrowed to a byte for the procedure.
            parameters.AddInParameter(InputParameter.AddressesToInclude, (byte)option.AddressesToInclude);
            // Fixed at 1 on this path.
            parameters.AddInParameter(InputParameter.UsedInBatchAddressCorrection, (byte)1);

            // Runs the read procedure and maps every returned row with mapFunc.
            return DataStoreHelper.ExecuteReader(
                mapFunc, StoredProcedure.CassBatchAddressRd, parameters);
        }
    }

}
