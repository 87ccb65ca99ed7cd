/*
 * Holds one terminal connection and at most one sale at a time for the payment dialog, driving the
 * terminal through a single POSLink instance. The PosLink instance carries either a manage request
 * (INIT, SHOWITEM, RESET) or a payment request, and each step clears the other before calling
 * ProcessTrans. Connect and StartTransaction only prepare requests on the caller's thread. The
 * blocking ProcessTrans calls run on queued worker threads, while a dedicated background thread
 * polls the terminal's reported status for as long as IsTransactionStarted is true.
 * ProcessTransactionCore turns the response into the GatewayAuthorization the controller returns,
 * resets the terminal, and asks the UI to re-evaluate which commands can execute.
 */
using System;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using NORDABEX.UMS.Client.Settings.Controllers;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway;
using Nordabex.Ums.PaymentProviders.Soltera.Shared;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NLog;
using POSLink;
using ISettingService = NORDABEX.UMS.Interfaces.ISetting;
using SystemSettingConstants = NORDABEX.UMS.Shared.Models.SystemSettingConstants;

namespace Nordabex.Ums.PaymentProviders.Soltera.Client.ViewModels
{
    public class SolteraPaxViewModel : ViewModelBase
    {
        /// <summary>
        /// Debit and Credit are the tender type strings passed in as the start command's parameter.
        /// TransType is used both for the terminal sale and for the server reissue request.
        /// </summary>
        public const string Debit = "DEBIT";
        public const string Credit = "CREDIT";
        public const string TransType = "SALE";
        private const string CommTypeTcp = "TCP";
        private const string InfiniteTimeout = "-1";
        private int _port;
        private string _host;
        private bool _canAutoConnect;
        private string _statusText;
        private bool _isConnected;
        private bool _isTransactionStarted;
        private bool _isTransactionApproved;
        private bool _canAbort;
        private string _resultText;
        private bool _isBusy;

        /// <summary>
        /// A single instance is reused for every request, so its ManageRequest and PaymentRequest
        /// must be swapped before each ProcessTrans call.
        /// </summary>
        private PosLink PaxLink { get; set; }
        private PaymentGatewayParameter Parameter { get; }
        private ILogger Logger { get; }

        /// <summary>
        /// Each property below raises its changing and changed notifications only when the value
        /// actually differs.
        /// </summary>
        public string Host { get { return _host; } set { if (_host != value) { OnPropertyChanging("Host"); _host = value; OnPropertyChanged("Host"); } } }
        public int Port { get { return _port; } set { if (_port != value) { OnPropertyChanging("Port"); _port = value; OnPropertyChanged("Port"); } } }
        public bool CanAutoConnect { get { return _canAutoConnect; } set { if (_canAutoConnect != value) { OnPropertyChanging("CanAutoConnect"); _canAutoConnect = value; OnPropertyChanged("CanAutoConnect"); } } }
        public string StatusText { get { return _statusText; } set { if (_statusText != value) { OnPropertyChanging("StatusText"); _statusText = value; OnPropertyChanged("StatusText"); } } }
        public bool IsConnected { get { return _isConnected; } set { if (_isConnected != value) { OnPropertyChanging("IsConnected"); _isConnected = value; OnPropertyChanged("IsConnected"); } } }
        public bool IsTransactionStarted { get { return _isTransactionStarted; } set { if (_isTransactionStarted != value) { OnPropertyChanging("IsTransactionStarted"); _isTransactionStarted = value; OnPropertyChanged("IsTransactionStarted"); } } }
        public bool IsTransactionApproved { get { return _isTransactionApproved; } set { if (_isTransactionApproved != value) { OnPropertyChanging("IsTransactionApproved"); _isTransactionApproved = value; OnPropertyChanged("IsTransactionApproved"); } } }
        public bool CanAbort { get { return _canAbort; } set { if (_canAbort != value) { OnPropertyChanging("CanAbort"); _canAbort = value; OnPropertyChanged("CanAbort"); } } }
        public string ResultText { get { return _resultText; } set { if (_resultText != value) { OnPropertyChanging("ResultText"); _resultText = value; OnPropertyChanged("ResultText"); } } }
        public bool IsBusy { get { return _isBusy; } set { if (_isBusy != value) { OnPropertyChanging("IsBusy"); _isBusy = value; OnPropertyChanged("IsBusy"); } } }
        /// <summary>
        /// Stays null until ProcessTransactionCore finishes a transaction, and the controller reads
        /// it after the dialog closes.
        /// </summary>
        internal GatewayAuthorization Authorization { get; private set; }


        /// <summary>
        /// A stored host means the terminal was reached before and enables auto-connect. An empty
        /// host falls back to "localhost" with auto-connect off. An unparsable port such as "abc"
        /// falls back to 10009.
        /// </summary>
        public SolteraPaxViewModel(PaymentGatewayParameter p)
        {
            Parameter = p;
            Host = ClientSettingsManager.GetApplicationSettingValue("SolteraPaxHost", AccessManager.UserIDNo);
            CanAutoConnect = !string.IsNullOrEmpty(Host);
            if (!CanAutoConnect)
            {
                Host = "localhost";
            }

            var port = ClientSettingsManager.GetApplicationSettingValue("SolteraPaxPort", AccessManager.UserIDNo);
            if (!string.IsNullOrEmpty(port) && int.TryParse(port, out var portNumber))
            {
                Port = portNumber;
            }
            else
            {
                Port = 10009;
            }

            Logger = LogManager.GetCurrentClassLogger();
            StatusText = "Disconnected";

            PaxLink = new PosLink();
            var logManagement = new LogManagement();
            // The POSLink log goes to a "UMS Client" folder under the common application data
            // directory.
            logManagement.LogFilePath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "UMS Client");
            PaxLink.LogManageMent = logManagement;
            CanAbort = true;
        }

        #region methods
        /// <summary>
        /// The TCP settings must be assigned before ConnectCore runs, because every later
        /// ProcessTrans uses them.
        /// </summary>
        internal void Connect()
        {
            var commSetting = new CommSetting();
            commSetting.DestIP = Host;
            commSetting.DestPort = Port.ToString();
            commSetting.CommType = CommTypeTcp;
            commSetting.TimeOut = InfiniteTimeout;
            PaxLink.CommSetting = commSetting;

            ConnectAsync();
        }

        private void ConnectAsync()
        {
            StatusText = "Connecting...";
            ThreadingHelper.QueueWork(() => { ConnectCore(); });
        }

        /// <summary>
        /// Sends an INIT manage request. Only on an OK result are the host and port saved per user,
        /// so the next dialog finds them. On failure, StatusText shows the result code name and
        /// ResultText shows its message.
        /// </summary>
        private void ConnectCore()
        {
            IsBusy = true;
            var manageRequest = new ManageRequest();
            manageRequest.TransType = manageRequest.ParseTransType("INIT");
            PaxLink.PaymentRequest = null;
            PaxLink.ManageRequest = manageRequest;
            var r = PaxLink.ProcessTrans();
            if (r.Code == ProcessTransResultCode.OK)
            {
                StatusText = "Connected";
                IsConnected = true;
                ClientSettingsManager.SetApplicationSettingValue("SolteraPaxHost", AccessManager.UserIDNo, Host);
                ClientSettingsManager.SetApplicationSettingValue("SolteraPaxPort", AccessManager.UserIDNo, Port.ToString());
            }
            else
            {
                StatusText = r.Code.ToString();
                ResultText = r.Msg;
            }

            IsBusy = false;
            // The fee breakdown is shown on the terminal whenever the account type ID is 2 and a
            // positive fee exists, whether or not INIT succeeded.
            if (Parameter.PaymentServicesAccountTypeID == 2)
            {
                if (Parameter.ThirdPartyFee > 0)
                {
                    ShowItems();
                }
            }
            InvalidateState();
        }


        /// <summary>
        /// Only clears local state and requests, without sending anything to the terminal. Nothing
        /// happens while a transaction is running or approved.
        /// </summary>
        internal void Disconnect()
        {
            if (IsConnected && !IsTransactionStarted && !IsTransactionApproved)
            {
                PaxLink.ManageRequest = null;
                PaxLink.PaymentRequest = null;
                StatusText = "Disconnected";
                IsConnected = false;
            }
        }

        /// <summary>
        /// Builds the sale request, marks the transaction as started, then launches both the
        /// blocking transaction call and the status poller.
        /// </summary>
        internal void StartTransaction(string tenderType)
        {
            ResultText = string.Empty;
            PaxLink.ManageRequest = null;
           
            var paymentRequest = new PaymentRequest();

            // The amount is sent in cents with no decimals, so 12.34 becomes "1234". Because of
            // the "#" format, an amount of 0 becomes an empty string.
            paymentRequest.Amount = (Parameter.Amount * 100).ToString("#");
            paymentRequest.TenderType = paymentRequest.ParseTenderType(tenderType);
            paymentRequest.TransType = paymentRequest.ParseTransType(TransType);

            // A credit sale puts the reference in InvNum, and any other tender puts it in PONum.
            // The reference is the invoice ID when present, otherwise the payment identifier.
            if (tenderType == Credit)
            {
                paymentRequest.InvNum = Parameter.InvoiceId?.ToString() ?? Parameter.PaymentIdentifier.ToString();
            }
            else
            {
                paymentRequest.PONum = Parameter.InvoiceId?.ToString() ?? Parameter.PaymentIdentifier.ToString();
            }

            paymentRequest.ECRRefNum = "1";

            // XElement escapes the parameter values, and the element is concatenated after the
            // ReportStatus tag as its XML text.
            var extData = new XElement("POSEchoData");
            extData.Add(
                new XElement("identifier", Parameter.InvoiceId?.ToString() ?? Parameter.PaymentIdentifier.ToString()),
                new XElement("group", Parameter.RelayUsername),
                new XElement("custom_id", Parameter.CustomData),
                new XElement("transaction_description", Parameter.Description));


            paymentRequest.ExtData = "<ReportStatus>1</ReportStatus>" + extData;
            PaxLink.PaymentRequest = paymentRequest;
            // IsTransactionStarted must be true before ReportStatusAsync, because the polling loop
            // exits at once when it is false.
            IsTransactionStarted = true;
            CanAbort = IsTransactionStarted;
            ProcessTransactionAsync();
            ReportStatusAsync();
            InvalidateState();
        }

        /// <summary>
        /// The guard mirrors CanAbortTransaction. Clearing IsTransactionStarted also ends the
        /// status polling loop.
        /// </summary>
        internal void AbortTransaction()
        {
            if (IsTransactionStarted && CanAbort && !IsTransactionApproved)
            {
                PaxLink.CancelTrans();
                StatusText = "Aborted.";
                IsTransactionStarted = false;
            }
        }

        private void ProcessTransactionAsync()
        {
            ThreadingHelper.QueueWork(() => { ProcessTransactionCore(); });
        }
        /// <summary>
        /// Runs on a worker thread and blocks in ProcessTrans until the terminal finishes or the
        /// transaction is cancelled.
        /// </summary>
        private void ProcessTransactionCore()
        {
            var r = PaxLink.ProcessTrans();
            var authorization = new GatewayAuthorization();
            if (r.Code == ProcessTransResultCode.OK)
            {
                var paymentResponse = PaxLink.PaymentResponse;
                // Only the result code "000000" counts as approval, and a null response is treated
                // as not approved.
                IsTransactionApproved = paymentResponse?.ResultCode == "000000";
                var detail = new StringBuilder();
                // When the terminal returned no payment response, the process result code and
                // message are used instead.
                detail.AppendFormat("Result: {0}, {1}{2}", paymentResponse?.ResultCode ?? r.Code.ToString(), paymentResponse?.ResultTxt ?? r.Msg, Environment.NewLine);
                // Clearing this flag stops the ReportStatusCore loop.
                IsTransactionStarted = false;

                // last 4
                if (paymentResponse != null)
                {
                    var account = paymentResponse.BogusAccountNum ?? string.Empty;
                    // Shows at most the last four characters: "4111111111111111" shows "1111",
                    // while "12" or an empty value shows as is.
                    detail.AppendFormat("Card: {0}{1}", account.Substring(Math.Max(0, account.Length - 4)), Environment.NewLine);
                    detail.AppendFormat("Card Type: {0}{1}", paymentResponse.CardType, Environment.NewLine);
                    detail.AppendFormat("AuthCode: {0}{1}", paymentResponse.AuthCode, Environment.NewLine);
                    detail.AppendFormat("Reference: {0}{1}", paymentResponse.HostCode, Environment.NewLine);

                    authorization.CardPresent = true;
                    authorization.Info = Parameter.CustomData;
                    authorization.UMSAccountNo = Parameter.AccountNo;
                    authorization.UMSCustomerID = Parameter.CustomerID;
                    authorization.UMSLocationID = Parameter.LocationID;
                    authorization.Reference = paymentResponse.HostCode;

                    if (IsTransactionApproved)
                    {
                        authorization.TransactionID = paymentResponse.HostCode;
                        authorization.AuthCode = paymentResponse.AuthCode;
                        authorization.AuthorizedAmount = Convert.ToDouble(paymentResponse.ApprovedAmount);
                        // After an approved sale with account type ID 2 and a positive fee, the
                        // fee is charged separately through the server API by reissuing against
                        // the approved transaction's token.
                        if (Parameter.PaymentServicesAccountTypeID == 2)
                        {
                            if (Parameter.ThirdPartyFee > 0)
                            {
                                try
                                {
                                    var group = WcfFactoryController.Invoke<ISettingService, string>(ss => ss.FetchSystemSettingValue(SystemSettingConstants.LocationExternalValue));
                                    var solteraSetting = SolteraUtils.ToSolteraSettings(Parameter.Settings);
                                    var extendedData = SolteraUtils.CreateDefaultPostDataJsonResponse(solteraSetting, TransType);
                                    extendedData.Add("reissue", "1");
                                    extendedData.Add("tender_type", "CARD");
                                    extendedData.Add("token_id", authorization.TransactionID);
                                    extendedData.Add("group", group);
                                    // The fee is sent with two decimals, so 2.5 becomes "2.50".
                                    extendedData.Add("transaction_amount", Parameter.ThirdPartyFee.Value.ToString("0.00"));

                                    var reissueResponse = SolteraUtils.Execute<SolteraResponse>(solteraSetting, "/api/qsapi/3.8", extendedData);

                                    // From here, approval reflects the fee reissue rather than the
                                    // terminal sale.
                                    IsTransactionApproved = reissueResponse.Error != "1" && reissueResponse.TransactionApproved == "1";

                                    // When the reissue is not approved, a REFUND is posted for the
                                    // same token. Only if that refund is approved is the reissue
                                    // error copied into the status message and the transaction ID
                                    // and reference cleared. Otherwise the authorization keeps
                                    // them.
                                    if (!IsTransactionApproved)
                                    {
                                        // if you couln't redo the payment, you have to reverse the original payment
                                        extendedData = SolteraUtils.CreateDefaultPostDataJsonResponse(solteraSetting, "REFUND");
                                        extendedData.Add("token_id", authorization.TransactionID);
                                        var reverseResponse = SolteraUtils.Execute<SolteraResponse>(solteraSetting, "/api/qsapi/3.8", extendedData);
                                        if (reverseResponse.Error != "1" && reverseResponse.TransactionApproved == "1")
                                        {
                                            paymentResponse.Message = reissueResponse.ErrorMessage;
                                            authorization.TransactionID = null;
                                            authorization.Reference = null;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // Any exception in the reissue path is only logged.
                                    // IsTransactionApproved keeps the value it had when the
                                    // exception was thrown.
                                    Logger.Error(ex);
                                }
                            }
                        }
                    }
                    else
                    {
                        // For a declined sale, the terminal's message becomes both the error and
                        // the reference.
                        authorization.ErrorMessage = paymentResponse.Message;
                        authorization.Reference = authorization.ErrorMessage;
                    }

                    detail.AppendFormat("Status: {0}{1}", paymentResponse.Message, Environment.NewLine);
                    StatusText = paymentResponse.Message;
                }
                ResultText = detail.ToString();
            }
            else
            {
                // When ProcessTrans itself failed, no payment response is read, and the process
                // message becomes the error, reference and status.
                ResultText = $"Result: {r.Code}, {r.Msg}";
                authorization.ErrorMessage = r.Msg;
                authorization.Reference = authorization.ErrorMessage;
                IsTransactionStarted = false;
                StatusText = r.Msg;
            }
            // Assigned on every path, so after any finished transaction Authorize returns a
            // non-null result.
            Authorization = authorization;
            // The terminal is reset after every outcome, approved or not.
            ResetTerminal();
            InvalidateState();
        }

        /// <summary>
        /// A dedicated background thread keeps this loop off the work queue and does not keep the
        /// process alive.
        /// </summary>
        private void ReportStatusAsync()
        {
            new Thread(ReportStatusCore) {IsBackground = true}.Start();
        }

        /// <summary>
        /// Polls continuously while a transaction runs. A status of -1 leaves the text unchanged,
        /// unlisted codes show "Processing...", and the two host-submission and next-card states
        /// turn off abort.
        /// </summary>
        private void ReportStatusCore()
        {
            StatusText = "Processing...";
            while (IsTransactionStarted)
            {
                var status = PaxLink.GetReportedStatus();
                switch (status)
                {
                    case -1:
                        break; // no message
                    case 0:
                    case 9000000:
                        StatusText = "Insert or Swipe Card.";
                        break;
                    case 1:
                    case 9000001:
                        StatusText = "Enter PIN.";
                        break;
                    case 2:
                    case 5:
                    case 9000002:
                    case 9000005:
                        StatusText = "Ready for Signature.";
                        break;
                    case 3:
                    case 9000003:
                        StatusText = "Submitting transaction with host...";
                        CanAbort = false;
                        break;
                    case 4:
                    case 9000004:
                        StatusText = "Insert or swipe the next card.";
                        CanAbort = false;
                        break;
                    case 6:
                    case 9000006:
                        StatusText = "Invalid PIN. Please retry.";
                        break;
                    case 9000007:
                        StatusText = "Please see phone.";
                        break;
                    case 9000008:
                        StatusText = "Try another card.";
                        break;
                    case 9000009:
                        StatusText = "Present one card only.";
                        break;
                    case 9000010:
                        StatusText = "Swipe card.";
                        break;
                    case 9020002:
                        StatusText = "Enter cashback.";
                        break;
                    case 9040003:
                        StatusText = "Remove card.";
                        break;
                    case 9040010:
                        StatusText = "Re-insert card.";
                        break;
                    default:
                        StatusText = "Processing...";
                        break;
                }
                InvalidateState();
            }
        }

        /// <summary>
        /// Runs InvalidateRequerySuggested synchronously through ThreadingHelper.SyncInvoke, so the
        /// commands' can-execute checks run again after worker threads change state.
        /// </summary>
        private static void InvalidateState()
        {
            ThreadingHelper.SyncInvoke(DelegateCommand.InvalidateRequerySuggested);
        }

        /// <summary>
        /// Displays the fee and the amount in cents, plus a total in the current culture's currency
        /// format. For example, a fee of 2.50 and an amount of 100.00 give item values 250 and
        /// 10000 and a total of 102.50. Callers check that the fee is positive before this runs, so
        /// Value is present.
        /// </summary>
        private void ShowItems()
        {
            const string items = "Processing Fee,,{0},,,,,,|Payment Amount,,{1},,,,,,";
            var request = new ManageRequest();
            request.Title = "Transaction Details";
            request.TransType = request.ParseTransType("SHOWITEM");
            request.ItemData = string.Format(items, (Parameter.ThirdPartyFee.Value * 100).ToString("#"), (Parameter.Amount * 100).ToString("#"));
            request.TotalLine = string.Format("Total    {0:c}", Parameter.ThirdPartyFee + Parameter.Amount);

            PaxLink.ManageRequest = request;
            PaxLink.ProcessTrans();
        }

        /// <summary>
        /// Sends a RESET manage request after clearing the payment request, leaving the terminal
        /// ready for the next sale.
        /// </summary>
        private void ResetTerminal()
        {
            var manageRequest = new ManageRequest();
            manageRequest.TransType = manageRequest.ParseTransType("RESET");
            PaxLink.PaymentRequest = null;
            PaxLink.ManageRequest = manageRequest;
            PaxLink.ProcessTrans();
        }
        #endregion

        #region overrides
        /// <summary>
        /// The dialog never holds unsaved changes.
        /// </summary>
        public override bool HasChanges => false;
        #endregion
    }
}
