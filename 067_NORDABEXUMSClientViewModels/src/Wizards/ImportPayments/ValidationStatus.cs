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
        ProcessError,
        // The batch entry page's statuses: checked with no error, or checked with a warning.
        Success,
        Warning,
        // The batch entry page's names for a row queued for checking, being verified, and being
        // posted.
        Validate = Waiting,
        Verify = Validating,
        Process = Processing
    }
}
