namespace NORDABEX.UMS.SDK.Common.Interfaces
{
    /// <summary>
    /// A model that can stand under another table name in a composed query limit, so the same
    /// table can appear twice in one query.
    /// </summary>
    public interface IAliasable
    {
        string Alias { get; }
    }
}
