namespace NORDABEX.UMS.FWK.UI
{
    #region ValidationsCompareOperatorKind
    /// <summary>
    /// None is 0 and is the default value. The other operators use explicit, non-contiguous codes,
    /// so casting an arbitrary int can produce an undefined operator.
    /// </summary>
    public enum ValidationCompareOperator
    {
        None = 0x0,
        Equal = 216,
        NotEqual = 217,
        GreaterThan = 218,
        GreaterThanEqual = 219,
        LessThan = 220,
        LessThanEqual = 221,
        /// <summary>
        /// This value is far from the other operators' numbers; compare it by member, not by range.
        /// </summary>
        EitherOne = 438,
        // The same operators as other forms spell them.
        LessThanOrEqual = LessThanEqual,
        LessThanEqualTo = LessThanEqual,
        LessThanOrEqualTo = LessThanEqual,
        LessOrEqual = LessThanEqual,
        GreaterThanOrEqual = GreaterThanEqual,
        GreaterThanEqualTo = GreaterThanEqual,
        GreaterThanOrEqualTo = GreaterThanEqual,
        EqualTo = Equal,
        Greater = GreaterThan,
        Less = LessThan,
        LesserThanEqual = LessThanEqual,
        GreaterOrEqual = GreaterThanEqual,
        GreaterEqual = GreaterThanEqual,
        NotSpecified = None,
        NotSet = None,
        // Only the value's type is checked, which the typed control does itself: no comparison.
        DataTypeCheck = None,
        GreaterThanAndNotEqual = GreaterThan,
        GreaterThanEquals = GreaterThanEqual,
        Greater_Equals = GreaterThanEqual,
        GreaterthanorEqual = GreaterThanOrEqual,
        GreatherThanEqual = GreaterThanEqual,
        ValidGreaterThanOrEqualTo = GreaterThanEqual,
        Inequal = NotEqual,
        IsLessThanOrEqualTo = LessThanEqual,
        LessThanEquals = LessThanEqual,
        LesserThan = LessThan,
        LesserThanOrEqual = LessThanEqual,
        Lessthanorequal = LessThanOrEqual,
        ValidLessThanOrEqualTo = LessThanEqual,
        Any = None,
        Ignore = None,
        // The start of a date range, checked against its end (CompareWith): on or before it.
        CompareFrom = LessThanEqual,
        LessThanEqualsAbs = 440,
        CompareTo = GreaterThanEqual,
        GreaterOrEqualThan = GreaterThanEqual,
        VldGreaterThanOrEqualTo = GreaterThanEqual,
        OperatorLessThanOrEqualTo = LessThanEqual,
        LesserEqual = LessThanEqual,
        LessThanAndEqual = LessThanEqual,
        OperatorGreaterThanOrEqualTo = GreaterThanEqual,
        GreaterThanAndEqual = GreaterThanEqual,
        LargerThanOrEqualTo = GreaterThanEqual,
        SmallerThanOrEqualTo = LessThanEqual,
        VldLessThanOrEqualTo = LessThanEqual,
        Before = LessThan,
        After = GreaterThan,
        Greater_Than_Equal = GreaterThanEqual,
        // The customer control panel: the owner and customer date-of-birth
        // checks spell the same operator these ways.
        LESS_THAN_OR_EQUAL = LessThanEqual,
        LessThanOrEquals = LessThanEqual,
        // The delinquency and deposit process forms (rates) spell them so.
        geq = GreaterThanEqual,
        leq = LessThanEqual,
        NoOp = None,
        // The account wizard's move-in and transaction dates: checked against each other for a contradiction.
        ContradictoryValueCheck = 442,
        // The customer arrangement wizard's start date spells it so.
        Greater_Than = GreaterThan,
        // The utility deposit form's first installment date spells it so.
        vcoLessThanEqual = LessThanEqual
    }
    #endregion
}
