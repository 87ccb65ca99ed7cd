using NORDABEX.Shared.Models;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Payments;

namespace NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway
{
    /// <summary>
    /// Mutable struct, so copies are independent. Setting a property on a copy, such as one read
    /// from a list, does not change the stored value.
    /// </summary>
    public struct PaymentResult
    {
        #region Private Members

        private PaymentStatus psStatus;
        private string strAuthorizationCode;
        private string strTransactionID;
        private string strResponseMessage;
        private string strErrorMessage;
        private GatewayVendor gvVendor;

        #endregion

        #region Public Properties

        /// <summary>
        /// Indicates the status of the transaction result.
        /// </summary>
        public PaymentStatus Status
        {
            get { return psStatus; }
            set { psStatus = value; }
        }

        /// <summary>
        /// Gets the Authorization Code, if any. This is typically only available in the case of an approval.
        /// </summary>
        public string AuthorizationCode
        {
            get { return strAuthorizationCode; }
            set { strAuthorizationCode = value; }
        }

        /// <summary>
        /// Gets the Transaction ID, if any.
        /// </summary>
        public string TransactionID
        {
            get { return strTransactionID; }
            set { strTransactionID = value; }
        }

        /// <summary>
        /// Gets the ResponseMessage returned from the gateway.
        /// </summary>
        public string ResponseMessage
        {
            get { return strResponseMessage; }
            set { strResponseMessage = value; }
        }

        public string ErrorMessage
        {
            get { return strErrorMessage; }
            set { strErrorMessage = value; }
        }

        /// <summary>
        /// Gets the name of the vendor used in this transaction
        /// </summary>
        public GatewayVendor Vendor
        {
            get { return gvVendor; }
            set { gvVendor = value; }
        }

        #endregion
    }
}
