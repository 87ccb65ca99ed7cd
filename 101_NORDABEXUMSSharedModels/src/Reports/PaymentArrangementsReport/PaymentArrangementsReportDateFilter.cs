using NORDABEX.Shared.Models;
using System;

namespace NORDABEX.UMS.Shared.Models.Reports.PaymentArrangementsReport
{
    /// <summary>
    /// Payment Arrangement Report Enum for Date Filter
    /// </summary>
    public enum PaymentArrangementsReportDateFilter
    {
        /// <summary>
        /// The Description text is meant for display. The number is what identifies the filter, and
        /// FinalPaymentDueBeforeDate is zero, so it is also the default.
        /// </summary>
        [System.ComponentModel.Description("Final Payment Due Before Date")]
        FinalPaymentDueBeforeDate = 0,
        [System.ComponentModel.Description("Arrangement Date")]
        ArrangementDate = 1,
        [System.ComponentModel.Description("Start Date")]
        StartDate = 2,
        // The entries above under the names their callers use.
        DueBeforeDate = FinalPaymentDueBeforeDate
    }
}
