/*
 * Flat usage row for one customer location, rate, revenue class and service over a read period.
 */
using System;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.GlGasSalesAdjustmentCommon
{
	public class Usage : ModelBase
	{
		public DateTime StartReadDate { get; set; }
		public DateTime EndReadDate { get; set; }
		public int RateID { get; set; }
		public string RateCode { get; set; }
		public int RevenueClassID { get; set; }
		public string RevenueClass { get; set; }
		/// <summary>
		/// Carries both usage and billed cost, the two values the grouped models hold as totals.
		/// </summary>
		public decimal ActualUsage { get; set; }
		public decimal BilledUsageCost { get; set; }
		public string CustomerNo { get; set; }
		public string LocationNo { get; set; }
		public int ServiceID { get; set; }
		public string ServiceAbv { get; set; }
	}
}
