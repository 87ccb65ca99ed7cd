/*
 * Extension helpers for shared models and search results. A static constructor binds the
 * non-public ModelID and LongModelID properties of ModelBase to cached delegates.
 * ApplyModelBaseValues uses those delegates to copy identity and row version from one model onto
 * another. The ToDataTable overloads turn search results into a DataTable by reflection, with one
 * column for each public readable property of a result type, and ToDataRow takes the row of a
 * one-item table. HasEmptyRowVersion and IsGatewayVoidable are standalone predicates.
 */
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Search;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

namespace NORDABEX.UMS.SDK.Common.Utils.Extensions
{
  public static class Models
  {
    #region Nested Types

    /// <summary>
    /// Open-instance delegate shapes: the first parameter is the model instance that the bound
    /// property accessor runs on.
    /// </summary>
    private delegate long dlgGetLongModelID(Shared.Models.ModelBase Model);

    private delegate int dlgGetModelID(Shared.Models.ModelBase Model);

    private delegate void dlgSetLongModelID(Shared.Models.ModelBase Model, long ID);

    private delegate void dlgSetModelID(Shared.Models.ModelBase Model, int ID);

    #endregion Nested Types

    #region Private Fields

    private static readonly dlgGetModelID GetModelID;
    private static readonly dlgGetLongModelID GetLongModelID;
    private static readonly dlgSetModelID SetModelID;
    private static readonly dlgSetLongModelID SetLongModelID;

    #endregion Private Fields

    #region Public Constructors

    /// <summary>
    /// Runs once, before the class is first used. ModelBase must declare non-public instance
    /// properties ModelID (int) and LongModelID (long), each with a getter and a setter. If either
    /// is missing or has another type, this constructor throws, and every member of the class then
    /// fails with TypeInitializationException.
    /// </summary>
    static Models()
    {
      PropertyInfo piModelID = typeof(Shared.Models.ModelBase).GetProperty("ModelID", BindingFlags.NonPublic | BindingFlags.Instance);
      PropertyInfo piLongModelID = typeof(Shared.Models.ModelBase).GetProperty("LongModelID", BindingFlags.NonPublic | BindingFlags.Instance);

      GetModelID = (dlgGetModelID)Delegate.CreateDelegate(typeof(dlgGetModelID), piModelID.GetGetMethod(true));
      GetLongModelID = (dlgGetLongModelID)Delegate.CreateDelegate(typeof(dlgGetLongModelID), piLongModelID.GetGetMethod(true));

      SetModelID = (dlgSetModelID)Delegate.CreateDelegate(typeof(dlgSetModelID), piModelID.GetSetMethod(true));
      SetLongModelID = (dlgSetLongModelID)Delegate.CreateDelegate(typeof(dlgSetLongModelID), piLongModelID.GetSetMethod(true));
    }

    #endregion Public Constructors

    #region Public Methods

    [DebuggerStepThrough]
    public static DataTable ToDataTable(this IEnumerable<SearchResultBase> SearchResults)
    {
      Type ResultType = null;
      // When there are items, the runtime type of the first item decides the columns for every
      // row.
      if (SearchResults.Count() > 0)
      {
        // Have actual results, use the first result
        ResultType = SearchResults.First().GetType();
      }
      else
      {
        // Don't have resuilts, but see if we can figure out the type from the
        // closed generic type
        Type r = SearchResults.GetType();
        if (r.IsGenericType)
        {
          // With no items, a closed generic sequence such as List<X> yields X. For a non-generic,
          // non-array sequence, ResultType stays null and the next overload throws
          // ArgumentException.
          ResultType = r.GetGenericArguments()[0];
        }
        else if (r.IsArray) // Or if we passed in an empty array
        {
          ResultType = r.GetElementType();
        }
      }

      return ToDataTable(SearchResults, ResultType);
    }

    [DebuggerStepThrough]
    public static DataTable ToDataTable(this IEnumerable<SearchResultBase> SearchResults, Type ResultType)
    {
      if (ResultType == null)
        throw new ArgumentException("Could not determine result type", "ResultType");

      DataTable ResultSet = new DataTable();
      // Columns follow the order that GetProperties returns. Write-only properties are skipped
      // because no row value could be read from them.
      IEnumerable<PropertyInfo> Properties = ResultType.GetProperties(BindingFlags.Instance | BindingFlags.Public).Where(p => p.CanRead);

      foreach (PropertyInfo Property in Properties)
      {
        ResultSet.Columns.Add(Property.Name, Property.PropertyType);
      }

      foreach (SearchResultBase Result in SearchResults)
      {
        List<object> Values = new List<object>();
        foreach (PropertyInfo Property in Properties)
        {
          // Values are gathered in the same property order as the columns, because
          // Rows.Add(object[]) matches values to columns by position.
          Values.Add(Property.GetValue(Result, null));
        }
        ResultSet.Rows.Add(Values.ToArray());
      }
      return ResultSet;
    }

    [DebuggerStepThrough]
    public static DataTable ToDataTable(this SearchResultBase SearchResult)
    {
      // Uses the runtime type, so properties declared on a derived result class also become
      // columns.
      return ToDataTable(new SearchResultBase[] { SearchResult }, SearchResult.GetType());
    }

    [DebuggerStepThrough]
    public static DataRow ToDataRow(this SearchResultBase SearchResult)
    {
      // The returned row still belongs to the new one-row table built for it.
      return ToDataTable(SearchResult).Rows[0];
    }

    [DebuggerStepThrough]
    public static bool HasEmptyRowVersion(this Shared.Models.ModelBase Model)
    {
      // A null model, or a null or zero-length version, counts as empty. Otherwise the version is
      // empty only when every byte is zero: eight zero bytes give true, and any single nonzero
      // byte gives false.
      if (Model == null || Model.RowVersion == null || Model.RowVersion.Length == 0)
      {
        return true;
      }

      foreach (byte Value in Model.RowVersion)
      {
        if (Value > 0) { return false; }
      }

      return true;
    }

    [DebuggerStepThrough]
    public static void ApplyModelBaseValues(this Shared.Models.ModelBase OriginalModel, Shared.Models.ModelBase ChangedModel)
    {
      // https://stackoverflow.com/questions/23087195/how-do-i-set-a-c-sharp-protected-setter-when-setting-properties-with-reflection
      // The sample above shows how to cache a Protected Setter. The performance is apparently comparable to a property setter

      if (OriginalModel == null) throw new ArgumentNullException("OriginalModel");
      // A null source does nothing and leaves the original untouched, while a null target throws.
      if (ChangedModel == null) return;

      SetModelID(OriginalModel, GetModelID(ChangedModel));
      SetLongModelID(OriginalModel, GetLongModelID(ChangedModel));
      if (ChangedModel.RowVersion != null)
      {
        // A fresh array is allocated so the two models never share one row-version buffer.
        OriginalModel.RowVersion = new byte[ChangedModel.RowVersion.Length];
        Array.Copy(ChangedModel.RowVersion, OriginalModel.RowVersion, ChangedModel.RowVersion.Length);
      }
      else
      {
        OriginalModel.RowVersion = null;
      }
    }

    [DebuggerStepThrough]
    public static bool IsGatewayVoidable(this PayMethodDetail payMethodDetail)
    {
      // Voidable only when the core pay method is Check or one of the three generic card kinds,
      // and an authorization with a transaction ID is present. A null payMethodDetail or PayMethod
      // throws NullReferenceException.
      if ((payMethodDetail.PayMethod.CorePayMethod != CorePayMethod.Check
          && payMethodDetail.PayMethod.CorePayMethod != CorePayMethod.GenericCard
          && payMethodDetail.PayMethod.CorePayMethod != CorePayMethod.GenericCardPresent
          && payMethodDetail.PayMethod.CorePayMethod != CorePayMethod.GenericCardNotPresent)
          || payMethodDetail.Authorization == null
          || payMethodDetail.Authorization.TransactionID == null)
      {
        return false;
      }
      return true;
    }

    #endregion Public Methods
  }
}
