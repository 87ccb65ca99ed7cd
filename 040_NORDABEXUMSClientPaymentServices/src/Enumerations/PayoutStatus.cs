namespace NORDABEX.UMS.Client.PaymentServicesDashboard.Enumerations
{
    /// <summary>
    /// Payout statuses with lower-case member names, including in_transit, and no Description
    /// attributes.
    /// </summary>
    internal enum PayoutStatus
    {
        canceled,
        succeeded,
        pending,
        failed,
        disputed,
        refunded,
        returned, 
        in_transit, 
        paid
    }
}
