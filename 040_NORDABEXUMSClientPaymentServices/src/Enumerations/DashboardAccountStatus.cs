namespace NORDABEX.UMS.Client.PaymentServicesDashboard.Enumerations
{
    /// <summary>
    /// Enumerators that indicates the account status to show in the dashboard banner.
    /// </summary>
    public enum DashboardAccountStatus
    {
        /// <summary>
        /// Default state.
        /// </summary>
        None,
        /// <summary>
        /// The account is in good standing.
        /// </summary>
        GoodStanding,
        /// <summary>
        /// More information is needed.
        /// </summary>
        InformationNeeded,
        /// <summary>
        /// Payouts are disabled.
        /// </summary>
        PayoutsDisabled
    }
}
