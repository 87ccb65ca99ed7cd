/*
 * Builds ADO.NET parameters, reads their values back with defaults for DBNull, sets the per-thread
 * session user and hands out data stores. The creation calls are thin wrappers over SqlHelper, and
 * InitParameter fills slots of an array obtained from CreateParameters(count). After a command
 * runs, the GetSafe readers convert Value to a CLR type and fall back to a default for DBNull,
 * unparsable text or an unexpected DbType. BeginTransaction returns a SQLHelperEX with a
 * transaction begun. That store must be passed to the store-taking execute and reader overloads
 * and finished with Commit or RollBack.
 */
using System.Collections.Generic;
using System;
using System.Data;
using System.Data.SqlClient;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

using Microsoft.SqlServer.Server;

namespace NORDABEX.UMS.FCL.DAL
{
  public static partial class DataStoreHelper
  {
    #region  Parameter Factory Methods

    #region CreateParameters

    /// <summary>
    /// Returns an empty list meant to be filled with the AddParameter, AddInParameter and
    /// AddOutParameter extensions, which reject duplicate names.
    /// </summary>
    public static IList<IDbDataParameter> CreateParameters()
    {
      return new List<IDbDataParameter>();
    }

    /// <summary>
    /// InitParameter writes into the slots of the returned array by index.
    /// </summary>
    public static IDbDataParameter[] CreateParameters(int count)
    {
      IDbDataParameter[] result = SqlHelper.CreateParameters(count);
      return result;
    }

    #endregion


    #region CreateParameter



    public static IDbDataParameter CreateParameter()
    {
      return SqlHelper.CreateParameter();
    }

    public static IDbDataParameter CreateParameter(string parameterName, object value)
    {
      return SqlHelper.CreateParameter(parameterName, value);
    }

    public static IDbDataParameter CreateParameter(string parameterName, object value, ParameterDirection direction)
    {
      return SqlHelper.CreateParameter(parameterName, value, direction);
    }

    public static IDbDataParameter CreateParameter(string parameterName, DbType dbType)
    {
      return SqlHelper.CreateParameter(parameterName, dbType);
    }

    public static IDbDataParameter CreateParameter(string parameterName, DbType dbType, int size)
    {
      return SqlHelper.CreateParameter(parameterName, dbType, size);
    }

    public static IDbDataParameter CreateParameter(string parameterName, DbType dbType, byte precision, byte scale)
    {
      return SqlHelper.CreateParameter(parameterName, dbType, precision, scale);
    }
    /// <summary>
    /// These three overloads return the concrete SqlParameter instead of IDbDataParameter, so
    /// callers get the SqlClient-specific members directly.
    /// </summary>
    public static SqlParameter CreateParameter(string parameterName, DbType dbType, ParameterDirection direction)
    {
      return SqlHelper.CreateParameter(parameterName, dbType, direction);
    }

    public static SqlParameter CreateParameter(string parameterName, DbType dbType, int size, ParameterDirection direction)
    {
      return SqlHelper.CreateParameter(parameterName, dbType, size, direction);
    }

    public static SqlParameter CreateParameter(string parameterName, DbType dbType, byte precision, byte scale, ParameterDirection direction)
    {
      return SqlHelper.CreateParameter(parameterName, dbType, precision, scale, direction);
    }

    public static IDbDataParameter CreateParameter(string parameterName, object value, DbType dbType, ParameterDirection direction)
    {
      return SqlHelper.CreateParameter(parameterName, value, dbType, direction);
    }

    /// <summary>
    /// Passes the type name and value, which may be left null, to SqlHelper with Input direction;
    /// AddTableParameter builds on this.
    /// </summary>
    public static IDbDataParameter CreateTableParameter(string parameterName, string typeName, object value = null)
    {
      return SqlHelper.CreateParameter(parameterName, typeName, ParameterDirection.Input, value);
    }
    #endregion

    #region InitParameter


    /// <summary>
    /// Overwrites the slot at index in place, replacing anything already there; an index outside
    /// the array throws IndexOutOfRangeException.
    /// </summary>
    public static void InitParameter(this IDbDataParameter[] commandParameters, long index)
    {
      commandParameters[index] = CreateParameter();
    }

    public static void InitParameter(this IDbDataParameter[] commandParameters, long index, string parameterName, object value)
    {
      commandParameters[index] = CreateParameter(parameterName, value);
    }


    public static void InitParameter(this IDbDataParameter[] commandParameters, long index, string parameterName, object value, ParameterDirection direction)
    {
      commandParameters[index] = CreateParameter(parameterName, value, direction);
    }

    public static void InitParameter(this IDbDataParameter[] commandParameters, long index, string parameterName, DbType dbType)
    {
      commandParameters[index] = CreateParameter(parameterName, dbType);
    }

    public static void InitParameter(this IDbDataParameter[] commandParameters, long index, string parameterName, DbType dbType, int size)
    {
      commandParameters[index] = CreateParameter(parameterName, dbType, size);
    }

    public static void InitParameter(this IDbDataParameter[] commandParameters, long index, string parameterName, DbType dbType, ParameterDirection direction)
    {
      commandParameters[index] = CreateParameter(parameterName, dbType, direction);
    }
    public static void InitParameter(this IDbDataParameter[] commandParameters, long index, string parameterName, DbType dbType, int size, ParameterDirection direction)
    {
      commandParameters[index] = CreateParameter(parameterName, dbType, size, direction);
    }

    #endregion

    #region Extenral methods

    /// <summary>
    /// Returns 0 for DBNull. An int Value is unboxed, and anything else is converted through its
    /// string form, so text that does not parse also gives 0. Example: a long 42 becomes "42" and
    /// then 42, while a double 3.7 gives "3.7", which int.TryParse rejects, so the result is 0.
    /// </summary>
    public static int GetSafeInt32(this IDbDataParameter parameter)
    {
      int result = 0;
      if (Convert.IsDBNull(parameter.Value))
        return result;

      if (parameter.Value is int)
        return (int)parameter.Value;
      else
      {
        int.TryParse(parameter.Value.ToString(), out result);
        return result;
      }
    }

    /// <summary>
    /// Follows the same rules as GetSafeInt32 with long: a boxed int 7 is not a long, so it goes
    /// through "7" and yields 7L.
    /// </summary>
    public static long GetSafeInt64(this IDbDataParameter parameter)
    {
      long result = 0;
      if (Convert.IsDBNull(parameter.Value))
        return result;

      if (parameter.Value is long)
        return (long)parameter.Value;
      else
      {
        long.TryParse(parameter.Value.ToString(), out result);
        return result;
      }
    }

    /// <summary>
    /// DBNull gives an empty string rather than null; any other value is returned as its ToString
    /// text.
    /// </summary>
    public static string GetSafeString(this IDbDataParameter parameter)
    {
      if (Convert.IsDBNull(parameter.Value))
        return string.Empty;

      if (parameter.Value is string)
        return (string)parameter.Value;
      else
        return parameter.Value.ToString();
    }

    /// <summary>
    /// Non-decimal values are parsed from their string form, and both ToString and TryParse use the
    /// current culture, so the round trip stays consistent.
    /// </summary>
    public static decimal GetSafeDecimal(this IDbDataParameter parameter)
    {
      decimal result = default(decimal);
      if (Convert.IsDBNull(parameter.Value))
        return result;

      if (parameter.Value is decimal)
        return (decimal)parameter.Value;
      else
      {
        decimal.TryParse(parameter.Value.ToString(), out result);
        return result;
      }
    }

    /// <summary>
    /// Decides by DbType rather than by the runtime type. A Boolean-typed parameter is cast
    /// directly; otherwise the text must be "True" or "False" (any case) to parse. So an Int32
    /// parameter holding 1 gives "1" and returns false.
    /// </summary>
    public static bool GetSafeBoolean(this IDbDataParameter parameter)
    {
      bool result = false;
      if (Convert.IsDBNull(parameter.Value))
        return result;

      if (parameter.DbType == DbType.Boolean)
        return (bool)parameter.Value;
      else
      {
        bool.TryParse(parameter.Value.ToString(), out result);
        return result;
      }
    }

    /// <summary>
    /// DBNull or any DbType other than Binary gives an empty array, so the parameter must be
    /// declared DbType.Binary for its bytes to come back.
    /// </summary>
    public static byte[] GetSafeBinary(this IDbDataParameter parameter)
    {
      byte[] result = new byte[0];
      if (Convert.IsDBNull(parameter.Value))
        return result;

      if (parameter.DbType == DbType.Binary)
        return (byte[])parameter.Value;
      else
        return result;
    }

    /// <summary>
    /// Only the four date and time DbTypes listed are read. Any other DbType, DateTimeOffset
    /// included, yields default(DateTime), which is DateTime.MinValue.
    /// </summary>
    public static DateTime GetSafeDateTime(this IDbDataParameter parameter)
    {
      var result = default(DateTime);
      if (Convert.IsDBNull(parameter.Value))
        return result;

      if (parameter.DbType == DbType.Date || parameter.DbType == DbType.DateTime || parameter.DbType == DbType.DateTime2 || parameter.DbType == DbType.Time)
        return (DateTime)parameter.Value;
      else
        return result;
    }

    /// <summary>
    /// Uses the same DbType test as GetSafeDateTime, with null in place of DateTime.MinValue for
    /// DBNull or other DbTypes.
    /// </summary>
    public static DateTime? GetSafeNullableDateTime(this IDbDataParameter parameter)
    {
      if (Convert.IsDBNull(parameter.Value))
        return default(DateTime?);

      if (parameter.DbType == DbType.Date || parameter.DbType == DbType.DateTime || parameter.DbType == DbType.DateTime2 || parameter.DbType == DbType.Time)
        return (DateTime?)parameter.Value;
      else
        return default(DateTime?);
    }

    #endregion

    #region SessionContext
    /// <summary>
    /// Sets the user only when no context exists or its UserAltered is zero or negative, so the
    /// first positive user on a thread is kept. Example: with UserAltered 7 already set, a call
    /// with 12 changes nothing; with 0 it becomes 12.
    /// </summary>
    public static void SetSessionContext(int userAltered)
    {
      //Check if the context has been created already in the current thread.
      var context = SessionContext.CurrentContext;
      if (context == null || context.UserAltered <= 0)
      {
        //Create a new context.
        if (context == null)
          context = new SessionContext();

        context.UserAltered = userAltered;

        //Assign it to the current thread
        SessionContext.ThreadCurrentContext = context;
      }
    }
    #endregion

    #region IDataStore Factory Members
    /// <summary>
    /// The returned store has a transaction begun; pass it to the overloads that take an IDataStore
    /// so they reuse it, then call Commit or RollBack on it. Overloads without a store build their
    /// own SQLHelperEX and run apart from it.
    /// </summary>
    public static IDataStore BeginTransaction()
    {
      SQLHelperEX store = new SQLHelperEX();
      store.BeginTransaction();

      return store;
    }

    public static void Commit(this IDataStore helper)
    {
      helper.CommitTransaction();
    }

    public static void RollBack(this IDataStore helper)
    {
      helper.RollBackTransaction();
    }

    /// <summary>
    /// Returns a plain SQLHelperEX with no transaction begun, for callers that want several
    /// store-taking calls to share one helper.
    /// </summary>
    public static IDataStore GetDataStore() => new SQLHelperEX();
    #endregion

    #endregion
  }

}
