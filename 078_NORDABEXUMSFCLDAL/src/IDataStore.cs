using System;
using System.Data;
using System.Data.SqlClient;


namespace NORDABEX.UMS.FCL.DAL
{
    /// <summary>
    /// The minimum contract for callers that run writes, either one at a time or inside a single
    /// transaction.
    /// </summary>
    public interface IDataStore
    {

        /// <summary>
        /// Begins a database transaction.
        /// </summary>
        void BeginTransaction();
        /// <summary>
        /// Commits the work done since BeginTransaction and ends the transaction.
        /// </summary>
        void CommitTransaction();
        /// <summary>
        /// Rolls back a transaction from a pending state.
        /// </summary>
        void RollBackTransaction();


        /// <summary>
        /// While true, commands run on the transaction's connection instead of opening a new one
        /// for each call.
        /// </summary>
        bool IsTransactionOpen { get; }

        /// <summary>
        /// Execute a SqlCommand(that returns no resultset) using the provided parameters.
        /// </summary>
        /// <param name="commandText">a valid <see cref="T:String"/></param>
        /// <param name="commandParameters">an array of parameters used to execute the command</param>
        /// <returns>an int representing the number of rows affected by the command</returns>
        int ExecuteNonQuery(string commandText, params IDbDataParameter[] commandParameters);
    }
}
