/*
 * Turns the rows of a DataSet's "ReportView" table into name/value pairs for display, and returns
 * an empty collection when that table is absent.
 */
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;

namespace NORDABEX.UMS.Client.ViewModels.FileExchange.ScheduledTaskTypes
{
    public class ReportViewVM
    {
        public string Name { get; private set; }

        public string Value { get; private set; }

        public static ObservableCollection<ReportViewVM> Transform(DataSet ds)
        {
            if (!ds.Tables.Contains("ReportView"))
            {
                return new ObservableCollection<ReportViewVM>();
            }

            // Reads the CONST_NAME and const_val columns. A DBNull cell becomes an empty string
            // through ToString.
            var result = ds.Tables["ReportView"].AsEnumerable()
                .Select(dr => new ReportViewVM
                {
                    Name = dr["CONST_NAME"].ToString(),
                    Value = dr["const_val"].ToString()
                });

            return result.ToObservableCollection();
        }

    }
}
