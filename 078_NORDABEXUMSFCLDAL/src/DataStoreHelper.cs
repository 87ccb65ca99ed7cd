/*
 * Streams query results row by row to caller-supplied callbacks that turn each record into a T.
 * The readers are C# iterators, so no connection opens and no command runs until the returned
 * sequence is enumerated, and each enumeration runs the command again. A store that is a
 * SQLHelperEX supplies the connection, which is opened and closed here only if it was not already
 * usable; otherwise a new helper manages its own. The map-taking callbacks also get a
 * column-name-to-ordinal map, and the multi-result reader gives each result set its own callback.
 */
using System.Collections.Generic;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using NORDABEX.UMS.Interfaces;

using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using Microsoft.SqlServer.Server;
namespace NORDABEX.UMS.FCL.DAL
{
  public static partial class DataStoreHelper
  {
    /// <summary>
    /// The connection is closed in finally, which runs when enumeration ends or the enumerator is
    /// disposed, as foreach does; a sequence left half-read without disposal keeps it open. The
    /// callback receives the live reader, so it must copy out what it needs before the next row.
    /// </summary>
    public static IEnumerable<T> ExecuteReader<T>(this Func<IDataRecord, T> callBack, string commandText, params IDbDataParameter[] commandParameters)
    {
      SQLHelperEX helper = new SQLHelperEX();
      SqlConnection conn = helper.OpenConnection();
      try
      {
        using (SqlDataReader reader = helper.ExecuteReader(conn, commandText, commandParameters))
        {
          while (reader.Read())
            yield return callBack(reader);
        }
      }
      finally
      {
        helper.CloseConnection();
      }
    }

    public static IEnumerable<T> ExecuteReader<T>(this Func<IDataRecord, IDictionary<string, int>, T> callBack, string commandText, params IDbDataParameter[] commandParameters)
    {
      // A null store makes the core overload create, and afterwards close, its own helper
      // connection.
      return callBack.ExecuteReader<T>(null, commandText, commandParameters);
    }

    public static IEnumerable<T> ExecuteReader<T>(this Func<IDataRecord, IDictionary<string, int>, T> callBack, IDataStore store, string commandText, params IDbDataParameter[] commandParameters)
    {
      bool mustCloseConnection = false;
      bool localStore = false;
      var helper = store as SQLHelperEX;
      if (helper == null)
      {
        helper = new SQLHelperEX();
        localStore = true;
      }
      var conn = helper.ConnectionInternal;
      // Any state other than null, Closed or Broken counts as usable, so an open connection from a
      // transaction store is used as is and left open afterwards. mustCloseConnection limits
      // closing to connections opened here.
      if ((conn == null || conn.State == ConnectionState.Closed) || conn.State == ConnectionState.Broken)
      {
        conn = helper.OpenConnection();
        mustCloseConnection = true;
      }
      try
      {
        using (IPeekDataReader reader = helper.ExecuteReader(conn, commandText, commandParameters).ToPeekReader())
        {
          // Dictionary.Add throws ArgumentException when two columns share a name, such as two
          // "Id" columns from a join. Lookups are case-sensitive, so callbacks must use the exact
          // column names.
          Dictionary<string, int> ordinal = new Dictionary<string, int>();
          for (var i = 0; i < reader.FieldCount; i++)
          {
            string name = reader.GetName(i);
            ordinal.Add(name, i);
          }
          // The map is built once before the first row and the same instance is passed for every
          // row.
          while (reader.Read())
            yield return callBack(reader, ordinal);
        }
      }
      finally
      {
        if (mustCloseConnection)
          helper.CloseConnection();

        if (localStore)
          store = null;
      }
    }
    public static IEnumerable<T> ExecuteReader<T>(this Func<IPeekDataReader, IDictionary<string, int>, T> callBack, string commandText, params IDbDataParameter[] commandParameters)
    {
      return callBack.ExecuteReader<T>(null, commandText, commandParameters);
    }

    /// <summary>
    /// Follows the same flow as the IDataRecord overload above, but the callback receives the
    /// IPeekDataReader wrapper itself.
    /// </summary>
    public static IEnumerable<T> ExecuteReader<T>(this Func<IPeekDataReader, IDictionary<string, int>, T> callBack, IDataStore store, string commandText, params IDbDataParameter[] commandParameters)
    {
      bool mustCloseConnection = false;
      bool localStore = false;
      var helper = store as SQLHelperEX;
      if (helper == null)
      {
        helper = new SQLHelperEX();
        localStore = true;
      }
      var conn = helper.ConnectionInternal;
      if ((conn == null || conn.State == ConnectionState.Closed) || conn.State == ConnectionState.Broken)
      {
        conn = helper.OpenConnection();
        mustCloseConnection = true;
      }
      try
      {
        using (IPeekDataReader reader = helper.ExecuteReader(conn, commandText, commandParameters).ToPeekReader())
        {
          Dictionary<string, int> ordinal = new Dictionary<string, int>();
          for (var i = 0; i < reader.FieldCount; i++)
            ordinal.Add(reader.GetName(i), i);

          while (reader.Read())
            yield return callBack(reader, ordinal);
        }
      }
      finally
      {
        if (mustCloseConnection)
          helper.CloseConnection();

        if (localStore)
          store = null;
      }
    }

    /// <summary>
    /// The list overloads are not iterators, so a null parameter list throws from ToArray at the
    /// call rather than on enumeration.
    /// </summary>
    public static IEnumerable<T> ExecuteReader<T>(this Func<IDataRecord, T> callBack, string commandText, IList<IDbDataParameter> commandParameters)
    {
      return callBack.ExecuteReader(commandText, commandParameters.ToArray());
    }
    public static IEnumerable<T> ExecuteReader<T>(this Func<IDataRecord, IDictionary<string, int>, T> callBack, string commandText, IList<IDbDataParameter> commandParameters)
    {
      return callBack.ExecuteReader<T>(null, commandText, commandParameters);
    }
    public static IEnumerable<T> ExecuteReader<T>(this Func<IDataRecord, IDictionary<string, int>, T> callBack, IDataStore store, string commandText, IList<IDbDataParameter> commandParameters)
    {
      return callBack.ExecuteReader(store, commandText, commandParameters.ToArray());
    }
    public static IEnumerable<T> ExecuteReader<T>(this Func<IPeekDataReader, IDictionary<string, int>, T> callBack, string commandText, IList<IDbDataParameter> commandParameters)
    {
      return callBack.ExecuteReader<T>(null, commandText, commandParameters.ToArray());
    }
    public static IEnumerable<T> ExecuteReader<T>(this Func<IPeekDataReader, IDictionary<string, int>, T> callBack, IDataStore store, string commandText, IList<IDbDataParameter> commandParameters)
    {
      return callBack.ExecuteReader(store, commandText, commandParameters.ToArray());
    }

    /// <summary>
    /// A named delegate with the same (record, ordinal map) shape as the callbacks above.
    /// </summary>
    public delegate T RowToModelMapper<T>(IDataRecord row, IDictionary<string, int> columns);
    public static IEnumerable<T> ExecuteReader<T>(string commandText, IList<IDbDataParameter> commandParameters, RowToModelMapper<T> mapper, IDataStore store = null)
    {
      // The mapper's Invoke is wrapped as a Func so the standard reader can run it; store defaults
      // to null, which gives a helper of its own.
      Func<IDataRecord, IDictionary<string, int>, T> callBack = mapper.Invoke;
      return callBack.ExecuteReader(store, commandText, commandParameters.ToArray());
    }

    #region IEnumerable<T> ExecuteMultiResultReader<T>(this Func<IDataRecord, IDictionary<string, int>, T>[] callBacks, IDataStore store, string commandText, params IDbDataParameter[] commandParameters)
    public static IEnumerable<T> ExecuteMultiResultReader<T>(this Func<IDataRecord, IDictionary<string, int>, T>[] callBacks, IDataStore store, string commandText, params IDbDataParameter[] commandParameters)
    {
      // Because this method is an iterator, these argument checks only throw when enumeration
      // starts, not at the call.
      if (callBacks == null || callBacks.Length == 0)
      {
        if (callBacks == null)
          throw new ArgumentNullException("callBacks", "The parameter cannot be null");

        throw new ArgumentException("Atleast one callBack function is required to perform this operation", "callBacks");
      }
      bool mustCloseConnection = false;
      bool localStore = false;
      var helper = store as SQLHelperEX;
      if (helper == null)
      {
        helper = new SQLHelperEX();
        localStore = true;
      }
      var conn = helper.ConnectionInternal;
      if ((conn == null || conn.State == ConnectionState.Closed) || conn.State == ConnectionState.Broken)
      {
        conn = helper.OpenConnection();
        mustCloseConnection = true;
      }
      try
      {
        using (IPeekDataReader reader = helper.ExecuteReader(conn, commandText, commandParameters).ToPeekReader())
        {
          Dictionary<string, int> ordinal = new Dictionary<string, int>();
          int j = 0;

          // Begin reading rows for the first record set.
          bool cb = true;
          // The loop body runs at least once, so the first result set is handled even if it has no
          // rows.
          do
          {
            //Initialize the ordinals for every record set to the appropriate column indexes.
            for (int i = 0; i < reader.FieldCount; i++)
              ordinal.Add(reader.GetName(i), i);

            // Result set j goes to callBacks[j]; all callbacks return the same T, so result sets
            // with different row shapes need a common T.
            while (reader.Read())
              yield return callBacks[j](reader, ordinal);

            // Cleared before the next result set, whose columns differ, so Add does not collide
            // with names from the previous set.
            ordinal.Clear();

            // The callback count is checked first, so NextResult is skipped once the callbacks run
            // out. Example: two callbacks and three result sets read sets 0 and 1 and stop at j =
            // 2. Three callbacks and one result set stop when NextResult returns false at j = 1.
            cb = ++j < callBacks.Length && reader.NextResult();

          } while (cb);
        }
      }
      finally
      {
        if (mustCloseConnection)
          helper.CloseConnection();

        if (localStore)
          helper = null;
      }

    }
    /// <summary>
    /// A null store means a helper with its own connection.
    /// </summary>
    public static IEnumerable<T> ExecuteMultiResultReader<T>(this Func<IDataRecord, IDictionary<string, int>, T>[] callBacks, string commandText, params IDbDataParameter[] commandParameters)
    {
      return callBacks.ExecuteMultiResultReader(null, commandText, commandParameters);
    }

    public static IEnumerable<T> ExecuteMultiResultReader<T>(this Func<IDataRecord, IDictionary<string, int>, T>[] callBacks, string commandText, IList<IDbDataParameter> commandParameters)
    {
      return callBacks.ExecuteMultiResultReader(null, commandText, commandParameters);
    }

    /// <summary>
    /// Callback lists keep their order: the first callback added serves the first result set.
    /// </summary>
    public static IEnumerable<T> ExecuteMultiResultReader<T>(this IList<Func<IDataRecord, IDictionary<string, int>, T>> callBacks, string commandText, IList<IDbDataParameter> commandParameters)
    {
      return callBacks.ExecuteMultiResultReader<T>(commandText, commandParameters.ToArray());
    }

    public static IEnumerable<T> ExecuteMultiResultReader<T>(this IList<Func<IDataRecord, IDictionary<string, int>, T>> callBacks, string commandText, params IDbDataParameter[] commandParameters)
    {
      return callBacks.ToArray().ExecuteMultiResultReader<T>(commandText, commandParameters);
    }

    public static IEnumerable<T> ExecuteMultiResultReader<T>(this IList<Func<IDataRecord, IDictionary<string, int>, T>> callBacks, IDataStore store, string commandText, IList<IDbDataParameter> commandParameters)
    {
      return callBacks.ToArray().ExecuteMultiResultReader<T>(store, commandText, commandParameters);
    }

    public static IEnumerable<T> ExecuteMultiResultReader<T>(this Func<IDataRecord, IDictionary<string, int>, T>[] callBacks, IDataStore store, string commandText, IList<IDbDataParameter> commandParameters)
    {
      return callBacks.ExecuteMultiResultReader(store, commandText, commandParameters.ToArray());
    }
    #endregion

    /// <summary>
    /// Returns an empty callback list to fill in result-set order and pass to the IList overloads.
    /// </summary>
    public static IList<Func<IDataRecord, IDictionary<string, int>, T>> CreateCallbacks<T>()
    {
      return new List<Func<IDataRecord, IDictionary<string, int>, T>>();
    }

    /// <summary>
    /// Each call wraps the reader in a new PeekDataReader.
    /// </summary>
    public static IPeekDataReader ToPeekReader(this IDataReader r)
    {
      return new PeekDataReader(r);
    }

  }
}
