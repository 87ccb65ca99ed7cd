namespace NORDABEX.UMS.Client.Forms.Customer
{
    internal enum VerifyDeletePaymentTokenResult
    {
        NoToken,
        /// <summary>
        /// Sits between NoToken and TokenDeleted.
        /// </summary>
        RestoreState,
        TokenDeleted
    }
}
