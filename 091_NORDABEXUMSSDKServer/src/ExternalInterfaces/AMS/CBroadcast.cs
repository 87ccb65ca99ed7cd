/*
 * Reads and writes broadcast records through stored procedures, and turns each result row into a
 * BroadcastData with its message template attached. The public read methods differ only in which
 * filter they pass to the shared Fetch, which leaves every other filter null. Save goes through
 * SaveBroadcast, and SaveMessageBatchID stores a message batch GUID. Every call builds a fresh
 * parameter set and runs the procedure on the given data store. It then checks the return-code
 * output and throws a FacadeException carrying the procedure's error message when that code is
 * nonzero. The class holds no fields, so no state is kept between calls.
 */
using NORDABEX.UMS.FCL.DAL;
using NORDABEX.UMS.FCL.Utils;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.AMS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace NORDABEX.UMS.SDK.Server.ExternalInterfaces.AMS
{
    public static class CBroadcast
    {

        #region Read

        /// <summary>
        /// Returns the first row the procedure yields for this ID, or null when no row matches.
        /// </summary>
        public static BroadcastData GetByBroadcastID(int broadcastID, IDataStore dataStore = null)
        {
            return Fetch(broadcastID: broadcastID,dataStore: dataStore).FirstOrDefault();
        }

        /// <summary>
        /// Sends both the messaging-system broadcast ID and the AMS type as filters; returns null
        /// when no row matches.
        /// </summary>
        public static BroadcastData GetByMsgSystemBroadcastID(int msgSystemBroadcastID, AMSType amsType, IDataStore dataStore = null)
        {
            return Fetch(msgSystemBroadcastID: msgSystemBroadcastID,dataStore: dataStore, amsType: amsType).FirstOrDefault();
        }

        /// <summary>
        /// Sends only the company filter and returns every row the procedure yields for it.
        /// </summary>
        public static ModelCollection<BroadcastData> List(int companyID, IDataStore dataStore = null)
        {
            return Fetch(companyID: companyID, dataStore: dataStore);
        }

        #endregion

        #region Write

        /// <summary>
        /// Returns the value read back from the BroadcastID output parameter after the save.
        /// </summary>
        public static int Save(BroadcastData broadcast, int userAltered, IDataStore dataStore = null)
        {
            return SaveBroadcast(broadcast, userAltered, dataStore);
        }

        #endregion


        private static int SaveBroadcast(BroadcastData broadcast, int userAltered, IDataStore dataStore = null)
        {
            var parameters = DataStoreHelper.CreateParameters();

            // A BroadcastID of 0 marks a broadcast not yet stored: ID 0 sends mode 1, and any
            // other ID, such as 42, sends mode 2.
            DataStoreHelper.AddInParameter(parameters, InputParameter.Mode, broadcast.BroadcastID == 0 ? 1 : 2);

            // The current ID seeds the output parameter, and the value read back from it after
            // execution becomes the method's result.
            var broadcastIDOutput = DataStoreHelper.AddOutParameter(parameters, InOutParameter.BroadcastID, broadcast.BroadcastID);
            DataStoreHelper.AddInParameter(parameters, InputParameter.MsgSystemBroadcastID, broadcast.MsgSystemBroadcastID);
            DataStoreHelper.AddInParameter(parameters, InputParameter.CompanyID, broadcast.CompanyID);
            DataStoreHelper.AddInParameter(parameters, InputParameter.Broadcast, broadcast.BroadcastName);
            DataStoreHelper.AddInParameter(parameters, InputParameter.BroadcastDescription, broadcast.BroadcastDescription);
            // MessageTemplate must be set because only its ID is sent; a null template throws
            // NullReferenceException here, before any database call.
            DataStoreHelper.AddInParameter(parameters, InputParameter.MessageTemplateID, broadcast.MessageTemplate.MessageTemplateID);
            DataStoreHelper.AddInParameter(parameters, InputParameter.BroadcastStatusID, broadcast.BroadcastStatus);
            DataStoreHelper.AddInParameter(parameters, InputParameter.UserAltered, userAltered);
            DataStoreHelper.AddInParameter(parameters, InputParameter.BroadcastLimitOptions, broadcast.LimitParameters);
            DataStoreHelper.AddInParameter(parameters, InputParameter.AMSTypeID, broadcast.AMSTypeID);

            // Sends back the RowVersion that MapRowToModel reads from the Version_No column.
            parameters.AddRowVersionParameter(ParameterDirection.Input, broadcast.RowVersion);

            var returnCode = parameters.AddReturnCodeParameter();
            var errorMessage = parameters.AddErrorMessageParameter();


            DataStoreHelper.ExecuteNonQuery(parameters, StoredProcedure.BroadcastPersist, dataStore);

            // A nonzero return code is turned into an exception carrying that code and the
            // procedure's error message, so no ID is returned on failure.
            if (DataStoreHelper.GetSafeInt32(returnCode) != 0)
            {
                throw new ExceptionManager.FacadeException(DataStoreHelper.GetSafeInt32(returnCode), DataStoreHelper.GetSafeString(errorMessage));
            }

            return DataStoreHelper.GetSafeInt32(broadcastIDOutput);

        }


        /// <summary>
        /// Shared query behind every read method: each filter left null is sent as null, so a
        /// caller supplies only the filters it needs.
        /// </summary>
        private static ModelCollection<BroadcastData> Fetch(int? broadcastID = null, int? msgSystemBroadcastID = null, int? companyID = null, AMSType? amsType = null, IDataStore dataStore = null)
        {
            var parameters = DataStoreHelper.CreateParameters();

            DataStoreHelper.AddInParameter(parameters, InputParameter.BroadcastID, broadcastID);
            DataStoreHelper.AddInParameter(parameters, InputParameter.MsgSystemBroadcastID, msgSystemBroadcastID);

            DataStoreHelper.AddInParameter(parameters, InputParameter.CompanyID, companyID);


            // The nullable enum becomes its integer value, or stays null when no type was given.
            DataStoreHelper.AddInParameter(parameters, InputParameter.AMSTypeID, amsType != null ? (int?)amsType : null);

            var returnCode = parameters.AddReturnCodeParameter();
            var errorMessage = parameters.AddErrorMessageParameter();

            var rowToModelMapper = new DataStoreHelper.RowToModelMapper<BroadcastData>(MapRowToModel);


            var collection = DataStoreHelper.ExecuteReader<BroadcastData>(StoredProcedure.BroadcastRd, parameters, rowToModelMapper, dataStore).ToModelCollection();


            // The return code is checked only after all rows have been mapped, so a nonzero code
            // throws and discards any rows already read.
            if (DataStoreHelper.GetSafeInt32(returnCode) != 0)
            {
                throw new ExceptionManager.FacadeException(DataStoreHelper.GetSafeInt32(returnCode), DataStoreHelper.GetSafeString(errorMessage));
            }


            return collection;

        }


        /// <summary>
        /// Builds one BroadcastData from a result row. The columns dictionary maps column names to
        /// ordinals, so a missing column throws KeyNotFoundException. Values read with the row's
        /// own Get methods are expected to be non-null, while the DataStoreHelper reads accept
        /// nullable columns.
        /// </summary>
        private static BroadcastData MapRowToModel(IDataRecord row, IDictionary<string, int> columns)
        {
            // The company ID from the row is copied into both the broadcast and its message
            // template.
            var company = new Company
            {
                CompanyID = row.GetInt32(columns[ColumnMapping.CompanyID]),
                CompanyName = row.GetString(columns[ColumnMapping.Company])
            };

            // BroadcastStatus is cast straight from the stored integer, with no range check.
            var BroadcastData = new BroadcastData
            {
                AMSTypeID = row.GetInt32(columns[ColumnMapping.AMSTypeID]),
                BroadcastDescription = DataStoreHelper.GetStringOrNull(row, columns[ColumnMapping.BroadcastDescription]),
                BroadcastID = row.GetInt32(columns[ColumnMapping.BroadcastID]),
                BroadcastName = row.GetString(columns[ColumnMapping.Broadcast]),
                BroadcastStatus = (BroadcastStatus)row.GetInt32(columns[ColumnMapping.BroadcastStatusID]),
                CompanyID = company.CompanyID,
                RowVersion = DataStoreHelper.GetBinary(row, columns[ColumnMapping.Version_No]),
                MsgSystemBroadcastID = row.GetInt32(columns[ColumnMapping.MsgSystemBroadcastID]),
            };

                // The template comes from the same row, so each mapped broadcast carries one
                // template whose ID SaveBroadcast later sends.
                var template = new MessageTemplate
                {
                    Code = row.GetString(columns[ColumnMapping.MessageTemplateCode]),
                    CompanyID = company.CompanyID,
                    DailyEndTime = DataStoreHelper.GetNullableDateTime(row, columns[ColumnMapping.DailyEndTime]),
                    DailyStartTime = DataStoreHelper.GetNullableDateTime(row, columns[ColumnMapping.DailyStartTime]),
                    Description = DataStoreHelper.GetStringOrNull(row, columns[ColumnMapping.MessageTemplateDescription]),
                    IsOverrideRetry = row.GetBoolean(columns[ColumnMapping.IsOverrideRetry]),
                    IsOverrideTime = row.GetBoolean(columns[ColumnMapping.IsOverrideTime]),
                    MaxRetries = DataStoreHelper.GetNullableInt32(row, columns[ColumnMapping.MaxRetries]),
                    MessageTemplateID = row.GetInt32(columns[ColumnMapping.MessageTemplateID]),
                    MinRetryDuration = DataStoreHelper.GetNullableInt32(row, columns[ColumnMapping.MinRetryDuration]),
                    Text = row.GetString(columns[ColumnMapping.MessageTemplateMessageText])
                };

                BroadcastData.MessageTemplate = template;

            return BroadcastData;
        }

        /// <summary>
        /// Stores the batch GUID for the given user and returns the messaging-system broadcast ID
        /// that the procedure writes to its output parameter. A nonzero return code throws, as in
        /// the other calls.
        /// </summary>
        public static int SaveMessageBatchID(Guid messageBatchID, int userAltered,  IDataStore dataStore = null)
        {
            var parameters = DataStoreHelper.CreateParameters();

            DataStoreHelper.AddInParameter(parameters, InputParameter.MessagBatchID, messageBatchID);
            DataStoreHelper.AddInParameter(parameters, InputParameter.UserAltered, userAltered);

            var msgSystemBroadcastID = DataStoreHelper.AddOutParameter(parameters, OutputParameter.MsgSystemBroadcastID, DbType.Int32);

            var returnCode = parameters.AddReturnCodeParameter();
            var errorMessage = parameters.AddErrorMessageParameter();


            DataStoreHelper.ExecuteNonQuery(parameters, StoredProcedure.MessagBatchPersist, dataStore);

            if (DataStoreHelper.GetSafeInt32(returnCode) != 0)
            {
                throw new ExceptionManager.FacadeException(DataStoreHelper.GetSafeInt32(returnCode), DataStoreHelper.GetSafeString(errorMessage));
            }

            return DataStoreHelper.GetSafeInt32(msgSystemBroadcastID);

        }




    }
}
