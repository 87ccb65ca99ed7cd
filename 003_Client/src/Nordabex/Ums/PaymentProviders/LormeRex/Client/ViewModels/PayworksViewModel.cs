using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway;
using Nordabex.Ums.PaymentProviders.LormeRex.Common;
using Nordabex.Ums.PaymentProviders.LormeRex.Common.Dtos;
using Nordabex.Ums.PaymentProviders.LormeRex.Common.Helpers;

namespace Nordabex.Ums.PaymentProviders.LormeRex.Client.ViewModels
{
    /// <summary>
    /// Stand-in for the view model of the Miura card-reader dialog, which is not in the sources: the
    /// reader is driven through the Payworks card-reader library, which is not served here, so no
    /// reader can be reached. Connecting reports that, no sale starts and no authorization is made.
    /// The receipts of a transaction are read from the payment service, as the controller prints them.
    /// </summary>
    public class PayworksViewModel : ViewModelBase
    {
        private string _statusText;
        private bool _isConnected;
        private bool _isTransactionStarted;
        private bool _isTransactionApproved;
        private bool _canAbort;

        private PaymentGatewayParameter Parameter { get; }

        public PayworksViewModel(PaymentGatewayParameter parameter)
        {
            Parameter = parameter;
            StatusText = "Disconnected";
        }

        public ManagedAccountDto Account { get; set; }

        /// <summary>
        /// No reader has been paired, so the dialog never connects by itself.
        /// </summary>
        public bool CanAutoConnect => false;

        public string StatusText { get { return _statusText; } set { if (_statusText != value) { OnPropertyChanging("StatusText"); _statusText = value; OnPropertyChanged("StatusText"); } } }
        public bool IsConnected { get { return _isConnected; } set { if (_isConnected != value) { OnPropertyChanging("IsConnected"); _isConnected = value; OnPropertyChanged("IsConnected"); } } }
        public bool IsTransactionStarted { get { return _isTransactionStarted; } set { if (_isTransactionStarted != value) { OnPropertyChanging("IsTransactionStarted"); _isTransactionStarted = value; OnPropertyChanged("IsTransactionStarted"); } } }
        public bool IsTransactionApproved { get { return _isTransactionApproved; } set { if (_isTransactionApproved != value) { OnPropertyChanging("IsTransactionApproved"); _isTransactionApproved = value; OnPropertyChanged("IsTransactionApproved"); } } }
        public bool CanAbort { get { return _canAbort; } set { if (_canAbort != value) { OnPropertyChanging("CanAbort"); _canAbort = value; OnPropertyChanged("CanAbort"); } } }
        internal GatewayAuthorization Authorization { get; private set; }

        internal void Connect()
        {
            StatusText = "The card reader library is not installed; no reader can be connected.";
        }

        internal void Disconnect()
        {
            IsConnected = false;
            StatusText = "Disconnected";
        }

        internal void StartTransaction()
        {
        }

        internal void AbortTransaction()
        {
        }

        internal void CloseProper()
        {
            Disconnect();
        }

        internal PayworksReceipt GetMerchantReceipt()
        {
            return GetReceipt(ReceiptType.Merchant);
        }

        internal PayworksReceipt GetCustomerReceipt()
        {
            return GetReceipt(ReceiptType.Customer);
        }

        private PayworksReceipt GetReceipt(string receiptType)
        {
            if (string.IsNullOrEmpty(Authorization?.TransactionID))
            {
                return null;
            }
            return LormeRexUtils.ToStripeSetting(Parameter.Settings).GetReceipt(Authorization.TransactionID, receiptType);
        }
    }
}
