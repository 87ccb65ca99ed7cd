/*
 * Runs non-query and scalar commands by passing the command text and parameters to a SQLHelperEX
 * and returning its result. Overloads accept one parameter, an array or an IList, and turn the
 * others into an array first. Most overloads build a fresh SQLHelperEX for each call. The
 * store-taking ones reuse the given store, so the work can join a transaction begun elsewhere.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;

using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.FCL.DAL
{
  public static partial class DataStoreHelper
  {
    //Execute Non Query
    public static int ExecuteNonQuery(string commandText, params IDbDataParameter[] commandParameters)
    {
      // A new helper is made for each call, so this overload cannot take part in a transaction
      // opened through BeginTransaction; use a store-taking overload for that.
      SQLHelperEX helper = new SQLHelperEX();
      return helper.ExecuteNonQuery(commandText, commandParameters);
    }
    public static int ExecuteNonQuery(this IDbDataParameter[] commandParameters, string commandText)
    {
      return ExecuteNonQuery(commandText, commandParameters);
    }
    public static int ExecuteNonQuery(this IDbDataParameter commandParameter, string commandText)
    {
      return ExecuteNonQuery(commandText, new IDbDataParameter[] { commandParameter });
    }

    public static int ExecuteNonQuery(this IDbDataParameter[] commandParameters, string commandText, IDataStore store)
    {
      // Only a store that is a SQLHelperEX is reused; any other IDataStore implementation, like
      // null, is replaced by a new SQLHelperEX.
      var helper = store as SQLHelperEX;
      if (helper == null)
        helper = new SQLHelperEX();

      return helper.ExecuteNonQuery(commandText, commandParameters);
    }

    public static int ExecuteNonQuery(this IDbDataParameter commandParameter, string commandText, IDataStore store)
    {
      var helper = store as SQLHelperEX;
      if (helper == null)
        helper = new SQLHelperEX();

      return helper.ExecuteNonQuery(commandText, new IDbDataParameter[] { commandParameter });
    }

    public static int ExecuteNonQuery(this IList<IDbDataParameter> commandParameters, string commandText, IDataStore store)
    {
      // Unlike the array overloads, this one uses any non-null IDataStore as given, not only a
      // SQLHelperEX.
      IDataStore helper = store;
      if (helper == null)
        helper = new SQLHelperEX();

      return helper.ExecuteNonQuery(commandText, commandParameters.ToArray());
    }
    public static int ExecuteNonQuery(this IList<IDbDataParameter> commandParameters, string commandText)
    {
      // Goes through the array extension above, so it also runs on a newly created helper.
      return commandParameters.ToArray().ExecuteNonQuery(commandText);
    }
    public static int ExecuteNonQuery(string commandText, IList<IDbDataParameter> @params, CommandType commandType)
    {
      SQLHelperEX helper = new SQLHelperEX();
      return helper.ExecuteNonQuery(commandText, @params.ToArray(), commandType);
    }

    //Execute Scalar
    public static object ExecuteScalar(this IDbDataParameter commandParameter, string commandText)
    {
      SQLHelperEX helper = new SQLHelperEX();
      return helper.ExecuteScalar(commandText, new IDbDataParameter[] { commandParameter });
    }
    public static object ExecuteScalar(this IDbDataParameter[] commandParameters, string commandText)
    {
      SQLHelperEX helper = new SQLHelperEX();
      return helper.ExecuteScalar(commandText, commandParameters);
    }
    public static T ExecuteScalar<T>(this IList<IDbDataParameter> commandParameters, string commandText)
    {
      // The object result is unboxed with a direct cast, so T must be exactly the boxed type (an
      // int result cannot be read as long). A null or DBNull result cannot be cast to a value type
      // T.
      return (T)commandParameters.ToArray().ExecuteScalar(commandText);
    }
  }
}
