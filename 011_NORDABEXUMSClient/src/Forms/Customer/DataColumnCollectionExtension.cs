/*
 * Adds a named column only when the collection has none by that name, so repeated calls are
 * harmless and an existing column keeps its type.
 */
using System;
using System.Data;

namespace NORDABEX.UMS.Client.Forms.Customer
{
    public static class DataColumnCollectionExtension
    {
        public static void TryAdd(this DataColumnCollection columns, string columnName, Type type = null)
        {
            if (!columns.Contains(columnName))
            {
                if (type != null)
                {
                    columns.Add(columnName, type);
                    return;
                }

                // With no type given, the added column holds strings.
                columns.Add(columnName);
            }
        }
    }
}
