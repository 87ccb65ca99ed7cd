using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.Forms.Transactions {
    /// <summary>
    /// Keys of the client messages that EditAdjustment shows; the name of each member is the key
    /// looked up with Globalization.GetMessage.
    /// </summary>
    public enum EnumMessages {
        /// <summary>Edit mode found no unposted adjustment lines for the transaction.</summary>
        MSG_NO_UNPOSTED_ADJUST_FOUND,
        /// <summary>The adjustment date lies before the transfer balance date.</summary>
        MSG_ADJUSTDATE_CANNOT_BE_EARLIER_TB_DATE,
        /// <summary>The adjustment date lies outside the posting date range.</summary>
        MSG_DATE_NOT_IN_POSTDATE_RANGE,
        /// <summary>The company requires a reason code on adjustments.</summary>
        MSG_ADJ_RETURNCODE_MANDATORY
    }

    /// <summary>
    /// Permission ids EditAdjustment checks with AccessManager.GetPermission.
    /// </summary>
    public static class PrivGroup {
        /// <summary>
        /// The adjustment reason codes (the lookup beside the reason code combo adds new ones):
        /// the setup of adjustment reason types.
        /// </summary>
        public const int Giu = (int)UMSActivity.SETUP_ADJUSTMENT_REASON_TYPES;
    }
}
