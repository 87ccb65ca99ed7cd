/*
 * Holds the report's date range, defaulting to the whole previous calendar month.
 */
using NORDABEX.UMS.Client.ViewModels;
using System;

namespace NORDABEX.UMS.Client.GlGasSalesAdjustmentClient
{
    public class ViewModel : ViewModelBase
    {
        public ViewModel()
        {
            var lastMonth = DateTime.Now.AddMonths(-1);
            this.FromDate = new DateTime(lastMonth.Year, lastMonth.Month, 1);
            // One millisecond before the first of this month, so the range ends on last month's
            // final instant; in January, FromDate falls in the prior year's December.
            this.ToDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).AddMilliseconds(-1);
        }

        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
    }
}
