namespace NORDABEX.UMS.Shared.Models.Reports
{
    /// <summary>
    /// Any is zero, so a default report filter matches a single preference.
    /// </summary>
    public enum CPRPreferenceMatching
    {
        Any = 0,
        All = 1,
        // The entries above under the names their callers use.
        ANY = Any,
        BothMatch = All
    }
}
