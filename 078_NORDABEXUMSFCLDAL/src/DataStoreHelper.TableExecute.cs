/*
 * Runs a command and returns or fills ADO.NET DataSet and DataTable objects through a new
 * SQLHelperEX created for each call. IList parameter lists are copied to arrays first. No overload
 * takes an IDataStore, so none of them runs on the store returned by BeginTransaction.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.FCL.DAL
{
  public static partial class DataStoreHelper
  {
    //Datasets
    public static DataSet ExecuteDataset(this IDbDataParameter[] commandParameters, string commandText)
    {
      return new SQLHelperEX().ExecuteDataset(commandText, commandParameters);
    }
    public static DataSet ExecuteDataset(this IList<IDbDataParameter> commandParameters, string commandText)
    {
      return new SQLHelperEX().ExecuteDataset(commandText, commandParameters.ToArray());
    }

    /// <summary>
    /// Fills the caller's DataSet rather than returning a new one, passing tableNames along to the
    /// helper's FillDataset.
    /// </summary>
    public static void FillDataset(this DataSet dataSet, string commandText, string[] tableNames, params IDbDataParameter[] commandParameters)
    {
      SQLHelperEX helper = new SQLHelperEX();
      helper.FillDataset(commandText, dataSet, tableNames, commandParameters);
    }

    public static void FillDataset(this DataSet dataSet, string commandText, string[] tableNames, IList<IDbDataParameter> commandParameters)
    {
      dataSet.FillDataset(commandText, tableNames, commandParameters.ToArray());
    }
    //DataTables
    public static DataTable ExecuteDataTable(this IDbDataParameter[] commandParameters, string commandText)
    {
      return new SQLHelperEX().ExecuteDataTable(commandText, commandParameters);
    }
    /// <summary>
    /// A single parameter is wrapped in a one-element array.
    /// </summary>
    public static DataTable ExecuteDataTable(this IDbDataParameter commandParameter, string commandText)
    {
      return new SQLHelperEX().ExecuteDataTable(commandText, new IDbDataParameter[] { commandParameter });
    }

    public static DataTable ExecuteDataTable(this IList<IDbDataParameter> commandParameters, string commandText)
    {
      return new SQLHelperEX().ExecuteDataTable(commandText, commandParameters.ToArray());
    }
    /// <summary>
    /// These are the parameterless forms; the second also passes a CommandType, such as
    /// StoredProcedure or Text.
    /// </summary>
    public static DataTable ExecuteDataTable(string commandText)
    {
      return new SQLHelperEX().ExecuteDataTable(commandText);
    }

    public static DataTable ExecuteDataTable(string commandText, CommandType commandType)
    {
      return new SQLHelperEX().ExecuteDataTable(commandText, commandType);
    }
  }

}
