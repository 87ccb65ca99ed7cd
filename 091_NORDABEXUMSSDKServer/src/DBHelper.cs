/*
 * Static helpers for database work in two styles. The Execute methods pass SQL text and parameters
 * to a new SQLHelperEX on each call. The print methods run a stored procedure that marks
 * statements as printed. They read its return-code and error-message output parameters, and any
 * non-zero code becomes an SDKException. When an IDataStore extension receives a null store, it
 * opens and commits its own transaction.
 */
using System.Data;
using System.Data.SqlClient;
using NORDABEX.UMS.FCL.DAL;
using NORDABEX.UMS.SDK.Common.Exceptions;
using NORDABEX.UMS.FCL.Utils;

namespace NORDABEX.UMS.SDK.Server
{
    public static class DBHelper
    {
        /// <summary>
        /// The cast makes null the parameter array itself, not a single null element inside a
        /// one-item array.
        /// </summary>
        public static DataTable ExecuteDataTable(string commandText)
        { return ExecuteDataTable(commandText, (SqlParameter[])null); }

        public static DataTable ExecuteDataTable(string commandText, params SqlParameter[] commandParameters)
        {
            // Each call uses its own SQLHelperEX, so this class keeps no connection or state
            // between calls.
            var helper = new SQLHelperEX();
            return helper.ExecuteDataTable(commandText, commandParameters);
        }

        public static DataSet ExecuteDataSet(string commandText, params SqlParameter[] commandParameters)
        {
            var helper = new SQLHelperEX();
            return helper.ExecuteDataset(commandText, commandParameters);
        }

        public static DataSet ExecuteDataSet(string commandText)
        { return ExecuteDataSet(commandText, (SqlParameter[])null); }

        public static int ExecuteNonQuery(string commandText, params SqlParameter[] commandParameters)
        {
            var helper = new SQLHelperEX();
            return helper.ExecuteNonQuery(commandText, commandParameters);
        }

        public static int ExecuteNonQuery(string commandText)
        { return ExecuteNonQuery(commandText, (SqlParameter[])null); }

        /// <summary>
        /// The query name and parameter strings go through unchanged; lookup and binding happen
        /// inside SQLHelperEX.
        /// </summary>
        public static DataTable ExecuteDataTableFromQuery(string queryName, string[] queryParams)
        {
            var helper = new SQLHelperEX();
            return helper.ExecuteDataTableFromQuery(queryName, queryParams);
        }

        /// <summary>
        /// Can be called on a null store, since extension methods accept a null receiver; that case
        /// runs in a transaction this method opens itself.
        /// </summary>
        public static void PrintStatement(this IDataStore store, long statementID, int userId)
        {
            // Ownership is decided before the store is replaced, so the finally block only touches
            // a transaction opened here.
            bool ownedStore = (store == null);
            try
            {
                if (ownedStore)
                {
                    store = DataStoreHelper.BeginTransaction();
                }
                var parameters = DataStoreHelper.CreateParameters();
                DataStoreHelper.AddInParameter(parameters, InputParameter.StatementID, statementID);
                DataStoreHelper.AddInParameter(parameters, InputParameter.UserAltered, userId);
                // Both output parameters are added before execution so the procedure can fill them
                // in.
                var returnCode = parameters.AddReturnCodeParameter();
                var errorMessage = parameters.AddErrorMessageParameter();
                DataStoreHelper.ExecuteNonQuery(parameters, StoredProcedure.PrintStatementsUpd, store);

                var result = DataStoreHelper.GetSafeInt32(returnCode);
                // Zero means success; a code such as 5 throws SDKException(5, message) before the
                // commit is reached.
                if (result != 0)
                {
                    throw new SDKException(result, DataStoreHelper.GetSafeString(errorMessage));
                }

                // A store supplied by the caller is never committed here; the caller decides when
                // its transaction ends.
                if (ownedStore)
                {
                    DataStoreHelper.Commit(store);
                }
            }
            finally
            {
                if (ownedStore)
                {
                    // The store is still null if BeginTransaction threw, so RollBack is skipped in
                    // that case.
                    if (store != null)
                    {
                        DataStoreHelper.RollBack(store);
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as PrintStatement, but it sends a filter string as the Params input and calls
        /// StatementLetterPrintUpd.
        /// </summary>
        public static void PrintStatements(this IDataStore store, string filter, int userId)
        {
            bool ownedStore = (store == null);
            try
            {
                if (ownedStore)
                {
                    store = DataStoreHelper.BeginTransaction();
                }
                var parameters = DataStoreHelper.CreateParameters();
                DataStoreHelper.AddInParameter(parameters, InputParameter.Params, filter);
                DataStoreHelper.AddInParameter(parameters, InputParameter.UserAltered, userId);
                var returnCode = parameters.AddReturnCodeParameter();
                var errorMessage = parameters.AddErrorMessageParameter();
                DataStoreHelper.ExecuteNonQuery(parameters, StoredProcedure.StatementLetterPrintUpd, store);

                var result = DataStoreHelper.GetSafeInt32(returnCode);
                if (result != 0)
                {
                    throw new SDKException(result, DataStoreHelper.GetSafeString(errorMessage));
                }

                if (ownedStore)
                {
                    DataStoreHelper.Commit(store);
                }
            }
            finally
            {
                if (ownedStore)
                {
                    if (store != null)
                    {
                        DataStoreHelper.RollBack(store);
                    }
                }
            }
        }

        /// <summary>
        /// Marks statements as printed in the database using the StatementLetterPrintUpd routine.
        /// </summary>
        /// <param name="filter">The filter that selects the statements to mark as printed.</param>
        /// <param name="userId">The user ID of the current user.</param>
        public static void PrintStatements(string filter, int userId)
        {
            // This overload takes no store; any transaction handling is left to the
            // DataStoreHelper.ExecuteNonQuery overload it calls.
            var parameters = DataStoreHelper.CreateParameters();
            DataStoreHelper.AddInParameter(parameters, InputParameter.Params, filter);
            DataStoreHelper.AddInParameter(parameters, InputParameter.UserAltered, userId);
            var returnCode = parameters.AddReturnCodeParameter();
            var errorMessage = parameters.AddErrorMessageParameter();

            DataStoreHelper.ExecuteNonQuery(parameters, StoredProcedure.StatementLetterPrintUpd);

            var result = DataStoreHelper.GetSafeInt32(returnCode);
            if (result != 0)
            {
                throw new SDKException(result, DataStoreHelper.GetSafeString(errorMessage));
            }
        }
    }
}
