namespace NORDABEX.UMS.SDK.Common.LimitOptions
{
    /// <summary>
    /// How a query limit is joined to the limit before it.
    /// </summary>
    public enum LimitOperation
    {
        None,
        And,
        Or
    }
}
