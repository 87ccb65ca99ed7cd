namespace NORDABEX.UMS.Client.Forms.Billing
{
    /// <summary>
    /// Keys of the comparison messages that the billing forms look up by name (for example
    /// "Before": one date must come before another).
    /// </summary>
    public enum ComparisonMessages
    {
        Before
    }
}
