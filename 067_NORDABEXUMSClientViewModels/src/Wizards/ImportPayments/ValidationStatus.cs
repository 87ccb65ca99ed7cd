namespace NORDABEX.UMS.Client.ViewModels.Wizards.ImportPayments
{
    /// <summary>
    /// Enumeration of validation status codes.
    /// </summary>
    public enum ValidationStatus
    {
        /// <summary>
        /// None is zero, so a default status means validation has not been given a status yet.
        /// </summary>
        None,
        Valid, 
        Error,
        Validating,
        Waiting,
        Locked,
        Processing,
        ProcessError
    }
}
