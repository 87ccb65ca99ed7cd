/*
 * Turns the AgingPeriod table of a DataSet into a bindable list of name and value pairs, read from
 * the CONST_NAME and const_val columns of each row.
 */
using System.Collections.ObjectModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace NORDABEX.UMS.Client.ViewModels.FileExchange.ScheduledTaskTypes
{
    public class AgingPeriodVM : ViewModelBase
    {
        public string Name { get; private set; }
        public string Value { get; private set; }

        public static ObservableCollection<AgingPeriodVM> Transform(DataSet ds)
        {
            // A DataSet without this table gives an empty collection, not null; ds itself must not
            // be null.
            if (!ds.Tables.Contains("AgingPeriod"))
            {
                return new ObservableCollection<AgingPeriodVM>();
            }

            // Each row becomes one item, in table order.
            return ds.Tables["AgingPeriod"].AsEnumerable().Select(dr => new AgingPeriodVM { Name = dr["CONST_NAME"].ToString(), Value = dr["const_val"].ToString() }).ToObservableCollection();
        }
    }
}
