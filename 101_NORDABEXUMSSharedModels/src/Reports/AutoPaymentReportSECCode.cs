/*
 * ACH SEC codes for the auto-payment report, with each Description giving the code's full name.
 * PPD is 0, so it is the default.
 */
using System.ComponentModel;

namespace NORDABEX.UMS.Shared.Models.Reports
{
    public enum AutoPaymentReportSECCode
    {
        [Description("Prearranged Payment and Deposit")]
        PPD = 0,
        [Description("Corporate Credit or Debit")]
        CCD = 1,
        [Description("Internet or Mobile Initiated")]
        WEB = 2,
        [Description("Telephone Initiated Entry")]
        TEL = 3
    }
}
