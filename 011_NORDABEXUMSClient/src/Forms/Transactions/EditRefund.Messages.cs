/*
 * Gives EditRefund short aliases for members of the Utils.Enumerations exception and message
 * enums, sorted into nested static classes by area. Every alias is a const, so each use is
 * replaced at compile time by the enum member it names. Pointing an alias at a different member
 * here changes every place in EditRefund that uses it. The private outer classes keep these names
 * visible only inside EditRefund.
 */
using NORDABEX.UMS.Client.Utils;

namespace NORDABEX.UMS.Client.Forms.Transactions
{
    /// <summary>
    /// The messages EditRefund shows and the server errors it tells apart, under the names it gives them;
    /// each is a member of Utils.Enumerations (the same lookups as the misc fee form's account and location checks).
    /// </summary>
    public partial class EditRefund
    {
        /// <summary>
        /// Exception aliases are split into Transactions and Payments, but both inner classes use
        /// the same enum type, so the split only organises the names.
        /// </summary>
        private static class ClientExceptionName
        {
            internal static class Transactions
            {
                internal const Enumerations.ClientExceptionName NoLocationsAssociated = Enumerations.ClientExceptionName.CUSTOMER_HAS_NO_LOCATION;
                internal const Enumerations.ClientExceptionName CustNoNotFound = Enumerations.ClientExceptionName.NO_CUSTOMER_ON_FILE;
                internal const Enumerations.ClientExceptionName NoLocationAdrs = Enumerations.ClientExceptionName.LOCATION_HAS_NO_CUSTOMER;
                internal const Enumerations.ClientExceptionName LocationIDNotFound = Enumerations.ClientExceptionName.NO_LOCATION_ON_FILE;
                internal const Enumerations.ClientExceptionName InputPayment = Enumerations.ClientExceptionName.MSG_SELECT_ATLEAST_ONE_REFUND_RECORD;
                internal const Enumerations.ClientExceptionName RefundDataRemoved = Enumerations.ClientExceptionName.MSG_NO_REFUNDS_FOUND;
                internal const Enumerations.ClientExceptionName RefundChargesChanged = Enumerations.ClientExceptionName.RefundChargesChanged;
                internal const Enumerations.ClientExceptionName RefundPaysAdjsChanged = Enumerations.ClientExceptionName.RefundPaysAdjsChanged;
            }

            internal static class Payments
            {
                internal const Enumerations.ClientExceptionName CautionPaymentsAhead = Enumerations.ClientExceptionName.MSG_TRANSACTION_DATE_NOT_LESS_THAN_PAYMENT_DATE;
            }
        }

        /// <summary>
        /// This group uses the same ClientExceptionName type, so moving an alias here from
        /// ClientExceptionName would not change its value.
        /// </summary>
        private static class VisibleExceptions
        {
            internal const Enumerations.ClientExceptionName AccountNoCombinationNotFound = Enumerations.ClientExceptionName.CUSTOMER_LOCATION_NOT_FOUND;
            internal const Enumerations.ClientExceptionName ExceptionPostingDateOutOfRange = Enumerations.ClientExceptionName.MSG_DATE_NOT_IN_POSTING_RANGE;
        }

        /// <summary>
        /// Message aliases use Enumerations.ClientMessageName, a separate enum, so they cannot be
        /// mixed with the exception names above without a cast.
        /// </summary>
        private static class ClientMessageName
        {
            internal static class Transactions
            {
                internal const Enumerations.ClientMessageName AskWannaExitRefundMsg = Enumerations.ClientMessageName.AskWannaExitRefundMsg;
            }
        }
    }
}
