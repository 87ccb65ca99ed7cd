namespace NORDABEX.UMS.Client.Forms.Wizards.FinalBillWizard
{
    /// <summary>
    /// The final bill wizard's next-customer choices, kept in the NextCustomer table's OwnerIs column.
    /// </summary>
    public static class NORDABEXTimeframe
    {
        /// <summary>
        /// Whether the next customer is the owner: not known yet (0), yes, or no.
        /// </summary>
        public enum OwnerIsOptions
        {
            Unknown = 0,
            Yes = 1,
            No = 2
        }
    }
}
