/*
 * Turns a sequence of numbers into a one-row-per-value DataTable with a typed column, ready to
 * pass as a table-valued parameter. The table and column names are fixed in each method. A null
 * sequence gives an empty table that still has its columns. Values are added in enumeration order,
 * and duplicates are kept.
 */
using System.Collections.Generic;

namespace NORDABEX.UMS.SDK.Common.Utils
{
    /// <summary>
    /// Convert a collection of scalar values to a DataTable to be used as SQL Server Custom Type.
    /// </summary>
    public static class TableTypeParameterUtils
    {
        public static System.Data.DataTable ToBigIntTableType(this IEnumerable<long> values)
        {
            var result = new System.Data.DataTable("BigIntTableType");
            result.Columns.Add("BigIntValue", typeof(long));
            if(values != null)
            {
                foreach(var value in values)
                {
                    result.Rows.Add(value);
                }
            }
            return(result);
        }

        public static System.Data.DataTable ToIntTableType(this IEnumerable<int> values)
        {
            var result = new System.Data.DataTable("IntTableType");
            result.Columns.Add("IntValue", typeof(int));
            if(values != null)
            {
                foreach(var value in values)
                {
                    result.Rows.Add(value);
                }
            }
            return(result);
        }

        /// <summary>
        /// Adds a SortOrder column that numbers the rows from 1 in enumeration order. For example,
        /// values 7, 3, 7 give rows (7, 1), (3, 2), (7, 3), so the original order survives even
        /// when values repeat.
        /// </summary>
        public static System.Data.DataTable ToIntWithOrderTableType(this IEnumerable<int> values)
        {
            var result = new System.Data.DataTable("IntWithOrderTableType");
            result.Columns.Add("IntValue", typeof(int));
            result.Columns.Add("SortOrder", typeof(int));
            if(values != null)
            {
                var sortOrder = 0;
                foreach(var value in values)
                {
                    result.Rows.Add(value, ++sortOrder);
                }
            }
            return(result);
        }
    }
}
