namespace NORDABEX.UMS.FWK.UI.Properties
{
    /// <summary>
    /// The framework's images (button and mover icons). The art is missing, so each is a blank
    /// transparent placeholder of the named size. Public, as the framework was its own assembly
    /// whose resources the payment providers read.
    /// </summary>
    public static class Resources
    {
        /// <summary>
        /// Message of a gateway response that carries no payment registration ID to match it to.
        /// </summary>
        public static string NoPayIdentifier
        {
            get { return "The payment gateway response holds no payment identifier."; }
        }

        /// <summary>
        /// The client's message table, where the framework's message texts are looked up by name.
        /// </summary>
        private static readonly System.Lazy<System.Resources.ResourceManager> messages = new System.Lazy<System.Resources.ResourceManager>(() =>
            new System.Resources.ResourceManager("NORDABEX.UMS.FCL.Resource.ClientMessages", System.Reflection.Assembly.Load("NORDABEX.UMS.Shared.FCL.Resource")));

        /// <summary>
        /// Question asked before a reversal or NSF voids the card charges at the gateway. Its text is not
        /// in the sources: it is read from the message table under this name and is null until it is there.
        /// </summary>
        public static string VoidTransactionsConfirmation
        {
            get { return messages.Value.GetString(nameof(VoidTransactionsConfirmation)); }
        }

        /// <summary>
        /// Caption of that question; read as VoidTransactionsConfirmation is.
        /// </summary>
        public static string VoidCard
        {
            get { return messages.Value.GetString(nameof(VoidCard)); }
        }

        /// <summary>
        /// Question asked before deleting an unposted payment that the gateway can still void:
        /// Yes voids it at the gateway as well, No only deletes it.
        /// </summary>
        public static string MSG_CONFIRM_VOID
        {
            get { return "Do you want to void this payment with the payment gateway as well?"; }
        }

        /// <summary>
        /// Question asked before deleting an unposted payment that the gateway cannot void: Yes
        /// deletes it without a void.
        /// </summary>
        public static string MSG_GATEWAY_NOT_SUPPORT_VOID
        {
            get { return "The payment gateway does not support voiding this payment. Do you want to delete it without a void?"; }
        }

        private static System.Drawing.Bitmap Blank(int size)
        {
            return new System.Drawing.Bitmap(size, size);
        }

        internal static System.Drawing.Bitmap WhiteCheck
        {
            get { return Blank(16); }
        }

        internal static System.Drawing.Bitmap add_24
        {
            get { return Blank(24); }
        }

        internal static System.Drawing.Bitmap back_24
        {
            get { return Blank(24); }
        }

        internal static System.Drawing.Bitmap blank
        {
            get { return Blank(16); }
        }

        internal static System.Drawing.Bitmap clock_24
        {
            get { return Blank(24); }
        }

        internal static System.Drawing.Bitmap close_b_24
        {
            get { return Blank(24); }
        }

        internal static System.Drawing.Bitmap delete_24
        {
            get { return Blank(24); }
        }

        internal static System.Drawing.Bitmap doubledown_24
        {
            get { return Blank(24); }
        }

        internal static System.Drawing.Bitmap doubleup_24
        {
            get { return Blank(24); }
        }

        internal static System.Drawing.Bitmap down_24
        {
            get { return Blank(24); }
        }

        internal static System.Drawing.Bitmap lock_24
        {
            get { return Blank(24); }
        }

        internal static System.Drawing.Bitmap next_24
        {
            get { return Blank(24); }
        }

        internal static System.Drawing.Bitmap ok_24
        {
            get { return Blank(24); }
        }

        internal static System.Drawing.Bitmap paper_clip_16
        {
            get { return Blank(16); }
        }

        internal static System.Drawing.Bitmap pen_24
        {
            get { return Blank(24); }
        }

        internal static System.Drawing.Bitmap up_24
        {
            get { return Blank(24); }
        }

        internal static System.Drawing.Bitmap zoom_24
        {
            get { return Blank(24); }
        }
    }
}
