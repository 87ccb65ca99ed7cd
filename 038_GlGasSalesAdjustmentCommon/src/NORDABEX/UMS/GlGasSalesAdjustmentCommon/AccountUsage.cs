/*
 * Usage for one customer and location under a rate code and revenue class over a read period, with
 * billed cost broken down per service.
 */
using System;
using NORDABEX.UMS.Shared.Models;


namespace NORDABEX.UMS.GlGasSalesAdjustmentCommon
{
    public class AccountUsage : ModelBase
    {
        public AccountUsage()
        {
            // Created here so callers can add service entries without a null check.
            ServiceUsages = new ModelCollection<ServiceUsage>();
		}

        public string RateCode { get; set; }
        public string RevenueClass { get; set; }
        public string CustomerNo { get; set; }
        public string LocationNo { get; set; }
        public DateTime StartReadDate { get; set; }
        public DateTime EndReadDate { get; set; }
        public decimal TotalActualUsage { get; set; }
        public ModelCollection<ServiceUsage> ServiceUsages { get; set; }
    }
}
