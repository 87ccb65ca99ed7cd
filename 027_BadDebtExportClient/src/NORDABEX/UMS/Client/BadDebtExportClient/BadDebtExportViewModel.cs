/*
 * Holds the export filters, which default to the whole previous calendar month with posted records
 * only.
 */
using NORDABEX.UMS.Client.ViewModels;
using System;

namespace NORDABEX.UMS.Client.BadDebtExportClient
{
    public class BadDebtExportViewModel : ViewModelBase
    {
        public BadDebtExportViewModel()
        {
            var startDate = DateTime.Now.AddMonths(-1);

            FromDate = new DateTime(startDate.Year, startDate.Month, 1);
            // ToDate is one millisecond before the current month starts, and in January the
            // AddMonths(-1) above gives December of the prior year.
            ToDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).AddMilliseconds(-1);
            Posted = true;
        }

        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public bool Posted { get; set; }
    }
}
