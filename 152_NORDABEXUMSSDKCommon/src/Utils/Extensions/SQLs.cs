using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Collections.Generic;

namespace NORDABEX.UMS.SDK.Common.Utils.Extensions
{
    /// <summary>
    /// Extends SQL methods.
    /// </summary>
    public static class SQLs
    {
        /// <summary>
        /// Adds a new SqlParameter with the given name and SqlDbType to this SqlParameter collection.
        /// </summary>
        /// <returns>The newly created SqlParameter</returns>
        [DebuggerStepThrough]
        public static SqlParameter Add(this IList<SqlParameter> List, string ParameterName, SqlDbType SqlDbType)
        {
            // Defaults to an input parameter with no value.
            return List.Add(ParameterName, SqlDbType, ParameterDirection.Input);
        }
        /// <summary>
        /// Adds a new SqlParameter with the given name and value to this SqlParameter collection.
        /// </summary>
        /// <returns>The newly created SqlParameter</returns>
        [DebuggerStepThrough]
        public static SqlParameter Add(this IList<SqlParameter> List, string ParameterName, object Value)
        {
            // The SqlDbType is inferred from Value's runtime type rather than given explicitly.
            SqlParameter Param = new SqlParameter(ParameterName, Value);
            List.Add(Param);
            return Param;
        }
        /// <summary>
        /// Adds a new SqlParameter with the given name, SqlDbType and Value to this SqlParameter collection.
        /// </summary>
        /// <returns>The newly created SqlParameter</returns>
        [DebuggerStepThrough]
        public static SqlParameter Add(this IList<SqlParameter> List, string ParameterName, SqlDbType SqlDbType, object Value)
        {
            return List.Add(ParameterName, SqlDbType, ParameterDirection.Input, Value);
        }
        /// <summary>
        /// Adds a new SqlParameter with the given name, SqlDbType and Value to this SqlParameter collection.
        /// </summary>
        /// <returns>The newly created SqlParameter</returns>
        [DebuggerStepThrough]
        public static SqlParameter Add(this IList<SqlParameter> List, string ParameterName, SqlDbType SqlDbType, object Value, System.Func<bool> IsDBNull)
        {
            return List.Add(ParameterName, SqlDbType, ParameterDirection.Input, Value, IsDBNull);
        }
        /// <summary>
        /// Adds a new SqlParameter with the given name and SqlDbType within the given ParameterDirection to this SqlParameter collection.
        /// </summary>
        /// <returns>The newly created SqlParameter</returns>
        [DebuggerStepThrough]
        public static SqlParameter Add(this IList<SqlParameter> List, string ParameterName, SqlDbType SqlDbType, ParameterDirection Direction)
        {
            // No value is set, which suits output parameters that the command fills in.
            return List.Add(ParameterName, SqlDbType, Direction, null, null);
        }
        /// <summary>
        /// Adds a new SqlParameter with the given name, SqlDbType and Value within the given ParameterDirection to this SqlParameter collection.
        /// </summary>
        /// <returns>The newly created SqlParameter</returns>
        [DebuggerStepThrough]
        public static SqlParameter Add(this IList<SqlParameter> List, string ParameterName, SqlDbType SqlDbType, ParameterDirection Direction, object Value)
        {
            return List.Add(ParameterName, SqlDbType, Direction, Value, null);
        }
        /// <summary>
        /// Adds a new SqlParameter with the given name, SqlDbType and Value within the given ParameterDirection to this SqlParameter collection.
        /// </summary>
        /// <returns>The newly created SqlParameter</returns>
        [DebuggerStepThrough]
        public static SqlParameter Add(this IList<SqlParameter> List, string ParameterName, SqlDbType SqlDbType, ParameterDirection Direction, object Value, System.Func<bool> IsDBNull)
        {
            // IsDBNull is evaluated once, at add time. When it returns true, Value is ignored and
            // DBNull.Value is sent.
            if (IsDBNull != null && IsDBNull()) return List.AddCore(ParameterName, SqlDbType, Direction, DBNull.Value);
            else return List.AddCore(ParameterName, SqlDbType, Direction, Value);
        }
        [DebuggerStepThrough]
        private static SqlParameter AddCore(this IList<SqlParameter> List, string ParameterName, SqlDbType SqlDbType, ParameterDirection Direction, object Value)
        {
            SqlParameter Param = new SqlParameter(ParameterName, SqlDbType);
            Param.Direction = Direction;
            // A null Value leaves the parameter's Value unset, which is not SQL NULL; pass
            // DBNull.Value or an IsDBNull callback for that.
            if (Value != null) Param.Value = Value;
            List.Add(Param);
            return Param;
        }
    }
}
