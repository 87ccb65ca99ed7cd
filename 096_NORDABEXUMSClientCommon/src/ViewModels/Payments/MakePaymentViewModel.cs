/*
 * Takes a payment from start to finish. It authorizes each credit card and eCheck pay method that
 * is not yet authorized through the configured gateway, then, if asked, saves the payment through
 * a WCF service and copies the server-assigned values back onto the view model. Control runs from
 * Save or SaveAsync into SaveCore, then AuthorizeGatewayPayMethods, which runs
 * MakeCreditCardPayment before MakeeCheckPayment and skips eCheck when the card step fails, then
 * CreatePayment and ApplyPaymentIDs. Three busy flags, kept as ints and swapped with Interlocked,
 * raise PropertyChanged. Paired started and finished events bracket each phase, and SaveFinished
 * is raised from a finally block.
 */
namespace NORDABEX.UMS.Client.Common.ViewModels.Payments
{
    using GatewayExtensions = NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway.Extensions.GatewaySharedExtensions;

    using System;
    using System.Data;
    using System.Linq;
    using System.ServiceModel;
    using System.ServiceModel.Security;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Text;
    using System.Windows;
    using System.Windows.Forms;

    using UMS.Client.Utils;
    using UMS.Client.Common.Utils;
    using UMS.Client.Common.Windows.Payments;
    using GatewayVendor = NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway.GatewayVendor;
    using FactoryWCF = Nordabex.Ums.Wcf.Infrastructure.Shared.WcfFactoryController;
    using UMS.FWK.UI;
    using UMS.Interfaces;
    using UMS.ExceptionManager;
    using UMS.Shared;
    using UMS.Shared.Models;
    using UMS.Shared.Models.Payments;
    using UMS.Shared.Models.Payments.RecurringPayments;
    using UMS.Shared.Models.Payments.RelayServer;
    using UMS.SDK.Client.ExternalInterfaces.PaymentGateWay;
    using UMS.SDK.Common.ExternalInterfaces.PaymentGateway;
    using UMS.SDK.Common.ExternalInterfaces.PaymentGateway.Enums;
    using UMS.SDK.Common.ExternalInterfaces.Relay;
    using UMS.SDK.Common.Utils;
    using UMS.SDK.Common.Utils.Extensions;
    using UMS.Client.ViewModels;
    using UMS.Client.ViewModels.Common;
    using UMS.Client.ViewModels.Payments;
    using Presentation.Windows;
    using UMS.FWK.UI.Browser;

    using SD = FWK.UI.ControlEnumerations.ClientExceptionName;
    using FWK.UI;

    public class MakePaymentViewModel : ViewModelBase
    {
        /// <summary>
        /// Busy flags stored as 0 or 1 so the setters can swap them atomically with Interlocked.
        /// The getters treat any positive value as true.
        /// </summary>
        private int _IsSaving;
        private int _IsMakingCreditCardPayment;
        private int _IsMakingeCheckPayment;

        private static bool RemoteCertificateValidationCallback(Object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors) { return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None; }

        #region Properties

        /// <summary>
        /// True while SaveCore runs. It is set at the start of SaveCore and cleared in SaveCore's
        /// finally block. Every assignment raises PropertyChanged, even when the value does not
        /// change.
        /// </summary>
        public bool IsSaving
        {
            get { return _IsSaving > 0; }
            set
            {
                if (value)
                {
                    Interlocked.Exchange(ref _IsSaving, 1);
                }
                else
                {
                    Interlocked.Exchange(ref _IsSaving, 0);
                }

                OnPropertyChanged(() => IsSaving);
            }
        }

        /// <summary>
        /// True only while the authorization loop in MakeCreditCardPayment runs. It is cleared in
        /// that method's finally block, so an exception inside the loop still resets it.
        /// </summary>
        public bool IsMakingCreditCardPayment
        {
            get { return _IsMakingCreditCardPayment > 0; }
            set {
                if (value)
                {
                    Interlocked.Exchange(ref _IsMakingCreditCardPayment, 1);
                }
                else
                {
                    Interlocked.Exchange(ref _IsMakingCreditCardPayment, 0);
                }

                OnPropertyChanged(() => IsMakingCreditCardPayment);
            }
        }

        /// <summary>
        /// True only while the eCheck authorization loop in MakeeCheckPayment runs. It is reset in
        /// that method's finally block on every exit from the loop, including the early return on a
        /// failed pay method.
        /// </summary>
        public bool IsMakingeCheckPayment
        {
            get { return _IsMakingeCheckPayment > 0; }
            set
            {
                if (value)
                {
                    Interlocked.Exchange(ref _IsMakingeCheckPayment, 1);
                }
                else
                {
                    Interlocked.Exchange(ref _IsMakingeCheckPayment, 0);
                }

                OnPropertyChanged(() => IsMakingeCheckPayment);
            }
        }

        /// <summary>
        /// Parent window for the message box, the hosted payment form controller, the card-present
        /// authorization and the fee and eCheck dialogs. CreateWebBrowserForm checks it for null
        /// before use.
        /// </summary>
        public IWin32Window Owner { get; set; }

        #endregion

        #region Events

        /// <summary>
        /// Raised by SaveCore before any gateway work starts. A null payment or a type mismatch
        /// throws before this event, so neither SaveStarted nor SaveFinished fires in that case.
        /// </summary>
        public event EventHandler SaveStarted;

        /// <summary>
        /// Carries the saved Payment (null when nothing was saved), the ServiceResult and any
        /// exception caught by the general catch block. Security faults and sender faults arrive
        /// with a null error.
        /// </summary>
        public event EventHandler<SaveFinishedEventArgs> SaveFinished;

        /// <summary>
        /// Raised only after the card gateway and the relay credentials have been resolved. When no
        /// card pay method needs authorization, or a lookup throws, neither this event nor
        /// CreditCardPaymentFinished fires.
        /// </summary>
        public event EventHandler CreditCardPaymentStarted;

        public event EventHandler CreditCardPaymentFinished;

        /// <summary>
        /// Follows the same rule as the card events: it fires only after the eCheck gateway and any
        /// relay credentials are resolved, and never when no eCheck pay method needs authorization.
        /// </summary>
        public event EventHandler eCheckPaymentStarted;

        public event EventHandler eCheckPaymentFinished;

        #endregion

        #region Constructor

        public MakePaymentViewModel()
        {
        }

        #endregion

        #region Event Functions

        #endregion

        #region Methods

        /// <summary>
        /// Awaits the full flow and also saves the transactions, so a successful authorization is
        /// always persisted.
        /// </summary>
        public async Task<ServiceResult> Save(PaymentViewModel payment)
        {
            return await this.Save(payment, true);
        }

        /// <summary>
        /// Checks for a null payment before any event or flag changes, then awaits SaveCore and
        /// returns its result. Gateway and service exceptions are turned into a failed result and
        /// are not thrown to the caller.
        /// </summary>
        public async Task<ServiceResult> Save(PaymentViewModel payment, bool saveTransactions)
        {
            if (payment == null) { throw new ArgumentNullException("Payment"); }

            return await this.SaveCore(payment, saveTransactions);
        }
        /// <summary>
        /// Sets IsSaving at once, so a bound UI shows the busy state before the worker thread
        /// starts. This overload always saves the transactions.
        /// </summary>
        public void SaveAsync(PaymentViewModel payment)
        {
            IsSaving = true;
            SaveAsync(payment, true);
        }
        /// <summary>
        /// Returns without a result. Callers learn the outcome only through SaveFinished, and that
        /// event is raised on the worker thread rather than the caller's thread.
        /// </summary>
        public void SaveAsync(PaymentViewModel payment, bool saveTransactions)
        {
            if (payment == null) { throw new ArgumentNullException("Payment"); }

            Thread Thread = new Thread
            (
                async () => 
                {
                    await SaveCore(payment, saveTransactions);
                }
            );

            // A background thread does not keep the process alive, so closing the application does
            // not wait for the save to finish.
            Thread.IsBackground = true;
            Thread.Start();
        }

        /// <summary>
        /// Takes the payment as an object and casts it back. A value of any other type throws
        /// before events are raised. On gateway success with SaveTransactions true, it creates the
        /// payment, copies IDs back and checks for unposted shutoffs. In every other case it only
        /// fills in the failure status and message.
        /// </summary>
        private async Task<ServiceResult> SaveCore(object state, bool SaveTransactions)
        {
            var payment = state as PaymentViewModel;

            if (payment == null)
                throw new ArgumentException("Type mismatch");

            // completedPayment stays null unless CreatePayment returns. error is set only by the
            // general catch block.
            Payment completedPayment = null;
            Exception error = null;
            // A new ServiceResult is the result returned when authorization succeeds but
            // SaveTransactions is false. In that case Status is never assigned here, and Message
            // can only come from the authorization reference.
            ServiceResult serviceResult = new ServiceResult();

            this.RaiseEvent(SaveStarted);
            IsSaving = true;

            try
            {
                var result = await this.AuthorizeGatewayPayMethods(payment);

                // Persisting needs both a successful authorization and the SaveTransactions flag.
                // A success with SaveTransactions false falls into the else branch and leaves
                // Status untouched.
                if (result.PaymentGatewayResultType == PaymentGatewayResultType.Success && SaveTransactions)
                {
                    // Stamps the local machine ID onto the model before it is sent, so the server
                    // receives it with the payment.
                    payment.Model.Machine.MachineID = CommonUtils.MachineID;
                    // The service returns the saved payment and fills serviceResult through its
                    // out parameter.
                    completedPayment = FactoryWCF.Invoke<IPayment2, Payment>(p => p.CreatePayment(payment.Model, out serviceResult));

                    // Copies the saved values back before the status is checked, so the view model
                    // reflects the server copy as soon as the call returns.
                    ApplyPaymentIDs(payment, completedPayment);

                    // Only after a successful save, and only when the pay master has at least one
                    // unposted shutoff transaction, the user gets a Yes/No warning. Choosing Yes
                    // deletes those transactions, and any other answer leaves them in place.
                    if (serviceResult.Status == Status.Success && this.GetUnpostedShutoffTransactions(completedPayment.PayMasterID))
                    {
                        if (this.ShowMessageBox(Owner, ResourceHolder.GetMessage(SD.AddPaymentMachineUpdFail), ResourceHolder.GetString("UnpostedShutoffs"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                            this.RemoveUnpostedShutoffTransactions(completedPayment.PayMasterID);
                    }
                }
                else
                {
                    // Status is set to Failure only for a gateway failure. The message logic below
                    // also runs on the success path when SaveTransactions is false.
                    if (result.PaymentGatewayResultType != PaymentGatewayResultType.Success)
                    {
                        serviceResult.Status = Status.Failure;
                    }

                    // The gateway's authorization reference takes priority as the user-facing
                    // message.
                    if (result.PaymentAuthorization != null)
                    {
                        serviceResult.Message = result.PaymentAuthorization.Reference;
                    }

                    // A localized fallback is used only when no reference was supplied. For
                    // example, AuthFailed with a null authorization gives the CCAuthFailed
                    // message. Success has no case, so its message stays empty.
                    if (string.IsNullOrEmpty(serviceResult.Message))
                    {
                        switch (result.PaymentGatewayResultType)
                        {
                            case PaymentGatewayResultType.AuthFailed:
                                serviceResult.Message = ResourceHolder.GetMessage(SD.CCAuthFailed);
                                break;
                            case PaymentGatewayResultType.DeclineFailed:
                                serviceResult.Message = ResourceHolder.GetMessage(SD.CCProcessDeclined);
                                break;
                            case PaymentGatewayResultType.ErrorLogFailed:
                                serviceResult.Message = ResourceHolder.GetMessage(SD.CCErrorLogFailed);
                                break;
                            case PaymentGatewayResultType.GatewayFailed:
                                serviceResult.Message = ResourceHolder.GetMessage(SD.GatewayError);
                                break;
                            case PaymentGatewayResultType.InternalFailure:
                                serviceResult.Message = ResourceHolder.GetMessage(SD.CCProcessorError);
                                break;
                            case PaymentGatewayResultType.SecurityFailed:
                                serviceResult.Message = ResourceHolder.GetMessage(SD.CCSecurityFailed);
                                break;
                        }
                    }
                }
            }
            catch (MessageSecurityException ex)
            {
                // Raised by WCF message security. It is published, and the message comes from the
                // inner exception when there is one, otherwise from the exception itself.
                ExceptionManager.Publisher.Publish(ex);
                
                serviceResult.Status = Status.Failure;
                serviceResult.Message = (ex.InnerException ?? ex).Message;
            }
            catch (FaultException ex) when (ex.Code.IsPredefinedFault && ex.Code.IsSenderFault)
            {
                ExceptionManager.Publisher.Publish(ex);

                serviceResult.Status = Status.Failure;
                serviceResult.Message = (ex.InnerException ?? ex).Message;
            }
            catch (Exception ex)
            {
                // The exception is published and kept in error, but not rethrown, so callers
                // always get a ServiceResult back. Failures in the card and eCheck steps arrive
                // here because those steps throw on missing configuration.
                ExceptionManager.Publisher.Publish(ex);
                
                error = ex;
                serviceResult.Status = Status.Failure;
                serviceResult.Message = (ex.InnerException ?? ex).Message;
            }
            finally
            {
                // Runs on every path once SaveStarted has fired, so the busy flag is cleared and
                // SaveFinished is raised even after an exception.
                IsSaving = false;
                OnSaveFinished(completedPayment, serviceResult, error);
            }

            return serviceResult;
        }

        /// <summary>
        /// Clears the convenience fee and fee tax on every pay method detail before any gateway
        /// call. The fee steps in the card and eCheck flows then set them again for each pay method
        /// they process.
        /// </summary>
        private async Task<PaymentGatewayResult> AuthorizeGatewayPayMethods(PaymentViewModel Payment)
        {
            Payment.PayMethodDetails.Do
            (
                pmd =>
                {
                    pmd.Model.ConvFeeApplied = decimal.Zero;
                    pmd.Model.ConvFeeTaxApplied = decimal.Zero;
                }
            );

            // Credit cards go first. On any non-success result the eCheck step is skipped and the
            // card result is returned as is.
            var preResult = await this.MakeCreditCardPayment(Payment);

            if (preResult.PaymentGatewayResultType != PaymentGatewayResultType.Success) { return preResult; }

            preResult = await this.MakeeCheckPayment(Payment);

            return preResult;
        }

        /// <summary>
        /// Attaches the model property-changed listener for the duration of the copy. The finally
        /// block detaches it even if a copy throws. The payment and receipt base values are always
        /// copied.
        /// </summary>
        private void ApplyPaymentIDs(PaymentViewModel OriginalPayment, Payment CompletedPayment)
        {
            OriginalPayment.AttachModelPropertyChangedListener();

            try
            {
                OriginalPayment.Model.ApplyModelBaseValues(CompletedPayment);
                OriginalPayment.Model.Receipt.ApplyModelBaseValues(CompletedPayment.Receipt);

                // Child rows are matched by position, and only when both lists exist and have the
                // same length. For example, two original pay method details and two returned ones
                // map index 0 to 0 and 1 to 1. Three against two copies none.
                if (OriginalPayment.Model.PayMethodDetails != null && CompletedPayment.PayMethodDetails != null)
                {
                    if (CompletedPayment.PayMethodDetails.Count == OriginalPayment.Model.PayMethodDetails.Count)
                    {
                        for (int Index = 0; Index < OriginalPayment.Model.PayMethodDetails.Count; Index++)
                        {
                            OriginalPayment.Model.PayMethodDetails[Index].ApplyModelBaseValues(CompletedPayment.PayMethodDetails[Index]);
                        }
                    }
                }

                if (OriginalPayment.Model.PayTrans != null && CompletedPayment.PayTrans != null)
                {
                    if (CompletedPayment.PayTrans.Count == OriginalPayment.Model.PayTrans.Count)
                    {
                        for (int Index = 0; Index < OriginalPayment.Model.PayTrans.Count; Index++)
                        {
                            OriginalPayment.Model.PayTrans[Index].ApplyModelBaseValues(CompletedPayment.PayTrans[Index]);
                        }
                    }
                }
            }
            finally
            {
                OriginalPayment.DetachModelPropertyChangedListener();
            }
        }

        /// <summary>
        /// Returns true when the administration service returns at least one row for this pay
        /// master.
        /// </summary>
        private bool GetUnpostedShutoffTransactions(long PayMasterID)
        {
            bool HasUnpostedShutoff = false;

            var records = RemoteObjects.Invoke<IAdministration, DataTable>(r => r.GetUnpostedShutoffTransactions(PayMasterID));

            if (records.Rows.Count > 0)
            { HasUnpostedShutoff = true; }

            return HasUnpostedShutoff;
        }

        /// <summary>
        /// Deletes the unposted shutoff transactions through the service. SaveCore calls it only
        /// after the user answers Yes.
        /// </summary>
        private void RemoveUnpostedShutoffTransactions(long PayMasterID)
        {
            RemoteObjects.Invoke<IAdministration>(r => r.DeleteUnpostedShutoffTransactions(PayMasterID));
        }

        /// <summary>
        /// Authorizes each credit card pay method not yet marked authorized, stopping at the first
        /// failure. It either authorizes the card directly or goes through the relay server's
        /// hosted payment form. It returns the last result, or Success when there is nothing to do.
        /// </summary>
        private async Task<PaymentGatewayResult> MakeCreditCardPayment(PaymentViewModel Payment)
        {
            var PayMethods = Payment.PayMethodDetails.Where
            (
                pmd => pmd.PayMethod.CorePayMethod == CorePayMethod.CreditCard && 
                !pmd.IsCreditCardPaymentAuthorized
            );

            // Starts as Success, so with no matching pay methods the method returns without any
            // gateway call, event or flag change.
            PaymentGatewayResult Result = new PaymentGatewayResult(PaymentGatewayResultType.Success, null);

            if (!PayMethods.Any()) { return Result; }

            // Both lookups throw when the payment has no pay transaction marked as the customer
            // source.
            int SourceLocationID = GetSourcePaymentLocationID(Payment);
            int SourceCustomerID = GetSourcePaymentCustomerID(Payment);

            Gateway CreditCardGateway;

            // A positive source location ID selects the location's gateway association. Otherwise
            // the customer's association is used.
            if (SourceLocationID > 0)
            {
                CreditCardGateway = FactoryWCF.Invoke<IAdministration, Gateway>(a => a.FetchLocationGatewayAssociation(SourceLocationID, Shared.Models.GatewayType.CreditCardGateway));
            }
            else
            {
                CreditCardGateway = FactoryWCF.Invoke<IAdministration, Gateway>(a => a.FetchCustomerGatewayAssociation(SourceCustomerID, Shared.Models.GatewayType.CreditCardGateway));
            }

            if (CreditCardGateway == null) { throw new InvalidOperationException("No credit card gateway defined."); }

            // The client-side provider is chosen by the gateway's vendor.
            var Provider = PaymentGatewayClientManager.Instance.GetCreditCardProvider(CreditCardGateway.Vendor);

            // Relay credentials are fetched by the source location ID and are required for every
            // card payment. Missing credentials, company credentials or relay server throw before
            // any card event fires.
            RelayClientCredentials RelayClientCredentials = FactoryWCF.Invoke<IAdministration, RelayClientCredentials>(a => a.FetchLocationRelayClientCredentialsAssociation(SourceLocationID));

            if (RelayClientCredentials == null || RelayClientCredentials.RelayCompanyCredentials == null || RelayClientCredentials.RelayCompanyCredentials.RelayServer == null)
            { throw new InvalidOperationException("No relay client credentials defined."); }

            this.RaiseEvent(CreditCardPaymentStarted);
            IsMakingCreditCardPayment = true;

            try
            {
                foreach (var PayMethod in PayMethods)
                {
                    // The fee step may show a dialog. If the user cancels it, or there is no
                    // customer source, the method returns InternalFailure, and the finally block
                    // still clears the flag and raises the finished event.
                    if (!this.SetCreditCardConvFee(Payment, PayMethod))
                    { return new PaymentGatewayResult(PaymentGatewayResultType.InternalFailure, null); }

                    // A fresh Authorization carries the gateway's test-mode setting for this
                    // attempt. On success it is replaced below by the gateway's authorization.
                    PayMethod.Model.Authorization = new Authorization { TestModePayment = CreditCardGateway.TestMode };

                    string VendorSettings;

                    // Card-present pay methods use the gateway's card-present settings and all
                    // others use its regular settings. An empty settings string throws with a
                    // localized message.
                    if (PayMethod.IsCardPresent)
                    {
                        VendorSettings = CreditCardGateway.CardPresentSettings;

                        if (string.IsNullOrEmpty(VendorSettings))
                        { throw new InvalidOperationException(ResourceHolder.GetMessage(SD.CCCardPresentSettingsNull)); }
                    }
                    else
                    {
                        VendorSettings = CreditCardGateway.Settings;

                        if (string.IsNullOrEmpty(VendorSettings))
                        { throw new InvalidOperationException(ResourceHolder.GetMessage(SD.CCPaymentGatewaySettingsNull)); }
                    }

                    PaymentGatewayParameter Parameter = CreateGatewayParameter(Payment, PayMethod, VendorSettings, CreditCardGateway);

                    // A provider that fails to initialize with these parameters ends the card step
                    // with InternalFailure.
                    if (!Provider.Initialize(Parameter))
                    { return new PaymentGatewayResult(PaymentGatewayResultType.InternalFailure, null); }

                    // The payment is registered with the relay before either authorization path
                    // runs.
                    RelayUtils.RegisterRelayPayment(RelayClientCredentials, Parameter, Provider);

                    // A card-present payment is authorized directly only when the provider cannot
                    // host a payment form for it. Every other card goes through the relay server's
                    // hosted form.
                    if (PayMethod.IsCardPresent && !Provider.CanDoHostedPaymentForm(Parameter))
                    {
                        Authorization Authorization = GatewayExtensions.Cast<Authorization>(Provider.AuthorizeCardPresent(Parameter, this.Owner));

                        PaymentGatewayResultType ResultType = PaymentGatewayResultType.Success;

                        // A direct authorization counts as successful only when it returns a
                        // non-empty transaction ID. A null authorization or an empty ID becomes
                        // AuthFailed.
                        if (string.IsNullOrEmpty(Authorization?.TransactionID))
                        { ResultType = PaymentGatewayResultType.AuthFailed; }
                        
                        Result = new PaymentGatewayResult(ResultType, Authorization);
                    }
                    else
                    {
                        Result = await this.MakeRelayServerPayment(RelayClientCredentials, Parameter, Provider);
                    }

                    // The first failure ends the loop. Pay methods already authorized in this loop
                    // stay authorized and locked, and the failing result is returned.
                    if (Result.PaymentGatewayResultType != PaymentGatewayResultType.Success) 
                    { break; }

                    // Marking the pay method authorized excludes it from the next run, so a retry
                    // after a later failure does not charge it again. Locking follows the
                    // authorization.
                    PayMethod.IsCreditCardPaymentAuthorized = true;
                    PayMethod.Model.Authorization = Result.PaymentAuthorization;
                    PayMethod.IsLocked = true;

                    //Save authorization
                    if (PayMethod.StorePaymentDetails)
                        SaveRecurringToken(Result.PaymentAuthorization, CreditCardGateway, SourceCustomerID, PayMethod);
                }
            }
            catch
            {
                // The exception is rethrown, so it reaches SaveCore's catch blocks and becomes a
                // failed ServiceResult there.
                Result = new PaymentGatewayResult(PaymentGatewayResultType.InternalFailure, null);
                throw;
            }
            finally
            {
                // Runs whenever the loop was entered, clearing the flag and raising the finished
                // event on success, failure, early return or exception.
                IsMakingCreditCardPayment = false;
                this.RaiseEvent(CreditCardPaymentFinished);
            }

            return Result;
        }

        /// <summary>
        /// Uses the authorization's transaction ID as both the customer token and the payment
        /// token. It creates the token through the service, then looks up the customer's existing
        /// recurring payment. If one exists, its RecurPayID and RowVersion are copied onto the
        /// record before it is persisted.
        /// </summary>
        private void SaveRecurringToken(Shared.Models.Payments.Authorization auth, Gateway ccGateway, int sourceCustomerID, PayMethodDetailViewModel item)
        {
            var recurringPaymentToken = new RecurringPaymentToken() { CustomerToken = auth.TransactionID, PaymentToken = auth.TransactionID };
            recurringPaymentToken = FactoryWCF.Invoke<IPayment2, RecurringPaymentToken>(p => p.CreatePaymentToken(recurringPaymentToken));
            var payTokenID = recurringPaymentToken.PaymentTokenID;

            var tmpCustomer = new Customer { CustomerID = sourceCustomerID };

            var pr = FactoryWCF.Invoke<IPayment, RecurringPayment>(PaymentObject => PaymentObject.FetchRecurringPayment(tmpCustomer));

            RecurringPayment recurPay = new RecurringPayment()
            {
                PayIdentifier = payTokenID,
                RecurringPaymentToken = recurringPaymentToken,
                Customer = new Customer { CustomerID = sourceCustomerID },
                PaymentMethod = new PaymentMethod { CorePayMethod = CorePayMethod.CreditCard, PayMethodID = 2},
                ChangeAllDraftInfo = false,
                IsActive = true,
                WillPrenotify = false,
                RecurringPayOption = new RecurringPayOption { ID = item.SelectedRecurringPayOption.ID },
                IncludeCreditBalCust = item.IncludeZeroCreditBalance && item.SelectedRecurringPayOption.ID == RecurringPayOptionType.BalanceDue
            };

            if (pr != null)
            {
                recurPay.RowVersion = pr.RowVersion;
                recurPay.RecurPayID = pr.RecurPayID;
            }

            decimal d;
            // The amount is converted to text and parsed back. When parsing fails, MaxAmt is left
            // at its default.
            bool ret = decimal.TryParse(item.RecurringPaymentAmount.ToString(), out d);
            if (ret)
                recurPay.MaxAmt = d;           

            recurPay = FactoryWCF.Invoke<IPayment2, RecurringPayment>(p => p.PersistRecurringPayment(recurPay));
        }

        /// <summary>
        /// Builds the gateway request for one pay method from the gateway, the pay method and the
        /// payment's customer-source account. Amount adds the fees to the tendered amount: for
        /// example, 100.00 tendered with a 2.50 fee and 0.20 fee tax gives 102.70. ServiceFee and
        /// ServiceFeeTax carry the fee parts separately.
        /// </summary>
        private static PaymentGatewayParameter CreateGatewayParameter(PaymentViewModel Payment, PayMethodDetailViewModel PayMethodDetail, string VendorSettings, Gateway Gateway)
        {
            PaymentGatewayParameter Parameter = new PaymentGatewayParameter();
            Parameter.Vendor = Gateway.Vendor.VendorID.ToEnum<GatewayVendor>();
            // Card presence applies only to credit cards. Every other pay method is sent as not
            // card-present.
            Parameter.CardPresent = PayMethodDetail.PayMethod.CorePayMethod == CorePayMethod.CreditCard ? PayMethodDetail.IsCardPresent : false;
            // Settings are parsed from the vendor settings string, then TestMode is overwritten
            // with the gateway's own flag.
            Parameter.Settings = PaymentGatewayUtils.CreateGatewaySettings(VendorSettings);
            Parameter.Settings.TestMode = Gateway.TestMode;
            Parameter.Amount = PayMethodDetail.Model.AmountTendered + PayMethodDetail.Model.ConvFeeApplied + PayMethodDetail.Model.ConvFeeTaxApplied;
            Parameter.PopulateBillingInfo = CompanyOptions.Instance.WillPopulateHPF;
            Parameter.ServiceFee = PayMethodDetail.Model.ConvFeeApplied;
            Parameter.ServiceFeeTax = PayMethodDetail.Model.ConvFeeTaxApplied;
            Parameter.PaymentDate = Payment.PaymentDate;
            Parameter.Type = PayMethodDetail.PayMethod.CorePayMethod == CorePayMethod.CreditCard ? UMS.SDK.Common.ExternalInterfaces.PaymentGateway.GatewayType.CreditCardGateway : UMS.SDK.Common.ExternalInterfaces.PaymentGateway.GatewayType.EcheckGateway;

            // Customer, billing and location fields come from the first pay transaction marked as
            // the customer source. When there is none, they keep their defaults.
            Account Account = Payment.PayTrans.Where(c => c.IsPaymentCustomerSource).Select(c => c.Model.Account).FirstOrDefault();
            if (Account != null)
            {
                var cust = Account.Customer;
                Parameter.CompanyID = Account.CompanyID;
                Parameter.CompanyName = Account.Company.CompanyName;
                Parameter.CustomerID = Account.CustomerID;
                Parameter.AccountNo = cust.AccountNo;
                Parameter.FirstName = cust.PersonFName;
                Parameter.LastName = cust.PersonLName;
                // The billing address comes from the customer's first address, and only when the
                // customer has at least one. Country stays null when the address has none.
                if (cust.CustomerAddresses != null && cust.CustomerAddresses.Count > 0)
                {
                    CustomerAddress custAddress = cust.CustomerAddresses.First();
                    Parameter.AddressLine1 = custAddress.Address1;
                    Parameter.AddressLine2 = custAddress.Address2;
                    Parameter.City = custAddress.City;
                    Parameter.State = custAddress.State.StateAbv;
                    Parameter.ZipCode = custAddress.ZIPCode;
                    Parameter.Country= custAddress.Country != null ? custAddress.Country.CountryAbv : null;
                }

                Parameter.LocationID = Account.LocationID;
                Parameter.LocationNo = Account.Location.LocationNo;

                Parameter.PhoneNumber = cust.PhoneNumber;
                Parameter.Email = cust.Email;
                Parameter.CustomData = string.Empty;
                Parameter.Username = string.Empty;

                // CustomData gains a user part and then an account part. For example, user u1 with
                // account 100 gives "User: u1 Acct: 100", and with no user ID it gives "Acct:
                // 100".
                if (!string.IsNullOrEmpty(AccessManager.UserID))
                {
                    Parameter.Username = AccessManager.UserID;
                    Parameter.CustomData += "User: " + Parameter.Username + " ";
                }

                if (!string.IsNullOrEmpty(cust.AccountNo))
                {
                    Parameter.CustomData += "Acct: " + cust.AccountNo;
                }
            }
            
            // These are set whether or not a source account was found. CompanyName is always
            // replaced with the signed-in company, overriding the account's company name set
            // above.
            Parameter.UserIdNo = AccessManager.UserIDNo;
            Parameter.GatewayID = Gateway.GatewayID;
            Parameter.CompanyName = AccessManager.Company;
            return Parameter;
        }

        /// <summary>
        /// Runs the relay hosted-payment flow through a controller built with the relay credentials
        /// and Owner. It converts the response's result type and transaction result into a
        /// PaymentGatewayResult.
        /// </summary>
        private async Task<PaymentGatewayResult> MakeRelayServerPayment(RelayClientCredentials RelayClientCredentials, PaymentGatewayParameter Parameter, IPaymentGatewayClientProvider Provider)
        {
            HostedPaymentFormController PaymentFormController = new HostedPaymentFormController(RelayClientCredentials, Owner);

            RelayGatewayResponse RelayGatewayResponse = await this.InvokeExpression(() => PaymentFormController.MakeRelayServerPayment(Parameter, Provider, null));

            return new PaymentGatewayResult(RelayGatewayResponse.ResultType, RelayGatewayResponse.TransactionResult);
        }

        /// <summary>
        /// Authorizes each eCheck pay method not yet authorized, stopping at the first failure. On
        /// the relay path it posts through the relay server like a card. Otherwise it opens the
        /// eCheck entry dialog, and the dialog's outcome decides the result.
        /// </summary>
        private async Task<PaymentGatewayResult> MakeeCheckPayment(PaymentViewModel Payment)
        {
            var PayMethods = Payment.PayMethodDetails.Where
            (
                pmd => pmd.PayMethod.CorePayMethod == CorePayMethod.eCheck && 
                !pmd.IseCheckPaymentAuthorized
            );

            PaymentGatewayResult Result = new PaymentGatewayResult(PaymentGatewayResultType.Success, null);

            // With no eCheck pay methods pending, the method returns Success without any lookup,
            // event or flag change.
            if (!PayMethods.Any()) { return Result; }

            Gateway ActiveGateway = null;
            var CanUseRelayServer = GatewayProviderCapabilities.RelayServerSecure |
                                    GatewayProviderCapabilities.RelayServerUnsecure;

            RelayClientCredentials RelayClientCredentials = null;
            int SourceLocationID = GetSourcePaymentLocationID(Payment);
            int SourceCustomerID = GetSourcePaymentCustomerID(Payment);

            // Chooses the gateway the same way as the card step: by location association when the
            // source location ID is positive, otherwise by customer association.
            if (SourceLocationID > 0)
            {
                ActiveGateway = FactoryWCF.Invoke<IAdministration, Gateway>(a => a.FetchLocationGatewayAssociation(SourceLocationID, Shared.Models.GatewayType.EcheckGateway));
            }
            else
            {
                ActiveGateway = FactoryWCF.Invoke<IAdministration, Gateway>(a => a.FetchCustomerGatewayAssociation(SourceCustomerID, Shared.Models.GatewayType.EcheckGateway));
            }

            if (ActiveGateway == null) { throw new InvalidOperationException("No eCheck gateway defined."); }

            var eCheckProvider = PaymentGatewayClientManager.Instance.GetEcheckProvider(ActiveGateway.Vendor);
            // Relay credentials are fetched up front only for a provider reporting the combined
            // relay server capabilities. Missing credentials then throw before any eCheck event
            // fires.
            if (eCheckProvider != null && eCheckProvider.HasCapabilities(CanUseRelayServer))
            {
                RelayClientCredentials = FactoryWCF.Invoke<IAdministration, RelayClientCredentials>(a => a.FetchLocationRelayClientCredentialsAssociation(SourceLocationID));

                if (RelayClientCredentials == null || RelayClientCredentials.RelayCompanyCredentials == null || RelayClientCredentials.RelayCompanyCredentials.RelayServer == null)
                { throw new InvalidOperationException("No relay client credentials defined."); }
            }

            // auth and resultType are written by the dialog lambda below, and the dialog path
            // resets them on each pass.
            Authorization auth = new Authorization();
            PaymentGatewayResultType resultType = default(PaymentGatewayResultType);
            this.RaiseEvent(eCheckPaymentStarted);
            IsMakingeCheckPayment = true;

            try
            {
                // The dialog path prefills the customer's name, address and account number from
                // this pay transaction.
                PayTranViewModel SrcPayTran = Payment.PayTrans.Where(o => o.IsPaymentCustomerSource).FirstOrDefault();

                foreach (var PayMethod in PayMethods)
                {
                    PayMethod.Model.Authorization = new Authorization();
                    PayMethod.Model.Authorization.TestModePayment = ActiveGateway.TestMode;

                    // RelayClientCredentials can also be assigned by the dialog path further down.
                    // After that happens, later pay methods in the same loop take this relay
                    // branch.
                    if (RelayClientCredentials != null && eCheckProvider != null)
                    {
                        // The same fee step as for cards. A cancelled override dialog or a missing
                        // customer source fails the eCheck step with InternalFailure.
                        if (!this.SetCreditCardConvFee(Payment, PayMethod))
                        { return new PaymentGatewayResult(PaymentGatewayResultType.InternalFailure, null); }

                        PaymentGatewayParameter Parameter = CreateGatewayParameter(Payment, PayMethod, ActiveGateway.Settings, ActiveGateway);

                        RelayUtils.RegisterRelayPayment(RelayClientCredentials, Parameter, eCheckProvider);
                        Result = await this.MakeRelayServerPayment(RelayClientCredentials, Parameter, eCheckProvider);
                    }
                    else
                    {
                        auth = null;
                        resultType = default(PaymentGatewayResultType);

                        // Dialog path. The fee model may be null, in which case no fee editor is
                        // attached to the dialog.
                        NORDABEX.UMS.Shared.Models.ConvFee ConvFee = this.GetConvFeeModel(Payment, PayMethod);

                        var EcheckDetails = new ECheckPayment
                        {
                            AccountDetails = new Draft
                            {
                                Bank = new Bank(),
                                BillingAddress = new Address { Address1 = SrcPayTran.CustomerAddress1 },
                                NameOnAccount = SrcPayTran.CustomerName,
                            },
                            CustomerAccountNo = SrcPayTran.AccountNo,
                        };

                        var ECheckPaymentViewModel = new ECheckPaymentViewModel(EcheckDetails);

                        PaymentGatewayParameter Parameters = new PaymentGatewayParameter();

                        // For a provider with unsecure relay capability, the relay credentials are
                        // fetched and required, and the relay web API is asked for the eCheck
                        // service fee information. Its account type and fee are stored on the
                        // eCheck details, and the payment is registered with the relay.
                        if (eCheckProvider != null && eCheckProvider.HasCapabilities(GatewayProviderCapabilities.RelayServerUnsecure))
                        {
                            RelayClientCredentials = FactoryWCF.Invoke<IAdministration, RelayClientCredentials>(a => a.FetchLocationRelayClientCredentialsAssociation(SourceLocationID));

                            if (RelayClientCredentials == null || RelayClientCredentials.RelayCompanyCredentials == null || RelayClientCredentials.RelayCompanyCredentials.RelayServer == null)
                            { throw new InvalidOperationException("No relay client credentials defined."); }

                            if (RelayClientCredentials != null)
                            {
                                RelayFeeRequest Request = new RelayFeeRequest
                                {
                                    Amount = Convert.ToDecimal(PayMethod.AmountTendered),
                                    RelayPostback = RelayClientCredentials.RelayCompanyCredentials.RelayServer.RelayServerURL.ToString(),
                                    RelayWebApiPath = RelayClientCredentials.RelayCompanyCredentials.RelayServer.WebApiPath,
                                    RelayUsername = RelayClientCredentials.UserName,
                                    RelayPassword = Convert.ToBase64String(RelayClientCredentials.Password),
                                };

                                // The account type ID, account type and service fee returned here
                                // are shown in the dialog below.
                                var ServiceFeeInfo = RelayServerWebApiUtility.GetNordabexServiceFeeInfo(Request, "ECheck");
                                EcheckDetails.PaymentServicesAccountTypeID = ServiceFeeInfo.AccountTypeID;
                                EcheckDetails.PaymentServicesAccountType = ServiceFeeInfo.AccountType;
                                EcheckDetails.NORDABEXServiceFee = ServiceFeeInfo.ServiceFee;
                            }

                            Parameters = CreateGatewayParameter(Payment, PayMethod, ActiveGateway.Settings, ActiveGateway);
                            RelayUtils.RegisterRelayPayment(RelayClientCredentials, Parameters, eCheckProvider);
                        }

                        // The dialog's view model is disposed when the using block ends.
                        using (var createVM = new CreateECheckPaymentViewModel())
                        {
                            createVM.OwnerForm = this.Owner;
                            createVM.ActiveGateway = ActiveGateway;
                            createVM.ActiveECheckPayment = ECheckPaymentViewModel;
                            createVM.IsStripe = eCheckProvider?.ProviderName == "NORDABEX Payment Services";
                            createVM.RelayClientCredentials = RelayClientCredentials;
                            // Without relay registration, Parameters is a fresh object, so the
                            // invoice number is whatever its default is.
                            createVM.InvoiceNo = Parameters.InvoiceId;

                            ConvFeeViewModel ServiceFeeVM = null;
                            // The fee editor gets an account and a fee view model only when a
                            // convenience fee applies to this pay method.
                            if (ConvFee != null)
                            {
                                createVM.EditServiceFeeViewModel.ActiveAccount = new AccountViewModel(this.GetPayTranAccount(SrcPayTran));
                                ServiceFeeVM = new ConvFeeViewModel(ConvFee);
                                createVM.EditServiceFeeViewModel.ActiveConvFee = ServiceFeeVM;
                            }
                            createVM.EditServiceFeeViewModel.ActivePayMethod = PayMethod.PayMethod;
                            createVM.EditServiceFeeViewModel.PaymentAmount = PayMethod.AmountTendered;
                            // A service fee of zero is passed as null to the fee editor.
                            createVM.EditServiceFeeViewModel.NORDABEXServiceFee = EcheckDetails.NORDABEXServiceFee == 0 ? null : EcheckDetails.NORDABEXServiceFee;

                            // The dialog is shown modally through Invoke. Its outcome is handed
                            // back through the captured auth and resultType.
                            this.Invoke(() =>
                            {
                                using (var EditWindow = new CreateECheckPaymentWindow())
                                {
                                    EditWindow.ViewModel = createVM;
                                    EditWindow.OwnerForm = this.Owner;
                                    EditWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;

                                    EditWindow.ShowDialog();

                                    // An authorized dialog copies the fee and fee tax from the fee
                                    // editor, when there is one, and builds the authorization from
                                    // the dialog's transaction ID, reference and authorization
                                    // code. Any other outcome gives InternalFailure with a null
                                    // authorization.
                                    if (createVM.IsAuthorized)
                                    {
                                        if (ServiceFeeVM != null)
                                        {
                                            PayMethod.Model.ConvFeeApplied = ServiceFeeVM.ConvFeeAmount;
                                            PayMethod.Model.ConvFeeTaxApplied = ServiceFeeVM.TaxAmount;
                                        }

                                        auth = new Authorization
                                        {
                                            TestModePayment = ActiveGateway.TestMode,
                                            TransactionID = createVM.ActiveECheckPayment.TransactionID,
                                            Reference = createVM.ActiveECheckPayment.Reference,
                                            AuthCode = createVM.ActiveECheckPayment.AuthorizationCode,
                                        };

                                        resultType = PaymentGatewayResultType.Success;
                                    }
                                    else
                                    {
                                        resultType = PaymentGatewayResultType.InternalFailure;
                                    }
                                }
                            });

                            // The owner reference is cleared before the view model is disposed.
                            createVM.OwnerForm = null;
                            Result = new PaymentGatewayResult(resultType, auth);
                        }
                    }

                    // The first failure returns at once. The finally block still clears the flag
                    // and raises eCheckPaymentFinished.
                    if (Result.PaymentGatewayResultType != PaymentGatewayResultType.Success)
                    {
                        return Result;
                    }

                    // Marks the pay method authorized, records the authorization on the model and
                    // locks it, so a later run skips it.
                    PayMethod.IseCheckPaymentAuthorized = true;
                    PayMethod.Model.Authorization = Result.PaymentAuthorization;
                    PayMethod.IsLocked = true;
                }
            }
            finally
            {
                IsMakingeCheckPayment = false;
                this.RaiseEvent(eCheckPaymentFinished);
            }

            return Result;
        }

        /// <summary>
        /// Returns null when the payment has no customer source, for eCheck when the company
        /// charges no convenience fee on eCheck, and for any pay method other than credit card or
        /// eCheck. Otherwise the service computes the fee from company, customer, location, pay
        /// method, tendered amount and the payment-convenience category.
        /// </summary>
        private Shared.Models.ConvFee GetConvFeeModel(PaymentViewModel Payment, PayMethodDetailViewModel PayMethodDetail)
        {
            if (Payment == null) { throw new ArgumentNullException("Payment"); }
            if (PayMethodDetail == null) { throw new ArgumentNullException("Payment"); }

            PayTranViewModel SourceTrans = Payment.PayTrans.Where(o => o.IsPaymentCustomerSource).FirstOrDefault();
            if (SourceTrans == null) { return null; }

            switch (PayMethodDetail.PayMethod.CorePayMethod)
            {
                case CorePayMethod.CreditCard:
                    break;
                case CorePayMethod.eCheck:
                    if (!RemoteObjects.Invoke<IPaymentsUtils, bool>(r => r.IsConvFeeOnECheck(SourceTrans.CompanyID)))
                    { return null; }

                    break;
                default:
                    return null;
            }

            var ConvFee = RemoteObjects.Invoke<IPaymentsUtils, Shared.Models.ConvFee>(r => r.GetConvenienceFee(SourceTrans.CompanyID,
                SourceTrans.CustomerID, SourceTrans.LocationID, PayMethodDetail.PayMethod.PayMethodID, PayMethodDetail.AmountTendered,
                    (int)ConvFeeCategory.PaymentConvenience));

            return ConvFee;
        }

        /// <summary>
        /// Returns false when the payment has no customer source, or when the user does not confirm
        /// the fee override dialog. When the fee allows an amount override, the dialog is shown and
        /// the confirmed fee and tax are copied. Otherwise only the fee amount is set, or zero when
        /// no fee applies.
        /// </summary>
        private bool SetCreditCardConvFee(PaymentViewModel Payment, PayMethodDetailViewModel PayMethodDetail)
        {
            PayTranViewModel SourceTrans = Payment.PayTrans.Where(o => o.IsPaymentCustomerSource).FirstOrDefault();
            if (SourceTrans == null) { return false; }

            var ConvFee = this.GetConvFeeModel(Payment, PayMethodDetail);

            if (ConvFee != null && ConvFee.IsAmountOverride)
            {
                using (var EditViewModel = new EditServiceFeeViewModel())
                {
                    var Account = this.GetPayTranAccount(SourceTrans);
                    EditViewModel.ActiveAccount = new AccountViewModel(Account);
                    EditViewModel.ActivePayMethod = PayMethodDetail.PayMethod;
                    EditViewModel.PaymentAmount = PayMethodDetail.AmountTendered;

                    EditViewModel.PopulateServiceFee();

                    bool? Result = null;

                    this.Invoke(() =>
                    {
                        using (var EditWindow = new EditServiceFeeWindow())
                        {
                            EditWindow.ViewModel = EditViewModel;
                            EditWindow.OwnerForm = this.Owner;
                            EditWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;

                            Result = EditWindow.ShowDialog();
                        }
                    });

                    // Only an explicit true counts as confirmed. Closing the dialog with false or
                    // null makes the caller fail the pay method.
                    if (Result != null && Result == true)
                    {
                        PayMethodDetail.Model.ConvFeeApplied = EditViewModel.ActiveConvFee.ConvFeeAmount;
                        PayMethodDetail.Model.ConvFeeTaxApplied = EditViewModel.ActiveConvFee.TaxAmount;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            else
            {
                // The fee tax is not set on this path. Called after AuthorizeGatewayPayMethods, it
                // stays at the zero set there.
                PayMethodDetail.Model.ConvFeeApplied = ConvFee == null ? decimal.Zero : ConvFee.ConvFeeAmount;
            }

            return true;
        }

        /// <summary>
        /// Builds a minimal Account that carries only the company, customer and location IDs of the
        /// pay transaction, for use by the fee editors.
        /// </summary>
        private Account GetPayTranAccount(PayTranViewModel PayTrans)
        {
            if (PayTrans == null) { throw new ArgumentNullException("PayTrans"); }

            return new Account
            {
                Company = new Company { CompanyID = PayTrans.CompanyID },
                Customer = new Customer { CustomerID = PayTrans.CustomerID },
                Location = new Location { LocationID = PayTrans.LocationID },
            };
        }

        /// <summary>
        /// Builds a maximized WPF window, centered on Owner, that shows the given address under the
        /// hosted payment form title.
        /// </summary>
        private WebBrowserWindow CreateWebBrowserWindow(Uri InitialUri)
        {
            return new WebBrowserWindow
            {
                OwnerForm = this.Owner,
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
                WebBrowserSource = InitialUri,
                WindowState = WindowState.Maximized,
                Title = ResourceHolder.GetString("webHostedPaymentForm")
            };
        }

        /// <summary>
        /// Builds the WinForms browser form, maximized and titled for the hosted payment form. Its
        /// owner is resolved from Owner's handle and stays null when Owner is not set or the handle
        /// does not belong to a Form.
        /// </summary>
        private NordabexWebBrowserExForm CreateWebBrowserForm(Uri InitialUri)
        {
            NordabexWebBrowserExForm NordabexWebBrowserExForm = new NordabexWebBrowserExForm();

            if (Owner != null)
                NordabexWebBrowserExForm.Owner = Control.FromHandle(this.Owner.Handle) as Form;

            NordabexWebBrowserExForm.WindowState = FormWindowState.Maximized;
            NordabexWebBrowserExForm.Text = ResourceHolder.GetString("webHostedPaymentForm");
            NordabexWebBrowserExForm.NordabexWebBrowserEx.Url = InitialUri;

            return NordabexWebBrowserExForm;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Returns the initial location ID of the first pay transaction marked as the customer
        /// source. It throws when there is none.
        /// </summary>
        private int GetSourcePaymentLocationID(PaymentViewModel Payment)
        {
            if (Payment == null) { throw new ArgumentNullException("Payment"); }
            var SourceTrans = Payment.PayTrans.Where(p => p.IsPaymentCustomerSource).FirstOrDefault();

            if (SourceTrans == null)
                throw new InvalidOperationException("No customer source defined.");

            return SourceTrans.InitialLocationID;
        }

        /// <summary>
        /// Returns the customer ID from the same source pay transaction and throws under the same
        /// condition.
        /// </summary>
        private int GetSourcePaymentCustomerID(PaymentViewModel Payment)
        {
            if (Payment == null) { throw new ArgumentNullException("Payment"); }
            var SourceTrans = Payment.PayTrans.Where(p => p.IsPaymentCustomerSource).FirstOrDefault();

            if (SourceTrans == null)
                throw new InvalidOperationException("No customer source defined.");

            return SourceTrans.CustomerID;
        }

        #endregion

        #region Event Methods

        /// <summary>
        /// The handler is copied to a local first, so an unsubscribe between the null check and the
        /// call cannot cause a null call.
        /// </summary>
        private void OnSaveFinished(Payment Payment, ServiceResult ServiceResult, Exception Error)
        {
            var Handler = SaveFinished;
            if (Handler != null) { Handler(this, new SaveFinishedEventArgs(Payment, ServiceResult, Error)); }
        }

        #endregion
    }
}
