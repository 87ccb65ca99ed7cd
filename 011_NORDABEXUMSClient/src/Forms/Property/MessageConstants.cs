namespace NORDABEX.UMS.Client.Forms.Property
{
    /// <summary>
    /// Keys of the client messages the property dialogs show (looked up with
    /// Globalization.GetMessage).
    /// </summary>
    public static class MessageConstants
    {
        /// <summary>SelectRates: OK was pressed with no rate ticked.</summary>
        public const string RC_AT_LEAST_ONE_RATE_SELECTED = "RC_AT_LEAST_ONE_RATE_SELECTED";
    }
}
