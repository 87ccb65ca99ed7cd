/*
 * Turns the DateBase table of a DataSet into a bindable list of name and value pairs, read from
 * the CONST_NAME and const_val columns of each row.
 */
using System.Collections.ObjectModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace NORDABEX.UMS.Client.ViewModels.FileExchange.ScheduledTaskTypes
{
    public class DateBaseVM
    {
        public string Name { get; set; }
        public string Value { get; set; }

        public static ObservableCollection<DateBaseVM> Transform(DataSet ds)
        {
            // A DataSet without this table gives an empty collection, not null; ds itself must not
            // be null.
            if (!ds.Tables.Contains("DateBase"))
            {
                return new ObservableCollection<DateBaseVM>();
            }

            return ds.Tables["DateBase"].AsEnumerable().Select(dr => new DateBaseVM { Name = dr["CONST_NAME"].ToString(), Value = dr["const_val"].ToString() }).ToObservableCollection();
        }
    }
}
