namespace NORDABEX.UMS.SDK.Common.Utils {
    using System;
    using System.Data;

    /// <summary>
    /// Static class where useful helper functions related to data reside
    /// </summary>
    public static class DataUtils {
        /// <summary> For a DataColumn returns its associated default value type.
        ///     If the value is null the null (Nothing) value will be returned.</summary>
        /// <param name="dc">DataColumn.</param>
        public static object GetDefaultValue(DataColumn dc) {
            if (dc == null) {
                return null;
            }

            return GetDefaultValue(dc.DataType);
        }

        /// <summary>Reset the default value of all columns in the DataTable.</summary>
        /// <param name="table">input table</param>
        public static void ApplyDefaultValues(DataTable table) {
            if (table == null) {
                throw new ArgumentNullException("table");
            }

            foreach (var col in table.Columns) {
                ApplyDefaultValue((DataColumn)col);
            }
        }

        /// <summary> Reset the default value of the column.</summary>
        /// <param name="dc">DataColumn</param>
        public static void ApplyDefaultValue(DataColumn dc) {
            if (dc == null) {
                throw new ArgumentNullException("dc");
            }

            // Replaces any existing default; unknown column types get an empty string.
            dc.DefaultValue = GetDefaultValue(dc.DataType);
        }

        /// <summary>Returns a default value.</summary>
        public static object GetDefaultValue(Type dataType) {
            if (dataType == typeof(short) || dataType == typeof(int) || dataType == typeof(long) || dataType == typeof(byte)) {
                // Returns a boxed int even for short, long and byte columns.
                return 0;
            }

            if (dataType == typeof(float) || dataType == typeof(double) || dataType == typeof(decimal)) {
                // Returns a boxed double even for float and decimal columns.
                return 0.0;
            }

            if (dataType == typeof(bool)) {
                // Booleans default to true, not false.
                return true;
            }

            if (dataType == typeof(DateTime)) {
                // Evaluated on each call, so the default is the local date at the time it is
                // applied.
                return DateTime.Today;
            }

            if (dataType == typeof(TimeSpan)) {
                // TimeSpan defaults to its minimum value, not zero.
                return TimeSpan.MinValue;
            }

            if (dataType == typeof(byte[])) {
                return new byte[0];
            }

            if (dataType == typeof(Guid)) {
                return Guid.Empty;
            }

            if (dataType == typeof(char)) {
                return '\0';
            }

            return string.Empty;
        }
    }
}
