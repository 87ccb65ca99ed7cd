/*
 * Detaches a DataTable from the DataSet that owns it, if it has one, and returns the same table so
 * the call can be chained.
 */
using System;
using System.Data;

namespace NORDABEX.UMS.Client.Forms.Billing{

    internal static class BillProcessExtensions
    {
        public static DataTable RemoveTableFromDataSet(this DataTable table)
        {
            if (table == null) { throw new ArgumentException("table Parameter is null"); }

            var ownerDataSet = table.DataSet;
            ownerDataSet?.Tables.Remove(table);
            return table;
        }
    }
}
