using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Nordabex.Ums.Security.Cryptography;
using NORDABEX.UMS.FCL.Utils;
using NORDABEX.UMS.Shared.Settings;

namespace NORDABEX.UMS.FCL.DAL
{
    /// <summary>
    /// Enhanced version of SQLHelper with
    /// read callback and SQL server row version 
    /// auto generation to update row level timestamp.
    /// </summary>
    public class SQLHelperEX : IDataStore
    {
        private bool _transStatus = false;
        private static readonly String connectionString;
        private SqlConnection _connection;
        private SqlTransaction _trans;
        private readonly SqlHelper _sqlhelper = new SqlHelper();

        private static readonly string strDatabaseServer;
        private static readonly string strDatabaseName;

        private static int commandTimeout;

        private const string SP_CUSIP_TEMPTRIGGER_UPD = "dbo.cusip_temptrigger_upd";

        public static string DatabaseServer
        {
            get { return strDatabaseServer; }
        }

        public static string DatabaseName
        {
            get { return strDatabaseName; }
        }

        static SQLHelperEX()
        {
            connectionString = SettingsManager.DefaultSettingsManager?.GetSettingValue(SettingsType.Application, "connectionString");
            
            if (!string.IsNullOrEmpty(connectionString))
            {
                connectionString = Encryption.Decrypt(connectionString);

                try
                {
                    var cb = new SqlConnectionStringBuilder(connectionString);
                    strDatabaseServer = cb.DataSource;
                    strDatabaseName = cb.InitialCatalog;
                    commandTimeout = cb.ConnectTimeout;
                    cb.ConnectTimeout = 30;
                    connectionString = cb.ConnectionString;
                }
                catch
                {
                    //Ignore the exception, if the connection string
                    //is not SQL Server DBMS connectionstring then the
                    //properties are nulls and this is not the class
                    //that was used.
                    //Content intentionally left blank.
                }
            }
        }

        public SQLHelperEX()
        {
            _sqlhelper.CommandTimeout = commandTimeout;
        }

        /// <summary>
        /// This method triggers SQL server stored procedure cusip_TempTrigger_UPD
        /// to come up with database timestamp for conflict resolution 
        /// during save updates.
        /// </summary>
        private void UpdateTempTrigger(bool withUserID, SqlConnection conn)
        {
            if (conn == null || !withUserID)
            {
                return;
            }

            int userID = GetUserID();
            if (userID == 0)
            {
                return;
            }
            SqlCommand cmd = conn.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = SP_CUSIP_TEMPTRIGGER_UPD;
            cmd.Parameters.Clear();

            SqlParameter p1 = new SqlParameter(InputParameter.UserAltered, DBNull.Value);
            p1.Value = userID;
            cmd.Parameters.Add(p1);

            SqlParameter p2 = new SqlParameter(OutputParameter.ReturnCode, SqlDbType.BigInt);
            p2.Direction = ParameterDirection.Output;
            cmd.Parameters.Add(p2);

            SqlParameter p3 = new SqlParameter(OutputParameter.ErrorMsg, string.Empty);
            p3.Direction = ParameterDirection.Output;
            p3.Size = 1024;
            cmd.Parameters.Add(p3);

            cmd.ExecuteNonQuery();

            int returnCode = Convert.ToInt32(p2.Value);
            if (returnCode != 0)
            {
                throw new Exception(p3.Value.ToString());
            }
        }

        private static int GetUserID()
        {
            var ctx = NORDABEX.UMS.Interfaces.SessionContext.CurrentContext;
            return ctx?.UserAltered ?? 0;
        }
        #region DataReader

        public SqlDataReader ExecuteReader(string commandText)
        {
            SqlDataReader dataReader = null;
            if (!_transStatus)
            {
               _connection = OpenConnection();
                dataReader = _sqlhelper.ExecuteReader(_connection, CommandType.StoredProcedure, commandText);
                CloseConnection();
            }
            else
            {
                dataReader = _sqlhelper.ExecuteReader(_trans, CommandType.StoredProcedure, commandText);
            }
            return dataReader;
           
        }
        public SqlDataReader ExecuteReader(string commandText, params SqlParameter[] commandParameters)
        {
            SqlDataReader dataReader = null;
            if (!_transStatus)
            {
                _connection = OpenConnection();
                dataReader = _sqlhelper.ExecuteReader(_connection, CommandType.StoredProcedure, commandText, commandParameters);
                CloseConnection();
            }
            else
            {
                dataReader = _sqlhelper.ExecuteReader(_trans, CommandType.StoredProcedure, commandText, commandParameters);
            }
            return dataReader;
           
        }

        public void ExecuteReaderEx(
            Func<IDataRecord, bool> OnReadRow,
            string commandText, 
            params SqlParameter[] commandParameters)
        {
            if (!_transStatus)
            {
                _connection = OpenConnection();

                using (var dataReader = _sqlhelper.ExecuteReader(
                    _connection, CommandType.StoredProcedure, commandText, commandParameters))
                {
                    for (bool result = true; dataReader.Read() && result; result = OnReadRow(dataReader))
                        ;
                }

                CloseConnection();
            }
            else
            {
                using (var dataReader = _sqlhelper.ExecuteReader(
                    _connection, 
                    _trans, 
                    CommandType.StoredProcedure, 
                    commandText, 
                    commandParameters))
                {
                    for (bool result = true; dataReader.Read() && result; result = OnReadRow(dataReader)) ;
                }
            }
        }

        public void ExecuteMultiDataSetReaderEx(
            Func<IDataRecord, int, bool> OnReadRow,
            string commandText,
            params SqlParameter[] commandParameters)
        {
            if (!_transStatus)
            {
                _connection = OpenConnection();

                using (var dataReader = _sqlhelper.ExecuteReader(
                    _connection, 
                    CommandType.StoredProcedure, 
                    commandText, 
                    commandParameters))
                {
                    int resultSetNbr = 0;
                    bool result = true;

                    while (dataReader.HasRows && result)
                    {
                        while (dataReader.Read() && result)
                        {
                            result = OnReadRow(dataReader, resultSetNbr);
                        }

                        dataReader.NextResult();
                        resultSetNbr++;
                    }
                }

                CloseConnection();
            }
            else
            {
                using (var dataReader = _sqlhelper.ExecuteReader(
                    _connection,
                    _trans,
                    CommandType.StoredProcedure,
                    commandText,
                    commandParameters))
                {
                    int resultSetNbr = 0;
                    bool result = true;

                    while (dataReader.HasRows && result)
                    {
                        while (dataReader.Read() && result)
                        {
                            result = OnReadRow(dataReader, resultSetNbr);
                        }

                        dataReader.NextResult();
                        resultSetNbr++;
                    }
                }
            }
        }

        public SqlDataReader ExecuteReader(IDbConnection connection, string commandText, params IDbDataParameter[] commandParameters)
        {
            return IsTransactionOpen ?
                _sqlhelper.ExecuteReader(connection as SqlConnection, _trans, CommandType.StoredProcedure, commandText, ToSqlParameters(commandParameters)) :
                _sqlhelper.ExecuteReader(connection as SqlConnection, CommandType.StoredProcedure, commandText, ToSqlParameters(commandParameters));
        }
        public SqlDataReader ExecuteReader(string commandText, params IDbDataParameter[] commandParameters)
        {
            return ExecuteReader(commandText, ToSqlParameters(commandParameters));
        }
        public SqlDataReader ExecuteReaderFromQuery(string queryName)
        {
            SqlDataReader dataReader = null;
            _connection = OpenConnection();
            dataReader = _sqlhelper.GetDataReaderFromQuery(_connection, queryName);
            CloseConnection();
            return dataReader;
        }
        public SqlDataReader ExecuteReaderFromQuery(string queryName, string[] queryParams)
        {
            SqlDataReader dataReader = null;
            _connection = OpenConnection();
            dataReader = _sqlhelper.GetDataReaderFromQuery(_connection, queryName, queryParams);
            CloseConnection();
            return dataReader;
        }
        #endregion

        #region DataSets
        public DataSet ExecuteDataset(string commandText)
        {
            DataSet ds = null;
            if (!_transStatus)
            {
                _connection = OpenConnection();
                ds = _sqlhelper.ExecuteDataset(_connection, CommandType.StoredProcedure, commandText);
                CloseConnection();
            }
            else
            {
                ds = _sqlhelper.ExecuteDataset(_trans, CommandType.StoredProcedure, commandText);
            }
            return ds;
        }
        public DataSet ExecuteDataset(string commandText, params SqlParameter[] commandParameters)
        {
            DataSet ds = null;
            if (!_transStatus)
            {
                _connection = OpenConnection();
                ds = _sqlhelper.ExecuteDataset(_connection, CommandType.StoredProcedure, commandText, commandParameters);
                CloseConnection();
            }
            else
            {
                ds = _sqlhelper.ExecuteDataset(_trans, CommandType.StoredProcedure, commandText, commandParameters);
            }
            return ds;
        }
        public DataSet ExecuteDataset(string commandText, params IDbDataParameter[] commandParameters)
        {
            return ExecuteDataset(commandText, ToSqlParameters(commandParameters));
        }
        public DataSet ExecuteDatasetFromQuery(string queryName)
        {
            DataSet dataset = null;
            _connection = OpenConnection();
            dataset = _sqlhelper.GetDataSetFromQuery(_connection, queryName);
            CloseConnection();
            return dataset;
        }
        public DataSet ExecuteDatasetFromQuery(string queryName, string[] queryParams)
        {
            DataSet dataset = null;
            _connection = OpenConnection();
            dataset = _sqlhelper.GetDataSetFromQuery(_connection, queryName, queryParams);
            CloseConnection();
            return dataset;
        }
        #endregion
        #region ExecuteNonQuery
        public int ExecuteNonQuery(string commandText)
        {
            int retVal = 0;
            if (!_transStatus)
            {
                _connection = OpenConnection(true);
                retVal = _sqlhelper.ExecuteNonQuery(_connection, CommandType.StoredProcedure, commandText);
                CloseConnection();
            }
            else
            {
                retVal = _sqlhelper.ExecuteNonQuery(_trans, CommandType.StoredProcedure, commandText);
            }
            return retVal;
        }
        public int ExecuteNonQuery(string commandText, CommandType commandType = CommandType.StoredProcedure, params SqlParameter[] commandParameters)
        {
            int retVal = 0;
            if (!_transStatus) //if not in the transaction, get the new connection
            {
                _connection = OpenConnection(true);
                retVal = _sqlhelper.ExecuteNonQuery(_connection, commandType, commandText, commandParameters);
                CloseConnection();
            }
            else //we already have transaction, use the same connection
            {
                retVal = _sqlhelper.ExecuteNonQuery(_trans, commandType, commandText, commandParameters);
            }
            return retVal;
        }
        public int ExecuteNonQuery(string commandText, params SqlParameter[] commandParameters)
        {
            SqlCommand command = new SqlCommand();

            command.CommandType = CommandType.StoredProcedure;

            return ExecuteNonQuery(commandText, command.CommandType, commandParameters);
        }
        public int ExecuteNonQuery(string commandText, params IDbDataParameter[] commandParameters)
        {
            return ExecuteNonQuery(commandText, ToSqlParameters(commandParameters));
        }
        public int ExecuteNonQuery(string commandText, IDbDataParameter[] commandParameters, CommandType commandType)
        {
            return ExecuteNonQuery(commandText, commandType, ToSqlParameters(commandParameters));
        }
        #endregion

        #region ExecuteScalar
        public object ExecuteScalar(string commandText)
        {
            return ExecuteScalar(commandText, CommandType.StoredProcedure);
        }
        public object ExecuteScalar(string commandText, CommandType cmdType)
        {
            object retVal = null;
            if (!_transStatus) //if not in the transaction, get the new connection
            {
                _connection = OpenConnection();
                retVal = _sqlhelper.ExecuteScalar(_connection, cmdType, commandText);
                CloseConnection();
            }
            else //we already have transaction, use the same connection
            {
                retVal = _sqlhelper.ExecuteScalar(_trans, cmdType, commandText);
            }

            return retVal;
        }
        public object ExecuteScalar(string commandText, params SqlParameter[] commandParameters)
        {
            object retVal = null;
            if (!_transStatus) //if not in the transaction, get the new connection
            {
                _connection = OpenConnection();
                retVal = _sqlhelper.ExecuteScalar(_connection, CommandType.StoredProcedure, commandText, commandParameters);
                CloseConnection();
            }
            else //we already have transaction, use the same connection
            {
                retVal = _sqlhelper.ExecuteScalar(_trans, CommandType.StoredProcedure, commandText, commandParameters);
            }

            return retVal;
        }
        public object ExecuteScalar(string commandText, params IDbDataParameter[] commandParameters)
        {
            return ExecuteScalar(commandText, ToSqlParameters(commandParameters));
        }
        #endregion

        #region DataTable
        public DataTable ExecuteDataTable(string commandText)
        {
            DataTable dataTable = null;
            if (!_transStatus) //if not in the transaction, get the new connection
            {
                _connection = OpenConnection();
                dataTable = _sqlhelper.ExecuteDataTable(_connection, CommandType.StoredProcedure, commandText);
                CloseConnection();
            }
            else //we already have transaction, use the same connection
            {
                dataTable = _sqlhelper.ExecuteDataTable(_trans, CommandType.StoredProcedure, commandText);
            }
            return dataTable;
        }
        public DataTable ExecuteDataTable(string commandText, CommandType commandType)
        {
            DataTable dataTable = null;
            if (!_transStatus) //if not in the transaction, get the new connection
            {
                _connection = OpenConnection();
                dataTable = _sqlhelper.ExecuteDataTable(_connection, commandType, commandText);
                CloseConnection();
            }
            else //we already have transaction, use the same connection
            {
                dataTable = _sqlhelper.ExecuteDataTable(_trans, commandType, commandText);
            }

            return dataTable;
        }

        public DataTable ExecuteDataTable(string commandText, params SqlParameter[] commandParameters)
        {
            DataTable dataTable = null;
            if (!_transStatus) //if not in the transaction, get the new connection
            {
                _connection = OpenConnection();
                dataTable = _sqlhelper.ExecuteDataTable(
                    _connection, CommandType.StoredProcedure, commandText, commandParameters);
                CloseConnection();
            }
            else //we already have transaction, use the same connection
            {
                dataTable = _sqlhelper.ExecuteDataTable(
                    _trans, CommandType.StoredProcedure, commandText, commandParameters);
            }

            return dataTable;
        }
        public DataTable ExecuteDataTable(string commandText, params IDbDataParameter[] commandParameters)
        {
            return ExecuteDataTable(commandText, ToSqlParameters(commandParameters));
        }
        public DataTable ExecuteDataTableFromQuery(string queryName)
        {
            DataTable datatable = null;
            _connection = OpenConnection();
            datatable = _sqlhelper.GetDataTableFromQuery(_connection, queryName);
            CloseConnection();
            return datatable;
        }
        public DataTable ExecuteDataTableFromQuery(string queryName, string[] queryParams)
        {
            DataTable datatable = null;
            _connection = OpenConnection();
            datatable = _sqlhelper.GetDataTableFromQuery(_connection, queryName, queryParams);
            CloseConnection();
            return datatable;
        }

        public DataTable PopulateDataTable(params SqlParameter[] commandParameters)
        {
            DataTable dt = null;
            _connection = OpenConnection();
            _sqlhelper.FillDataTable(
                _connection, CommandType.StoredProcedure, "cusip_get_br_params_upd", dt, commandParameters);
            CloseConnection();
            return dt;
        }

        public DataTable FillDataTableFromQuery(string queryName, DataTable dataTable)
        {
            _connection = OpenConnection();
            _sqlhelper.FillDataFromQuery(_connection, queryName, dataTable);
            CloseConnection();
            return dataTable;
        }

        public void FillDataTableFromQuery(string queryName, string[] arrparams, DataTable dataTable)
        {
            _connection = OpenConnection();
            _sqlhelper.FillDataFromQuery(_connection, queryName, dataTable, arrparams);
            CloseConnection();
        }
        #endregion
        #region Connection
        protected internal SqlConnection OpenConnection()
        {
            return OpenConnection(false);
        }

        protected internal SqlConnection OpenConnection(bool withUser)
        {
            _connection = new SqlConnection(connectionString);
            _connection.Open();
            UpdateTempTrigger(withUser, _connection);
            return _connection;
        }
        
        protected internal void CloseConnection()
        {
            if (_connection != null && _connection.State != ConnectionState.Closed)
            {
                _connection.Close();
            }
            _connection.Dispose();
        }

        protected internal IDbConnection ConnectionInternal
        {
            get { return _connection; }
        }
        #endregion



        #region DataSet
        public DataSet PopulateDataset(params SqlParameter[] commandParameters)
        {

            DataSet ds = null;
            if (!_transStatus)
            {
                _connection = OpenConnection();
                _sqlhelper.FillDataset(_connection, CommandType.StoredProcedure, "cusip_get_br_params_upd", ds, new String[] { }, commandParameters);
                CloseConnection();
            }
            else
            {
                _sqlhelper.FillDataset(_trans, CommandType.StoredProcedure, "cusip_get_br_params_upd", ds, new String[] { }, commandParameters);
            }
            return ds;
        }
        public void FillDataset(String commandText, DataSet dataSet, String[] tableNames, params IDbDataParameter[] commandParameters)
        {
            OpenConnection();
            _sqlhelper.FillDataset(_connection, CommandType.StoredProcedure, commandText, dataSet, tableNames, ToSqlParameters(commandParameters));
            CloseConnection();
        }
        #endregion

        #region Transactions

        /// <summary>
        /// Begin transaction
        /// </summary>
        public void BeginTransaction()
        {
            OpenConnection(true);
            _trans = _connection.BeginTransaction();
            _transStatus = true;
        }
        /// <summary>
        /// Commit transaction
        /// </summary>
        public void CommitTransaction()
        {
            if (_connection.State == ConnectionState.Open)
            {
                _trans.Commit();
                CloseConnection();
            }
            _transStatus = false;
        }
        /// <summary>
        /// Rollback transaction
        /// </summary>
        public void RollBackTransaction()
        {
            if (_connection.State == ConnectionState.Open && _transStatus && _trans != null)
            {
                _trans.Rollback();
                CloseConnection();
            }
            _transStatus = false;
        }
        /// <summary>
        /// Transaction status
        /// </summary>
        public bool blnTransactionStatus
        {
            get { return _transStatus; }
        }

        /// <summary>
        /// Transaction status
        /// </summary>
        public bool IsTransactionOpen
        {
            get { return _transStatus; }
        }
        #endregion

        private static SqlParameter[] ToSqlParameters(params IDbDataParameter[] commandParameters)
        {
            SqlParameter[] value = null;
            if (commandParameters is SqlParameter[])
            {
                value = commandParameters as SqlParameter[];
            }
            else
            if (commandParameters != null)
            {
                value = new SqlParameter[commandParameters.Length];
                commandParameters.CopyTo(value, 0);
            }
            return value;
        }
    }
}
