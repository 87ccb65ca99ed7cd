namespace NORDABEX.UMS.SDK.Common.LimitOptions
{
    /// <summary>
    /// The comparison a query limit makes on its field. None marks a limit that only joins others.
    /// </summary>
    public enum LimitOperator
    {
        None,
        Equals,
        NotEquals,
        GreaterThan,
        GreaterThanEquals,
        LessThan,
        LessThanEquals,
        StartsWith,
        EndsWith,
        Contains,
        Between,
        In,
        NotIn,
        IsNull,
        IsNotNull,
        Exists,
        NotExists
    }
}
