namespace NORDABEX.UMS.Client.ViewModels.Common.Expressions
{
    /// <summary>
    /// Enumeration of Combined Expression UMS Text Operators.
    /// </summary>
    public enum UmsOperator
    {
        None = 0,
        Add,
        Subtract,
        /// <summary>
        /// Multiply is pinned to 4 and Divide follows as 5, so the values run 0, 1, 2, 4, 5 and 3
        /// is never used.
        /// </summary>
        Multiply = 4,
        Divide
    }
}
