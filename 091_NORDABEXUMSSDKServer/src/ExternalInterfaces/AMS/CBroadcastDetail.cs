/*
 * Reads and writes the per-account detail rows of a broadcast through stored procedures. Every
 * read method is a thin filter over the shared Fetch, which maps each result row through
 * MapRowToModel. Save sends one detail and returns its ID from an input-output parameter. Both
 * paths check the procedure's return-code output afterwards and throw a FacadeException with its
 * error message when that code is nonzero.
 */
using NORDABEX.UMS.FCL.DAL;
using NORDABEX.UMS.FCL.Utils;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.AMS;
using NORDABEX.UMS.Shared.Models.Notifications;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace NORDABEX.UMS.SDK.Server.ExternalInterfaces.AMS
{
    public static class CBroadcastDetail
    {

        #region Read

        /// <summary>
        /// Returns every detail of the broadcast, complete or not, because isComplete stays null.
        /// </summary>
        public static ModelCollection<BroadcastDetail> List(int broadcastID, IDataStore dataStore = null)
        {
            return Fetch(broadcastID: broadcastID, dataStore: dataStore);
        }

        /// <summary>
        /// Sends isComplete as false, so the procedure filters for details not marked complete.
        /// </summary>
        public static ModelCollection<BroadcastDetail> ListIncomplete(int broadcastID, IDataStore dataStore = null)
        {
            return Fetch(broadcastID: broadcastID, isComplete: false, dataStore: dataStore);
        }

        public static BroadcastDetail Get(int broadcastDetailID, IDataStore dataStore = null)
        {
            // Returns null when no detail has this ID.
            return Fetch(broadcastDetailID: broadcastDetailID, dataStore: dataStore).FirstOrDefault();
        }

        /// <summary>
        /// To get broadcastdetail based on combination of broadcastdetailid and broadcatid
        /// </summary>
        /// <param name="broadcastDetailID"></param>
        ///  <param name="braodcastID"></param>
        /// <returns>Broadcast detail</returns>
        public static BroadcastDetail Get(int? broadcastDetailID,int braodcastID, IDataStore dataStore = null)
        {
            // With a null broadcastDetailID only the broadcast filter applies, so this returns the
            // first detail the procedure yields for that broadcast.
            return Fetch(broadcastID: braodcastID, broadcastDetailID:broadcastDetailID, dataStore: dataStore).FirstOrDefault();
        }

        #endregion

        #region Write

        /// <summary>
        /// Persists one detail. communicationType only decides which phone number is sent, and its
        /// default of None sends PhoneNumber.
        /// </summary>
        public static int Save(BroadcastDetail broadcastDetail, int userAltered, IDataStore dataStore = null, CommunicationType communicationType=CommunicationType.None)
        {

            var parameters = DataStoreHelper.CreateParameters();


            // A BroadcastDetailID of 0 sends mode 1 and any other value sends mode 2, the same
            // scheme CBroadcast uses for broadcasts.
            DataStoreHelper.AddInParameter(parameters, InputParameter.Mode, broadcastDetail.BroadcastDetailID == 0 ? 1 : 2);

            DataStoreHelper.AddInParameter(parameters, InputParameter.BroadcastID, broadcastDetail.BroadcastID);
            DataStoreHelper.AddInParameter(parameters, InputParameter.AccountNo, broadcastDetail.AccountNumber);
            DataStoreHelper.AddInParameter(parameters, InputParameter.BroadcastDate, broadcastDetail.BroadcastDate);
            DataStoreHelper.AddInParameter(parameters, InputParameter.BroadcastDetailStatusID, broadcastDetail.BroadcastDetailStatus);
            DataStoreHelper.AddInParameter(parameters, InputParameter.Attempts, broadcastDetail.Attempts);
            DataStoreHelper.AddInParameter(parameters, InputParameter.Seconds, broadcastDetail.Seconds);
            // TextSMS sends SMSPhoneNumber and every other type sends PhoneNumber. MapRowToModel
            // does not fill SMSPhoneNumber, so a fetched detail saved as TextSMS needs that number
            // set by the caller.
            DataStoreHelper.AddInParameter(parameters, InputParameter.PhoneNo, communicationType == CommunicationType.TextSMS ? broadcastDetail.SMSPhoneNumber : broadcastDetail.PhoneNumber);
            DataStoreHelper.AddInParameter(parameters, InputParameter.UserAltered, userAltered);
            DataStoreHelper.AddInParameter(parameters, InputParameter.CustomerID, broadcastDetail.CustomerID);

            // The current ID goes in, and the stored ID comes back through the same parameter.
            DataStoreHelper.AddParameter(parameters, InOutParameter.BroadcastDetailID, broadcastDetail.BroadcastDetailID, ParameterDirection.InputOutput);
			
			DataStoreHelper.AddInParameter(parameters, InputParameter.MsgSystemBroadcastDetailID, broadcastDetail.MsgSystemBroadcastDetailID);

            DataStoreHelper.AddInParameter(parameters, InputParameter.IsComplete, broadcastDetail.IsComplete);

            var returnCode = parameters.AddReturnCodeParameter();
            var errorMessage = parameters.AddErrorMessageParameter();

            DataStoreHelper.ExecuteNonQuery(parameters, StoredProcedure.BroadcastDetailPersist, dataStore);

            if (DataStoreHelper.GetSafeInt32(returnCode) != 0)
            {
                throw new ExceptionManager.FacadeException(DataStoreHelper.GetSafeInt32(returnCode), DataStoreHelper.GetSafeString(errorMessage));
            }

            // No reference to the input-output parameter is kept, so it is found again by name in
            // the collection to read the ID the procedure wrote.
            var broadcastDetailID = DataStoreHelper.GetSafeInt32(parameters.FirstOrDefault(bd => bd.ParameterName == InOutParameter.BroadcastDetailID));

            return broadcastDetailID;
        }

        #endregion

        /// <summary>
        /// Shared query for every read method; filters left null are sent as null. The return code
        /// is checked only after all rows have been mapped.
        /// </summary>
        private static ModelCollection<BroadcastDetail> Fetch(int? broadcastID = null,int? broadcastDetailID=null, bool? isComplete=null,IDataStore dataStore = null)
        {
            var parameters = DataStoreHelper.CreateParameters();

            DataStoreHelper.AddInParameter(parameters, InputParameter.BroadcastID, broadcastID);
            DataStoreHelper.AddInParameter(parameters, InputParameter.BroadcastDetailID, broadcastDetailID);
			DataStoreHelper.AddInParameter(parameters, InputParameter.IsComplete, isComplete);

            var returnCode = parameters.AddReturnCodeParameter();
            var errorMessage = parameters.AddErrorMessageParameter();

            var rowToModelMapper = new DataStoreHelper.RowToModelMapper<BroadcastDetail>(MapRowToModel);

            var collection = DataStoreHelper.ExecuteReader<BroadcastDetail>(StoredProcedure.BroadcastDetailRd, parameters, rowToModelMapper, dataStore).ToModelCollection();

            if (DataStoreHelper.GetSafeInt32(returnCode) != 0)
            {
                throw new ExceptionManager.FacadeException(DataStoreHelper.GetSafeInt32(returnCode), DataStoreHelper.GetSafeString(errorMessage));
            }

            return collection;
        }


        /// <summary>
        /// BroadcastDetailID is read as a 64-bit value and BroadcastID as a non-null 32-bit value,
        /// while the other columns go through DataStoreHelper reads that accept nulls. EmailAddress
        /// and CustomerName are filled here, but Save does not send them back.
        /// </summary>
        private static BroadcastDetail MapRowToModel(IDataRecord row, IDictionary<string, int> columns)
        {
            // The status column is read with GetInt32OrDefault and converted to
            // BroadcastDetailStatus by the ToEnum extension. IsComplete stays nullable, matching
            // the nullable filter that Fetch takes.
            var broadcastDetail = new BroadcastDetail
            {
                BroadcastDetailID = row.GetInt64(columns[ColumnMapping.BroadcastDetailID]),
                BroadcastID = row.GetInt32(columns[ColumnMapping.BroadcastID]),
                MsgSystemBroadcastDetailID = DataStoreHelper.GetNullableInt32(row,columns[ColumnMapping.MsgSystemBroadcastDetailID]),
                AccountNumber = DataStoreHelper.GetStringOrNull(row, columns[ColumnMapping.AccountNo]),
                EmailAddress = DataStoreHelper.GetStringOrNull(row, columns[ColumnMapping.EmailAdrs]),
                CustomerName = DataStoreHelper.GetStringOrNull(row, columns[ColumnMapping.CustomerName]),
                PhoneNumber = DataStoreHelper.GetStringOrNull(row, columns[ColumnMapping.PhoneNo]),
                RowVersion = DataStoreHelper.GetBinary(row, columns[ColumnMapping.Version_No]),
                Attempts = DataStoreHelper.GetNullableByte(row,columns[ColumnMapping.Attempts]),
                Seconds = DataStoreHelper.GetNullableInt32(row,columns[ColumnMapping.Seconds]),
                CustomerID=DataStoreHelper.GetNullableInt32(row,columns[ColumnMapping.CustomerID]),
                BroadcastDetailStatus= DataStoreHelper.GetInt32OrDefault(row,columns[ColumnMapping.BroadcastDetailStatusID]).ToEnum<BroadcastDetailStatus>(),
                BroadcastDate=DataStoreHelper.GetNullableDateTime(row,columns[ColumnMapping.BroadcastDate]),
                IsComplete=DataStoreHelper.GetNullableBoolean(row,columns[ColumnMapping.IsComplete])
            };

            return broadcastDetail;
        }

    }
}
