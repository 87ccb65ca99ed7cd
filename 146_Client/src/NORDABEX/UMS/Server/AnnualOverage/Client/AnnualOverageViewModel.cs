/*
 * Holds the inputs sent for an annual overage calculation, with defaults for the current calendar
 * year.
 */
using NORDABEX.UMS.Client.ViewModels;
using System;

namespace NORDABEX.UMS.Server.AnnualOverage.Client
{
    public class AnnualOverageViewModel : ViewModelBase
    {
        #region Constructors.

        public AnnualOverageViewModel()
        {
            FromDate = new DateTime(DateTime.Now.Year, 1, 1);
            // ToDate ends at 23:59:59 so all of 31 December falls inside the range, while
            // OverageDate stays at midnight.
            ToDate = new DateTime(DateTime.Now.Year, 12, 31, 23, 59, 59);
            OverageDate = new DateTime(DateTime.Now.Year, 12, 31);
            AnnualAllowance = 325851.00000m;
        }

        #endregion

        #region Properties.

        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public DateTime OverageDate { get; set; }
        public decimal AnnualAllowance { get; set; }

        #endregion
    }
}
