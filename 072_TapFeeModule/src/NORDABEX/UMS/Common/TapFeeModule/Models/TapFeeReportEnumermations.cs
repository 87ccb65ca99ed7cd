/*
 * Groups report enumerations; vacancy values start at 1, so zero matches none.
 */
namespace NORDABEX.UMS.Common.TapFeeModule.Models
{
    public static class TapFeeReportEnumermations
    {
        public enum TapFeeReportVacancyStatus
        {
            All = 1,
            Vacant = 2,
            CurrentCustomer = 3
        }
    }
}
