/*
 * Plain model types for leak adjustment data. LeakAdjustmentModel extends ModelBase and describes
 * one dated usage amount for a location, account and customer, with month name, year, month, rate
 * code and two flags. GetData returns these rows in a ModelCollection. The two small classes pair
 * a year, or a month name, with values.
 */
using System;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Server.LeakAdjustment.Common
{
    public class LeakAdjustmentModel : ModelBase
    {
        public string LocationNo { get;set; }

        public string AccountNo { get;set; }

        public string CustomerName { get;set; }

        public int UserAltered { get;set; }

        public DateTime UsageDate { get;set; }

        public decimal Amount { get;set; }

        public string MonthName { get;set; }

        public int Year { get;set; }

        public int Month { get; set; }

        public string RateCode { get; set; }

        public bool IsCurrent { get; set; }

        public bool IgnoreAmount { get; set; }

        public LeakAdjustmentModel()
        {

        }

    }

    public class LeakAdjustmentYear
    {
        /// <summary>
        /// Year is kept as a string here, while LeakAdjustmentModel.Year is an int.
        /// </summary>
        public string Year { get; set; }

        public LeakAdjustmentYear() { }
    }

    public class LeakAdjustmentAverage
    {
        public string MonthName { get; set; }

        public decimal Avg { get; set; }
    }
}
