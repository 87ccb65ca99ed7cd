namespace NORDABEX.UMS.Shared.SettingsDef
{
    /// <summary>
    /// Scheduled file exchange task types by FileExchangeTypeID. The other task configurations give
    /// their ids as plain numbers (1 lockbox import to 10 close batches); the ACH export is the one
    /// they leave free, 7.
    /// </summary>
    public enum FileExchangeType
    {
        ExportAch = 7
    }
}
