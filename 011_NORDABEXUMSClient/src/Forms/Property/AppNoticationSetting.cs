namespace NORDABEX.UMS.Client.Forms.Property
{
    /// <summary>
    /// The kinds of e-mail notice a property sends to the users picked for it, as the type id
    /// that IProperty.GetNotifiedUsers and SaveUserNotification take (the company form passes
    /// the same ids, 1 and 2, to ICompany).
    /// </summary>
    public enum AppNoticationSetting
    {
        /// <summary>A payment made on a shut-off account.</summary>
        OnPaymentShutOff = 1,
        /// <summary>A customer signing up for automatic payment.</summary>
        OnAutoPaySignUp = 2
    }
}
