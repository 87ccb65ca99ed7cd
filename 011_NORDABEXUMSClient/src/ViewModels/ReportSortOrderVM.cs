using System;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Client.Common.Views;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.ExceptionManager;
using System.Linq;
using System.Data;

namespace NORDABEX.UMS.Client.ViewModels
{
    using System.Collections.ObjectModel;
    
    /// <summary>
    /// View model for a report sort order
    /// </summary>
    public class ReportSortOrderVM : ViewModelBase
    {
        /// <summary>
        /// Gets the sort order name.
        /// </summary>
        /// <value>
        /// The sort order name.
        /// </value>
        public string Name { get; private set; }

        /// <summary>
        /// Gets the sort order value.
        /// </summary>
        /// <value>
        /// The sort order value.
        /// </value>
        public string Value { get; private set; }

        /// <summary>
        /// Transforms the report datasource into a collection of sort orders.
        /// </summary>
        /// <param name="ds">The report data source</param>
        /// <returns>Returns a <see cref="ObservableCollection{T}"/> of <see cref="ReportSortOrderVM"/></returns>
        public static ObservableCollection<ReportSortOrderVM> Transform(DataSet ds)
        {
            // A missing SortOrder table gives an empty list instead of an exception; the caller's
            // FirstOrDefault then yields a null selection.
            if (ds.Tables.Contains("SortOrder"))
            {
                // The column names are kept as written in the DataSet; the case of the stored
                // values is left unchanged because the saved OrderBy is matched against Value with
                // an exact string comparison.
                return ds.Tables["SortOrder"].AsEnumerable()
                                             .Select(dr => new ReportSortOrderVM
                                             {
                                                 Name = dr["CONST_NAME"].ToString(),
                                                 Value = dr["const_val"].ToString()
                                             }).ToObservableCollection();
            }
            return new ObservableCollection<ReportSortOrderVM>();
        }
    }
}
