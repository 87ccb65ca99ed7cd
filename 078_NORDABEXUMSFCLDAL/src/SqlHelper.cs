/*
 * Wraps SQL Server calls in overload families for readers, non-queries, scalars, DataSets,
 * DataTables and fills. Each family forwards to one worker that takes both a connection and a
 * transaction, either of which may be null. Every worker builds its command through PrepareCommand
 * and runs it, and all but the reader then clear the command's parameters. The Query methods first
 * ask the server for a stored procedure's input parameters and cache them per connection string
 * and procedure name, shared by all instances. They then bind clones of those parameters to the
 * caller's strings. The parameter factory methods only build SqlParameter objects and touch no
 * connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace NORDABEX.UMS.FCL.DAL
{
    /// <summary>
    /// Runs SQL Server commands on a connection or transaction that the caller owns (SQLHelperEX
    /// opens and closes them), and makes the parameters that DataStoreHelper hands out.
    /// A "query" is a stored procedure run by name; its string values are bound, in order, to the
    /// procedure's own parameters as the server describes them.
    /// </summary>
    public class SqlHelper
    {
        /// <summary>
        /// Static, so every instance and thread shares it; the same procedure reached through two
        /// different connection strings is derived and stored separately. The stored arrays are
        /// only read and cloned, never given values or added to a command.
        /// </summary>
        private static readonly Dictionary<string, SqlParameter[]> parameterCache = new Dictionary<string, SqlParameter[]>();
        /// <summary>
        /// Guards only the dictionary reads and writes; derivation runs outside the lock, so two
        /// threads missing the same key may both derive it, and the later write replaces the
        /// earlier one.
        /// </summary>
        private static readonly object cacheLock = new object();

        /// <summary>
        /// Seconds a command may run; 0 keeps the provider's default.
        /// </summary>
        public int CommandTimeout { get; set; }

        #region Parameter factory

        /// <summary>
        /// The slots start null; PrepareCommand skips null entries, so a partly filled array can be
        /// passed as is.
        /// </summary>
        public static SqlParameter[] CreateParameters(int count)
        {
            return new SqlParameter[count];
        }

        public static SqlParameter CreateParameter()
        {
            return new SqlParameter();
        }

        /// <summary>
        /// The provider infers the parameter's type from the runtime type of value.
        /// </summary>
        public static SqlParameter CreateParameter(string parameterName, object value)
        {
            return new SqlParameter(parameterName, value);
        }

        public static SqlParameter CreateParameter(string parameterName, object value, ParameterDirection direction)
        {
            var parameter = new SqlParameter(parameterName, value);
            parameter.Direction = direction;
            return parameter;
        }

        /// <summary>
        /// No value is set; if this stays an input parameter, PrepareCommand turns its null value
        /// into DBNull.
        /// </summary>
        public static SqlParameter CreateParameter(string parameterName, DbType dbType)
        {
            var parameter = new SqlParameter();
            parameter.ParameterName = parameterName;
            parameter.DbType = dbType;
            return parameter;
        }

        /// <summary>
        /// Chains to the name-and-type overload, as the precision, direction and value overloads
        /// below do, each adding one setting on top.
        /// </summary>
        public static SqlParameter CreateParameter(string parameterName, DbType dbType, int size)
        {
            var parameter = CreateParameter(parameterName, dbType);
            parameter.Size = size;
            return parameter;
        }

        public static SqlParameter CreateParameter(string parameterName, DbType dbType, byte precision, byte scale)
        {
            var parameter = CreateParameter(parameterName, dbType);
            parameter.Precision = precision;
            parameter.Scale = scale;
            return parameter;
        }

        public static SqlParameter CreateParameter(string parameterName, DbType dbType, ParameterDirection direction)
        {
            var parameter = CreateParameter(parameterName, dbType);
            parameter.Direction = direction;
            return parameter;
        }

        public static SqlParameter CreateParameter(string parameterName, DbType dbType, int size, ParameterDirection direction)
        {
            var parameter = CreateParameter(parameterName, dbType, size);
            parameter.Direction = direction;
            return parameter;
        }

        public static SqlParameter CreateParameter(string parameterName, DbType dbType, byte precision, byte scale, ParameterDirection direction)
        {
            var parameter = CreateParameter(parameterName, dbType, precision, scale);
            parameter.Direction = direction;
            return parameter;
        }

        /// <summary>
        /// The type is set before the value, so the given DbType is kept rather than inferred from
        /// value.
        /// </summary>
        public static SqlParameter CreateParameter(string parameterName, object value, DbType dbType, ParameterDirection direction)
        {
            var parameter = CreateParameter(parameterName, dbType, direction);
            parameter.Value = value;
            return parameter;
        }

        /// <summary>
        /// A table-valued parameter: typeName names the SQL table type.
        /// </summary>
        public static SqlParameter CreateParameter(string parameterName, string typeName, ParameterDirection direction, object value)
        {
            var parameter = new SqlParameter(parameterName, SqlDbType.Structured);
            parameter.TypeName = typeName;
            parameter.Direction = direction;
            parameter.Value = value;
            return parameter;
        }

        #endregion

        #region Command preparation

        /// <summary>
        /// Builds the command on the connection (and transaction, when given). An input parameter
        /// whose value is null is sent as DBNull, so it is passed as SQL NULL rather than left out.
        /// </summary>
        protected virtual SqlCommand PrepareCommand(SqlConnection connection, SqlTransaction transaction, CommandType commandType, string commandText, SqlParameter[] commandParameters)
        {
            // When only a transaction is given, the command runs on that transaction's connection;
            // this is how the transaction-only overloads reach a connection.
            if (connection == null && transaction != null)
                connection = transaction.Connection;
            if (connection == null)
                throw new ArgumentNullException("connection");
            if (string.IsNullOrEmpty(commandText))
                throw new ArgumentNullException("commandText");
            if (transaction != null && transaction.Connection == null)
                throw new ArgumentException("The transaction was rolled back or committed.", "transaction");

            // A closed connection is opened here and left open after the command; the
            // adapter-based fills then find it open and leave it that way.
            if (connection.State != ConnectionState.Open)
                connection.Open();

            var command = connection.CreateCommand();
            command.CommandType = commandType;
            command.CommandText = commandText;
            if (transaction != null)
                command.Transaction = transaction;
            // Zero or negative values leave the command's own default timeout in place.
            if (CommandTimeout > 0)
                command.CommandTimeout = CommandTimeout;

            if (commandParameters != null)
            {
                foreach (var parameter in commandParameters)
                {
                    if (parameter == null)
                        continue;
                    // This writes DBNull into the caller's own parameter object, so afterwards its
                    // Value reads DBNull rather than null; Output and ReturnValue parameters are
                    // left as they are.
                    if ((parameter.Direction == ParameterDirection.Input || parameter.Direction == ParameterDirection.InputOutput) && parameter.Value == null)
                        parameter.Value = DBNull.Value;
                    command.Parameters.Add(parameter);
                }
            }
            return command;
        }

        /// <summary>
        /// Parameters given to a command are detached afterwards so the caller can read output
        /// values and reuse the same parameter objects on another command.
        /// </summary>
        private static void DetachParameters(SqlCommand command)
        {
            command.Parameters.Clear();
        }

        /// <summary>
        /// Binds the query's values, in order, to the stored procedure's input parameters.
        /// </summary>
        private SqlParameter[] GetQueryParameters(SqlConnection connection, string queryName, string[] queryParams)
        {
            // With no values given, derivation is skipped and the procedure is called with no
            // parameters attached.
            if (queryParams == null || queryParams.Length == 0)
                return null;

            // Cloning keeps the cached array without values and outside any command, so later
            // calls and other threads see it unchanged.
            var parameters = CloneParameters(GetProcedureParameters(connection, queryName));
            // Fewer values than parameters is allowed. With 3 inputs, 4 values throw "Query X
            // takes 3 parameter(s), 4 given.", while 2 values bind the first two inputs. The third
            // keeps its derived value, which PrepareCommand sends as NULL if it is null.
            if (queryParams.Length > parameters.Length)
                throw new ArgumentException(string.Format("Query {0} takes {1} parameter(s), {2} given.", queryName, parameters.Length, queryParams.Length), "queryParams");

            for (int i = 0; i < queryParams.Length; i++)
                parameters[i].Value = (object)queryParams[i] ?? DBNull.Value;
            return parameters;
        }

        private SqlParameter[] GetProcedureParameters(SqlConnection connection, string procedureName)
        {
            string key = connection.ConnectionString + ":" + procedureName;
            lock (cacheLock)
            {
                SqlParameter[] cached;
                // On a hit the shared cached array itself is returned, so callers must clone it
                // before binding, as GetQueryParameters does.
                if (parameterCache.TryGetValue(key, out cached))
                    return cached;
            }

            var list = new List<SqlParameter>();
            // PrepareCommand here also opens the connection if it was closed, before the server is
            // asked for the procedure's parameters.
            using (var command = PrepareCommand(connection, null, CommandType.StoredProcedure, procedureName, null))
            {
                SqlCommandBuilder.DeriveParameters(command);
                foreach (SqlParameter parameter in command.Parameters)
                {
                    // Only input-capable parameters count for positional binding. For
                    // @RETURN_VALUE, @a (in), @b (out) and @c (in) the list is [@a, @c], so the
                    // values {"1","2"} bind @a="1" and @c="2".
                    if (parameter.Direction == ParameterDirection.Input || parameter.Direction == ParameterDirection.InputOutput)
                        list.Add(parameter);
                }
                // Clearing releases the derived parameters from this command, so the cached
                // originals belong to no command's collection.
                command.Parameters.Clear();
            }

            // Stored only after a successful derivation; if deriving throws, nothing is cached and
            // the next call asks the server again.
            var result = list.ToArray();
            lock (cacheLock)
                parameterCache[key] = result;
            return result;
        }

        private static SqlParameter[] CloneParameters(SqlParameter[] source)
        {
            var clones = new SqlParameter[source.Length];
            for (int i = 0; i < source.Length; i++)
                clones[i] = (SqlParameter)((ICloneable)source[i]).Clone();
            return clones;
        }

        #endregion

        #region ExecuteReader

        public SqlDataReader ExecuteReader(SqlConnection connection, CommandType commandType, string commandText)
        {
            return ExecuteReader(connection, null, commandType, commandText, null);
        }

        public SqlDataReader ExecuteReader(SqlConnection connection, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            return ExecuteReader(connection, null, commandType, commandText, commandParameters);
        }

        public SqlDataReader ExecuteReader(SqlTransaction transaction, CommandType commandType, string commandText)
        {
            return ExecuteReader(null, transaction, commandType, commandText, null);
        }

        public SqlDataReader ExecuteReader(SqlTransaction transaction, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            return ExecuteReader(null, transaction, commandType, commandText, commandParameters);
        }

        /// <summary>
        /// The reader stays tied to the caller's connection, which must stay open while it is read.
        /// Parameters stay attached so output values can be read once the reader is closed.
        /// </summary>
        public SqlDataReader ExecuteReader(SqlConnection connection, SqlTransaction transaction, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            var command = PrepareCommand(connection, transaction, commandType, commandText, commandParameters);
            // Default command behavior is used, so closing the reader does not close the
            // connection.
            return command.ExecuteReader();
        }

        public SqlDataReader GetDataReaderFromQuery(SqlConnection connection, string queryName)
        {
            return GetDataReaderFromQuery(connection, queryName, null);
        }

        public SqlDataReader GetDataReaderFromQuery(SqlConnection connection, string queryName, string[] queryParams)
        {
            // GetQueryParameters runs first, so derivation, the connection opening and any count
            // error all happen before the procedure itself runs.
            return ExecuteReader(connection, null, CommandType.StoredProcedure, queryName, GetQueryParameters(connection, queryName, queryParams));
        }

        #endregion

        #region ExecuteNonQuery / ExecuteScalar

        public int ExecuteNonQuery(SqlConnection connection, CommandType commandType, string commandText)
        {
            return ExecuteNonQuery(connection, null, commandType, commandText, null);
        }

        public int ExecuteNonQuery(SqlConnection connection, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            return ExecuteNonQuery(connection, null, commandType, commandText, commandParameters);
        }

        public int ExecuteNonQuery(SqlTransaction transaction, CommandType commandType, string commandText)
        {
            return ExecuteNonQuery(null, transaction, commandType, commandText, null);
        }

        public int ExecuteNonQuery(SqlTransaction transaction, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            return ExecuteNonQuery(null, transaction, commandType, commandText, commandParameters);
        }

        private int ExecuteNonQuery(SqlConnection connection, SqlTransaction transaction, CommandType commandType, string commandText, SqlParameter[] commandParameters)
        {
            using (var command = PrepareCommand(connection, transaction, commandType, commandText, commandParameters))
            {
                // Detaching comes after execution, so output and return values are already written
                // into the caller's parameter objects.
                int result = command.ExecuteNonQuery();
                DetachParameters(command);
                return result;
            }
        }

        public object ExecuteScalar(SqlConnection connection, CommandType commandType, string commandText)
        {
            return ExecuteScalar(connection, null, commandType, commandText, null);
        }

        public object ExecuteScalar(SqlConnection connection, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            return ExecuteScalar(connection, null, commandType, commandText, commandParameters);
        }

        public object ExecuteScalar(SqlTransaction transaction, CommandType commandType, string commandText)
        {
            return ExecuteScalar(null, transaction, commandType, commandText, null);
        }

        public object ExecuteScalar(SqlTransaction transaction, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            return ExecuteScalar(null, transaction, commandType, commandText, commandParameters);
        }

        private object ExecuteScalar(SqlConnection connection, SqlTransaction transaction, CommandType commandType, string commandText, SqlParameter[] commandParameters)
        {
            using (var command = PrepareCommand(connection, transaction, commandType, commandText, commandParameters))
            {
                // The result is the first column of the first row, null when no rows come back and
                // DBNull when that cell is SQL NULL.
                object result = command.ExecuteScalar();
                DetachParameters(command);
                return result;
            }
        }

        #endregion

        #region DataSet / DataTable

        public DataSet ExecuteDataset(SqlConnection connection, CommandType commandType, string commandText)
        {
            return ExecuteDataset(connection, null, commandType, commandText, null);
        }

        public DataSet ExecuteDataset(SqlConnection connection, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            return ExecuteDataset(connection, null, commandType, commandText, commandParameters);
        }

        public DataSet ExecuteDataset(SqlTransaction transaction, CommandType commandType, string commandText)
        {
            return ExecuteDataset(null, transaction, commandType, commandText, null);
        }

        public DataSet ExecuteDataset(SqlTransaction transaction, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            return ExecuteDataset(null, transaction, commandType, commandText, commandParameters);
        }

        private DataSet ExecuteDataset(SqlConnection connection, SqlTransaction transaction, CommandType commandType, string commandText, SqlParameter[] commandParameters)
        {
            // No table names are passed, so the result sets land in "Table", "Table1" and so on.
            var dataSet = new DataSet();
            FillDataset(connection, transaction, commandType, commandText, dataSet, null, commandParameters);
            return dataSet;
        }

        public DataSet GetDataSetFromQuery(SqlConnection connection, string queryName)
        {
            return GetDataSetFromQuery(connection, queryName, null);
        }

        public DataSet GetDataSetFromQuery(SqlConnection connection, string queryName, string[] queryParams)
        {
            return ExecuteDataset(connection, null, CommandType.StoredProcedure, queryName, GetQueryParameters(connection, queryName, queryParams));
        }

        public DataTable ExecuteDataTable(SqlConnection connection, CommandType commandType, string commandText)
        {
            return ExecuteDataTable(connection, null, commandType, commandText, null);
        }

        public DataTable ExecuteDataTable(SqlConnection connection, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            return ExecuteDataTable(connection, null, commandType, commandText, commandParameters);
        }

        public DataTable ExecuteDataTable(SqlTransaction transaction, CommandType commandType, string commandText)
        {
            return ExecuteDataTable(null, transaction, commandType, commandText, null);
        }

        public DataTable ExecuteDataTable(SqlTransaction transaction, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            return ExecuteDataTable(null, transaction, commandType, commandText, commandParameters);
        }

        /// <summary>
        /// The first result set only.
        /// </summary>
        private DataTable ExecuteDataTable(SqlConnection connection, SqlTransaction transaction, CommandType commandType, string commandText, SqlParameter[] commandParameters)
        {
            var dataTable = new DataTable();
            FillDataTable(connection, transaction, commandType, commandText, dataTable, commandParameters);
            return dataTable;
        }

        public DataTable GetDataTableFromQuery(SqlConnection connection, string queryName)
        {
            return GetDataTableFromQuery(connection, queryName, null);
        }

        public DataTable GetDataTableFromQuery(SqlConnection connection, string queryName, string[] queryParams)
        {
            return ExecuteDataTable(connection, null, CommandType.StoredProcedure, queryName, GetQueryParameters(connection, queryName, queryParams));
        }

        public void FillDataTable(SqlConnection connection, CommandType commandType, string commandText, DataTable dataTable, params SqlParameter[] commandParameters)
        {
            FillDataTable(connection, null, commandType, commandText, dataTable, commandParameters);
        }

        private void FillDataTable(SqlConnection connection, SqlTransaction transaction, CommandType commandType, string commandText, DataTable dataTable, SqlParameter[] commandParameters)
        {
            // Checked before PrepareCommand, so a null table fails without opening the connection
            // or building a command.
            if (dataTable == null)
                throw new ArgumentNullException("dataTable");

            using (var command = PrepareCommand(connection, transaction, commandType, commandText, commandParameters))
            using (var adapter = new SqlDataAdapter(command))
            {
                // Fill adds rows to whatever the table already holds, merging by primary key when
                // the table has one, and leaves the already open connection open.
                adapter.Fill(dataTable);
                DetachParameters(command);
            }
        }

        public void FillDataFromQuery(SqlConnection connection, string queryName, DataTable dataTable)
        {
            FillDataFromQuery(connection, queryName, dataTable, null);
        }

        public void FillDataFromQuery(SqlConnection connection, string queryName, DataTable dataTable, string[] queryParams)
        {
            // Calling this twice with the same table and no primary key doubles the rows, since
            // each fill appends.
            FillDataTable(connection, null, CommandType.StoredProcedure, queryName, dataTable, GetQueryParameters(connection, queryName, queryParams));
        }

        public void FillDataset(SqlConnection connection, CommandType commandType, string commandText, DataSet dataSet, string[] tableNames, params SqlParameter[] commandParameters)
        {
            FillDataset(connection, null, commandType, commandText, dataSet, tableNames, commandParameters);
        }

        public void FillDataset(SqlTransaction transaction, CommandType commandType, string commandText, DataSet dataSet, string[] tableNames, params SqlParameter[] commandParameters)
        {
            FillDataset(null, transaction, commandType, commandText, dataSet, tableNames, commandParameters);
        }

        /// <summary>
        /// Result sets fill the tables named in tableNames, in order ("Table", "Table1", ... when
        /// none are given).
        /// </summary>
        private void FillDataset(SqlConnection connection, SqlTransaction transaction, CommandType commandType, string commandText, DataSet dataSet, string[] tableNames, SqlParameter[] commandParameters)
        {
            // Checked before PrepareCommand, so a null DataSet fails before any connection work.
            if (dataSet == null)
                throw new ArgumentNullException("dataSet");

            using (var command = PrepareCommand(connection, transaction, commandType, commandText, commandParameters))
            using (var adapter = new SqlDataAdapter(command))
            {
                if (tableNames != null)
                {
                    // The adapter names result sets "Table", "Table1", "Table2" and so on, and
                    // each mapping renames one of them in order. For example {"Orders","Lines"}
                    // maps Table to Orders and Table1 to Lines, while a third result set keeps the
                    // name Table2.
                    string sourceTable = "Table";
                    for (int i = 0; i < tableNames.Length; i++)
                    {
                        // A blank name throws before Fill runs, so the DataSet stays untouched
                        // even when earlier names were already mapped.
                        if (string.IsNullOrEmpty(tableNames[i]))
                            throw new ArgumentException("The tableNames parameter must contain a list of tables, a value was provided as null or empty string.", "tableNames");
                        adapter.TableMappings.Add(sourceTable, tableNames[i]);
                        sourceTable = "Table" + (i + 1);
                    }
                }
                // A table already in the DataSet under a mapped name receives the new rows instead
                // of being replaced.
                adapter.Fill(dataSet);
                DetachParameters(command);
            }
        }

        #endregion
    }
}
