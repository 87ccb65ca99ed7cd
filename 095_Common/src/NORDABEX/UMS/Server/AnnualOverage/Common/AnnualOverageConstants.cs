namespace NORDABEX.UMS.Server.AnnualOverage.Common
{
    /// <summary>
    /// Constants for when dealing with the Billable Overage Server
    /// </summary>
    public class AnnualOverageConstants
    {
        /// <summary>
        /// IAnnualOverage passes this value to WcfServicePath, so changing it moves the service
        /// endpoint that clients call.
        /// </summary>
        public const string ServicePath = "annualoverage";
        public const string FormName = "AnnualOverageForm";
    }
}
