namespace NORDABEX.UMS.Client.ViewModels.Common
{
    public enum SetupFilterType
    {
        /// <summary>
        /// None is zero, so an unset filter reads as no filter rather than AllRecords.
        /// </summary>
        None = 0,
        AllRecords,
        AccountNo,
        LocationNo,
        TransactionDate,
        Amount,
        // The reversal and NSF lists' text filters, and their names for the two above.
        LicenseNumber,
        LastName,
        FirstName,
        All = AllRecords,
        NotSpecified = None
    }
}
