/*
 * Builds parameter lists and the row lists used as table-typed values. Every AddParameter variant
 * creates a parameter with CreateParameter and funnels it through one checked AddParameter. That
 * method rejects null arguments and repeated names and returns the added parameter. AddInParameter
 * fixes the direction to Input and AddOutParameter to InputOutput. The SqlDataRecord helpers turn
 * arrays of values into records that share one SqlMetaData layout.
 */
using System;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using Microsoft.SqlServer.Server;
using System.Data;
using System.Linq;

using System.Collections.Generic;

namespace NORDABEX.UMS.FCL.DAL
{

  public static partial class DataStoreHelper
  {
    //Table Param Methods
    #region List<IDbDataParameter> AddParameter Extensions

    public static IDbDataParameter AddParameter(this IList<IDbDataParameter> list, IDbDataParameter parameter)
    {
      // Names are compared with ordinal, case-sensitive string equality, so "@Id" and "@id" are
      // both accepted while a second "@Id" throws ArgumentException; null entries already in the
      // list are skipped by the check.
      if (list == null)
        throw new ArgumentNullException("list");

      if (parameter == null)
        throw new ArgumentNullException("parameter");

      var duplicate = list.FirstOrDefault(p => p != null && p.ParameterName == parameter.ParameterName);

      if (duplicate != null)
        throw new ArgumentException(string.Format("Duplicate Parameter {0}", parameter.ParameterName), "parameter");

      list.Add(parameter);
      // Returning the same instance lets callers keep a handle on InputOutput parameters and read
      // them after execution with the GetSafe methods.
      return parameter;
    }

    public static IDbDataParameter AddParameter(this IList<IDbDataParameter> list, string parameterName, object value)
    {
      return list.AddParameter(CreateParameter(parameterName, value));
    }

    public static IDbDataParameter AddParameter(this IList<IDbDataParameter> list, string parameterName, object value, ParameterDirection direction)
    {
      return list.AddParameter(CreateParameter(parameterName, value, direction));
    }

    public static IDbDataParameter AddParameter(this IList<IDbDataParameter> list, string parameterName, DbType dbType)
    {
      return list.AddParameter(CreateParameter(parameterName, dbType));
    }

    public static IDbDataParameter AddParameter(this IList<IDbDataParameter> list, string parameterName, DbType dbType, int size)
    {
      return list.AddParameter(CreateParameter(parameterName, dbType, size));
    }

    public static IDbDataParameter AddParameter(this IList<IDbDataParameter> list, string parameterName, DbType dbType, byte precision, byte scale)
    {
      return list.AddParameter(CreateParameter(parameterName, dbType, precision, scale));
    }


    public static IDbDataParameter AddParameter(this IList<IDbDataParameter> list, string parameterName, DbType dbType, ParameterDirection direction)
    {
      return list.AddParameter(CreateParameter(parameterName, dbType, direction));
    }

    public static IDbDataParameter AddParameter(this IList<IDbDataParameter> list, string parameterName, DbType dbType, int size, ParameterDirection direction)
    {
      return list.AddParameter(CreateParameter(parameterName, dbType, size, direction));
    }

    public static IDbDataParameter AddParameter(this IList<IDbDataParameter> list, string parameterName, DbType dbType, byte precision, byte scale, ParameterDirection direction)
    {
      return list.AddParameter(CreateParameter(parameterName, dbType, precision, scale, direction));
    }

    /// <summary>
    /// This is the only AddParameter form that sets value, DbType and direction together.
    /// </summary>
    public static IDbDataParameter AddParameter(this IList<IDbDataParameter> list, string parameterName, object value, DbType dbType, ParameterDirection direction)
    {
      return list.AddParameter(CreateParameter(parameterName, value, dbType, direction));
    }

    public static IDbDataParameter AddInParameter(this IList<IDbDataParameter> list, string parameterName, object value)
    {
      return AddParameter(list, parameterName, value, ParameterDirection.Input);
    }

    public static IDbDataParameter AddInParameter(this IList<IDbDataParameter> list, string parameterName, DbType dbType)
    {
      return AddParameter(list, parameterName, dbType, ParameterDirection.Input);
    }

    public static IDbDataParameter AddInParameter(this IList<IDbDataParameter> list, string parameterName, DbType dbType, int size)
    {
      return AddParameter(list, parameterName, dbType, size, ParameterDirection.Input);
    }

    public static IDbDataParameter AddInParameter(this IList<IDbDataParameter> list, string parameterName, DbType dbType, byte precision, byte scale)
    {
      return AddParameter(list, parameterName, dbType, precision, scale, ParameterDirection.Input);
    }

    /// <summary>
    /// Takes dbType before value, the reverse of the overload it calls.
    /// </summary>
    public static IDbDataParameter AddInParameter(this IList<IDbDataParameter> list, string parameterName, DbType dbType, object value)
    {
      return AddParameter(list, parameterName, value, dbType, ParameterDirection.Input);
    }

    /// <summary>
    /// Out here means InputOutput, not Output, so the value given is also sent with the command.
    /// </summary>
    public static IDbDataParameter AddOutParameter(this IList<IDbDataParameter> list, string parameterName, object value)
    {
      return AddParameter(list, parameterName, value, ParameterDirection.InputOutput);
    }

    public static IDbDataParameter AddOutParameter(this IList<IDbDataParameter> list, string parameterName, DbType dbType)
    {
      return AddParameter(list, parameterName, dbType, ParameterDirection.InputOutput);
    }

    public static IDbDataParameter AddOutParameter(this IList<IDbDataParameter> list, string parameterName, DbType dbType, int size)
    {
      return AddParameter(list, parameterName, dbType, size, ParameterDirection.InputOutput);
    }

    public static IDbDataParameter AddOutParameter(this IList<IDbDataParameter> list, string parameterName, DbType dbType, byte precision, byte scale)
    {
      return AddParameter(list, parameterName, dbType, precision, scale, ParameterDirection.InputOutput);
    }

    /// <summary>
    /// Table parameters go through the same duplicate-name check as scalar ones.
    /// </summary>
    public static IDbDataParameter AddTableParameter(this IList<IDbDataParameter> list, string parameterName, string typeName, object value = null)
    {
      return AddParameter(list, CreateTableParameter(parameterName, typeName, value));
    }

    #endregion

    #region CreateDataRecordList methods

    public static IList<SqlDataRecord> CreateDataRecordList()
    {
      return new List<SqlDataRecord>();
    }


    /// <summary>
    /// Ignores the list argument and returns a new empty list; it only lets the call be written off
    /// a parameter list.
    /// </summary>
    public static IList<SqlDataRecord> CreateDataRecordList(this IList<IDbDataParameter> list)
    {
      return CreateDataRecordList();
    }

    /// <summary>
    /// Builds one record from metaData and copies the values into it in column order, so the values
    /// must line up with the SqlMetaData entries. Returns the list for chaining.
    /// </summary>
    public static IList<SqlDataRecord> Add(this IList<SqlDataRecord> list, SqlMetaData[] metaData, params object[] values)
    {
      SqlDataRecord record = new SqlDataRecord(metaData);
      record.SetValues(values);

      list.Add(record);
      return list;
    }

    /// <summary>
    /// Each object array becomes its own SqlDataRecord sharing the metaData array. Select is lazy,
    /// so the records are created as AddRange enumerates them.
    /// </summary>
    public static IList<SqlDataRecord> AddRange(this IList<SqlDataRecord> list, SqlMetaData[] metaData, IEnumerable<object[]> values)
    {
      list.AddRange(values
        .Select(p =>
        {
          SqlDataRecord record = new SqlDataRecord(metaData);
          record.SetValues(p);
          return record;
        }));

      return list;
    }

    #endregion
  }
}
