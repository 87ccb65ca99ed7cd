/*
 * Adds int or DateTime columns with a fixed default value to a DataTable, skipping any name the
 * table already has, then commits the table's pending changes.
 */
using System;
using System.Linq;
using System.Data;

namespace NORDABEX.UMS.Client.Forms.Custom
{
    public class CustomFunctions
    {
        public CustomFunctions()
        {
        }

        public void AddStandardColumns(DataTable dtb, string[] columnName, string type, int defaultValue)
        {
            // Where is lazy, so each name is checked just before it is added; a name repeated in
            // the array is therefore skipped on its second appearance.
            foreach (var item in columnName.Where(item => (!dtb.Columns.Contains(item))))
            {
                var myDataColumn = new DataColumn(item, typeof(int));
                myDataColumn.DefaultValue = defaultValue;
                dtb.Columns.Add(myDataColumn);

            }
            // AcceptChanges marks every existing row Unchanged, so row edits made before this call
            // are committed too.
            dtb.AcceptChanges();
        }
        public void AddStandardColumns(DataTable dtb, string[] columnName, string type, DateTime defaultValue)
        {
            foreach (var item in columnName.Where(item => (!dtb.Columns.Contains(item))))
            {
                var myDataColumn = new DataColumn(item, typeof(DateTime));
                myDataColumn.DefaultValue = defaultValue;
                dtb.Columns.Add(myDataColumn);
            }
            dtb.AcceptChanges();
        }
    }
}
