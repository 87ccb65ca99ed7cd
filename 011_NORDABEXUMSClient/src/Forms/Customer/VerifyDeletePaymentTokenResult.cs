namespace NORDABEX.UMS.Client.Forms.Customer
{
    internal enum VerifyDeletePaymentTokenResult
    {
        NoToken,
        /// <summary>
        /// Sits between NoToken and TokenDeleted.
        /// </summary>
        RestoreState,
        TokenDeleted,
        // The tabs' answer that asks the user, then clears the draft values; the owner tab names it
        // UserDecisionRequired.
        ClearValues,
        UserDecisionRequired = ClearValues
    }
}
