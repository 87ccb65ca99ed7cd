/*
 * Reads, saves and deletes relay server records, the company credentials tied to a relay server,
 * and the client credentials tied to those company credentials, all through stored procedures.
 * Relay server reads and saves go through DataStoreHelper, while the credential reads and every
 * delete and credential save go through a fresh SQLHelperEX with its own transaction. Reads
 * rebuild the parent chain row by row: each client credential row fetches its company credentials,
 * and each of those fetches its relay server, so one list costs one extra query per level per row.
 * Each write sends the caller's row version, treats a positive return code as failure by throwing
 * SDKException, and copies the stored ID and new row version back onto the object passed in. All
 * members are static and keep no state between calls.
 */
using NORDABEX.UMS.FCL.DAL;
using NORDABEX.UMS.FCL.Utils;
using NORDABEX.UMS.SDK.Common.Exceptions;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Payments.RelayServer;
using CYLAVEL.Server.Settings.Controllers;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace NORDABEX.UMS.SDK.Server.BusinessObjects
{
    /// <summary>
    /// Static gateway for the relay tables; every method opens its own helper, so calls share no
    /// connection or transaction with each other or with the caller.
    /// </summary>
    public class CRelayServer
    {
        #region Retrieving Relay Servers
        /// <summary>
        /// Non-positive IDs return null without touching the database; otherwise the first row of
        /// the shared read is returned, or null when none comes back.
        /// </summary>
        public static RelayServer FetchRelayServer(int RelayServerID)
        {
            if (RelayServerID <= 0) return null;

            // FetchRelayCompanyCredentials, and through it every credential read, resolves its
            // relay server through this path, so the URL and default rules below apply there too.
            return ReadRelayServers(RelayServerID).FirstOrDefault();
        }

        public static ModelCollection<RelayServer> ListRelayServers()
        {
            // Passes 0 rather than a real ID; which rows come back for 0 is up to the read
            // procedure.
            return ReadRelayServers(0);
        }

        /// <summary>
        /// Maps each row into a RelayServer and then normalises it: the URL is forced to HTTPS, and
        /// an empty API path or postback endpoint is filled from a default, so callers never see
        /// these blank.
        /// </summary>
        private static ModelCollection<RelayServer> ReadRelayServers(Int32 relayServerID)
        {
            IDbDataParameter relayServerIDParameter = DataStoreHelper.CreateParameter(InputParameter.RelayServerID, relayServerID);

            return DataStoreHelper.ExecuteReader(
                (r, o) =>
                {
                    var relayServer = new RelayServer();

                    relayServer.RelayServerID = r.GetInt32(o[ColumnMapping.RelayServerID]);
                    // A stored value that is not an absolute URI makes the Uri constructor throw,
                    // which ends the whole read.
                    relayServer.RelayServerURL = new Uri(r.GetString(o[ColumnMapping.RelayServerUrl]));
                    relayServer.IgnoreCertificateErrors = r.GetBoolean(o[ColumnMapping.IgnoreCertificateErrors]);

                    // Only the ID of the altering user is filled in; the rest of that User stays
                    // at its defaults.
                    relayServer.UserAltered = new User() { UserIDNo = r.GetInt32(o[ColumnMapping.UserAltered]) };
                    relayServer.DateAltered = r.GetDateTime(o[ColumnMapping.DateAltered]);
                    // Kept so a later PersistRelayServer call can send it back as its input-output
                    // row version.
                    relayServer.RowVersion = r.GetBinary(o[ColumnMapping.Version_No]);

                    relayServer.PostbackEndpoint = r.GetStringOrDefault(o[ColumnMapping.PostbackEndpoint]);
                    relayServer.WebApiPath = r.GetStringOrDefault(o[ColumnMapping.WebApiPath]);

                    if (relayServer.RelayServerURL.Scheme != Uri.UriSchemeHttps)
                    {
                        var uriBuilder = new UriBuilder(relayServer.RelayServerURL);
                        uriBuilder.Scheme = Uri.UriSchemeHttps;
                        uriBuilder.Port = 443;

                        relayServer.RelayServerURL = uriBuilder.Uri;
                    }

                    // Runs after the read, so an empty column and a null from GetStringOrDefault
                    // both end up as RelayServer.DefaultWebApiPath.
                    if (string.IsNullOrEmpty(relayServer.WebApiPath))
                    {
                        relayServer.WebApiPath = RelayServer.DefaultWebApiPath;
                    }

                    if (string.IsNullOrEmpty(relayServer.PostbackEndpoint))
                    {
                        // The fallback is read from WcfSettingsManager for each row, so a change
                        // to that setting shows up on the next read without touching the stored
                        // record.
                        relayServer.PostbackEndpoint = WcfSettingsManager.BaseAddress;
                    }

                    return relayServer;
                }, StoredProcedure.RelayServerRd, relayServerIDParameter).ToModelCollection();
        }
        #endregion

        #region Persisting Relay Servers
        /// <summary>
        /// Inserts or updates one relay server in a single procedure call. Unlike the credential
        /// methods below, no explicit transaction is opened here. The object passed in is updated
        /// in place and returned.
        /// </summary>
        public static RelayServer PersistRelayServer(RelayServer relayServer)
        {
            var parameters = DataStoreHelper.CreateParameters();

            var relayServerIDParameter = DataStoreHelper.AddOutParameter(parameters,
                                                                    InOutParameter.RelayServerID, DbType.Int32);
            // An ID of 0 is sent as DBNull; the output value read back afterwards carries the ID
            // the procedure reports, which is how a new record's ID reaches the caller.
            if (relayServer.RelayServerID != 0)
            {
                relayServerIDParameter.Value = relayServer.RelayServerID;
            }
            else
            {
                relayServerIDParameter.Value = DBNull.Value;
            }


            DataStoreHelper.AddInParameter(parameters, InputParameter.IgnoreCertificateErrors, relayServer.IgnoreCertificateErrors);

            string relayServerURL;
            // A missing URL is passed on as null instead of failing here.
            if (relayServer.RelayServerURL != null)
            {
               relayServerURL = relayServer.RelayServerURL.ToString();
            }
            else
            {
                relayServerURL = null;
            }

            DataStoreHelper.AddInParameter(parameters, InputParameter.RelayServerURL, DbType.String,
                                           relayServerURL);

            DataStoreHelper.AddInParameter(parameters, InputParameter.PostbackEndpoint, DbType.String,
                                           relayServer.PostbackEndpoint);

            DataStoreHelper.AddInParameter(parameters, InputParameter.WebApiPath, DbType.String,
                                           relayServer.WebApiPath);

            // Sent in and read back, so the object carries the row version the procedure reports
            // after this write.
            var rowVersionParameter = parameters.AddRowVersionParameter(ParameterDirection.InputOutput,
                                                                        relayServer.RowVersion);

            var returnCodeParameter = parameters.AddReturnCodeParameter();
            var errMsgParameter = parameters.AddErrorMessageParameter();

            try
            {
                DataStoreHelper.ExecuteNonQuery(parameters, StoredProcedure.RelayServerPersist);

                var returnCode = DataStoreHelper.GetSafeInt32(returnCodeParameter);

                // Only positive codes count as failure; zero and negative codes fall through and
                // the output values are copied back.
                if (returnCode > 0)
                {
                    throw new SDKException(returnCode, DataStoreHelper.GetSafeString(errMsgParameter));
                }

                // Updated only after a successful call, so on failure the object keeps its old ID
                // and row version.
                relayServer.RelayServerID = DataStoreHelper.GetSafeInt32(relayServerIDParameter);
                relayServer.RowVersion = DataStoreHelper.GetSafeBinary(rowVersionParameter);
            }
            catch
            {
                throw;
            }

            return relayServer;
        }
        #endregion

        #region Deletion of Relay Servers
        /// <summary>
        /// Deletes one relay server by ID and row version inside a transaction, committing only
        /// when the procedure returns a non-positive code.
        /// </summary>
        public static void DeleteRelayServer(RelayServer RelayServer)
        {
            var sqlHelper = new SQLHelperEX();

            var parameters = new List<SqlParameter>();
            parameters.Add("@i_RelayServerID", RelayServer.RelayServerID);
            // The row version read earlier goes back to the delete procedure, which receives the
            // version the caller last saw.
            parameters.Add("@i_RowVersion", SqlDbType.Timestamp, RelayServer.RowVersion);

            var returnCodeParameter = parameters.Add("@o_ReturnCode", SqlDbType.Int, ParameterDirection.Output);
            var errMsgParameter = parameters.Add("@o_ErrorMsg", SqlDbType.VarChar, ParameterDirection.Output);
            // ADO.NET needs a size on variable-length output parameters; 1024 characters is the
            // most error text that can come back.
            errMsgParameter.Size = 1024;

            sqlHelper.BeginTransaction();
            try
            {
                // Execute the delete SP
                sqlHelper.ExecuteNonQuery("dbo.cusip_RelayServer_del", parameters.ToArray());

                var returnCode = Convert.ToInt32(returnCodeParameter.Value);

                // Throwing here lands in the catch block below, so a refused delete is rolled back
                // before the exception reaches the caller.
                if (returnCode > 0)
                {
                    throw new SDKException(returnCode, Convert.ToString(errMsgParameter.Value));
                }

                sqlHelper.CommitTransaction();
            }
            catch
            {
                // Runs for any failure, including the SDKException above, and the original
                // exception is then rethrown unchanged.
                sqlHelper.RollBackTransaction();
                throw;
            }
        }
        #endregion

        #region Retrieving Relay Company Credentials
        /// <summary>
        /// Non-positive IDs return null with no query; otherwise the server filter is 0 and the
        /// credential ID selects the row.
        /// </summary>
        public static RelayCompanyCredentials FetchRelayCompanyCredentials(int RelayCompanyCredentialsID)
        {
            if (RelayCompanyCredentialsID <= 0) return null;

            return ReadRelayCompanyCredentials(0, RelayCompanyCredentialsID).FirstOrDefault();
        }

        /// <summary>
        /// A null server or one not yet saved (ID 0 or less) gives an empty collection without a
        /// query.
        /// </summary>
        public static ModelCollection<RelayCompanyCredentials> ListRelayCompanyCredentials(RelayServer RelayServer)
        {
            if (RelayServer == null || RelayServer.RelayServerID <= 0)
            {
                return new ModelCollection<RelayCompanyCredentials>();
            }

            // Filters by server only; the credential ID filter is 0.
            return ReadRelayCompanyCredentials(RelayServer.RelayServerID, 0);
        }

        public static ModelCollection<RelayCompanyCredentials> ListRelayCompanyCredentials()
        {
            return ReadRelayCompanyCredentials(0, 0);
        }

        /// <summary>
        /// Builds each row into a RelayCompanyCredentials and collects them in reader order. Every
        /// row triggers a further relay server read through FetchRelayServer, so N rows cost N
        /// extra queries.
        /// </summary>
        private static ModelCollection<RelayCompanyCredentials> ReadRelayCompanyCredentials(Int32 RelayServerID, Int32 RelayCompanyCredentialsID)
        {
            ModelCollection<RelayCompanyCredentials> Results = new ModelCollection<RelayCompanyCredentials>();

            var sqlHelper = new SQLHelperEX();

            var parameters = new List<SqlParameter>();
            parameters.Add("@i_RelayCompanyCredentialsID", RelayCompanyCredentialsID);
            parameters.Add("@i_RelayServerID", RelayServerID);

            sqlHelper.ExecuteReaderEx(r =>
            {
                RelayCompanyCredentials rc = new RelayCompanyCredentials();

                rc.RelayCompanyCredentialsID = r.GetValue<Int32>("RelayCompanyCredentialsID");
                // A stored server ID of 0 or less yields a null RelayServer, because
                // FetchRelayServer returns null for those IDs without querying.
                rc.RelayServer = FetchRelayServer(r.GetValue<Int32>("RelayServerID"));

                rc.UserName = r.GetValue<String>("UserName");
                // The password is carried as raw bytes exactly as stored; nothing here turns it
                // into text.
                rc.Password = r.GetValue<Byte[]>("Password");

                rc.UserAltered = new User();
                rc.UserAltered.UserIDNo = r.GetValue<Int32>("UserAltered");
                rc.DateAltered = r.GetValue<DateTime>("DateAltered");
                rc.RowVersion = r.GetValue<Byte[]>("Version_No");

                Results.Add(rc);

                return true;
            }, "dbo.cusip_RelayCompanyCredentials_rd", parameters.ToArray());

            return Results;
        }
        #endregion

        #region Persisting Relay Company Credentials
        /// <summary>
        /// Inserts or updates company credentials inside a transaction and writes the stored ID and
        /// new row version back onto the object passed in.
        /// </summary>
        public static RelayCompanyCredentials PersistRelayCompanyCredentials(RelayCompanyCredentials RelayCompanyCredentials)
        {
            // Mutates the caller's object: a missing server becomes an empty RelayServer so its
            // ID, 0, can be sent below.
            if (RelayCompanyCredentials.RelayServer == null)
            {
                RelayCompanyCredentials.RelayServer = new RelayServer();
            }

            var sqlHelper = new SQLHelperEX();

            var parameters = new List<SqlParameter>();

            // Each trailing lambda tells the parameter helper when the value counts as absent: a
            // zero ID, an empty string, or a null or empty byte array.
            var RelayCompanyCredentialsIDParameter = parameters.Add("@io_RelayCompanyCredentialsID", SqlDbType.Int, ParameterDirection.InputOutput,
                RelayCompanyCredentials.RelayCompanyCredentialsID, () => RelayCompanyCredentials.RelayCompanyCredentialsID == 0);
            parameters.Add("@i_RelayServerID", SqlDbType.Int, RelayCompanyCredentials.RelayServer.RelayServerID, () => RelayCompanyCredentials.RelayServer.RelayServerID == 0);
            parameters.Add("@i_UserName", SqlDbType.NVarChar, RelayCompanyCredentials.UserName, () => string.IsNullOrEmpty(RelayCompanyCredentials.UserName));
            parameters.Add("@i_Password", SqlDbType.VarBinary, RelayCompanyCredentials.Password, () => RelayCompanyCredentials.Password == null || RelayCompanyCredentials.Password.Length == 0);

            var rowVersionParameter = parameters.Add("@io_RowVersion", SqlDbType.Timestamp, ParameterDirection.InputOutput,
                RelayCompanyCredentials.RowVersion, () => RelayCompanyCredentials.RowVersion == null || RelayCompanyCredentials.RowVersion.Length == 0);

            var returnCodeParameter = parameters.Add("@o_ReturnCode", SqlDbType.Int, ParameterDirection.Output);
            var errMsgParameter = parameters.Add("@o_ErrorMsg", SqlDbType.VarChar, ParameterDirection.Output);
            errMsgParameter.Size = 1024;

            sqlHelper.BeginTransaction();
            try
            {
                sqlHelper.ExecuteNonQuery("dbo.cusip_RelayCompanyCredentials_persist", parameters.ToArray());

                var returnCode = Convert.ToInt32(returnCodeParameter.Value);

                if (returnCode > 0)
                {
                    throw new SDKException(returnCode, Convert.ToString(errMsgParameter.Value));
                }

                // Read back only after the return code check passes and before the commit, so an
                // exception here still rolls the write back.
                RelayCompanyCredentials.RelayCompanyCredentialsID = Convert.ToInt32(RelayCompanyCredentialsIDParameter.Value);
                RelayCompanyCredentials.RowVersion = (Byte[])rowVersionParameter.Value;

                sqlHelper.CommitTransaction();
            }
            catch
            {
                sqlHelper.RollBackTransaction();
                throw;
            }

            return RelayCompanyCredentials;
        }
        #endregion

        #region Deletion of Relay Company Credentials
        /// <summary>
        /// Deletes company credentials by ID and row version in a transaction, rolling back and
        /// rethrowing on any failure, including a positive return code.
        /// </summary>
        public static void DeleteRelayCompanyCredentials(RelayCompanyCredentials RelayCompanyCredentials)
        {
            var sqlHelper = new SQLHelperEX();

            var parameters = new List<SqlParameter>();
            parameters.Add("@i_RelayCompanyCredentialsID", RelayCompanyCredentials.RelayCompanyCredentialsID);
            parameters.Add("@i_RowVersion", SqlDbType.Timestamp, RelayCompanyCredentials.RowVersion);

            var returnCodeParameter = parameters.Add("@o_ReturnCode", SqlDbType.Int, ParameterDirection.Output);
            var errMsgParameter = parameters.Add("@o_ErrorMsg", SqlDbType.VarChar, ParameterDirection.Output);
            errMsgParameter.Size = 1024;

            sqlHelper.BeginTransaction();
            try
            {
                // Execute the delete SP
                sqlHelper.ExecuteNonQuery("dbo.cusip_RelayCompanyCredentials_del", parameters.ToArray());

                var returnCode = Convert.ToInt32(returnCodeParameter.Value);

                // A positive code becomes an SDKException carrying the procedure's message; the
                // catch below turns it into a rollback.
                if (returnCode > 0)
                {
                    throw new SDKException(returnCode, Convert.ToString(errMsgParameter.Value));
                }

                sqlHelper.CommitTransaction();
            }
            catch
            {
                sqlHelper.RollBackTransaction();
                throw;
            }
        }
        #endregion

        #region Retrieving Relay Client Credentials
        /// <summary>
        /// Non-positive IDs return null without a query; otherwise the first matching row, or null.
        /// </summary>
        public static RelayClientCredentials FetchRelayClientCredentials(int RelayClientCredentialsID)
        {
            if (RelayClientCredentialsID <= 0) return null;

            return ReadRelayClientCredentials(0, RelayClientCredentialsID).FirstOrDefault();
        }

        /// <summary>
        /// A null company credential or one with ID 0 or less gives an empty collection and no
        /// query.
        /// </summary>
        public static ModelCollection<RelayClientCredentials> ListRelayClientCredentials(RelayCompanyCredentials RelayCompanyCredentials)
        {
            if (RelayCompanyCredentials == null || RelayCompanyCredentials.RelayCompanyCredentialsID <= 0)
            {
                return new ModelCollection<RelayClientCredentials>();
            }

            return ReadRelayClientCredentials(RelayCompanyCredentials.RelayCompanyCredentialsID, 0);
        }

        public static ModelCollection<RelayClientCredentials> ListRelayClientCredentials()
        {
            return ReadRelayClientCredentials(0, 0);
        }

        /// <summary>
        /// Builds each row into a RelayClientCredentials. Each row fetches its company credentials,
        /// which in turn fetches their relay server, so every row adds two more reads.
        /// </summary>
        private static ModelCollection<RelayClientCredentials> ReadRelayClientCredentials(Int32 RelayCompanyCredentialsID, Int32 RelayClientCredentialsID)
        {
            ModelCollection<RelayClientCredentials> Results = new ModelCollection<RelayClientCredentials>();

            var sqlHelper = new SQLHelperEX();

            var parameters = new List<SqlParameter>();
            parameters.Add("@i_RelayClientCredentialsID", RelayClientCredentialsID);
            parameters.Add("@i_RelayCompanyCredentialsID", RelayCompanyCredentialsID);

            sqlHelper.ExecuteReaderEx(r =>
            {
                RelayClientCredentials rc = new RelayClientCredentials();

                rc.RelayClientCredentialsID = r.GetValue<Int32>("RelayClientCredentialsID");
                // Becomes null when the stored company credentials ID is 0 or less.
                rc.RelayCompanyCredentials = FetchRelayCompanyCredentials(r.GetValue<Int32>("RelayCompanyCredentialsID"));

                rc.UserName = r.GetValue<String>("UserName");
                rc.Password = r.GetValue<Byte[]>("Password");

                rc.UserAltered = new User();
                rc.UserAltered.UserIDNo = r.GetValue<Int32>("UserAltered");
                rc.DateAltered = r.GetValue<DateTime>("DateAltered");
                rc.RowVersion = r.GetValue<Byte[]>("Version_No");

                Results.Add(rc);

                return true;
            }, "dbo.cusip_RelayClientCredentials_rd", parameters.ToArray());

            return Results;
        }
        #endregion

        #region Persisting Relay Client Credentials
        /// <summary>
        /// Saves client credentials and, when a company list is given, relinks those companies in
        /// the same transaction, so a failure on any company also undoes the credential write.
        /// </summary>
        public static RelayClientCredentials PersistRelayClientCredentials(RelayClientCredentials relayClientCredentials, IEnumerable<Company> companyAssociations)
        {
            // Mutates the caller's object so an unlinked credential sends company credentials ID
            // 0.
            if (relayClientCredentials.RelayCompanyCredentials == null)
            {
                relayClientCredentials.RelayCompanyCredentials = new RelayCompanyCredentials();
            }

            var sqlHelper = new SQLHelperEX();

            var parameters = new List<SqlParameter>();

            var relayClientCredentialsIDParameter = parameters.Add("@io_RelayClientCredentialsID", SqlDbType.Int, ParameterDirection.InputOutput,
                relayClientCredentials.RelayClientCredentialsID, () => relayClientCredentials.RelayClientCredentialsID == 0);
            parameters.Add("@i_RelayCompanyCredentialsID", SqlDbType.Int, relayClientCredentials.RelayCompanyCredentials.RelayCompanyCredentialsID, () => relayClientCredentials.RelayCompanyCredentials.RelayCompanyCredentialsID == 0);
            parameters.Add("@i_UserName", SqlDbType.NVarChar, relayClientCredentials.UserName, () => string.IsNullOrEmpty(relayClientCredentials.UserName));
            parameters.Add("@i_Password", SqlDbType.VarBinary, relayClientCredentials.Password, () => relayClientCredentials.Password == null || relayClientCredentials.Password.Length == 0);

            var rowVersionParameter = parameters.Add("@io_RowVersion", SqlDbType.Timestamp, ParameterDirection.InputOutput,
                relayClientCredentials.RowVersion, () => relayClientCredentials.RowVersion == null || relayClientCredentials.RowVersion.Length == 0);

            var returnCodeParameter = parameters.Add("@o_ReturnCode", SqlDbType.Int, ParameterDirection.Output);
            var errMsgParameter = parameters.Add("@o_ErrorMsg", SqlDbType.VarChar, ParameterDirection.Output);
            errMsgParameter.Size = 1024;

            sqlHelper.BeginTransaction();
            try
            {
                sqlHelper.ExecuteNonQuery("dbo.cusip_RelayClientCredentials_persist", parameters.ToArray());

                var returnCode = Convert.ToInt32(returnCodeParameter.Value);

                if (returnCode > 0)
                {
                    throw new SDKException(returnCode, Convert.ToString(errMsgParameter.Value));
                }

                // These values must be in place before UpdateCompanyAssociations runs, because it
                // reads the ID to link the companies; a new record would otherwise be linked with
                // ID 0.
                relayClientCredentials.RelayClientCredentialsID = Convert.ToInt32(relayClientCredentialsIDParameter.Value);
                relayClientCredentials.RowVersion = (Byte[])rowVersionParameter.Value;

                // A null list skips relinking entirely; an empty list reaches the helper but its
                // loop does nothing.
                if (companyAssociations != null)
                {
                    UpdateCompanyAssociations(sqlHelper, relayClientCredentials, companyAssociations, false);
                }

                sqlHelper.CommitTransaction();
            }
            catch
            {
                sqlHelper.RollBackTransaction();
                throw;
            }

            return relayClientCredentials;
        }

        /// <summary>
        /// Writes one link row per company through the caller's helper and transaction, reusing a
        /// single parameter list whose company ID and row version are reassigned on each pass. A
        /// positive return code from the procedure is raised as an exception and aborts the loop.
        /// </summary>
        private static void UpdateCompanyAssociations(SQLHelperEX sqlHelper, RelayClientCredentials relayClientCredentials, IEnumerable<Company> companies, bool deleteOnNull)
        {
            // Arguments are checked before any parameter is built, so a null here throws before
            // anything is sent for the associations.
            if (sqlHelper == null)
            {
                throw new ArgumentNullException("sqlHelper");
            }

            if (relayClientCredentials == null)
            {
                throw new ArgumentNullException("relayClientCredentials");
            }

            if (companies == null)
            {
                throw new ArgumentNullException("companies");
            }

            var parameters = new List<SqlParameter>();
            var CompanyIDParameter = parameters.Add("@i_CompanyID", SqlDbType.Int);
            // Starts as null and is set from each company inside the loop.
            var rowVersionParameter = parameters.AddRowVersionParameter(ParameterDirection.Input, null);
            parameters.Add("@i_RelayClientCredentialsID", relayClientCredentials.RelayClientCredentialsID);
            // Passed straight to the procedure; PersistRelayClientCredentials passes false.
            parameters.Add("@i_DeleteOnNullCredentialsID", deleteOnNull);

            var returnCodeParameter = parameters.AddReturnCodeParameter();
            var errMsgParameter = parameters.AddErrorMessageParameter();

            foreach(var company in companies)
            {
                // The same parameter objects are reused, so each pass sends only the current
                // company's ID and row version.
                CompanyIDParameter.Value = company.CompanyID;
                rowVersionParameter.Value = company.RowVersion;

                sqlHelper.ExecuteNonQuery("dbo.cusip_CompanyRelayClientCredentials_upd", parameters.ToArray());

                // Checked after every company, so the first refused link stops the loop and later
                // companies are not sent.
                var returnCode = DataStoreHelper.GetSafeInt32(returnCodeParameter);

                if (returnCode > 0)
                {
                    throw new SDKException(returnCode, DataStoreHelper.GetSafeString(errMsgParameter));
                }
            }
        }
        #endregion

        #region Deletion of Relay Client Credentials
        /// <summary>
        /// Deletes client credentials by ID and row version inside a transaction, committing only
        /// when the return code is not positive.
        /// </summary>
        public static void DeleteRelayClientCredentials(RelayClientCredentials RelayClientCredentials)
        {
            var sqlHelper = new SQLHelperEX();

            var parameters = new List<SqlParameter>();
            parameters.Add("@i_RelayClientCredentialsID", RelayClientCredentials.RelayClientCredentialsID);
            parameters.Add("@i_RowVersion", SqlDbType.Timestamp, RelayClientCredentials.RowVersion);

            var returnCodeParameter = parameters.Add("@o_ReturnCode", SqlDbType.Int, ParameterDirection.Output);
            var errMsgParameter = parameters.Add("@o_ErrorMsg", SqlDbType.VarChar, ParameterDirection.Output);
            errMsgParameter.Size = 1024;

            sqlHelper.BeginTransaction();
            try
            {
                // Execute the delete SP
                sqlHelper.ExecuteNonQuery("dbo.cusip_RelayClientCredentials_del", parameters.ToArray());

                // Converted only after the call, because output values are filled in once the
                // procedure finishes.
                var returnCode = Convert.ToInt32(returnCodeParameter.Value);

                if (returnCode > 0)
                {
                    throw new SDKException(returnCode, Convert.ToString(errMsgParameter.Value));
                }

                sqlHelper.CommitTransaction();
            }
            catch
            {
                sqlHelper.RollBackTransaction();
                throw;
            }
        }
        #endregion

        #region Retrieving Company Relay Client Credentials
        /// <summary>
        /// The procedure supplies only credential IDs; each one is resolved through
        /// FetchRelayClientCredentials, so every row adds a full client, company and server read.
        /// </summary>
        public static ModelCollection<RelayClientCredentials> ListCompanyRelayClientCredentials(int CompanyID)
        {
            ModelCollection<RelayClientCredentials> Results = new ModelCollection<RelayClientCredentials>();

            var sqlHelper = new SQLHelperEX();

            var parameters = new List<SqlParameter>();
            parameters.Add("@i_CompanyID", CompanyID);

            sqlHelper.ExecuteReaderEx(r =>
            {
                var relayClientCredentialsID = r.GetValue<Int32>("RelayClientCredentialsID");
                var relayClientCredentials = FetchRelayClientCredentials(relayClientCredentialsID);
                // IDs that resolve to nothing, such as 0 or an ID with no row, are dropped.
                // Example: three IDs, one of them 0, give two results.
                if (relayClientCredentials != null)
                {
                    Results.Add(relayClientCredentials);
                }

                return true;
            }, "dbo.cusip_CompanyRelayClientCredentials_rd", parameters.ToArray());

            return Results;
        }
        #endregion

        #region Property Relay Client Credentials Retrieval Methods
        /// <summary>
        /// Same shape as the company lookup, keyed by property: IDs come from the link procedure
        /// and each is loaded in full.
        /// </summary>
        public static ModelCollection<RelayClientCredentials> ListPropertyRelayClientCredentials(int PropertyID)
        {
            ModelCollection<RelayClientCredentials> Results = new ModelCollection<RelayClientCredentials>();

            var sqlHelper = new SQLHelperEX();

            var parameters = new List<SqlParameter>();
            parameters.Add("@i_PropertyID", PropertyID);

            sqlHelper.ExecuteReaderEx(r =>
            {
                var relayClientCredentialsID = r.GetValue<Int32>("RelayClientCredentialsID");
                // Nested reads run while this reader is still open, one per returned ID.
                var relayClientCredentials = FetchRelayClientCredentials(relayClientCredentialsID);
                if (relayClientCredentials != null)
                {
                    Results.Add(relayClientCredentials);
                }

                return true;
            }, "dbo.cusip_PropertyRelayClientCredentials_rd", parameters.ToArray());

            return Results;
        }
        #endregion

        #region Location Relay Client Credentials Association Retrieval Methods
        /// <summary>
        /// Returns the client credentials linked to a location, or null when the procedure returns
        /// no rows.
        /// </summary>
        public static RelayClientCredentials FetchLocationRelayClientCredentialsAssociation(int LocationID)
        {
            RelayClientCredentials RelayClientCredentials = null;

            var sqlHelper = new SQLHelperEX();

            var parameters = new List<SqlParameter>();
            parameters.Add("@i_LocationID", LocationID);

            sqlHelper.ExecuteReaderEx(r =>
            {
                var relayClientCredentialsID = r.GetValue<Int32>("RelayClientCredentialsID");
                // Assigned on every row, so when several rows come back the last one wins.
                RelayClientCredentials = FetchRelayClientCredentials(relayClientCredentialsID);

                return true;
            }, "dbo.cusip_LocationRelayClientCredentialsAssociation_rd", parameters.ToArray());

            return RelayClientCredentials;
        }
        #endregion

        #region Customer Relay Client Credentials Association Retrieval Methods

        /// <summary>
        /// Same as the location lookup but keyed by customer; no rows leaves the result null.
        /// </summary>
        public static RelayClientCredentials FetchCustomerRelayClientCredentialsAssociation(int CustomerID)
        {
            RelayClientCredentials RelayClientCredentials = null;

            var sqlHelper = new SQLHelperEX();

            var parameters = new List<SqlParameter>();
            parameters.Add("@i_CustomerID", CustomerID);

            sqlHelper.ExecuteReaderEx(r =>
            {
                var relayClientCredentialsID = r.GetValue<Int32>("RelayClientCredentialsID");
                // Each row overwrites the previous value, so only the last row returned decides
                // the result.
                RelayClientCredentials = FetchRelayClientCredentials(relayClientCredentialsID);

                return true;
            }, "dbo.cusip_CustomerRelayClientCredentialsAssociation_rd", parameters.ToArray());

            return RelayClientCredentials;
        }
        #endregion
    }
}
