/*
 * Adds an extension method that reports whether a DataTable has a column with the given name.
 */
using System.Data;

namespace NORDABEX.UMS.SDK.Common.Utils.Extensions
{
  public static class DataTableEx
  {
    public static bool HasColumn(this DataTable dt, string columnName)
    {
      return dt.Columns.Contains(columnName);
    }
  }
}
