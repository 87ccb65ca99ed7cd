using System.Data;

namespace NORDABEX.UMS.Shared.Reports
{
    /// <summary>
    /// Represents a data source for CrystalReports.
    /// </summary>
    public class ReportDataSource
    {
        public string Name { get; set; }
        public object DataSource { get; set; }

        public ReportDataSource(string name, object dataSource)
        {
            Name = name;
            DataSource = dataSource;
        }

        /// <summary>
        /// Always returns a new DataSet. A DataSet source is merged in as a copy, a DataTable
        /// becomes one table of it, and any other type or null yields an empty DataSet.
        /// </summary>
        public DataSet ToDataSet()
        {
            DataSet ds = new DataSet();

            // Check if it's DataSet, it's easy
            DataSet dataSet = DataSource as DataSet;
            if (dataSet != null)
            {
                // Merging into a fresh DataSet keeps the caller's DataSet out of the report's
                // hands.
                ds.Merge(dataSet);
            }
            else
            {
                // Check if it is DataTable
                DataTable dataTable = DataSource as DataTable;
                if (dataTable != null)
                {
                    // Unfortunately a DataTable can not be loaded directly in the report; so we convert it to a DataSet 
                    ds.Merge(dataTable);
                }
            }

            return ds;
        }
    }
}
