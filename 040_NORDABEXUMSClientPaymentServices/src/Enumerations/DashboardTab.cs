namespace NORDABEX.UMS.Client.PaymentServicesDashboard.Enumerations
{
    /// <summary>
    /// Identifies the three dashboard tabs, numbered from zero: Payments, Disputes and Payouts.
    /// </summary>
    public enum DashboardTab
    {
        Payments,
        Disputes,
        Payouts
    }
}
