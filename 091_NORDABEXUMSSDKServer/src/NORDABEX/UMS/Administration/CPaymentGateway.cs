/*
 * Reads and writes payment gateway records through stored procedures run by SQLHelperEX, turning
 * each result row into Shared.Models objects. The private ReadPaymentGateways builds a full
 * gateway from one row. The company, property, location, customer and association lookups read
 * only gateway IDs and then call FetchPaymentGateway for each one, so every row they return costs
 * one more query. GetAccountGateway chooses an account's gateway by trying the location link
 * before the customer link. PersistPaymentGateway turns edit settings into XML strings before
 * saving, and both it and DeletePaymentGateway run inside a transaction that is rolled back and
 * rethrown on any error, including a positive return code from the procedure.
 */
using NORDABEX.UMS.Common;
using NORDABEX.UMS.FCL.DAL;
using NORDABEX.UMS.FCL.Utils;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Admin;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Xml;
using System.Linq;

namespace NORDABEX.UMS.Administration
{
   

    /// <summary>
    /// Holds no fields, and each call creates its own SQLHelperEX, so an instance carries no state
    /// between calls. The static methods create a throwaway instance when they need the instance
    /// lookups.
    /// </summary>
    public class CPaymentGateway
    {


        /// <summary>
        /// Maps every row of the vendor procedure into a new GatewayVendor, with no parameters
        /// passed. An empty result gives an empty collection, not null.
        /// </summary>
        public ModelCollection<GatewayVendor> ListGatewayVendors()
        {
            ModelCollection<GatewayVendor> Results = new ModelCollection<GatewayVendor>();
            SQLHelperEX cs = new SQLHelperEX();
            cs.ExecuteReaderEx(
                record =>
                {
                    GatewayVendor RecordResult = new GatewayVendor();
                    RecordResult.VendorID = record.GetValue<int>("VendorID");
                    RecordResult.VendorName = record.GetValue<string>("VendorName");
                    RecordResult.ClientModuleType = record.GetValue<string>("ClientModuleType");
                    RecordResult.ServerModuleType = record.GetValue<string>("ServerModuleType");
                    RecordResult.IsCreditCardGateway = record.GetValue<bool>("IsCreditCardGateway");
                    RecordResult.IseCheckGateway = record.GetValue<bool>("IseCheckGateway");
                    RecordResult.IsPasswordRequired = record.GetValue<bool>("IsPasswordRequired");
                    RecordResult.IsUserNameRequired = record.GetValue<bool>("IsUserNameRequired");
                    RecordResult.IsAccountIDRequired = record.GetValue<bool>("IsAccountIDRequired");
                    
                    Results.Add(RecordResult);

                    return true;
                },
                "dbo.cusip_ListGatewayVendors_rd",
                (SqlParameter[])null);

            return Results;

        }

        

        /// <summary>
        /// Reads only gateway IDs for the company, then loads each gateway with a separate
        /// FetchPaymentGateway query. IDs that do not load are skipped rather than added as null,
        /// so the count can be lower than the number of rows returned.
        /// </summary>
        public ModelCollection<NORDABEX.UMS.Shared.Models.Gateway> ListCompanyGateways(int CompanyID)
        {
            ModelCollection<NORDABEX.UMS.Shared.Models.Gateway> Results = new ModelCollection<NORDABEX.UMS.Shared.Models.Gateway>();
            SQLHelperEX cs = new SQLHelperEX();
            List<SqlParameter> cmdParams = new List<SqlParameter>();
            cmdParams.Add("@i_CompanyID", CompanyID);

            cs.ExecuteReaderEx(
                record =>
                {
                    int id = record.GetValue<int>("GateWayID");
                   NORDABEX.UMS.Shared.Models.Gateway RecordResult = FetchPaymentGateway(id);

                    if(RecordResult != null)
                        Results.Add(RecordResult);

                    return true;
                },
                "dbo.cusip_CompanyPaymentGateway_rd",
                cmdParams.ToArray());

            return Results;
        }

        /// <summary>
        /// Uses the same two-step lookup as ListCompanyGateways, keyed by property and run through
        /// its own procedure.
        /// </summary>
        public ModelCollection<NORDABEX.UMS.Shared.Models.Gateway> ListPropertyGateways(int PropertyID)
        {
            ModelCollection<NORDABEX.UMS.Shared.Models.Gateway> Results = new ModelCollection<NORDABEX.UMS.Shared.Models.Gateway>();
            SQLHelperEX cs = new SQLHelperEX();
            List<SqlParameter> cmdParams = new List<SqlParameter>();
            cmdParams.Add("@i_PropertyID", PropertyID);

            cs.ExecuteReaderEx(
                record =>
                {
                    int id = record.GetValue<int>("GateWayID");
                    NORDABEX.UMS.Shared.Models.Gateway RecordResult = FetchPaymentGateway(id);

                    if (RecordResult != null)
                        Results.Add(RecordResult);

                    return true;
                },
                "dbo.cusip_PropertyPaymentGateway_rd",
                cmdParams.ToArray());

            return Results;
        }

        /// <summary>
        /// A null account is rejected up front. Otherwise the account's customer and location IDs
        /// drive the lookup in the overload below.
        /// </summary>
        public static NORDABEX.UMS.Shared.Models.Gateway GetAccountGateway(Account account, GatewayType gatewayType)
        {
            if (account == null)
                throw new ArgumentNullException("account");
            return GetAccountGateway(account.CustomerID, account.LocationID, gatewayType);
        }

        /// <summary>
        /// The location link wins over the customer link, because the customer lookup runs only
        /// when the location gives no gateway. For example, locationID 0 with customerID 12 skips
        /// the location query and uses the customer one. With both IDs at 0 or below, the method
        /// returns null without querying the database.
        /// </summary>
        public static NORDABEX.UMS.Shared.Models.Gateway GetAccountGateway(int customerID, int locationID, GatewayType gatewayType)
        {
            CPaymentGateway gateway = new CPaymentGateway();
            NORDABEX.UMS.Shared.Models.Gateway accountGateway = null;

            if (locationID > 0)
                accountGateway = gateway.FetchLocationGatewayAssociation(locationID, gatewayType);
            if (accountGateway == null && customerID > 0)
                accountGateway = gateway.FetchCustomerGatewayAssociation(customerID, gatewayType);

            return accountGateway;
        }

        /// <summary>
        /// Returns null when the procedure gives no rows or the gateway ID does not load. If
        /// several rows come back, each one overwrites Gateway, so the last row's gateway is the
        /// result, and each row costs one more query.
        /// </summary>
        public NORDABEX.UMS.Shared.Models.Gateway FetchLocationGatewayAssociation(int LocationID, GatewayType GatewayType)
        {
            NORDABEX.UMS.Shared.Models.Gateway Gateway = null;

            SQLHelperEX cs = new SQLHelperEX();
            List<SqlParameter> cmdParams = new List<SqlParameter>();

            cmdParams.Add("@i_LocationID", LocationID);
            // The enum is sent as its integer value, as in every lookup that filters by type.
            cmdParams.Add("@i_GatewayTypeID", (int)GatewayType);
            
            cs.ExecuteReaderEx(
                record =>
                 {
                     int id = record.GetValue<int>("GateWayID");
                     Gateway = FetchPaymentGateway(id);

                     return true;
                 },
                 "dbo.cusip_LocationGatewayAssociation_rd",
                 cmdParams.ToArray());

            return Gateway;

        }

        /// <summary>
        /// Mirrors FetchLocationGatewayAssociation at the customer level, with the same results:
        /// the last row wins, and the method returns null when nothing loads.
        /// </summary>
        public NORDABEX.UMS.Shared.Models.Gateway FetchCustomerGatewayAssociation(int CustomerID, GatewayType GatewayType)
        {
            NORDABEX.UMS.Shared.Models.Gateway Gateway = null;

            SQLHelperEX cs = new SQLHelperEX();
            List<SqlParameter> cmdParams = new List<SqlParameter>();

            cmdParams.Add("@i_CustomerID", CustomerID);
            cmdParams.Add("@i_GatewayTypeID", (int)GatewayType);

            cs.ExecuteReaderEx(
                record =>
                {
                    int id = record.GetValue<int>("GateWayID");
                    Gateway = FetchPaymentGateway(id);

                    return true;
                },
                 "dbo.cusip_CustomerGatewayAssociation_rd",
                 cmdParams.ToArray());

            return Gateway;

        }

        /// <summary>
        /// Returns one association per row, each with its own Company and Property built from that
        /// row's columns.
        /// </summary>
        public ModelCollection<NORDABEX.UMS.Shared.Models.Admin.GatewayAssociation> ListPaymentGatewayAssociations(int GatewayID)
        {
            ModelCollection<NORDABEX.UMS.Shared.Models.Admin.GatewayAssociation> Results = new ModelCollection<NORDABEX.UMS.Shared.Models.Admin.GatewayAssociation>();
            SQLHelperEX cs = new SQLHelperEX();
            List<SqlParameter> cmdParams = new List<SqlParameter>();
            cmdParams.Add("@i_GatewayID", GatewayID);
            // Captured by the lambda, so the gateway is loaded on the first row and the same
            // instance is shared by every association. With no rows it is never loaded.
            NORDABEX.UMS.Shared.Models.Gateway Gateway = null;
            cs.ExecuteReaderEx(
                record =>
                {
                    NORDABEX.UMS.Shared.Models.Admin.GatewayAssociation RecordResult = new NORDABEX.UMS.Shared.Models.Admin.GatewayAssociation();

                    // If the fetch returns null, this check stays true and the fetch is repeated
                    // on the next row.
                    if (Gateway == null)
                       Gateway = FetchPaymentGateway(GatewayID);

                    RecordResult.Gateway = Gateway;

                    RecordResult.Company = new Company();
                    RecordResult.Company.CompanyID = record.GetValue<int>("CompanyID");
                    RecordResult.Company.CompanyName = record.GetValue<string>("Company");

                    RecordResult.Property = new Property();
                    RecordResult.Property.PropertyID = record.GetValue<int>("PropertyID");
                    RecordResult.Property.PropertyName = record.GetValue<string>("PropertyName");

                    Results.Add(RecordResult);

                    return true;
                },
                "dbo.cusip_PaymentGateWayAssociation_rd",
                cmdParams.ToArray());

            return Results;
        }

        /// <summary>
        /// Unlike the other readers, this one calls the procedure without a parameter array.
        /// </summary>
        public ModelCollection<PaymentGatewayType> ListPaymentGatewayTypes()
        {
            ModelCollection<PaymentGatewayType> Results = new ModelCollection<PaymentGatewayType>();
            SQLHelperEX cs = new SQLHelperEX();

            cs.ExecuteReaderEx(
                record =>
                {
                    PaymentGatewayType RecordResult = new PaymentGatewayType();
                    RecordResult.GatewayTypeID = record.GetValue<int>("GateWayTypeID");
                    RecordResult.GatewayTypeDescription = record.GetValue<string>("GateWayType");
                    Results.Add(RecordResult);
                    return true;
                },
                "[dbo].[cusip_GatewayType_rd]");

            return Results;
        }

        /// <summary>
        /// Passes 0 for both the gateway ID and the type, and false so that no settings are parsed
        /// into edit objects.
        /// </summary>
        public ModelCollection<NORDABEX.UMS.Shared.Models.Gateway> ListPaymentGateways()
        {
            return ReadPaymentGateways(0, 0, false);
        }

        /// <summary>
        /// Filters by type only, with the gateway ID left at 0.
        /// </summary>
        public ModelCollection<NORDABEX.UMS.Shared.Models.Gateway> ListPaymentGateways(GatewayType GatewayType)
        {
            return ReadPaymentGateways(0, GatewayType, false);
        }

        /// <summary>
        /// This single-gateway lookup is used by every list and association method in this class.
        /// It returns null when the ID has no row.
        /// </summary>
        public static NORDABEX.UMS.Shared.Models.Gateway FetchPaymentGateway(int GatewayID)
        {
            return FetchPaymentGateway(GatewayID, false);
        }

        public static NORDABEX.UMS.Shared.Models.Gateway FetchPaymentGateway(int GatewayID, bool editSettings)
        {
            // FirstOrDefault keeps only the first row, with the type filter left at 0.
            return ReadPaymentGateways(GatewayID, 0, true).FirstOrDefault();
        }

        /// <summary>
        /// Each row becomes a Gateway whose type, proxy, vendor and user objects are all newly
        /// created and filled from that same row, so none of them is null in the results. The user
        /// object gets only its ID.
        /// </summary>
        private static ModelCollection<NORDABEX.UMS.Shared.Models.Gateway> ReadPaymentGateways(int GatewayID, GatewayType GatewayType, bool editSettings)
        {
            ModelCollection<NORDABEX.UMS.Shared.Models.Gateway> Results = new ModelCollection<NORDABEX.UMS.Shared.Models.Gateway>();
            SQLHelperEX cs = new SQLHelperEX();
            List<SqlParameter> cmdParams = new List<SqlParameter>();

            cmdParams.Add("@i_GatewayID", GatewayID);
            cmdParams.Add("@i_GatewayTypeID", (int)GatewayType);

            cs.ExecuteReaderEx(
                record =>
                {
                    NORDABEX.UMS.Shared.Models.Gateway RecordResult = new Gateway();
                    RecordResult.GatewayID = record.GetValue<int>("GateWayID");
                    RecordResult.GatewayType = new PaymentGatewayType();
                    RecordResult.GatewayType.GatewayTypeID = record.GetValue<int>("GateWayTypeID");
                    RecordResult.GatewayType.GatewayTypeDescription = record.GetValue<string>("GateWayType");
                    RecordResult.Name = record.GetValue<string>("GWName");
                    RecordResult.TestMode = record.GetValue<bool>("GWTestMode");
                    RecordResult.Settings = record.GetValue<string>("VendorSettings");
                    RecordResult.CardPresentSettings = record.GetValue<string>("CardPresentSettings");
                    RecordResult.CYLAVELSettings = record.GetValue<string>("CYLAVELSettings");
                    RecordResult.Proxy = new NORDABEX.UMS.Shared.Models.Proxy();
                    RecordResult.Proxy.ProxyID = record.GetValue<int>("ProxyID");
                    RecordResult.Proxy.ProxyName = record.GetValue<string>("ProxyName");
                    RecordResult.Proxy.Password = record.GetValue<byte[]>("ProxyPassword");
                    RecordResult.Proxy.Port = record.GetValue<int>("ProxyPort");
                    RecordResult.Proxy.UserName = record.GetValue<string>("ProxyUsername");
                    RecordResult.Proxy.Address = record.GetValue<string>("ProxyAddress");
                    RecordResult.Proxy.RequireAuthentication = record.GetValue<bool>("IsProxyRequiresAuthentication");
                    RecordResult.Vendor = new NORDABEX.UMS.Shared.Models.GatewayVendor();
                    RecordResult.Vendor.VendorID = record.GetValue<int>("VendorID");
                    RecordResult.Vendor.VendorName = record.GetValue<string>("VendorName");
                    RecordResult.Vendor.ClientModuleType = record.GetValue<string>("ClientModuleType");
                    RecordResult.Vendor.ServerModuleType = record.GetValue<string>("ServerModuleType");
                    RecordResult.Vendor.IsCreditCardGateway = record.GetValue<bool>("IsCreditCardGateway");
                    RecordResult.Vendor.IseCheckGateway = record.GetValue<bool>("IseCheckGateway");
                    RecordResult.Vendor.IsPasswordRequired = record.GetValue<bool>("IsPasswordRequired");
                    RecordResult.Vendor.IsUserNameRequired = record.GetValue<bool>("IsUserNameRequired");
                    RecordResult.Vendor.IsAccountIDRequired = record.GetValue<bool>("IsAccountIDRequired");
                    RecordResult.UserAltered = new User();
                    RecordResult.UserAltered.UserIDNo = record.GetValue<int>("UserAltered");
                    RecordResult.DateAltered = record.GetValue<DateTime>("DateAltered");
                    // The row version read here is what PersistPaymentGateway and
                    // DeletePaymentGateway later send back with a change.
                    RecordResult.RowVersion = record.GetValue<byte[]>("Version_No");
                    RecordResult.UseCustomerDatabase = record.GetValue<bool>(ColumnMapping.UseCustomerDatabase);

                    // Parsing into edit objects happens only when requested. The raw XML strings
                    // are set either way, and PersistPaymentGateway can rebuild them from the edit
                    // objects.
                    if (editSettings)
                    {
                        RecordResult.EditGatewaySettings = PaymentGatewayUtils.CreateGatewaySettings(RecordResult.Settings);
                        RecordResult.EditCardPresentGatewaySettings = PaymentGatewayUtils.CreateGatewaySettings(RecordResult.CardPresentSettings);
                        RecordResult.EditCYLAVELGatewaySettings = PaymentGatewayUtils.CreateGatewaySettings(RecordResult.CYLAVELSettings);
                    }
                    Results.Add(RecordResult);

                    return true;
                },
                "[dbo].[cusip_Gateway_rd]",
                cmdParams.ToArray());

            return Results;
        }

        /// <summary>
        /// Order matters here. Missing nested objects are replaced with empty ones first, so the
        /// later reads of their IDs do not hit null. Next the settings strings are rebuilt from any
        /// edit objects, and then the save and the company links run in one transaction. On
        /// success, the object that was passed in is updated with the stored ID and row version and
        /// returned.
        /// </summary>
        public Gateway PersistPaymentGateway(NORDABEX.UMS.Shared.Models.Gateway Gateway, Company[] companyAssociations)
        {

            // An empty type, vendor or proxy object gives ID 0 in the parameters below.
            if (Gateway.GatewayType == null)
                Gateway.GatewayType = new PaymentGatewayType();

            if (Gateway.Vendor == null)
                Gateway.Vendor = new GatewayVendor();

            if (Gateway.Proxy == null)
                Gateway.Proxy = new Proxy();

            // When an edit object is null, the existing XML string is kept as it is.
            if (Gateway.EditGatewaySettings != null)
            {
                Gateway.Settings = PaymentGatewayUtils.CreateGatewaySettingsXml(Gateway.EditGatewaySettings);
            }

            if (Gateway.EditCardPresentGatewaySettings != null)
            {
                Gateway.CardPresentSettings = PaymentGatewayUtils.CreateGatewaySettingsXml(Gateway.EditCardPresentGatewaySettings);
            }

            if (Gateway.EditCYLAVELGatewaySettings != null)
            {
                // Only the CYLAVEL settings are built with the extra true argument, both here and in
                // the vendor block below.
                Gateway.CYLAVELSettings = PaymentGatewayUtils.CreateGatewaySettingsXml(Gateway.EditCYLAVELGatewaySettings, true);
            }

            // This block runs after the three settings blocks above. For vendor IDs 7 and 8, all
            // three settings strings are rebuilt from EditGatewaySettings, replacing any
            // card-present or CYLAVEL settings built from their own edit objects.
            if (Gateway.Vendor.VendorID == 7 || Gateway.Vendor.VendorID == 8)
            {
                Gateway.Settings = PaymentGatewayUtils.CreateGatewaySettingsXml(Gateway.EditGatewaySettings);
                Gateway.CardPresentSettings = PaymentGatewayUtils.CreateGatewaySettingsXml(Gateway.EditGatewaySettings);
                Gateway.CYLAVELSettings = PaymentGatewayUtils.CreateGatewaySettingsXml(Gateway.EditGatewaySettings, true);
            }


            SQLHelperEX cs = new SQLHelperEX();
            List<SqlParameter> cmdParams = new List<SqlParameter>();

            // The predicate follows the same rule as the settings parameters below, so a GatewayID
            // of 0 is sent as null. The ID is read back from this parameter after the call.
            SqlParameter ioGatewayID = cmdParams.Add("@io_GatewayID", SqlDbType.Int, ParameterDirection.InputOutput, Gateway.GatewayID, () => Gateway.GatewayID == 0);
            cmdParams.Add("@i_GWName", Gateway.Name);
            cmdParams.Add("@i_GatewayTypeID", Gateway.GatewayType.GatewayTypeID);
            cmdParams.Add("@i_VendorID", Gateway.Vendor.VendorID);
            cmdParams.Add("@i_GWTestMode", Gateway.TestMode);
            // A proxy ID of 0, including the one from the empty Proxy created above, is sent as
            // null.
            cmdParams.Add("@i_ProxyID", SqlDbType.Int, Gateway.Proxy.ProxyID, () => Gateway.Proxy.ProxyID == 0);
            cmdParams.Add("@i_VendorSettings", Gateway.Settings);
            // An empty or null settings string is sent as a database null instead of an empty XML
            // value. The same applies to the CYLAVEL settings on the next line.
            cmdParams.Add("@i_CardPresentSettings", SqlDbType.Xml, Gateway.CardPresentSettings, () => String.IsNullOrEmpty(Gateway.CardPresentSettings));
            cmdParams.Add("@i_CYLAVELSettings", SqlDbType.Xml, Gateway.CYLAVELSettings, () => String.IsNullOrEmpty(Gateway.CYLAVELSettings));

            cmdParams.Add(InputParameter.UseCustomerDatabase, SqlDbType.Bit, Gateway.UseCustomerDatabase);

            // The row version is sent as null when it is null or has zero length.
            SqlParameter ioRowVersion = cmdParams.Add("@io_RowVersion", SqlDbType.Timestamp, ParameterDirection.InputOutput, Gateway.RowVersion, () => !(Gateway.RowVersion != null && Gateway.RowVersion.Length > 0));
            SqlParameter oReturnCode = cmdParams.Add("@o_ReturnCode", SqlDbType.Int, ParameterDirection.Output);
            SqlParameter oErrorMsg = cmdParams.Add("@o_ErrorMsg", SqlDbType.VarChar, ParameterDirection.Output);
            // A variable-length output parameter needs its size set before the call, and 1024
            // characters are reserved for the message.
            oErrorMsg.Size = 1024;
           
            // The transaction on cs also covers the company links below, because each link is
            // saved through the same helper.
            cs.BeginTransaction();

            try
            {
                cs.ExecuteNonQuery("[dbo].[cusip_GateWay_persist]", cmdParams.ToArray());

                //Check for errors..
                int returnCode = Convert.ToInt32(oReturnCode.Value);
                // Only a positive code counts as an error. Zero or a negative value lets the save
                // continue.
                if (returnCode > 0)
                    throw new AdminException(returnCode, Convert.ToString(oErrorMsg.Value));

                // The ID and row version are copied back before the links are written, so each
                // link gets the ID of a newly created gateway.
                Gateway.GatewayID = Convert.ToInt32(ioGatewayID.Value);
                Gateway.RowVersion = (byte[])ioRowVersion.Value;

                // A null or empty array skips the link step entirely.
                if(companyAssociations != null && companyAssociations.Length > 0)
                {
                    foreach(Company company in companyAssociations)
                    {
                        CCompanyGatewayAssociation.PersistCompanyGatewayAssociation(cs, company, Gateway.GatewayID);
                    }
                }

                cs.CommitTransaction();
            }
            catch
            {
                // Any failure, whether from the procedure, the return code or a link, rolls back
                // the gateway and all its links together and rethrows the original exception. The
                // object may then already hold the new ID and row version even though nothing was
                // kept.
                cs.RollBackTransaction();
                throw;
            }


            return Gateway;
        }

        /// <summary>
        /// Sends the ID together with the row version the caller holds. The return code decides
        /// success the same way as in PersistPaymentGateway, and a positive value becomes an
        /// AdminException after the rollback.
        /// </summary>
        public void DeletePaymentGateway(Gateway Gateway)
        {
            SQLHelperEX cs = new SQLHelperEX();
            List<SqlParameter> cmdParams = new List<SqlParameter>();

            cmdParams.Add("@i_GatewayID", Gateway.GatewayID);
            cmdParams.Add("@i_RowVersion", SqlDbType.Timestamp, Gateway.RowVersion);

            SqlParameter oReturnCode = cmdParams.Add("@o_ReturnCode", SqlDbType.Int, ParameterDirection.Output);
            SqlParameter oErrorMsg = cmdParams.Add("@o_ErrorMsg", SqlDbType.VarChar, ParameterDirection.Output);

            oErrorMsg.Size = 1024;

            // A transaction is opened even for this single call, so that an error code or
            // exception rolls it back before rethrowing.
            cs.BeginTransaction();

            try
            {
                cs.ExecuteNonQuery("[dbo].[cusip_PaymentGateway_del]", cmdParams.ToArray());

                //Check for errors..
                int returnCode = Convert.ToInt32(oReturnCode.Value);
                if (returnCode > 0)
                    throw new AdminException(returnCode, Convert.ToString(oErrorMsg.Value));

                cs.CommitTransaction();
            }
            catch
            {
                cs.RollBackTransaction();
                throw;
            }

        }
    }
}
