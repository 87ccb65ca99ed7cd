/*
 * Static helpers used by the payment gateway code for wallet payments, data access and outbound
 * HTTP posts. They build the hidden-field form configuration for a wallet payment and read a
 * user's wallet item through the UserWalletItemRd stored procedure. They also fetch relay
 * credentials and gateway records, post form or JSON data to a URL, and load utility account
 * details for SMS payments through the GetSmsUtilityInfo procedure. The data methods hand
 * parameters to DataStoreHelper and map each returned row with a lambda. The only shared state is
 * one Random instance used for sequence numbers.
 */
using NORDABEX.UMS.Administration;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FCL.DAL;
using NORDABEX.UMS.FCL.Utils;
using NORDABEX.UMS.SDK.Server.BusinessObjects;
using NORDABEX.UMS.SDK.Server.ExternalInterfaces.PaymentGateWay;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Payments.RecurringPayments;
using NORDABEX.UMS.Shared.Models.Payments.RelayServer;
using NORDABEX.UMS.Shared.Models.Payments.Wallet;
using Nordabex.Ums.Security.Cryptography;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace NORDABEX.UMS.SDK.Server.ExternalInterfaces.PaymentGateWay
{
    public static class WebApiPaymentGatewayUtils
    {
        /// <summary>
        /// A single generator serves all calls, so GenerateSequence does not reseed on each call.
        /// </summary>
        private static Random Generator = new Random();

        public static int GenerateSequence()
        {
            // The upper bound is exclusive, so results run from 0 to 999.
            return Generator.Next(0, 1000);
        }

        public static double EpochTimeStamp()
        {
            // Gives seconds since the Unix epoch with a fractional part; a moment 90.25 seconds
            // after the epoch gives 90.25. Subtraction ignores DateTimeKind, so the
            // unspecified-kind epoch value lines up with UtcNow.
            return (DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
        }

        public static PaymentFormConfiguration GetWalletPaymentConfiguration(this PaymentInfo info, string routeName)
        {
            // The route name serves as both the form action and the wallet action.
            string walletAction = routeName;
            return new PaymentFormConfiguration
            {
                FormAction = walletAction,
                WalletAction = walletAction,
                HiddenFields = new[]{

                    new PaymentFormField(){
                        // Amount and MerchantServicesFee use the "0.00" format, so 12.5 becomes
                        // "12.50" with the current culture's decimal separator.
                        // MerchantServicesFee and WalletItemId are read through .Value, so they
                        // must be set before this is called.
                        Name = "AccountNumber",
                        Value = info.AccountNumber
                    },
                    new PaymentFormField(){
                        Name = "Amount",
                        Value = info.Amount.ToString("0.00")
                    },
                    new PaymentFormField(){
                        Name = "CompanyId",
                        Value = info.CompanyId.ToString()
                    },
                    new PaymentFormField(){
                        Name = "CustomerID",
                        Value = info.CustomerID.ToString()
                    },
                    new PaymentFormField(){
                        Name = "GatewayId",
                        Value = info.GatewayId.ToString()
                    },
                    new PaymentFormField(){
                        Name = "Invoice",
                        Value = info.Invoice
                    },
                    new PaymentFormField(){
                        Name = "LocationID",
                        Value = info.LocationID.ToString()
                    },
                    new PaymentFormField(){
                        Name = "LocationNumber",
                        Value = info.LocationNumber
                    },
                    new PaymentFormField(){
                        Name = "MerchantServicesFee",
                        Value = info.MerchantServicesFee.Value.ToString("0.00")
                    },
                    new PaymentFormField(){
                        Name = "MerchantServicesKey",
                        Value = info.MerchantServicesKey
                    },
                    new PaymentFormField(){
                        Name = "ReceiptLinkUrl",
                        Value = info.ReceiptLinkUrl
                    },
                    new PaymentFormField(){
                        Name = "RelayUrl",
                        Value = info.RelayUrl
                    },
                    new PaymentFormField(){
                        Name = "UserId",
                        Value = info.UserId.ToString()
                    },
                    new PaymentFormField(){
                        Name = "Username",
                        Value = info.Username
                    },
                    new PaymentFormField(){
                        Name = "WalletItemId",
                        Value = info.WalletItemId.Value.ToString()
                    },
                    new PaymentFormField(){
                        Name = "CustomData",
                        Value = info.CustomData
                    },
                    new PaymentFormField(){
                        Name = "Description",
                        Value = info.Description
                    }
              }
            };
        }

        public static UserWalletItem GetWalletItem(int userId, int userWalletItemId)
        {
            var p = DataStoreHelper.CreateParameters();

            // The two parameters select one wallet item belonging to one user.
            p.Add(DataStoreHelper.CreateParameter(InputParameter.UserIDNo, userId));
            p.Add(DataStoreHelper.CreateParameter(InputParameter.UserWalletItemID, userWalletItemId));

            // Row mapper: DataStoreHelper passes each record and a dictionary that turns each
            // ColumnMapping name into the index used to read that record.
            Func<System.Data.IDataRecord, IDictionary<string, int>, UserWalletItem> x = (r, c) =>
            {
                var user = new User
                {
                    UserIDNo = DataStoreHelper.GetInt32OrDefault(r, c[ColumnMapping.UserIDNo]),
                    UserID = DataStoreHelper.GetStringOrDefault(r, c[ColumnMapping.UserID]),
                };

                // Columns read with the record's own GetInt32 or GetBoolean would throw on a
                // database null, unlike those read through the DataStoreHelper OrDefault helpers.
                var w = new UserWalletItem
                {
                    UserWalletItemID = r.GetInt32(c[ColumnMapping.UserWalletItemID]),
                    UserIDNo = user.UserIDNo,
                    IsDefault = r.GetBoolean(c[ColumnMapping.IsDefault]),
                    RowVersion = DataStoreHelper.GetBinary(r, c[ColumnMapping.Version_No]),
                    WalletItemTypeID = r.GetInt32(c[ColumnMapping.WalletItemTypeID]),
                    User = user
                };

                // The item type decides which part of the row is mapped: token columns for a token
                // item, otherwise draft columns with the account and routing numbers.
                if (w.WalletItemTypeID == (int)WalletItemType.Token)
                {
                    // The same PaymentTokenID column fills both the link object and its nested
                    // token.
                    w.WalletItemToken = new WalletItemToken
                    {
                        GatewayID = r.GetInt32(c[ColumnMapping.GatewayID]),
                        PaymentTokenID = r.GetInt32(c[ColumnMapping.PaymentTokenID]),
                        UserWalletItemID = w.UserWalletItemID,
                        Token = new RecurringPaymentToken
                        {
                            PaymentTokenID = r.GetInt32(c[ColumnMapping.PaymentTokenID]),
                            CustomerToken = DataStoreHelper.GetStringOrDefault(r, c[ColumnMapping.CustomerToken]),
                            PaymentToken = DataStoreHelper.GetStringOrDefault(r, c[ColumnMapping.PaymentToken])
                        }
                    };
                }
                else
                {
                    // The draft account number is stored encrypted and is decrypted with
                    // CryptoUtils while the row is mapped. The routing number is read as plain
                    // text.
                    w.WalletItemDraft = new WalletItemDraft
                    {
                        DraftID = r.GetInt32(c[ColumnMapping.DraftID]),
                        UserWalletItemID = w.UserWalletItemID,
                        NameOnAccount = DataStoreHelper.GetStringOrDefault(r, c[ColumnMapping.NameOnAccount]),
                        Draft = new Draft
                        {
                            DraftID = r.GetInt32(c[ColumnMapping.DraftID]),
                            AccountNo = CryptoUtils.Decrypt(DataStoreHelper.GetBinary(r, c[ColumnMapping.AccountNo])),
                            DraftTypeId = r.GetInt32(c[ColumnMapping.DraftTypeID]),
                            RoutingNo = DataStoreHelper.GetStringOrDefault(r, c[ColumnMapping.RoutingNo])
                        }
                    };
                }
                return w;
            };

            // Returns the first mapped row, or null when the procedure returns no rows.
            return DataStoreHelper.ExecuteReader(x, StoredProcedure.UserWalletItemRd, p).FirstOrDefault();
        }

        /// <summary>
        /// Fecth relay server client associations for location
        /// </summary>
        /// <param name="locationID">Local Utility Location ID</param>
        public static RelayClientCredentials GetRelayClientCredentials(int locationID)
        {
            // Delegates to CRelayServer and returns whatever association it holds for the
            // location.
            return CRelayServer.FetchLocationRelayClientCredentialsAssociation(locationID);
        }

        public static Gateway GetGateway(int gatewayId)
        {
            // Thin wrapper over CPaymentGateway for a single gateway record.
            return CPaymentGateway.FetchPaymentGateway(gatewayId);
        }

        private static HttpClient CreateHttpClient()
        {
            // Each post creates its own client and disposes it when its request finishes.
            var client = new HttpClient();
            client.DefaultRequestHeaders.Clear();
            // The posted content objects set their own Content-Type: form-encoded for the
            // collection overload and JSON for the string overload.
            client.DefaultRequestHeaders.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
            return client;
        }

        public static async Task<bool> PostToUrlAsync(this System.Collections.Specialized.NameValueCollection postData, string url)
        {
            using (var client = CreateHttpClient())
            {
                // NameValueCollection's indexer joins a key's multiple values with commas, so each
                // key is sent once. A null key in AllKeys would make ToDictionary throw.
                HttpContent content = new FormUrlEncodedContent(postData.AllKeys.ToDictionary(k => k, v => postData[v]));
                var response = await client.PostAsync(url, content);
                // Only the status code is reported: a non-2xx response returns false instead of
                // throwing, while transport errors still throw from PostAsync.
                return response.IsSuccessStatusCode;
            }
        }

        public static async Task<bool> PostToUrlAsync(string data, string url)
        {
            using (var client = CreateHttpClient())
            {
                // The string is sent as UTF-8 bytes labelled application/json and is not checked
                // to be valid JSON.
                var buffer = System.Text.Encoding.UTF8.GetBytes(data);
                var byteContent = new ByteArrayContent(buffer);
                byteContent.Headers.ContentType = new MediaTypeHeaderValue("application/json");

                var response = await client.PostAsync(url, byteContent);                
                return response.IsSuccessStatusCode;
            }
        }

        /// <summary>
        /// Get non expired utility information for SMS payments
        /// </summary>
        /// <param name="userIdNo">UserIDNo</param>
        /// <param name="userWalletItemId">User wallet item ID</param>
        /// <param name="number">Phone Number</param>
        /// <returns>UtilityInfo collection</returns>
        public static ModelCollection<UtilityInfo> GetSmsUtilityInfo(int userIdNo, int userWalletItemId, decimal number)
        {
            try
            {
                var p = DataStoreHelper.CreateParameters();

                DataStoreHelper.AddInParameter(p, InputParameter.UserIDNo, userIdNo);
                DataStoreHelper.AddInParameter(p, InputParameter.UserWalletItemID, userWalletItemId);
                // The phone number goes in as a decimal parameter, together with the user and the
                // wallet item.
                DataStoreHelper.AddInParameter(p, InputParameter.SmsPhoneNumber, number);

                // The return code and error message are output values that the procedure fills to
                // report a failure.
                var returnCode = p.AddReturnCodeParameter();
                var message = p.AddErrorMessageParameter();

                // Fields read with direct getters such as GetString or GetDecimal must not be null
                // in the row. CurrentStatementId and AccountNo map a database null to null.
                Func<System.Data.IDataRecord, IDictionary<string, int>, UtilityInfo> x = (r, o) => new UtilityInfo
                {
                    CompanyId = r.GetInt32(o[ColumnMapping.CompanyID]),
                    CustomerId = r.GetInt64(o[ColumnMapping.CustomerID]),
                    LocationId = r.GetInt64(o[ColumnMapping.LocationID]),
                    UtilityStatus = r.GetString(o[ColumnMapping.UtilityStatus]),
                    LastBillAmount = r.GetDecimal(o[ColumnMapping.LastBilledAmount]),
                    Balance = r.GetDecimal(o[ColumnMapping.Balance]),
                    PastDueAmount = r.GetDecimal(o[ColumnMapping.PastDue]),
                    LastBilledDate = DataStoreHelper.GetDateTimeOrDefault(r, o[ColumnMapping.LastBilledDate]),
                    LastPaymentDate = DataStoreHelper.GetDateTimeOrDefault(r, o[ColumnMapping.LastPaymentDate]),
                    IsOnArrangment = r.GetBoolean(o[ColumnMapping.OnArrangement]),
                    IsShutoff = r.GetBoolean(o[ColumnMapping.IsOnShutoff]),
                    DueDate = DataStoreHelper.GetDateTimeOrDefault(r, o[ColumnMapping.DueDate]),
                    LastPaymentAmount = r.GetDecimal(o[ColumnMapping.LastPaymentAmount]),
                    CurrentStatementId = DataStoreHelper.GetNullableInt64(r, o[ColumnMapping.CurrentStatementID]),
                    LocationNo = r.GetString(o[ColumnMapping.LocationNo]),
                    AccountNo = DataStoreHelper.GetStringOrNull(r, o[ColumnMapping.AccountNo])
                };

                // The rows are read in full before the return code is checked, because a command's
                // output and return values become available only after its results have been read.
                var result = DataStoreHelper.ExecuteReader(x, StoredProcedure.GetSmsUtilityInfo, p).ToModelCollection();

                // Any nonzero code counts as a failure even if rows came back, and those rows are
                // discarded.
                if (DataStoreHelper.GetSafeInt32(returnCode) != 0)
                {
                    // The message is looked up by the code as text, so code 5 looks up "5". If no
                    // text is found, the procedure's own error message is used instead.
                    string msg = Globalization.GetServerMessage(DataStoreHelper.GetSafeInt32(returnCode).ToString());
                    if (string.IsNullOrEmpty(msg))
                    {
                        msg = DataStoreHelper.GetSafeString(message);
                    }

                    // A FacadeException thrown here is not a SqlException, so it passes the catch
                    // below unchanged.
                    throw new FacadeException(DataStoreHelper.GetSafeInt32(returnCode), msg);
                }

                return result;

            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                // Database errors are rewrapped as FacadeException with a message from Utilities,
                // so callers see a single exception type.
                throw new FacadeException(Utilities.GetExceptionMessage(ex));
            }
        }
    }
}
