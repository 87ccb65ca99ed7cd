/*
 * Extension methods that read a named column from an IDataRecord or DataRow and turn DBNull into
 * null or the type's default. The DataRowView overload goes through its Row. The DataRow overload
 * checks HasColumn first, so an unknown column yields default instead of an exception.
 */
using System;
using System.Data;

namespace NORDABEX.UMS.SDK.Common.Utils.Extensions
{
    public static class DataRecords
    {
        #region IDataRecord

        public static T GetValue<T>(this IDataRecord Record, string ColumnName)
        {
            var ret = Record[ColumnName];
            // This is a direct cast, so T must match the stored runtime type; an int column read
            // as long throws InvalidCastException instead of converting.
            return (ret == null || ret is DBNull) ? default(T) : (T)ret;
        }

        public static object TryGetValue(this IDataRecord Record, string ColumnName)
        {
            try
            {
                // Any exception from the lookup, such as an unknown column name, is caught and
                // reported as null, the same result as a DBNull value.
                return Record.GetValue(ColumnName);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Gets the value of the specified column. Returns null if the value is DBNull.
        /// </summary>
        /// <param name="Record"></param>
        /// <param name="ColumnName"></param>
        /// <returns></returns>
        public static object GetValue(this IDataRecord Record, string ColumnName)
        {
            object ret = Record[ColumnName];
            return Convert.IsDBNull(ret) ? null : ret;
        }

        #endregion

        #region DataRow

        public static T GetValue<T>(this DataRow Record, string ColumnName)
        {
            if (Record.HasColumn(ColumnName))
            {
                var val = Record[ColumnName];
                // IConvertible targets go through Convert.ChangeType, so a decimal 3.0 read as int
                // becomes 3; other types fall back to a direct cast.
                return (val == null || val is DBNull) ? default(T) : typeof(T).GetInterface("IConvertible") != null ? (T)Convert.ChangeType(val, typeof(T)) : (T)val;
            }
            return default(T);
        }

        public static T GetValue<T>(this DataRowView Record, string ColumnName)
        {
            return Record.Row.GetValue<T>(ColumnName);
        }

        public static bool HasColumn(this DataRow Record, string ColumnName)
        {
            // The Columns indexer returns null for a missing name instead of throwing.
            return Record.Table.Columns[ColumnName] != null;
        }

        #endregion
    }
}
