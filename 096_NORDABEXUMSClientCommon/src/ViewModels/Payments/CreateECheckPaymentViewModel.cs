/*
 * View model for a dialog that authorizes an eCheck payment through a chosen payment gateway. The
 * Authorize command starts a background thread. Under AuthorizeLock, that thread turns on
 * validation of the active eCheck, its account, bank and billing address and the fee, and can
 * fetch service-fee data from a relay server. It then calls the remote AuthorizeECheck and copies
 * the result onto the eCheck. Swapping the eCheck and closing both briefly take AuthorizeLock, so
 * they wait for a running authorization. Closing is refused while authorizing, and the close
 * result carries IsAuthorized.
 */
using System;
using System.Linq.Expressions;
using System.Threading;
using System.Windows.Input;
using System.Windows.Forms;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Common.Information;
using NORDABEX.UMS.Client.ViewModels.Payments;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Payments;
using NORDABEX.UMS.Shared.Models.Payments.RelayServer;
using System.Text;

namespace NORDABEX.UMS.Client.Common.ViewModels.Payments
{
    public class CreateECheckPaymentViewModel : FormViewModelBase
    {
        private Gateway _ActiveGateway;
        private readonly EditServiceFeeViewModel _EditServiceFeeViewModel;
        private ECheckPaymentViewModel _ActiveECheckPayment;
        /// <summary>
        /// A counter rather than a flag, changed only through Interlocked in the IsAuthorizing
        /// setter, so overlapping true/false calls from the worker thread and the UI stay
        /// consistent.
        /// </summary>
        private int _IsAuthorizing;
        private bool _IsAuthorized;
        private string _AuthMessage;

        private readonly DelegateCommand _AuthorizeCommand;
        private readonly DelegateCommand _CloseCommand;

        /// <summary>
        /// ECheckPaymentLock guards the detach/assign/attach swap of the eCheck; AuthorizeLock is
        /// held for the whole of an authorization run.
        /// </summary>
        private readonly object ECheckPaymentLock = new object();
        private readonly object AuthorizeLock = new object();

        public EditServiceFeeViewModel EditServiceFeeViewModel { get { return (_EditServiceFeeViewModel); } }

        public Gateway ActiveGateway
        {
            get { return (_ActiveGateway); }
            set
            {
                if (_ActiveGateway == value) return;
                _ActiveGateway = value;
                OnPropertyChanged(() => ActiveGateway);
            }
        }

        public ECheckPaymentViewModel ActiveECheckPayment
        {
            get { return (_ActiveECheckPayment); }
            set
            {
                if (_ActiveECheckPayment == value) return;

                // Taking and at once releasing AuthorizeLock makes the setter block until any
                // running DoAuthorizeCommandCore has left its lock, so the eCheck is never
                // replaced mid-authorization.
                lock (AuthorizeLock)
                {
                }

                // AttachECheck throws when the new eCheck lacks AccountDetails, Bank or
                // BillingAddress, so only null or a complete eCheck should be assigned here.
                lock (ECheckPaymentLock)
                {
                    if (_ActiveECheckPayment != null)
                        DetachECheck(_ActiveECheckPayment);

                    _ActiveECheckPayment = value;

                    if (_ActiveECheckPayment != null)
                        AttachECheck(_ActiveECheckPayment);
                }

                OnPropertyChanged(() => ActiveECheckPayment);
                // A newly assigned eCheck always starts unauthorized, which lets
                // CanDoAuthorizeCommand become true again.
                IsAuthorized = false;
            }
        }

        public override IWin32Window OwnerForm
        {
            get { return (base.OwnerForm); }
            set
            {
                base.OwnerForm = value;
                // The fee view model gets the same owner, so any dialogs it shows are parented to
                // this form.
                EditServiceFeeViewModel.OwnerForm = value;
            }
        }

        public override System.Windows.Window OwnerWindow
        {
            get { return (base.OwnerWindow); }
            set
            {
                base.OwnerWindow = value;
                EditServiceFeeViewModel.OwnerWindow = value;
            }
        }

        public bool IsAuthorizing
        {
            // True while at least one caller has set true without a matching false; e.g. true,
            // true, false leaves the counter at 1, still authorizing. Every set raises a change
            // notification, even when the result is unchanged.
            get { return (_IsAuthorizing > 0); }
            set
            {
                if (value) Interlocked.Increment(ref _IsAuthorizing);
                else Interlocked.Decrement(ref _IsAuthorizing);
                OnPropertyChanged(() => IsAuthorizing);
            }
        }

        public bool IsAuthorized
        {
            get { return (_IsAuthorized); }
            set
            {
                if (_IsAuthorized == value) return;
                _IsAuthorized = value;
                OnPropertyChanged(() => IsAuthorized);
            }
        }

        public string AuthMessage
        {
            get { return (_AuthMessage); }
            set
            {
                if (_AuthMessage == value) return;
                _AuthMessage = value;
                OnPropertyChanged(() => AuthMessage);
            }
        }

        public bool IsStripe { get; set; }

        public decimal? InvoiceNo { get; set; }

        public ICommand AuthorizeCommand { get { return (_AuthorizeCommand); } }

        public ICommand CloseCommand { get { return (_CloseCommand); } }

        public RelayClientCredentials RelayClientCredentials { get; set; }

        public CreateECheckPaymentViewModel()
        {
            _EditServiceFeeViewModel = new EditServiceFeeViewModel();
            // When a different fee is selected, its validation is switched off so it shows no
            // errors until the next Authorize.
            _EditServiceFeeViewModel.ActiveConvFeeChanged += EditServiceFeeViewModel_ActiveConvFeeChanged;

            _AuthorizeCommand = new DelegateCommand(DoAuthorizeCommand, CanDoAuthorizeCommand);
            _CloseCommand = new DelegateCommand(DoCloseCommand, CanDoCloseCommand);
        }

        private void EditServiceFeeViewModel_ActiveConvFeeChanged(object sender, EventArgs e)
        {
            var ConvFee = _EditServiceFeeViewModel.ActiveConvFee;
            if (ConvFee != null)
                ConvFee.IsValidating = false;
        }

        private void DoAuthorizeCommand()
        {
            // Runs on a background thread so the remote gateway call does not freeze the UI;
            // IsBackground keeps it from holding the process open on exit.
            var Thread = new Thread(DoAuthorizeCommandCore);
            Thread.IsBackground = true;
            Thread.Start();
        }

        private void DoAuthorizeCommandCore()
        {
            // Checked again because the state may change between the click and the thread
            // starting.
            if (!CanDoAuthorizeCommand())
                return;

            lock (AuthorizeLock)
            {
                // The worker holds AuthorizeLock, so these re-checks together with the lock keep a
                // second worker from authorizing twice.
                if (IsAuthorizing)
                    return;

                if (this.IsAuthorized)
                    return;

                var ECheck = ActiveECheckPayment;
                if (ECheck == null)
                    return;

                var ConvFee = EditServiceFeeViewModel.ActiveConvFee;

                var Gateway = ActiveGateway;
                if (Gateway == null)
                    return;

                // forcing validation creates a slight performance delay when people are typing...refactored so it is only validated on this event
                ECheck.IsValidating = true;
                ECheck.AccountDetails.IsValidating = true;
                ECheck.AccountDetails.Bank.IsValidating = true;
                ECheck.AccountDetails.BillingAddress.IsValidating = true;
                if (ConvFee != null) ConvFee.IsValidating = true;

                // Bank validity is ignored when IsStripe is set. On any failure the method returns
                // with IsAuthorized and AuthMessage untouched, and the validation flags stay on so
                // the errors remain visible.
                if (!ECheck.IsValid || !ECheck.AccountDetails.IsValid || !ECheck.AccountDetails.BillingAddress.IsValid || (!ECheck.AccountDetails.Bank.IsValid && !IsStripe)) return;
                if (ConvFee != null && !ConvFee.IsValid)
                    return;

                // This local shadows the property. The finally block writes it back, so an early
                // return, an exception or a failed result all leave the property false.
                var IsAuthorized = false;
                this.IsAuthorized = IsAuthorized;

                IsAuthorizing = true;
                UseWaitCursor = true;

                try
                {
                    // csr payment integration w/ relay
                    if (RelayClientCredentials != null)
                    {
                        // Relay path: the fee lookup sends TotalAmount, the relay URL and Web API
                        // path, the user name and the Base64-encoded password. The returned
                        // account type, its ID and the service fee are then stored on the model
                        // together with InvoiceNo, before authorization.
                        RelayServer Relay = RelayClientCredentials.RelayCompanyCredentials.RelayServer;

                        var serviceFeeResult = RelayServerWebApiUtility.GetNordabexServiceFeeInfo(new RelayFeeRequest()
                        {
                            Amount = Convert.ToDecimal(EditServiceFeeViewModel.TotalAmount),
                            RelayPostback = Relay.RelayServerURL.ToString(),
                            RelayWebApiPath = Relay.WebApiPath,
                            RelayUsername = RelayClientCredentials.UserName,
                            RelayPassword = Convert.ToBase64String(RelayClientCredentials.Password)
                        }, "ECheck");

                        ECheck.Model.InvoiceNo = InvoiceNo;
                        ECheck.Model.PaymentServicesAccountType = serviceFeeResult.AccountType;
                        ECheck.Model.PaymentServicesAccountTypeID = serviceFeeResult.AccountTypeID;
                        ECheck.Model.NORDABEXServiceFee = serviceFeeResult.ServiceFee;
                    }

                    // The amount sent to the gateway is always the fee view model's total, whether
                    // or not a relay is used.
                    ECheck.Model.Amount = EditServiceFeeViewModel.TotalAmount;

                    var Parameters = new ECheckPaymentParameters()
                    {
                        ECheckPayment = ECheck.Model,
                        GatewayID = Gateway.GatewayID,
                        Relay = RelayClientCredentials
                    };

                    var Result = RemoteObjects.Invoke((IPaymentGateway r) => r.AuthorizeECheck(Parameters));
                    // A null result returns through finally, leaving the payment unauthorized and
                    // AuthMessage unchanged.
                    if (Result == null)
                        return;

                    if (Result.Success)
                    {
                        IsAuthorized = true;

                        var Builder = new StringBuilder();
                        Builder.AppendInNewLine(Result.ResponseMessage);
                        // The message is the gateway's response text, followed on a new line by
                        // the localized auth-code text formatted with Result.AuthCode.
                        Builder.AppendInNewLine(CustomMessage.Get(ResourceHolder.GetMessage((ControlEnumerations.ClientExceptionName)ClientExceptionName.AuthCodeWithValue), Result.AuthCode));
                        AuthMessage = Builder.ToString();

                        ECheck.AuthorizationCode = Result.AuthCode;
                        ECheck.Reference = Result.ResponseMessage;
                        // Falls back to AuthCode as the transaction ID when the gateway returns a
                        // null or empty TransactionID.
                        ECheck.TransactionID = String.IsNullOrEmpty(Result.TransactionID) ? Result.AuthCode : Result.TransactionID;
                    }
                    else
                    {
                        AuthMessage = Result.ResponseMessage;
                    }
                }

                catch (FacadeException Exception)
                {
                    // FacadeException is shown with its own default message-box handling; any
                    // other exception is shown as ErrorType.Error.
                    this.ShowMessageBox(Exception);
                }
                catch (Exception Exception)
                {
                    this.ShowMessageBox(Exception, ErrorType.Error);
                }
                finally
                {
                    // IsAuthorized is set before IsAuthorizing is cleared, so the command's
                    // can-execute never briefly sees both as false after a success.
                    this.IsAuthorized = IsAuthorized;

                    UseWaitCursor = false;
                    IsAuthorizing = false;
                }
            }
        }

        private bool CanDoAuthorizeCommand()
        {
            // Enabled only for a complete eCheck with a gateway selected, and only while no
            // authorization is running or has succeeded.
            return IsValidECheckPayment(ActiveECheckPayment) && ActiveGateway != null && !IsAuthorizing && !IsAuthorized;
        }

        private void DoCloseCommand()
        {
            if (!CanDoCloseCommand())
                return;

            // Waits for a running authorization to release the lock, so the close result reflects
            // its outcome.
            lock (AuthorizeLock)
            {
            }

            // The authorization outcome is passed as the close result.
            RaiseRequestClose(IsAuthorized);
        }

        private bool CanDoCloseCommand()
        {
            return !IsAuthorizing;
        }

        private void AttachECheck(ECheckPaymentViewModel ECheck)
        {
            // Attachment requires a non-null eCheck with every nested part present; see
            // IsValidECheckPayment.
            if (ECheck == null)
                throw new ArgumentNullException("ECheck");

            if (!IsValidECheckPayment(ECheck))
                throw new ArgumentException("ECheck is missing properties.");

            // Validation is turned off so the fields show no errors while the user types;
            // Authorize switches it back on.
            ECheck.IsValidating = false;
            ECheck.AccountDetails.IsValidating = false;
            ECheck.AccountDetails.Bank.IsValidating = false;
            ECheck.AccountDetails.BillingAddress.IsValidating = false;
            // Limits billing-address validation to its first line.
            ECheck.AccountDetails.BillingAddress.ValidateAddress1Only = true;
        }

        private void DetachECheck(ECheckPaymentViewModel ECheck)
        {
            // Beyond the null check, detaching does nothing with the old eCheck.
            if (ECheck == null)
                throw new ArgumentNullException("ECheck");
        }

        private bool IsValidECheckPayment(ECheckPaymentViewModel ECheckPayment)
        {
            // Only valid if all required parameters are there.
            return (ECheckPayment != null && ECheckPayment.AccountDetails != null && ECheckPayment.AccountDetails.Bank != null && ECheckPayment.AccountDetails.BillingAddress != null);
        }

        protected override string GetFormText()
        {
            // The dialog title comes from the "ECheckPayment" resource string.
            return (ResourceHolder.GetString("ECheckPayment"));
        }

        protected override void OnFormClosed(object sender, FormClosingEventArgs e)
        {
            // The base handler runs first; afterwards Cancel is set to true while IsAuthorizing is
            // true.
            base.OnFormClosed(sender, e);

            // If we are authorizing, we don't want to close yet.
            e.Cancel = !CanDoCloseCommand();
        }
    }
}
