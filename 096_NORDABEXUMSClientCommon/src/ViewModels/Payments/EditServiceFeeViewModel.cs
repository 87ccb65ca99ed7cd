/*
 * Backs a dialog for reviewing and editing the convenience (service) fee on a payment.
 * PopulateServiceFee starts a background thread that, for an ACH or CreditorDevice pay method,
 * fetches the fee and the customer's recurring payment remotely, wraps the fee in a
 * ConvFeeViewModel and installs it as ActiveConvFee. Each later change to the fee amount starts a
 * second background call that fetches the tax on that fee and writes it back, and fee or tax
 * changes raise notifications for both totals. Two counters feed IsRefreshing, which makes the OK
 * command unavailable while work runs. ActiveAccount, ActivePayMethod and PaymentAmount should be
 * set before PopulateServiceFee is called, because the worker reads them once at its start.
 */
using System;
using System.Threading;
using System.Windows.Input;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Payments;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Payments.RecurringPayments;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.Client.Common.ViewModels.Payments
{
    public class EditServiceFeeViewModel : FormViewModelBase
    {
        #region Fields

        private string _FormText;
        private AccountViewModel _ActiveAccount;
        private ConvFeeViewModel _ActiveConvFee;
        private RecurringPayment ActiveRecurringPayment;
        private PaymentMethod _ActivePayMethod;
        private decimal _PaymentAmount;

        /// <summary>
        /// PopulateLock and CalculateLock make overlapping fetch or tax requests run one after
        /// another. ConvFeeLock keeps the swap of ActiveConvFee and its handler together.
        /// </summary>
        private readonly object PopulateLock = new object();
        private readonly object CalculateLock = new object();
        private readonly object ConvFeeLock = new object();

        /// <summary>
        /// These are counters, not flags, changed with Interlocked, so overlapping work keeps the
        /// matching Is... property true until every run has finished.
        /// </summary>
        private int _IsPopulating;
        private int _IsCalculating;

        private readonly DelegateCommand _OKCommand;
        private readonly DelegateCommand _CancelCommand;
        #endregion

        #region Properties

        public AccountViewModel ActiveAccount
        {
            get { return _ActiveAccount; }
            set
            {
                // Setting the same reference again is a no-op and raises no notification.
                if (_ActiveAccount == value) return;

                _ActiveAccount = value;

                OnPropertyChanged(() => ActiveAccount);
            }
        }

        public PaymentMethod ActivePayMethod
        {
            get
            {
                return _ActivePayMethod;
            }
            set
            {
                if (_ActivePayMethod == value) return;

                _ActivePayMethod = value;
                OnPropertyChanged(() => ActivePayMethod);
                // IsValidPayMethod is derived from the pay method, so bindings to it must be told
                // as well.
                OnPropertyChanged(() => IsValidPayMethod);
            }
        }

        public bool IsValidPayMethod
        {
            get
            {
                // True only for the ACH and CreditorDevice core pay methods; other methods block
                // fetching, tax calculation and OK.
                return GetIsValidCorePayMethod(ActivePayMethod.CorePayMethod);
            }
        }

        public ConvFeeViewModel ActiveConvFee
        {
            get { return _ActiveConvFee; }
            set
            {
                // Detaching, assigning and attaching happen under one lock, so the PropertyChanged
                // handler stays on the current fee and never on a replaced one.
                lock (ConvFeeLock)
                {
                    if (_ActiveConvFee == value) return;

                    // The old fee is detached so its later edits no longer start tax calculations
                    // or total updates here.
                    if (_ActiveConvFee != null) DetachConvFee(_ActiveConvFee);
                    _ActiveConvFee = value;
                    if (_ActiveConvFee != null) AttachConvFee(_ActiveConvFee);
                }

                // Notifications and the ActiveConvFeeChanged event are raised outside the lock,
                // after the new fee is attached.
                OnPropertyChanged(() => ActiveConvFee);
                RaiseConvFeeEvents();

                Events.RaiseEvent(this, ActiveConvFeeChanged);
            }
        }

        public decimal PaymentAmount
        {
            get { return _PaymentAmount; }
            set
            {
                if (_PaymentAmount == value) return;

                _PaymentAmount = value;

                OnPropertyChanged(() => PaymentAmount);

                // Both totals are built from PaymentAmount, so they are refreshed along with it.
                OnPropertyChanged(() => TotalAmount);

                OnPropertyChanged(() => TotalAmountWithNordabexServiceFee);
            }
        }

        public decimal TotalAmount
        {
            get
            {
                decimal Total = PaymentAmount;

                // The fee is read once into a local, so a swap from a worker thread cannot change
                // it between the null check and the sum. Example: payment 100, fee 2.50, tax 0.20
                // gives 102.70.
                var convFee = ActiveConvFee;
                if (convFee == null) return Total;

                return Total + convFee.ConvFeeAmount + convFee.TaxAmount;
            }
        }

        public decimal TotalAmountWithNordabexServiceFee
        {
            get
            {
                // With no service fee value this equals TotalAmount; otherwise the fee is added on
                // top, e.g. 102.70 plus a service fee of 1.00 gives 103.70.
                if (!NORDABEXServiceFee.HasValue) return TotalAmount;

                decimal Total = PaymentAmount;

                var convFee = ActiveConvFee;
                if (convFee == null)
                    return Total + NORDABEXServiceFee.Value;

                return Total + convFee.ConvFeeAmount + convFee.TaxAmount + NORDABEXServiceFee.Value;
            }
        }

        /// <summary>
        /// Plain auto-property that raises no notification, so it should be set before the totals
        /// are first read.
        /// </summary>
        public decimal? NORDABEXServiceFee { get; set; }

        public bool IsPopulating
        {
            get
            {
                return _IsPopulating > 0;
            }
            private set
            {
                // Example: two overlapping runs raise the counter to 2; after the first ends it is
                // 1, and IsPopulating stays true.
                if (value)
                    Interlocked.Increment(ref _IsPopulating);
                else
                    Interlocked.Decrement(ref _IsPopulating);

                OnPropertyChanged(() => IsPopulating);
                RaiseRefreshEvents();
            }
        }

        public bool IsCalculating
        {
            get
            {
                return _IsCalculating > 0;
            }
            private set
            {
                if (value)
                    Interlocked.Increment(ref _IsCalculating);
                else
                    Interlocked.Decrement(ref _IsCalculating);

                OnPropertyChanged(() => IsCalculating);
                RaiseRefreshEvents();
            }
        }

        public bool IsRefreshing
        {
            get
            {
                return IsPopulating || IsCalculating;
            }
        }

        /// <summary>
        /// Write-only; while it is never set, GetFormText falls back to the resource string.
        /// </summary>
        public string SetFormText
        {
            set
            {
                _FormText = value;
                OnPropertyChanged(() => FormText);
            }
        }

        public bool CanUseActiveConvFee
        {
            get
            {
                // All four conditions must hold: an account, a fee, a valid pay method and no
                // fetch or tax work in progress.
                return (ActiveAccount != null) && (ActiveConvFee != null) && IsValidPayMethod && !IsRefreshing;
            }
        }

        public bool CanEditServiceFee
        {
            get
            {
                if (IsRefreshing) return false;

                var convFee = ActiveConvFee;
                if (convFee == null) return false;

                // The fee is editable only when the fetched fee reports an amount override.
                return convFee.IsAmountOverride;
            }
        }

        public ICommand OKCommand
        {
            get
            {
                return _OKCommand;
            }
        }

        public ICommand CancelCommand
        {
            get
            {
                return _CancelCommand;
            }
        }

        #endregion

        #region Events

        public event EventHandler ActiveConvFeeChanged;

        public event EventHandler RequestServiceFeeFocus;

        #endregion

        #region Constructors

        public EditServiceFeeViewModel()
        {
            _OKCommand = new DelegateCommand(this.DoOKCommand, this.CanDoOKCommand);
            _CancelCommand = new DelegateCommand(this.DoCancelCommand, this.CanDoCancelCommand);
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Handles changes on the current fee only. A ConvFeeAmount change starts a background tax
        /// fetch and refreshes the totals; a TaxAmount change, including the one that fetch writes
        /// back, refreshes the totals only and starts no new fetch.
        /// </summary>
        private void ActiveConvFee_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "ConvFeeAmount":
                    CalculateServiceFeeTax();

                    OnPropertyChanged(() => TotalAmount);

                    OnPropertyChanged(() => TotalAmountWithNordabexServiceFee);
                    break;

                case "TaxAmount":
                    OnPropertyChanged(() => TotalAmount);

                    OnPropertyChanged(() => TotalAmountWithNordabexServiceFee);
                    break;

                default:
                    break;
            }
        }

        #endregion

        #region Commands

        private void DoOKCommand()
        {
            // The guard is checked again because the command may be executed without first
            // querying CanExecute.
            if (!CanDoOKCommand()) return;

            var convFee = ActiveConvFee;
            if (convFee == null) return;

            // Must trigger the validation
            convFee.IsValidating = true;

            // Check the validation. Close only if no errors
            if (!convFee.IsValid) return;

            // Validation is switched on only here, so the user sees fee errors only after pressing
            // OK; the dialog then closes with a true result only if the fee is valid.
            RaiseRequestClose(true);
        }

        private bool CanDoOKCommand()
        {
            return CanUseActiveConvFee;
        }

        private void DoCancelCommand()
        {
            if (!CanDoCancelCommand()) return;

            // Cancel is always available and closes with a false result.
            RaiseRequestClose(false);
        }

        private bool CanDoCancelCommand()
        {
            return true;
        }

        #endregion

        #region Private methods

        public void PopulateServiceFee()
        {
            // Returns at once; the fetch runs on a background thread, and the outcome reaches the
            // view through ActiveConvFee notifications.
            new Thread(PopulateServiceFeeCore) { IsBackground = true }.Start();
        }

        private void PopulateServiceFeeCore()
        {
            lock (PopulateLock)
            {
                // Inputs are read once under the lock, so later edits do not affect this run.
                var account = ActiveAccount;
                var payMethod = ActivePayMethod;
                var amount = PaymentAmount;

                // Returns before any flag is set, so nothing needs resetting and no focus request
                // is raised.
                if ((account == null) || !GetIsValidCorePayMethod(payMethod.CorePayMethod)) return;

                bool IsOverride = false;

                IsPopulating = true;
                UseWaitCursor = true;

                try
                {
                    var fee = RemoteObjects.Invoke<IPaymentsUtils, ConvFee>(
                        r => r.GetConvenienceFee(account.CompanyID, account.CustomerID, account.LocationID, payMethod.PayMethodID, amount, 1));

                    if (fee != null)
                    {
                        // Remembered so that the finally block can request focus on the fee only
                        // when the loaded fee is an override.
                        IsOverride = fee.IsAmountOverride;
                        ActiveRecurringPayment = RemoteObjects.Invoke<IPayment, RecurringPayment>(r => r.FetchRecurringPayment(account.Customer.Model));

                        var convFee = new ConvFeeViewModel(fee);
                        // Validation is switched off inside a deferred update before the fee is
                        // shown, so a fresh fee shows no errors.
                        using (convFee.DeferUpdate())
                        {
                            convFee.IsValidating = false;
                        }
                        // The setter attaches the change handler and raises notifications from
                        // this worker thread.
                        ActiveConvFee = convFee;
                    }
                }
                catch (FacadeException ex)
                {
                    // FacadeException is shown through its own overload; any other exception is
                    // shown as an error.
                    this.ShowMessageBox(ex);
                }
                catch (Exception ex)
                {
                    this.ShowMessageBox(ex, ErrorType.Error);
                }
                finally
                {
                    // Flags are cleared even when the fetch fails or returns null, so IsRefreshing
                    // cannot stay true.
                    UseWaitCursor = false;
                    IsPopulating = false;

                    // Focus on the service fee controller
                    if (IsOverride)
                        Events.RaiseEvent(this, RequestServiceFeeFocus);
                }
            }
        }

        private void CalculateServiceFeeTax()
        {
            // Called on every fee amount change, each time on a new background thread, with runs
            // serialized by CalculateLock.
            new Thread(CalculateServiceFeeTaxCore) { IsBackground = true }.Start();
        }

        private void CalculateServiceFeeTaxCore()
        {
            lock (CalculateLock)
            {
                var account = ActiveAccount;
                var payMethod = ActivePayMethod;
                // Snapshot of the inputs; the tax result is written to this fee even if
                // ActiveConvFee has been replaced in the meantime.
                var convFee = ActiveConvFee;

                if ((account == null) || !GetIsValidCorePayMethod(payMethod.CorePayMethod) || (convFee == null)) return;

                IsCalculating = true;
                UseWaitCursor = true;

                try
                {
                    var tax = RemoteObjects.Invoke<IPaymentsUtils, decimal>(
                        r => r.GetTaxOnConvenienceFee(account.CompanyID, account.CustomerID, account.LocationID, payMethod.PayMethodID, convFee.ConvFeeAmount));

                    // Writing TaxAmount raises the fee's TaxAmount change, which the attached
                    // handler turns into total updates.
                    convFee.TaxAmount = tax;
                }
                catch (FacadeException ex)
                {
                    this.ShowMessageBox(ex);
                }
                catch (Exception ex)
                {
                    this.ShowMessageBox(ex, ErrorType.Error);
                }
                finally
                {
                    // Flags are cleared whatever the outcome, and an override fee asks the view
                    // for focus after each calculation.
                    UseWaitCursor = false;
                    IsCalculating = false;

                    // Focus on the service fee controller
                    if (convFee.IsAmountOverride)
                        Events.RaiseEvent(this, RequestServiceFeeFocus);
                }
            }
        }

        private bool GetIsValidCorePayMethod(CorePayMethod PayMethod)
        {
            if ((PayMethod == CorePayMethod.ACH)
                || (PayMethod == CorePayMethod.CreditorDevice))
                return true;

            return false;
        }

        private void AttachConvFee(ConvFeeViewModel ConvFee)
        {
            ConvFee.PropertyChanged += ActiveConvFee_PropertyChanged;
        }

        private void DetachConvFee(ConvFeeViewModel ConvFee)
        {
            ConvFee.PropertyChanged -= ActiveConvFee_PropertyChanged;
        }

        /// <summary>
        /// Everything that depends on ActiveConvFee is refreshed after a swap.
        /// </summary>
        private void RaiseConvFeeEvents()
        {
            OnPropertyChanged(() => CanUseActiveConvFee);

            OnPropertyChanged(() => CanEditServiceFee);

            OnPropertyChanged(() => TotalAmount);

            OnPropertyChanged(() => TotalAmountWithNordabexServiceFee);
        }

        /// <summary>
        /// Refreshes the properties that depend on the two in-progress counters.
        /// </summary>
        private void RaiseRefreshEvents()
        {
            OnPropertyChanged(() => IsRefreshing);

            OnPropertyChanged(() => CanUseActiveConvFee);

            OnPropertyChanged(() => CanEditServiceFee);
        }

        #endregion

        #region Overrides

        /// <summary>
        /// A value set through SetFormText wins; otherwise the resource title is used.
        /// </summary>
        protected override string GetFormText()
        {
            if (_FormText == null)
                return ResourceHolder.GetString("EditServiceFee");
            else
                return _FormText;
        }

        #endregion
    }
}
