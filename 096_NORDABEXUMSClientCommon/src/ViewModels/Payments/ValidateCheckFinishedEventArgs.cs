using System;

namespace NORDABEX.UMS.Client.Common.ViewModels.Payments
{
    /// <summary>
    /// Constructs a ValidateCheckFinishedEventArgs object
    /// </summary>
    public class ValidateCheckFinishedEventArgs : EventArgs
    {
        #region "MEMBERS"
        
        /// <summary>
        /// A possible exception
        /// </summary>
        private readonly Exception _Error;
        
        /// <summary>
        /// Validation check results
        /// </summary>
        private readonly ValidateCheckResultType _ValidateCheckResultType;

        /// <summary>
        /// The Error resulting from the validation
        /// </summary>
        public Exception Error => _Error;
        
        /// <summary>
        /// The result of the validation
        /// </summary>
        public ValidateCheckResultType ValidateCheckResult => _ValidateCheckResultType;

        #endregion

        /// <summary>
        /// Constructor for the ValidateCheckFinishedEventArgs object
        /// </summary>
        /// <param name="ValidateCheckResult"></param>
        /// <param name="Error"></param>
        public ValidateCheckFinishedEventArgs(ValidateCheckResultType ValidateCheckResult, Exception Error)
        {
            // The result is kept even when an error is supplied, so handlers should check Error
            // before relying on ValidateCheckResult.
            _ValidateCheckResultType = ValidateCheckResult;
            _Error = Error;
        }
    }
}
