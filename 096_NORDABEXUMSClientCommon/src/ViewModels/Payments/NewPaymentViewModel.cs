/*
 * Drives the screen for entering one payment, either on its own or inside a batch. It does this by
 * composing child view models for account lookup, account entries, payment method details, the
 * batch, receipt printing and distribution editing, and re-raising their property changes under
 * its own property names. The private constructor loads payment methods, distributions and the
 * posting date range from a remote service, then wires every child event, builds the commands and
 * starts a payment according to the startup behavior. Changes to entries or to the distribution
 * flow through UpdatePaymentAmounts or RefreshPaymentAmount into PaymentAmount, and then into the
 * selected detail entry's amount tendered, unless the user has typed an amount. Saving passes
 * through IsPresaveValid to the details child. Its SaveFinished event sets CompletedPayment, which
 * locks editing until DoClearCore starts a fresh payment.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Data;
using System.Windows.Forms;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common.ViewModels.Admin;
using NORDABEX.UMS.Client.Common.ViewModels.Common;
using NORDABEX.UMS.Client.Common.Windows.Admin;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Payments;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using PayDistribution = NORDABEX.UMS.Shared.Models.PayDistribution;
using FormMode = NORDABEX.UMS.FWK.UI.FormMode;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.POS;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Companies;
using NORDABEX.UMS.Shared.Models.Payments;
using NORDABEX.UMS.Shared.Models.Search.CustomerLocation;
using Nordabex.Ums.Wcf.Infrastructure.Shared;

namespace NORDABEX.UMS.Client.Common.ViewModels.Payments
{
    /// <summary>
    /// Represents a new payment in a batch.
    /// </summary>
    public class NewPaymentViewModel : ActivePaymentHostViewModel
    {
        #region Child View Models

        /// <summary>
        /// The child view model responsible for account lookup.
        /// </summary>
        private readonly AccountLookupViewModelEx AccountLookupViewModelEx;

        /// <summary>
        /// The child view model responsible for receipt printing.
        /// </summary>
        private readonly PrintReceiptViewModel PrintReceiptViewModel;

        /// <summary>
        /// The child view model responsible for editing payment distribution.
        /// </summary>
        private readonly EditPaymentDistributionViewModel _EditPaymentDistributionViewModel;

        /// <summary>
        /// The child view model responsible for payment entries.
        /// </summary>
        private readonly NewPaymentAccountEntriesViewModel NewPaymentAccountEntriesViewModel;

        /// <summary>
        /// The child view model responsible for payment detail entries.
        /// </summary>
        private readonly NewPaymentDetailsViewModel NewPaymentDetailsViewModel;

        /// <summary>
        /// The child view model responsible for batch.
        /// </summary>
        private readonly NewPaymentBatchViewModel NewPaymentBatchViewModel;

        #endregion Child View Models

        /// <summary>
        /// The available payment methods.
        /// </summary>
        private ObservableCollection<PaymentMethodViewModel> _AvailablePaymentMethods;

        /// <summary>
        /// The source of the available pay distributions.
        /// </summary>
        private readonly ObservableCollection<PaymentDistributionViewModel> _AvailablePayDistributions;

        /// <summary>
        /// The collection view of the available pay distributions.
        /// </summary>
        private readonly ListCollectionView _GeneralPayDistributionsView;

        /// <summary>
        /// The valid posting dates for a new payment.
        /// </summary>
        private readonly PostDateRange PostDateRange;

        /// <summary>
        /// Opens the account search dialog.
        /// </summary>
        private readonly NORDABEX.UMS.Client.ViewModels.DelegateCommand _AccountSearchCommand;

        /// <summary>
        /// Opens the location search dialog.
        /// </summary>
        private readonly NORDABEX.UMS.Client.ViewModels.DelegateCommand _LocationSearchCommand;

        /// <summary>
        /// Clears the form.
        /// </summary>
        private readonly NORDABEX.UMS.Client.ViewModels.DelegateCommand _ClearCommand;

        /// <summary>
        /// Adds an additional payment method.
        /// </summary>
        private readonly NORDABEX.UMS.Client.ViewModels.DelegateCommand _AddPaymentMethodCommand;

        /// <summary>
        /// Triggers the SelectBatch window to open.
        /// </summary>
        private readonly NORDABEX.UMS.Client.ViewModels.DelegateCommand _RequestBatchSelectionCommand;

        /// <summary>
        /// Prints the pay receipt.
        /// </summary>
        private readonly NORDABEX.UMS.Client.ViewModels.DelegateCommand _PrintReceiptCommand;

        /// <summary>
        /// Emails the pay receipt.
        /// </summary>
        private readonly NORDABEX.UMS.Client.ViewModels.DelegateCommand _EmailReceiptCommand;

        /// <summary>
        /// Focus on Account Number.
        /// </summary>
        private readonly NORDABEX.UMS.Client.ViewModels.DelegateCommand _FocusAccountNumberCommand;

        /// <summary>
        /// Focus on Location Number.
        /// </summary>
        private readonly NORDABEX.UMS.Client.ViewModels.DelegateCommand _FocusLocationNumberCommand;

        /// <summary>
        /// Focus on Payment Amount.
        /// </summary>
        private readonly NORDABEX.UMS.Client.ViewModels.DelegateCommand _FocusPaymentAmountCommand;

        /// <summary>
        /// Focus on Additional Information.
        /// </summary>
        private readonly NORDABEX.UMS.Client.ViewModels.DelegateCommand _FocusAdditionalInformationCommand;

        /// <summary>
        /// View Payment Distribution.
        /// </summary>
        private readonly NORDABEX.UMS.Client.ViewModels.DelegateCommand _ViewEditPaymentDistributionCommand;

        /// <summary>
        /// View System Notes.
        /// </summary>
        private readonly NORDABEX.UMS.Client.ViewModels.DelegateCommand _ViewSystemNotesCommand;

        /// <summary>
        /// View Unposted Payments.
        /// </summary>
        private readonly NORDABEX.UMS.Client.ViewModels.DelegateCommand _ViewUnpostedPaymentsCommand;

        /// <summary>
        /// View Control Panel.
        /// </summary>
        private readonly NORDABEX.UMS.Client.ViewModels.DelegateCommand _ViewControlPanelCommand;

        /// <summary>
        /// Toggles Additional Information.
        /// </summary>
        private readonly NORDABEX.UMS.Client.ViewModels.DelegateCommand _ToggleAdditionalInformationCommand;

        /// <summary>
        /// Toggles the next pay distribution.
        /// </summary>
        private readonly NORDABEX.UMS.Client.ViewModels.DelegateCommand _ToggleSelectedGeneralPayDistributionCommand;

        /// <summary>
        /// Attempts to save the payment.
        /// </summary>
        private readonly NORDABEX.UMS.Client.ViewModels.DelegateCommand _SaveCommand;

        /// <summary>
        /// Closes the form.
        /// </summary>
        private readonly NORDABEX.UMS.Client.ViewModels.DelegateCommand _CloseCommand;

        /// <summary>
        /// Gets the child view model responsible for editing payment distribution.
        /// </summary>
        public EditPaymentDistributionViewModel EditServiceBalanceViewModel
        {
            // Returns the same editor instance that the constructor passes to the account-entries
            // child, so distribution changes made through either path act on one object.
            get { return _EditPaymentDistributionViewModel; }
        }

        /// <summary>
        /// Gets or sets the batch information.
        /// </summary>
        public BatchInformationViewModel BatchInformation
        {
            // Setting this makes the batch child raise "BatchInformation". The constructor's batch
            // handler then refreshes the payment date, the distribution flags and the receipt
            // buttons, and may remove extra detail entries.
            get { return NewPaymentBatchViewModel.BatchInformation; }
            set { NewPaymentBatchViewModel.BatchInformation = value; }
        }

        /// <summary>
        /// Gets the batch ID of a batch.
        /// </summary>
        public int ActiveBatchID
        {
            // Forwarded from the batch child; the batch handler re-raises "ActiveBatchID" when the
            // child changes it.
            get { return NewPaymentBatchViewModel.ActiveBatchID; }
        }

        /// <summary>
        /// Gets whether the new payment is in batch payment mode.
        /// </summary>
        public bool IsBatchPaymentMode
        {
            // Decides the source of PaymentDate and the Batch that CreateNewPaymentModel attaches,
            // so switching mode affects the next payment created.
            get { return NewPaymentBatchViewModel.IsBatchPaymentMode; }
        }

        /// <summary>
        /// Gets whether the new payment can use more than one pay method.
        /// </summary>
        public bool CanUseMultiplePaymentMethods
        {
            get { return NewPaymentBatchViewModel.CanUseMultiplePaymentMethods; }
        }

        /// <summary>
        /// Gets whether the new payment is allowed to access the select batch window.
        /// </summary>
        public bool AllowBatchSelection
        {
            // Returns true with no condition; whether batch selection can actually run is decided
            // by CanDoRequestBatchSelectionCommand.
            get { return true; }
        }

        /// <summary>
        /// Gets whether "PrintBatchReceipts" and "EmailBatchReceipts" control panel options are turned on.
        /// </summary>
        public bool CanBatchPrintReceipt
        {
            // Combined with IsPaymentComplete to show the print and email receipt buttons once a
            // payment has been saved.
            get { return NewPaymentBatchViewModel.CanBatchPrintReceipt; }
        }

        /// <summary>
        /// Gets the select batch window receipt option.
        /// </summary>
        public bool IsReceiptPrintOnSave
        {
            // Read in the SaveFinished handler: when it is set and a completed payment exists,
            // printing starts right after the save.
            get { return NewPaymentBatchViewModel.IsReceiptPrintOnSave; }
        }

        /// <summary>
        /// Gets the select batch window receipt option.
        /// </summary>
        public bool IsReceiptDoNotPrint
        {
            // Read in the SaveFinished handler, where it takes priority over IsReceiptPrintOnSave:
            // the form is cleared straight away and no receipt is printed.
            get { return NewPaymentBatchViewModel.IsReceiptDoNotPrint; }
        }

        /// <summary>
        /// Gets the available payment methods.
        /// </summary>
        public IEnumerable<PaymentMethodViewModel> AvailablePaymentMethods
        {
            get { return _AvailablePaymentMethods; }
        }

        /// <summary>
        /// Gets the available pay distributions.
        /// </summary>
        public IEnumerable<PaymentDistributionViewModel> AvailablePayDistributions
        {
            get { return _AvailablePayDistributions; }
        }

        /// <summary>
        /// Gets the collection view of the available pay distributions.
        /// </summary>
        public ICollectionView GeneralPayDistributionsView
        {
            get { return _GeneralPayDistributionsView; }
        }

        /// <summary>
        /// Gets or sets the selected general pay distribution info.
        /// </summary>
        public PaymentDistributionViewModel SelectedGeneralPayDistributionInfo
        {
            // The selection is not stored in a field; it is the current item of the collection
            // view. Setting it moves the view cursor, which fires the CurrentChanged handler wired
            // in the constructor. A value that is not in the view leaves no current item, so the
            // getter then returns null.
            get { return GeneralPayDistributionsView.CurrentItem as PaymentDistributionViewModel; }
            set { GeneralPayDistributionsView.MoveCurrentTo(value); }
        }

        /// <summary>
        /// Gets the selected general pay distribution.
        /// </summary>
        public PayDistribution SelectedGeneralPayDistribution
        {
            get
            {
                // With no current item, for example an empty view or a cursor moved past the end,
                // the distribution falls back to service oldest-to-newest. CreateNewPaymentModel
                // uses the same default when there is no earlier payment.
                if (SelectedGeneralPayDistributionInfo == null)
                {
                    return PayDistribution.ByServiceOldestToNewest;
                }

                return SelectedGeneralPayDistributionInfo.PayDistributionID;
            }
        }

        /// <summary>
        /// Gets whether the general pay distribution is manual.
        /// </summary>
        public bool IsManualPayDistribution
        {
            // Both flags read SelectedPayDistribution, which only returns
            // SelectedGeneralPayDistribution, so they follow the view cursor directly.
            get { return SelectedPayDistribution == PayDistribution.ManualDistribution; }
        }

        /// <summary>
        /// Gets whether the general pay distribution is by account.
        /// </summary>
        public bool IsAccountPayDistribution
        {
            get { return SelectedPayDistribution == PayDistribution.ByAccount; }
        }

        /// <summary>
        /// Gets the selected pay distribution.
        /// </summary>
        public PayDistribution SelectedPayDistribution
        {
            // Adds nothing to SelectedGeneralPayDistribution. The handlers raise change
            // notifications for both names so that bindings to either one refresh.
            get { return SelectedGeneralPayDistribution; }
        }

        /// <summary>
        /// Gets the minimum valid date for the new payment.
        /// </summary>
        public DateTime MinValidDate
        {
            // Recomputed on every read from the current detail entries. Reading it can also clear
            // _isPostingDateRangeDateMin, which the validation indexer consults afterwards.
            get { return GetMinValidDate(); }
        }

        /// <summary>
        /// Gets the maximum valid date for the new payment.
        /// </summary>
        public DateTime MaxValidDate
        {
            // Like MinValidDate, it is recomputed on every read and may clear
            // _isPostingDateRangeDateMax.
            get { return GetMaxValidDate(); }
        }

        /// <summary>
        /// Gets or sets the account number text.
        /// </summary>
        public string AccountNumber
        {
            // Stored in the lookup child. Its "AccountNumber" change is re-raised by the lookup
            // handler, and barcode scans write here too.
            get { return AccountLookupViewModelEx.AccountNumber; }
            set { AccountLookupViewModelEx.AccountNumber = value; }
        }

        /// <summary>
        /// Gets or sets the location number text.
        /// </summary>
        public string LocationNumber
        {
            get { return AccountLookupViewModelEx.LocationNumber; }
            set { AccountLookupViewModelEx.LocationNumber = value; }
        }

        /// <summary>
        /// Gets or sets the general payment date.
        /// </summary>
        public DateTime GeneralPaymentDate
        {
            // Returns DateTime.MinValue when there is no active payment, and setting it is then
            // ignored. In batch mode PaymentDate uses the batch date instead of this value.
            get { return ActivePayment == null ? DateTime.MinValue : ActivePayment.PaymentDate; }
            set
            {
                if (ActivePayment == null)
                {
                    return;
                }

                ActivePayment.PaymentDate = value;
            }
        }

        /// <summary>
        /// Gets or sets the payment amount.
        /// </summary>
        [NordabexRange(0.005, Double.MaxValue, ClientExceptionName.LieuFundsZero, "Amount", "zero")]
        [NordabexIsTrueProperty("IsPaymentAmountOverAuthorizedPaymentTotal",
                            ClientExceptionName.LieuFundsZero, "Amount", "authorized amount")]
        [NordabexIsTrueProperty("IsOverpaymentAllowed", ClientExceptionName.DoYouWantInterestCharged)]
        [NordabexIsTrueProperty("IsNonCashAmountTenderedValid", ClientExceptionName.NonCashPaymentTenderedGreaterThanAmountDue)]
        public decimal PaymentAmount
        {
            // With no active payment this reads as zero, which fails the 0.005 lower bound of the
            // range attribute above. The three property checks tie the amount to the authorized
            // total, to overpayment rules and to the non-cash tender limit.
            get { return ActivePayment == null ? 0 : ActivePayment.PaymentAmount; }
            set
            {
                if (ActivePayment == null)
                {
                    return;
                }

                ActivePayment.PaymentAmount = value;
            }
        }

        /// <summary>
        /// Gets or sets the payment amount entered by the user.
        /// </summary>
        [NordabexRange(0.005, Double.MaxValue, ClientExceptionName.LieuFundsZero, "Amount", "zero")]
        [NordabexIsTrueProperty("IsPaymentAmountOverAuthorizedPaymentTotal",
                            ClientExceptionName.LieuFundsZero, "Amount", "authorized amount")]
        [NordabexIsTrueProperty("IsOverpaymentAllowed", ClientExceptionName.DoYouWantInterestCharged)]
        [NordabexIsTrueProperty("IsNonCashAmountTenderedValid", ClientExceptionName.NonCashPaymentTenderedGreaterThanAmountDue)]
        public decimal UserPaymentAmount
        {
            // Same value as PaymentAmount, but this is the entry point for amounts the user types.
            // Setting it marks HasSetUserPaymentAmount, after which RefreshPaymentAmount and the
            // entry distribution handler stop replacing the amount with entry totals. Assigning
            // the current value returns early, so a binding that writes back an unchanged number
            // does not set the flag.
            get { return PaymentAmount; }
            set
            {
                if (PaymentAmount == value)
                {
                    return;
                }

                PaymentAmount = value;

                // The flag is never reset here; only DoClearCore sets it back to false.
                if (!HasSetUserPaymentAmount)
                {
                    HasSetUserPaymentAmount = true;
                }
            }
        }

        /// <summary>
        /// Gets the payment date of a new payment.
        /// </summary>
        public DateTime PaymentDate
        {
            // In batch mode the batch date wins over the payment's own date, so it expects
            // BatchInformation to be present in that mode.
            get { return IsBatchPaymentMode ? BatchInformation.BatchDate : GeneralPaymentDate; }
        }

        private bool _canMakePayment = true;

        public bool CanMakePayment
        {
            // Whenever the form mode is New this is true, whatever the field holds. A false value
            // therefore only blocks saving in other modes, for example Edit, where
            // AddCustomerEntries and the delete-unposted handler set it from the server's interest
            // check.
            get { return _canMakePayment || FormMode == FormMode.New; }
            set
            {
                // Only stores a changed value; CanDoSave reads it through the getter.
                if (_canMakePayment != value)
                {
                    _canMakePayment = value;
                }
            }
        }

        /// <summary>
        /// Gets whether the payment is in the middle of saving.
        /// </summary>
        public bool IsSaving
        {
            // Forwarded from the details child; the details handler re-raises "IsSaving" together
            // with CanEditPaymentAmount.
            get { return NewPaymentDetailsViewModel.IsSaving; }
        }

        /// <summary>
        /// Gets whether a receipt is in the middle of printing.
        /// </summary>
        public bool IsPrinting
        {
            get { return PrintReceiptViewModel.IsPrinting; }
        }

        /// <summary>
        /// Gets whether a receipt is in the middle of emailing.
        /// </summary>
        public bool IsEmailing
        {
            get { return PrintReceiptViewModel.IsEmailing; }
        }

        /// <summary>
        /// Backing field for CompletedPayment; a non-null value means the current payment has been
        /// saved.
        /// </summary>
        private Payment _CompletedPayment;

        /// <summary>
        /// Whether the user has entered the payment amount.
        /// </summary>
        private bool HasSetUserPaymentAmount;

        /// <summary>
        /// Gets or sets the payment that was completed.
        /// </summary>
        public Payment CompletedPayment
        {
            get { return _CompletedPayment; }
            set
            {
                // Returns early when the same instance is set again, so dependent notifications
                // are not repeated.
                if (_CompletedPayment == value)
                {
                    return;
                }

                // Setting a non-null payment turns CanEditPaymentAmount and CanAddCustomers false
                // and shows the receipt buttons. DoClearCore sets it back to null to unlock the
                // form.
                _CompletedPayment = value;
                OnPropertyChanged(() => CompletedPayment);
                OnPropertyChanged(() => IsPaymentComplete);
                OnPropertyChanged(() => ShowPrintReceiptButton);
                OnPropertyChanged(() => ShowEmailReceiptButton);
                OnPropertyChanged(() => CanEditPaymentAmount);
                OnPropertyChanged(() => CanAddCustomers);
            }
        }

        public bool IsPaymentComplete
        {
            get { return CompletedPayment != null; }
        }

        /// <summary>
        /// Gets whether the print receipt button is shown.
        /// </summary>
        public bool ShowPrintReceiptButton
        {
            // Example: with batch receipts enabled, the button appears once SaveFinished assigns a
            // payment and disappears when DoClearCore clears it.
            get { return CanBatchPrintReceipt && IsPaymentComplete; }
        }

        /// <summary>
        /// Gets whether the email receipt button is shown.
        /// </summary>
        public bool ShowEmailReceiptButton
        {
            get { return CanBatchPrintReceipt && IsPaymentComplete; }
        }

        /// <summary>
        /// Gets or sets the active payment.
        /// </summary>
        public override PaymentViewModel ActivePayment
        {
            get { return base.ActivePayment; }
            set
            {
                // The base setter handles detaching the old payment and attaching the new one.
                // AttachActivePayment, overridden below, sets the date limits and moves the
                // distribution cursor to match the payment.
                base.ActivePayment = value;
                // The lookup child uses FormText as the title of its messages, refreshed each time
                // a payment is assigned.
                AccountLookupViewModelEx.MessageTitle = FormText;

                // These properties read through ActivePayment, so bindings must refresh when the
                // instance changes, even though the new payment raises no change of its own.
                OnPropertyChanged(() => PaymentAmount);
                OnPropertyChanged(() => UserPaymentAmount);
                OnPropertyChanged(() => GeneralPaymentDate);
                OnPropertyChanged(() => CanAddCustomers);
            }
        }

        /// <summary>
        /// Gets an enumerable containing all of the child active payment hosts.
        /// </summary>
        protected override IEnumerable<ActivePaymentHostViewModel> ChildActivePaymentHosts
        {
            get
            {
                // A new array is built on every read. It lists only the three children that derive
                // from ActivePaymentHostViewModel; the lookup, print and distribution-editor
                // children are not included.
                return new ActivePaymentHostViewModel[]
                {
                    NewPaymentAccountEntriesViewModel,
                    NewPaymentDetailsViewModel,
                    NewPaymentBatchViewModel
                };
            }
        }

        /// <summary>
        /// Gets the payment entries (collection of search results).
        /// </summary>
        public IEnumerable<AccountPaymentEntryViewModel> CustomerPaymentEntries
        {
            // The entry properties from here to UnappliedAmount forward to the account-entries
            // child. Its handler re-raises only the totals, IsUpdatingEntries,
            // IsMultipleAccountPayment, the entry count, FirstCustomerPaymentEntry and
            // AreCustomerEntriesInvalid, and routes "PaymentAmount" to UpdatePaymentAmounts.
            get { return NewPaymentAccountEntriesViewModel.CustomerPaymentEntries; }
        }

        /// <summary>
        /// Gets representation of the payment entries.
        /// </summary>
        public ICollectionView CustomerPaymentEntriesView
        {
            get { return NewPaymentAccountEntriesViewModel.CustomerPaymentEntriesView; }
        }

        /// <summary>
        /// Gets the number of payment entries.
        /// </summary>
        public int CustomerPaymentEntriesCount
        {
            // Several can-execute checks require a count above zero, including clear, save, the
            // view commands, and focus on the amount in by-account mode.
            get { return NewPaymentAccountEntriesViewModel.CustomerPaymentEntriesCount; }
        }

        /// <summary>
        /// Gets whether a payment has more than one account entry.
        /// </summary>
        public bool IsMultipleAccountPayment
        {
            get { return NewPaymentAccountEntriesViewModel.IsMultipleAccountPayment; }
        }

        /// <summary>
        /// Gets whether any payment entry is invalid.
        /// </summary>
        public bool AreCustomerEntriesInvalid
        {
            get { return NewPaymentAccountEntriesViewModel.AreCustomerEntriesInvalid; }
        }

        /// <summary>
        /// Gets the first payment entry or a Bill Group account payment to be used for other functionality.
        /// </summary>
        public AccountPaymentEntryViewModel FirstCustomerPaymentEntry
        {
            // Not used in this class's own logic; it exists for bindings and is re-raised by the
            // entries handler.
            get { return NewPaymentAccountEntriesViewModel.FirstCustomerPaymentEntry; }
        }

        /// <summary>
        /// Gets the payment entry that the new payment came from.
        /// </summary>
        public AccountPaymentEntryViewModel PaymentCustomerSourceEntry
        {
            // The view commands and the delete-unposted handler act on this entry. When it is
            // null, those actions do nothing.
            get { return NewPaymentAccountEntriesViewModel.PaymentCustomerSourceEntry; }
        }

        /// <summary>
        /// Gets the total amount paid across all payment entries.
        /// </summary>
        public decimal EntriesPaymentAmount
        {
            // The child's PaymentAmount. It becomes this payment's amount in RefreshPaymentAmount,
            // in the entry distribution handler, and in UpdatePaymentAmounts for by-account and
            // manual distributions.
            get { return NewPaymentAccountEntriesViewModel.PaymentAmount; }
        }

        /// <summary>
        /// Gets the total amount of entries' balance amount.
        /// </summary>
        public decimal TotalBalanceAmount
        {
            get { return NewPaymentAccountEntriesViewModel.TotalBalanceAmount; }
        }

        /// <summary>
        /// Gets the total amount of entries' current amount due.
        /// </summary>
        public decimal TotalCurrentDue
        {
            get { return NewPaymentAccountEntriesViewModel.TotalCurrentDue; }
        }

        /// <summary>
        /// Gets the total amount of transactions to attach to the payment.
        /// </summary>
        public decimal TotalAppliedAmount
        {
            // Re-raised through the "TotalAppliedAmount" case of the entries handler.
            get { return NewPaymentAccountEntriesViewModel.TotalAppliedAmount; }
        }

        /// <summary>
        /// Gets the amount of the payment that is not applied.
        /// </summary>
        public decimal UnappliedAmount
        {
            // Not re-raised by any handler here, so bindings only see the value when something
            // else refreshes them.
            get { return NewPaymentAccountEntriesViewModel.UnappliedAmount; }
        }

        /// <summary>
        /// Gets representation of the payment detail entries.
        /// </summary>
        public ICollectionView PaymentDetailEntriesView
        {
            // Ctrl plus a digit moves this view's cursor to pick a detail entry by position.
            get { return NewPaymentDetailsViewModel.PaymentDetailEntriesView; }
        }

        /// <summary>
        /// Gets the payment detail entries (used as the source of the PaymentDetailEntriesView).
        /// </summary>
        public IEnumerable<NewPaymentDetailEntryViewModel> PaymentDetailEntries
        {
            get { return NewPaymentDetailsViewModel.PaymentDetailEntries; }
        }

        /// <summary>
        /// Gets or sets the selected detail payment.
        /// </summary>
        /// <remarks>
        /// Corresponds to the selected payment method in the GUI
        /// (selected tab index).
        /// </remarks>
        public NewPaymentDetailEntryViewModel SelectedPaymentDetailEntry
        {
            // The detail entry that RecalculateTenderedAmount and the entry distribution handler
            // fill with the remaining amount. In the view it matches the selected tab.
            get { return NewPaymentDetailsViewModel.SelectedPaymentDetailEntry; }
            set { NewPaymentDetailsViewModel.SelectedPaymentDetailEntry = value; }
        }

        /// <summary>
        /// Gets whether any payment detail entries are not valid.
        /// </summary>
        public bool ArePaymentEntriesInvalid
        {
            // Checked in IsPresaveValid, which then selects the first invalid entry so its tab is
            // shown.
            get { return NewPaymentDetailsViewModel.ArePaymentEntriesInvalid; }
        }

        /// <summary>
        /// Gets whether any payment detail entries were authorized.
        /// </summary>
        public bool HasAuthorizedPayments
        {
            get
            {
                // Counts both authorized credit cards and authorized eChecks. Besides feeding the
                // amount check, it adds warnings to the clear confirmation and to the user-close
                // prompt.
                return PaymentDetailEntries
                    .Any(o =>
                        o.PayMethodDetailViewModel.IsCreditCardPaymentAuthorized ||
                        o.PayMethodDetailViewModel.IseCheckPaymentAuthorized);
            }
        }

        /// <summary>
        /// Gets the total sum of the authorized cards and eChecks.
        /// </summary>
        internal decimal AuthorizedPaymentTotal
        {
            get
            {
                // Only authorized entries count. Example: an authorized card of 50, an authorized
                // eCheck of 30 and unauthorized cash of 20 give 80.
                return
                    PaymentDetailEntries
                        .Where(
                            o =>
                                o.PayMethodDetailViewModel.IsCreditCardPaymentAuthorized ||
                                o.PayMethodDetailViewModel.IseCheckPaymentAuthorized)
                        .Sum(o => o.AmountTendered);
            }
        }

        /// <summary>
        /// Gets whether the payment amount covers the authorized payment total.
        /// </summary>
        internal bool IsPaymentAmountOverAuthorizedPaymentTotal
        {
            // With no authorized entries this always passes. Example: authorized total 80 with an
            // amount of 75 fails and raises the "authorized amount" message from the attribute.
            get { return !HasAuthorizedPayments || PaymentAmount >= AuthorizedPaymentTotal; }
        }

        /// <summary>
        /// Gets whether an overpayment is allowed.
        /// </summary>
        internal bool IsOverpaymentAllowed
        {
            // Tendering more than the amount is allowed only when some entry uses Cash, since the
            // difference can then be given back as change.
            get { return !IsAmountTenderedGreaterThanPaymentAmount || HasBuiltInCashPayMethodDetail; }
        }

        /// <summary>
        /// Gets whether the amount tendered is overpaying.
        /// </summary>
        internal bool IsAmountTenderedGreaterThanPaymentAmount
        {
            // Example: an amount of 100 with 120 tendered by check alone makes this true, so
            // IsOverpaymentAllowed fails unless a cash entry exists.
            get { return AmountTendered > PaymentAmount; }
        }

        /// <summary>
        /// Gets whether there is a Cash pay method in one of the payment details.
        /// </summary>
        internal bool HasBuiltInCashPayMethodDetail
        {
            // Reads each entry's SelectedPayMethod. The Ctrl+Shift+1 shortcut looks at
            // PayMethodDetailViewModel.PayMethod instead when it searches for an existing cash
            // entry.
            get { return PaymentDetailEntries.Any(o => o.SelectedPayMethod.CorePayMethod == CorePayMethod.Cash); }
        }

        /// <summary>
        /// Gets the total amount tendered.
        /// </summary>
        public decimal AmountTendered
        {
            // Forwarded from the details child; its "AmountTendered" change triggers
            // RaiseAmountTenderedEvents.
            get { return NewPaymentDetailsViewModel.AmountTendered; }
        }

        internal bool IsNonCashAmountTenderedValid
        {
            get
            {
                // Both values are read once so the comparison and the near-equality test use the
                // same numbers.
                var toBeTendered = NonCashAmountTendered;
                var totalPaymentAmount = PaymentAmount;

                // Non-cash tender may not exceed the amount, but AlmostEquals lets values that
                // differ only by rounding pass. Example: an amount of 100 with a card of 100 is
                // valid, while a card of 100.50 is not.
                return toBeTendered < totalPaymentAmount || toBeTendered.AlmostEquals(totalPaymentAmount);
            }
        }

        internal decimal NonCashAmountTendered
        {
            get { return NewPaymentDetailsViewModel.NonCashAmountTendered; }
        }

        /// <summary>
        /// Gets the amount that should be returned to the customer.
        /// </summary>
        public decimal CustomerChange
        {
            // This is an absolute difference, so it is positive for underpayment too: 80 tendered
            // on an amount of 100 gives 20. Use IsFullyPaid to tell which direction applies.
            get { return Math.Abs(AmountTendered - PaymentAmount); }
        }

        /// <summary>
        /// Gets whether the amount tendered is enough to pay off the payment.
        /// </summary>
        public bool IsFullyPaid
        {
            // True when the tender covers the amount, even if it exceeds it. Example: 100 tendered
            // on 100 is fully paid.
            get { return AmountTendered >= PaymentAmount; }
        }

        /// <summary>
        /// The command properties below expose fields built in the constructor, where each is tied
        /// to its Do method and can-execute method.
        /// </summary>
        public ICommand AccountSearchCommand
        {
            get { return _AccountSearchCommand; }
        }

        public ICommand LocationSearchCommand
        {
            get { return _LocationSearchCommand; }
        }

        public ICommand ClearCommand
        {
            get { return _ClearCommand; }
        }

        public ICommand AddPaymentMethodCommand
        {
            get { return _AddPaymentMethodCommand; }
        }

        public ICommand RequestBatchSelectionCommand
        {
            get { return _RequestBatchSelectionCommand; }
        }

        public ICommand PrintReceiptCommand
        {
            get { return _PrintReceiptCommand; }
        }

        public ICommand EmailReceiptCommand
        {
            get { return _EmailReceiptCommand; }
        }

        public ICommand SaveCommand
        {
            get { return _SaveCommand; }
        }

        public ICommand CloseCommand
        {
            get { return _CloseCommand; }
        }

        public ICommand RefreshCommand
        {
            // Not a field of this class; it is the entries child's own refresh command, handed
            // straight to the view.
            get { return NewPaymentAccountEntriesViewModel.RefreshCommand; }
        }

        public ICommand FocusAccountNumberCommand
        {
            get { return _FocusAccountNumberCommand; }
        }

        public ICommand FocusLocationNumberCommand
        {
            get { return _FocusLocationNumberCommand; }
        }

        public ICommand FocusPaymentAmountCommand
        {
            get { return _FocusPaymentAmountCommand; }
        }

        public ICommand FocusAdditionalInformationCommand
        {
            get { return _FocusAdditionalInformationCommand; }
        }

        public ICommand ViewEditPaymentDistributionCommand
        {
            get { return _ViewEditPaymentDistributionCommand; }
        }

        public ICommand ViewSystemNotesCommand
        {
            get { return _ViewSystemNotesCommand; }
        }

        public ICommand ViewUnpostedPaymentsCommand
        {
            get { return _ViewUnpostedPaymentsCommand; }
        }

        public ICommand ViewControlPanelCommand
        {
            get { return _ViewControlPanelCommand; }
        }

        public ICommand ToggleAdditionalInformationCommand
        {
            get { return _ToggleAdditionalInformationCommand; }
        }

        public ICommand ToggleSelectedGeneralPayDistributionCommand
        {
            get { return _ToggleSelectedGeneralPayDistributionCommand; }
        }

        /// <summary>
        /// Gets whether the entries are getting active payment entries.
        /// </summary>
        public bool IsUpdatingEntries
        {
            // Part of CanAddCustomers and CanDoClear. The entries handler re-raises it by name
            // together with CanAddCustomers.
            get { return NewPaymentAccountEntriesViewModel.IsUpdatingEntries; }
        }

        /// <summary>
        /// Gets whether the account lookup view model is sending a search request.
        /// </summary>
        public bool IsLookingUpAccount
        {
            // The lookup handler re-raises this so that CanAddCustomers-dependent controls can
            // refresh while a search is running.
            get { return AccountLookupViewModelEx.IsLookingUpAccount; }
        }

        /// <summary>
        /// Gets whether a payment entry can be added.
        /// </summary>
        public bool CanAddCustomers
        {
            get
            {
                // Adding accounts needs a payment that is not a bill group payment and no lookup,
                // entry load, save or completed payment in progress. The AccountLookupStarted
                // handler uses the same rule to cancel lookups.
                return
                    ActivePayment != null &&
                    !ActivePayment.IsBillGroupPayment &&
                    !IsUpdatingEntries &&
                    !IsLookingUpAccount &&
                    !IsSaving &&
                    !IsPaymentComplete;
            }
        }

        /// <summary>
        /// Gets whether the payment amount is editable.
        /// </summary>
        public bool CanEditPaymentAmount
        {
            get
            {
                // Also the can-execute for toggling the distribution and for batch selection, so a
                // saving or completed payment freezes those actions too.
                return !IsSaving && !IsPaymentComplete;
            }
        }

        bool _ShowAdditionalInformation;

        /// <summary>
        /// Gets or sets whether or not the additional information section is shown.
        /// </summary>
        public bool ShowAdditionalInformation
        {
            // Only changes through DoToggleAdditionalInformationCommand in this class.
            get { return _ShowAdditionalInformation; }
            set
            {
                // Same-value assignments return early so no change is raised.
                if (_ShowAdditionalInformation == value) { return; }
                _ShowAdditionalInformation = value;
                OnPropertyChanged(() => ShowAdditionalInformation);
            }
        }

        /// <summary>
        /// Gets or sets the owner form of the new payment view model.
        /// </summary>
        public override IWin32Window OwnerForm
        {
            get { return base.OwnerForm; }
            set
            {
                // Each child receives the same owner window so that its dialogs and message boxes
                // are owned by this form. The print child takes it through its Owner property.
                base.OwnerForm = value;

                NewPaymentAccountEntriesViewModel.OwnerForm = value;
                NewPaymentDetailsViewModel.OwnerForm = value;
                NewPaymentBatchViewModel.OwnerForm = value;
                AccountLookupViewModelEx.OwnerForm = value;
                // The distribution editor and the batch handler receive no owner here; only the
                // listed children do.
                PrintReceiptViewModel.Owner = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the form is active.
        /// </summary>
        public override bool IsFormActive
        {
            get { return base.IsFormActive; }
            set
            {
                // Only the entries, details and batch children get the flag. The barcode handler
                // and the company change handler read it here to ignore or redirect input while
                // the form is inactive.
                base.IsFormActive = value;

                NewPaymentAccountEntriesViewModel.IsFormActive = value;
                NewPaymentDetailsViewModel.IsFormActive = value;
                NewPaymentBatchViewModel.IsFormActive = value;
            }
        }

        /// <summary>
        /// Gets or sets if update payment amount process is running.
        /// </summary>
        public bool IsUpdatingPaymentAmounts { get; internal set; }

        /// <summary>
        /// Validation indexer for a named property, where an empty name means the whole object. It
        /// returns nothing until IsValidating is set by IsPresaveValid, so errors appear only after
        /// a save attempt. Its messages are appended to the base messages.
        /// </summary>
        public override string this[string columnName]
        {
            get
            {
                // DoClearCore sets IsValidating back to false, which hides these messages again
                // for a fresh payment.
                if (!IsValidating) { return string.Empty; }

                // Seeding the builder with the base result keeps the attribute-based messages and
                // adds the checks below after them.
                var messageBuilder = new StringBuilder(base[columnName]);

                // Example: an amount of 100 with 90 tendered adds the message, with its ~1 and ~2
                // placeholders replaced by the two field names.
                if (string.IsNullOrEmpty(columnName) || columnName.Equals("AmountTendered"))
                {
                    // Test if the amount tendered is less than the payment amount.

                    if (AmountTendered < PaymentAmount)
                    {
                        messageBuilder.AppendInNewLine(
                            Globalization
                                .GetMessage(NORDABEX.UMS.Client.Utils.Enumerations.ClientExceptionName.AmountGreaterThanDue)
                                .Replace("~1", "Amount tendered")
                                .Replace("~2", "payment amount"));
                    }
                }

                // The date check runs for whole-object validation and for the GeneralPaymentDate
                // column.
                if (string.IsNullOrEmpty(columnName) || columnName.Equals("GeneralPaymentDate"))
                {
                    // The bounds come from the posting range, or from today when a card or eCheck
                    // entry exists. Reading them here is also what updates the flags used just
                    // below.
                    if (GeneralPaymentDate < MinValidDate || GeneralPaymentDate > MaxValidDate)
                    {
                        // Both flags start true and are cleared by GetMinValidDate and
                        // GetMaxValidDate once an electronic entry exists. While either is still
                        // true, the posting-range message is used with its three placeholder
                        // values filled.
                        if (_isPostingDateRangeDateMin || _isPostingDateRangeDateMax)
                        {
                            string error = Globalization.GetMessage(NORDABEX.UMS.Client.Utils.Enumerations.ClientExceptionName.InvalidPaymentDateRange);
                            error = CustomMessage.Get(error, new[] { "Payment date", "company post start date", "company post end date" });
                            messageBuilder.AppendInNewLine(error);
                        }
                        else
                        {
                            // The branch reached after both flags were cleared, that is, when a
                            // credit card or electronic check sets the date limits to today.
                            const string error = "Electronic payments must be dated with today's date.";
                            messageBuilder.AppendInNewLine(error);
                        }
                    }
                }

                // Returns an empty string when no check added anything and the base result was
                // empty.
                return messageBuilder.ToString();
            }
        }

        /// <summary>
        /// Gets whether the new payment view model has enter payment's add permission.
        /// </summary>
        public bool HasEnterPaymentsAddPermission
        {
            // Used by CanDoSave for payments without a server ID, that is, PayMasterID zero or
            // less.
            get { return AccessHelper.CanAdd(UMSActivity.EnterPayment); }
        }

        /// <summary>
        /// Gets whether the new payment view model has enter payment's modify permission.
        /// </summary>
        public bool HasEnterPaymentsModifyPermission
        {
            // Used by CanDoSave for payments that already exist on the server, where PayMasterID
            // is greater than zero.
            get { return AccessHelper.CanModify(UMSActivity.EnterPayment); }
        }

        /// <summary>
        /// These display flags are set to true in the constructor, and the contract down payment
        /// behavior turns them all off. Nothing in this class reads them apart from the view's
        /// bindings.
        /// </summary>
        public bool AllowCardAddRemove { get; set; }

        public bool AllowChangePaymentAmount { get; set; }

        public bool ShowSaveCancelButtons { get; set; }

        public bool ShowSearchBar { get; set; }

        public bool ShowCardBar { get; set; }

        public bool ShowCurrentDue { get; set; }

        public bool ShowTotalDue { get; set; }

        /// <summary>
        /// Focus request events for the view. Each is raised through the RaiseEvent extension with
        /// this instance as sender, and the lookup child's focus requests are forwarded through the
        /// first two.
        /// </summary>
        public event EventHandler RequestAccountNumberFocus;

        public event EventHandler RequestLocationNumberFocus;

        public event EventHandler RequestClearFocus;

        public event EventHandler RequestReceiptFocus;

        public event EventHandler CustomerPaymentEntriesAdded;

        public event EventHandler RequestPaymentAmountFocus;

        /// <summary>
        /// Forwards the details child's event arguments unchanged, so the view learns which detail
        /// entry should take focus.
        /// </summary>
        public event EventHandler<NewPaymentDetailEntryViewModelEventArgs> RequestPaymentDetailFocus;

        public event EventHandler RequestAdditionalInformationFocus;

        /// <summary>
        /// Creates an instance of the NewPaymentViewModel ready to use PaymentViewModel.
        /// </summary>
        /// <param name="paymentViewModel">The PaymentViewModel to be used.</param>
        /// <param name="behavior">The NewPaymentStartupBehavior.</param>
        public NewPaymentViewModel(PaymentViewModel paymentViewModel
            , NewPaymentStartupBehavior behavior)
            : this(behavior)
        {
            // The chained constructor has already run the behavior switch. For anything but
            // EditPayment, a payment is created again and only its amount is copied from
            // paymentViewModel. That second creation carries over the date and distribution of the
            // payment made by the chained constructor, if there was one.
            if (behavior != NewPaymentStartupBehavior.EditPayment)
            {
                InitializeNewPayment();
                // Assigned on the payment itself, not through UserPaymentAmount, so
                // HasSetUserPaymentAmount stays false and later entry loads can still replace this
                // amount.
                ActivePayment.PaymentAmount = paymentViewModel.PaymentAmount;
            }
        }

        /// <summary>
        /// Creates an instance of the NewPaymentViewModel ready to enter a new payment.
        /// </summary>
        public NewPaymentViewModel()
            : this(NewPaymentStartupBehavior.InitializeNewPayment)
        {
            // Empty constructor.
        }

        /// <summary>
        /// Creates an instance of the NewPaymentViewModel ready to enter a new payment.
        /// </summary>
        /// <param name="behavior">The NewPaymentStartupBehavior.</param>
        public NewPaymentViewModel(NewPaymentStartupBehavior behavior)
            : this(behavior, null, null)
        {
            // Empty constructor.
        }

        /// <summary>
        /// Creates an instance of the NewPaymentViewModel with a given account.
        /// </summary>
        /// <param name="customerID">The customer ID.</param>
        /// <param name="locationID">The location ID.</param>
        /// <param name="behavior">The NewPaymentStartupBehavior.</param>
        public NewPaymentViewModel(int customerID, int locationID, NewPaymentStartupBehavior behavior)
            : this(behavior, customerID, locationID)
        {
            // Empty constructor.
        }

        private bool _isPostingDateRangeDateMin = true;
        private bool _isPostingDateRangeDateMax = true;
        NewPaymentStartupBehavior _Behavior;

        /// <summary>
        /// The order of steps matters. Collections and the distribution view are built first, then
        /// the remote prepopulation, then the children, handlers and commands, and the behavior
        /// switch comes last because InitializeNewPayment needs PostDateRange, the lookup child and
        /// the batch child.
        /// </summary>
        private NewPaymentViewModel(NewPaymentStartupBehavior NewPaymentStartupBehavior, int? customerID = null, int? locationID = null)
        {
            // Stored so that later handlers can tell a down payment or an edit apart. The
            // edit-unposted handler and DoClearCore replace it later.
            _Behavior = NewPaymentStartupBehavior;
            // This collection instance is handed to the details child below, so both share the
            // same payment method list.
            _AvailablePaymentMethods = new ObservableCollection<PaymentMethodViewModel>();

            _AvailablePayDistributions = new ObservableCollection<PaymentDistributionViewModel>();
            // The view wraps the observable collection, so the distributions added below appear in
            // it in the order they are added.
            _GeneralPayDistributionsView = new ListCollectionView(_AvailablePayDistributions);

            // One remote call per construction, using the current company. It supplies the payment
            // methods, the distributions and the posting date range.
            NewPaymentPrePopulate prePopulateInfo = RemoteObjects.Invoke<IPaymentsUtils, NewPaymentPrePopulate>(r => r.PrePopulateNewPayment(AccessManager.CompanyID));

            // Without prepopulation data the constructor throws, so no instance exists with empty
            // methods or dates.
            if (prePopulateInfo == null)
            {
                throw new InvalidOperationException("Could not prepopulate new payment");
            }

            // Add payment methods.
            foreach (PaymentMethod method in prePopulateInfo.PaymentMethods)
            {
                // Each server payment method is wrapped once. The details child then picks from
                // these wrappers.
                _AvailablePaymentMethods.Add(new PaymentMethodViewModel(method));
            }

            // Add pay distributions.
            PaymentDistribution serviceBalance = prePopulateInfo.PaymentDistributions.Single(
                x => x.PayDistributionID == PayDistribution.ByServiceOldestToNewest);

            // Single throws if the server list has none or more than one distribution with each of
            // these three IDs, which makes all three a precondition for construction.
            PaymentDistribution byAccount = prePopulateInfo.PaymentDistributions.Single(
                x => x.PayDistributionID == PayDistribution.ByAccount);

            PaymentDistribution manual = prePopulateInfo.PaymentDistributions.Single(
                x => x.PayDistributionID == PayDistribution.ManualDistribution);

            // The three core distributions go first in a fixed order. The toggle command cycles
            // through the view in this order: service balance, by account, manual, and then the
            // others.
            _AvailablePayDistributions.Add(new PaymentDistributionViewModel(serviceBalance));
            _AvailablePayDistributions.Add(new PaymentDistributionViewModel(byAccount));
            _AvailablePayDistributions.Add(new PaymentDistributionViewModel(manual));

            // Distributions whose ID is greater than ByAccount follow in the server's order.
            foreach (PaymentDistribution def in prePopulateInfo.PaymentDistributions.Where(x => x.PayDistributionID > PayDistribution.ByAccount))
            {
                _AvailablePayDistributions.Add(new PaymentDistributionViewModel(def));
            }

            // Try to default to the service balance distribution.
            var defaultDistribution = _AvailablePayDistributions.Where(d => d.PayDistributionID == PayDistribution.ByServiceOldestToNewest).FirstOrDefault();
            // Prefers the service balance distribution and falls back to the first item, so the
            // view has a current item before any payment is attached.
            if (defaultDistribution != null)
            {
                _GeneralPayDistributionsView.MoveCurrentTo(defaultDistribution);
            }
            else if (_AvailablePayDistributions.Count > 0)
            {
                // Reached only when no service balance wrapper was found. An empty list leaves no
                // current item.
                _GeneralPayDistributionsView.MoveCurrentToFirst();
            }

            // Attached after the initial cursor move, so that first selection does not run the
            // handler, whose steps use children that do not exist yet at this point.
            _GeneralPayDistributionsView.CurrentChanged += (s, e) =>
            {
                // Pushes the new distribution into the payment and every entry before recomputing
                // amounts, because UpdatePaymentAmounts branches on the distribution.
                UpdateEntriesPayDistribution();
                UpdatePaymentAmounts();

                // All five names are raised because each one derives from the view cursor.
                OnPropertyChanged(() => SelectedGeneralPayDistributionInfo);
                OnPropertyChanged(() => SelectedGeneralPayDistribution);
                OnPropertyChanged(() => SelectedPayDistribution);
                OnPropertyChanged(() => IsManualPayDistribution);
                OnPropertyChanged(() => IsAccountPayDistribution);
            };

            // A posting range is required just as the prepopulation data is, since the valid date
            // limits are computed from it.
            if (prePopulateInfo.PostDateRange == null)
            {
                throw new InvalidOperationException("Could not determine posting dates");
            }

            // Readonly from here on; GetMinValidDate and GetMaxValidDate read its Initial and
            // Final.
            PostDateRange = prePopulateInfo.PostDateRange;

            // The lookup child is set to allow several results from its search dialog and not to
            // select everything when the narrowing dialog is cancelled.
            AccountLookupViewModelEx = new AccountLookupViewModelEx();
            AccountLookupViewModelEx.AllowMultipleSearchDialogResults = true;
            AccountLookupViewModelEx.SelectAllOnNarrowCancel = false;

            // The print child handles receipts, check validation and stub endorsements, and
            // reports back through the events wired below.
            PrintReceiptViewModel = new PrintReceiptViewModel();
            // A three-second value; its effect is defined by PrintReceiptViewModel.
            PrintReceiptViewModel.SimulatedProcessTime = new TimeSpan(0, 0, 3);

            // Created before the entries child because that child takes it as a constructor
            // argument.
            _EditPaymentDistributionViewModel = new EditPaymentDistributionViewModel();
            NewPaymentAccountEntriesViewModel = new NewPaymentAccountEntriesViewModel(EditServiceBalanceViewModel);
            // The details child gets the entries child, the print child and the shared method
            // list, so it must be built after all three.
            NewPaymentDetailsViewModel = new NewPaymentDetailsViewModel(NewPaymentAccountEntriesViewModel, PrintReceiptViewModel, _AvailablePaymentMethods);
            NewPaymentBatchViewModel = new NewPaymentBatchViewModel();

            // Batch changes are translated into this class's own notifications. A new batch can
            // also change the payment date, the distribution, the receipt options and whether
            // several methods are allowed.
            NewPaymentBatchViewModel.PropertyChanged += (s, e) =>
            {
                switch (e.PropertyName)
                {
                    case "BatchInformation":
                        OnPropertyChanged(() => BatchInformation);
                        OnPropertyChanged(() => PaymentDate);
                        OnPropertyChanged(() => SelectedPayDistribution);
                        OnPropertyChanged(() => IsManualPayDistribution);
                        OnPropertyChanged(() => IsAccountPayDistribution);
                        OnPropertyChanged(() => ShowPrintReceiptButton);
                        OnPropertyChanged(() => ShowEmailReceiptButton);
                        // Despite its name, this removes extra detail entries when the new batch
                        // forbids multiple payment methods.
                        RaiseAddPaymentMethodCommandCanExecuteChanged();

                        // Update the entries information to the newly selected date.
                        if (BatchInformation != null && BatchInformation.BatchDate != GeneralPaymentDate)
                        {
                            // Entries are recomputed only when the batch date differs from the
                            // payment's own date, because entry amounts depend on the date.
                            UpdateEntriesPayDistribution();
                        }

                        break;
                    // The cases below only re-raise the batch child's flags under this class's
                    // names.
                    case "IsBatchPaymentMode":
                        OnPropertyChanged(() => IsBatchPaymentMode);
                        break;
                    case "ActiveBatchID":
                        OnPropertyChanged(() => ActiveBatchID);
                        break;
                    case "CanUseMultiplePaymentMethods":
                        OnPropertyChanged(() => CanUseMultiplePaymentMethods);
                        break;
                    case "CanBatchPrintReceipt":
                        OnPropertyChanged(() => CanBatchPrintReceipt);
                        break;
                    case "IsReceiptPrintOnSave":
                        OnPropertyChanged(() => IsReceiptPrintOnSave);
                        break;
                    case "IsReceiptDoNotPrint":
                        OnPropertyChanged(() => IsReceiptDoNotPrint);
                        break;
                }
            };

            // Re-raises the lookup child's text and busy state so the view's bindings on this
            // class refresh.
            AccountLookupViewModelEx.PropertyChanged += (s, e) =>
            {
                switch (e.PropertyName)
                {
                    case "AccountNumber":
                        OnPropertyChanged(() => AccountNumber);
                        break;
                    case "LocationNumber":
                        OnPropertyChanged(() => LocationNumber);
                        break;
                    case "IsLookingUpAccount":
                        OnPropertyChanged(() => IsLookingUpAccount);
                        break;
                }
            };

            // A lookup that starts while accounts cannot be added, for example while saving or
            // after completion, is cancelled through the event arguments.
            AccountLookupViewModelEx.AccountLookupStarted += (s, e) =>
            {
                // Uses the same rule as the search commands' can-execute, so a lookup started by
                // other input is blocked in the same cases.
                if (!CanAddCustomers)
                {
                    e.Cancel = true;
                    return;
                }

                // The wait cursor is turned off again in AccountLookupFinished.
                UseWaitCursor = true;
            };

            // Forwarded with this instance as sender so that the view only needs to listen to this
            // class.
            AccountLookupViewModelEx.RequestAccountNumberFocus += (s, e) => RequestAccountNumberFocus.RaiseEvent(this);
            AccountLookupViewModelEx.RequestLocationNumberFocus += (s, e) => RequestLocationNumberFocus.RaiseEvent(this);

            // Results from a lookup started by the child go through AddCustomerEntries, which
            // applies the edit-mode interest check.
            AccountLookupViewModelEx.AccountLookupFinished += (s, e) =>
            {
                UseWaitCursor = false;
                // Results are passed as they are; AddCustomerEntries decides whether to load them
                // or block the payment.
                AddCustomerEntries(e.CustomerLocationResults);
            };

            // Runs when an entry's distribution has been recomputed. It may reset the payment
            // amount and then fills the selected detail entry with whatever the other entries have
            // not tendered.
            NewPaymentAccountEntriesViewModel.EntryPaymentDistributionUpdated += (s, e) =>
            {
                // A saved pay transaction that has not loaded yet is skipped, so its stored
                // amounts are not overwritten.
                if (e.ViewModel.PayTranViewModel.IsSavedPayTran && !e.ViewModel.HasLoadedOnce)
                {
                    return;
                }
                    
                // Do not update the Entry if the Entry has never been visited.

                if (!IsSettingActivePayment &&
                    !IsUpdatingPaymentAmounts &&
                    !IsManualPayDistribution &&
                    !HasSetUserPaymentAmount &&
                        _Behavior != NewPaymentStartupBehavior.PayContractDownPayment &&
                        _Behavior != NewPaymentStartupBehavior.EditPayment)
                {
                    // The amount follows the total current due only when no other update is
                    // running, the distribution is not manual, the user has not typed an amount,
                    // and the payment is neither a down payment nor an edit.
                    PaymentAmount = TotalCurrentDue;
                }

                // The currently selected detail entry is the one that receives the remainder.
                NewPaymentDetailEntryViewModel CurrentPayMethod = SelectedPaymentDetailEntry;

                // Locked entries and entries whose tender the user set keep their value.
                if (CurrentPayMethod == null || CurrentPayMethod.IsLocked || CurrentPayMethod.HasSetAmountTendered)
                {
                    return;
                }

                // Sums the tender of every other detail entry, so the remainder only counts what
                // is not already covered.
                decimal amountTenderOfOthers = NewPaymentDetailsViewModel.PaymentDetailEntries.Where(o => o != CurrentPayMethod).Sum(o => o.AmountTendered);
                if (!HasSetUserPaymentAmount &&
                    _Behavior != NewPaymentStartupBehavior.PayContractDownPayment &&
                    _Behavior != NewPaymentStartupBehavior.EditPayment)
                {
                    // Under the same user and behavior conditions the amount is set again, this
                    // time to the entries' total, which replaces the current-due value assigned
                    // above.
                    PaymentAmount = EntriesPaymentAmount;
                }

                // Never negative. Example: an amount of 100 with 30 tendered elsewhere gives 70,
                // and 120 tendered elsewhere gives 0.
                CurrentPayMethod.AmountTendered = Math.Max(PaymentAmount - amountTenderOfOthers, 0);
            };

            // Forwards the entries child's totals and flags. A change to the entries' payment
            // amount recomputes this payment's amounts instead of being forwarded.
            NewPaymentAccountEntriesViewModel.PropertyChanged += (s, e) =>
            {
                switch (e.PropertyName)
                {
                    case "PaymentAmount":
                        // Routes through UpdatePaymentAmounts so its guard flags prevent recursion
                        // with the ActivePayment handler.
                        UpdatePaymentAmounts();
                        break;
                    case "TotalBalanceAmount":
                        OnPropertyChanged(() => TotalBalanceAmount);
                        break;
                    case "TotalCurrentDue":
                        OnPropertyChanged(() => TotalCurrentDue);
                        break;
                    case "TotalAppliedAmount":
                        OnPropertyChanged(() => TotalAppliedAmount);
                        break;
                    case "IsUpdatingEntries":
                        // The child's property name matches this class's IsUpdatingEntries, so it
                        // is raised by name; CanAddCustomers depends on it.
                        OnPropertyChanged(e.PropertyName);
                        OnPropertyChanged(() => CanAddCustomers);
                        break;
                    case "IsMultipleAccountPayment":
                        OnPropertyChanged(() => IsMultipleAccountPayment);
                        break;
                    case "CustomerPaymentEntriesCount":
                        OnPropertyChanged(() => CustomerPaymentEntriesCount);
                        break;
                    case "FirstCustomerPaymentEntry":
                        OnPropertyChanged(() => FirstCustomerPaymentEntry);
                        break;
                    case "AreCustomerEntriesInvalid":
                        OnPropertyChanged(() => AreCustomerEntriesInvalid);
                        break;
                }
            };

            // New entries receive the current general distribution so they start consistent with
            // the header. Removals recompute the amounts.
            NewPaymentAccountEntriesViewModel.EntriesCollectionChanged += (s, e) =>
            {
                switch (e.Action)
                {
                    case NotifyCollectionChangedAction.Add:

                        foreach (AccountPaymentEntryViewModel viewModel in e.NewItems)
                        {
                            // Each new entry gets the general distribution; only manual is also
                            // pushed down to the entry's own and service distributions.
                            viewModel.GeneralPayDistribution = SelectedGeneralPayDistribution;

                            // Non-manual general distributions leave the entry's own distributions
                            // as the entry set them.
                            if (SelectedGeneralPayDistribution == PayDistribution.ManualDistribution)
                            {
                                viewModel.PayDistribution = PayDistribution.ManualDistribution;
                                viewModel.ServicesPayDistribution = PayDistribution.ManualDistribution;
                            }
                        }

                        // Called after all the new entries have been configured, so the amounts
                        // use their final distribution.
                        UpdatePaymentAmounts();
                        OnPropertyChanged(() => CanEditPaymentAmount);
                        break;
                    case NotifyCollectionChangedAction.Remove:
                        UpdatePaymentAmounts();
                        OnPropertyChanged(() => CanEditPaymentAmount);
                        break;
                }

                // Raised for every collection action, including those not handled in the switch.
                OnPropertyChanged(() => CanAddCustomers);
            };

            // The wait cursor is cleared again in LoadEntriesFinished.
            NewPaymentAccountEntriesViewModel.LoadEntriesStarted += (s, e) => { UseWaitCursor = true; };
            // After entries load, the lookup text is cleared, listeners are told, the amount and
            // tender are refreshed and focus moves to the amount field, in that order.
            NewPaymentAccountEntriesViewModel.LoadEntriesFinished += (s, e) =>
            {
                // The displayed account and location numbers are cleared only when at least one
                // entry loaded, so a search that returns nothing keeps what was typed.
                if (e.ViewModels.Count() > 0)
                {
                    AccountLookupViewModelEx.DisplayAccountNumber = String.Empty;
                    AccountLookupViewModelEx.DisplayLocationNumber = String.Empty;
                }

                UseWaitCursor = false;
                CustomerPaymentEntriesAdded.RaiseEvent(this);
                OnPropertyChanged(() => CanAddCustomers);

                // Runs after CanAddCustomers is raised so the amount reflects the loaded entries
                // before the amount field takes focus.
                RefreshPaymentAmount();

                // Focus goes to the amount even when no entries loaded.
                RequestPaymentAmountFocus.RaiseEvent(this);
            };

            // Loads the chosen unposted payment from the server and makes it the active payment
            // for editing.
            NewPaymentAccountEntriesViewModel.RequestEditUnpostedPayment += (s, e) =>
            {
                try
                {
                    // Fetched by its PayMasterID; a null result leaves the current payment in
                    // place.
                    Payment unpostedPayment = RemoteObjects.Invoke<IPayment, Payment>(r => r.FetchPayment(e.UnpostedPayment.Model.PayMasterID));

                    if (unpostedPayment == null)
                    {
                        return;
                    }

                    // Switched before assigning ActivePayment, so that RefreshPaymentAmount and
                    // the entry distribution handler stop replacing the loaded amounts.
                    _Behavior = NewPaymentStartupBehavior.EditPayment;

                    // Assigning a new PaymentViewModel runs the ActivePayment setter, which
                    // attaches it and refreshes the amount, date and CanAddCustomers bindings.
                    ActivePayment = new PaymentViewModel(unpostedPayment);
                }
                catch (FacadeException fex)
                {
                    // Facade errors show only their message; any other exception is passed whole
                    // to ShowMessageBox.
                    this.ShowMessageBox(fex.Message);
                }
                catch (Exception ex)
                {
                    this.ShowMessageBox(ex);
                }
            };

            // After an unposted payment is deleted, CanMakePayment is recomputed for the source
            // entry's customer and location.
            NewPaymentAccountEntriesViewModel.RequestDeleteUnpostedPayment += (s, e) =>
            {
                try
                {
                    // With no source entry, CanMakePayment keeps its current value.
                    if (PaymentCustomerSourceEntry != null)
                    {
                        // Saving is blocked only in Edit mode when the server still reports an
                        // unposted payment with interest for that customer and location; otherwise
                        // it is allowed again.
                        if (RemoteObjects.Invoke<IPayment, bool>(r => r.HasUnpostedPaymentWithInterest(PaymentCustomerSourceEntry.CustomerID, PaymentCustomerSourceEntry.LocationID)) && FormMode == FormMode.Edit)
                        {
                            CanMakePayment = false;
                        }
                        else
                        {
                            CanMakePayment = true;
                        }
                    }
                }
                catch (FacadeException fex)
                {
                    this.ShowMessageBox(fex.Message);
                }
                catch (Exception ex)
                {
                    this.ShowMessageBox(ex);
                }
            };

            // Removal refreshes the amount from the remaining entries, unless the user typed an
            // amount.
            NewPaymentAccountEntriesViewModel.EntryRemoved += (s, e) =>
            {
                RefreshPaymentAmount();
            };

            // Forwards changes in tender and in the saving state from the details child.
            NewPaymentDetailsViewModel.PropertyChanged += (s, e) =>
            {
                switch (e.PropertyName)
                {
                    case "AmountTendered":
                        // Tender changes can affect the amount, the change due and IsFullyPaid, so
                        // all of them are raised together.
                        RaiseAmountTenderedEvents();
                        break;
                    case "IsSaving":
                        OnPropertyChanged(() => IsSaving);
                        OnPropertyChanged(() => CanEditPaymentAmount);
                        break;
                }
            };

            // A new payment method can change the valid date range, so the limits are raised and
            // the payment date is updated before the amount bindings refresh.
            NewPaymentDetailsViewModel.EntryPropertyChanged += (s, e) =>
            {
                switch (e.PropertyName)
                {
                    case "SelectedPayMethod":
                        OnPropertyChanged(() => MinValidDate);
                        OnPropertyChanged(() => MaxValidDate);
                        // Adding a card or eCheck forces the payment date to now, to match the
                        // tighter limits.
                        UpdatePaymentDate();
                        OnPropertyChanged(() => UserPaymentAmount);
                        OnPropertyChanged(() => PaymentAmount);
                        break;
                }
            };

            // The wait cursor is turned off again at the start of SaveFinished.
            NewPaymentDetailsViewModel.SaveStarted += (s, e) => { UseWaitCursor = true; };
            // Handles the outcome of a save: errors are shown, the server status is checked, the
            // payment is marked completed, the batch is refreshed and the receipt option is
            // applied.
            NewPaymentDetailsViewModel.SaveFinished += (s, e) =>
            {
                UseWaitCursor = false;

                // Messages depend on the error type, but processing continues afterwards, so the
                // status checks below still run.
                if (e.Error != null)
                {
                    if (e.Error is FacadeException)
                    {
                        this.ShowMessageBox(((FacadeException)e.Error).Message);
                    }
                    else if (e.Error is InvalidOperationException || e.Error is Nordabex.Ums.Security.FipsSecurityException)
                    {
                        this.ShowMessageBox(e.Error.Message);
                    }
                    else
                    {
                        this.ShowMessageBox(CustomMessage.Get(e.Error));
                    }
                }

                // A SQL exception status shows its message and stops, leaving CompletedPayment
                // unset so the form stays editable.
                if (e.ServiceResult.Status == NORDABEX.UMS.Shared.Status.SQLException)
                {
                    this.ShowMessageBox(e.ServiceResult.Message);
                    return;
                }
                else if (e.ServiceResult.Status != Status.OK)
                {
                    // Other non-OK statuses show their message but still go on to mark the payment
                    // as completed.
                    this.ShowMessageBox(e.ServiceResult.Message);
                }

                // Assigning here locks editing and shows the receipt buttons through the
                // CompletedPayment setter.
                CompletedPayment = e.Payment;

                try
                {
                    // Refreshes batch totals; a failure is shown but does not undo the save.
                    NewPaymentBatchViewModel.RefreshBatchInformation();
                }
                catch (FacadeException fex)
                {
                    this.ShowMessageBox(fex.Message);
                }
                catch (Exception ex)
                {
                    this.ShowMessageBox(ex);
                }

                // Do-not-print takes priority and returns early, so no receipt prints and focus
                // goes to the account number.
                if (IsReceiptDoNotPrint)
                {
                    // DoClearCore runs through Invoke before the focus request, so the fresh
                    // payment exists when the account field takes focus.
                    Invoke((Action)DoClearCore);
                    RequestAccountNumberFocus.RaiseEvent(this);
                    return;
                }
                else if (IsReceiptPrintOnSave && CompletedPayment != null)
                {
                    // Printing starts asynchronously; its result arrives in PrintReceiptFinished.
                    PrintReceiptViewModel.PrintReceiptAsync(CompletedPayment);
                }

                // Asks the view to focus its clear control after a save that did not clear the
                // form.
                RequestClearFocus.RaiseEvent(this);
            };

            // Check validation needs a completed payment because the print child works from
            // CompletedPayment; before completion the request is ignored.
            NewPaymentDetailsViewModel.RequestCheckValidation += (s, e) =>
            {
                if (!IsPaymentComplete)
                {
                    return;
                }

                PrintReceiptViewModel.ValidateCheckAsync(CompletedPayment, e.Value.PayMethodDetailViewModel.PayMethodDetailID);
            };

            // The same completed-payment rule applies to stub endorsements, which use the detail's
            // PayMethodDetailID.
            NewPaymentDetailsViewModel.RequestPrintPaymentStubEndorsement += (s, e) =>
            {
                if (!IsPaymentComplete)
                {
                    return;
                }

                PrintReceiptViewModel.PrintPaymentStubEndorsementAsync(CompletedPayment, e.Value.PayMethodDetailViewModel.PayMethodDetailID);
            };

            // Re-raises the details child's focus request on this class with the original
            // arguments.
            NewPaymentDetailsViewModel.RequestPaymentDetailFocus += (s, e) =>
            {
                // Copied to a local variable so that the null check and the call use the same
                // delegate.
                EventHandler<NewPaymentDetailEntryViewModelEventArgs> handler = RequestPaymentDetailFocus;

                if (handler != null)
                {
                    handler(this, e);
                }
            };

            // Re-raises printing and emailing states, which the receipt commands' can-execute
            // reads.
            PrintReceiptViewModel.PropertyChanged += (s, e) =>
                                                {
                                                    switch (e.PropertyName)
                                                    {
                                                        case "IsPrinting":
                                                            OnPropertyChanged(() => IsPrinting);
                                                            break;
                                                        case "IsEmailing":
                                                            OnPropertyChanged(() => IsEmailing);
                                                            break;
                                                    }
                                                };

            // Errors are shown and focus is left alone; a successful print moves focus to the
            // clear control.
            PrintReceiptViewModel.PrintReceiptFinished += (s, e) =>
                                                    {
                                                        // Facade errors show their plain message; others go
                                                        // through CustomMessage.Get.
                                                        if (e.Error != null)
                                                        {
                                                            if (e.Error is FacadeException)
                                                            {
                                                                this.ShowMessageBox(((FacadeException)e.Error).Message);
                                                                return;
                                                            }

                                                            this.ShowMessageBox(CustomMessage.Get(e.Error));
                                                            return;
                                                        }

                                                        // Reached only after a print without errors.
                                                        RequestClearFocus.RaiseEvent(this);
                                                    };

            // One handler serves both check validation and stub endorsement, because both events
            // use ValidateCheckFinishedEventArgs.
            PrintReceiptViewModel.ValidateCheckFinished += PrintReceiptViewModel_ValidateCheckFinished;

            PrintReceiptViewModel.PrintPaymentStubEndorsementFinished += PrintReceiptViewModel_ValidateCheckFinished;

            // When an endorsement covers several accounts, the print child asks this class which
            // account to use.
            PrintReceiptViewModel.RequestMultiPaymentStubEndorsement += PrintReceiptViewModel_RequestMultiPaymentStubEndorsement;

            // OnDispose detaches this handler and the barcode handler, so disposing is needed for
            // this instance to stop receiving company and scanner events.
            AccessManager.CompanyIDChanged += AccessManager_CompanyIDChanged;

            // Each command pairs a Do method with its can-execute method, and every Do method
            // checks its own guard again before acting.
            _AccountSearchCommand = new NORDABEX.UMS.Client.ViewModels.DelegateCommand(() => DoAccountSearch(), () => CanDoAccountSearch());
            _LocationSearchCommand = new NORDABEX.UMS.Client.ViewModels.DelegateCommand(() => DoLocationSearch(), () => CanDoLocationSearch());
            _AddPaymentMethodCommand = new NORDABEX.UMS.Client.ViewModels.DelegateCommand(() => DoAddPaymentMethod(), () => CanDoAddPaymentMethod());
            _ClearCommand = new NORDABEX.UMS.Client.ViewModels.DelegateCommand(() => DoClear(), () => CanDoClear());
            _RequestBatchSelectionCommand = new NORDABEX.UMS.Client.ViewModels.DelegateCommand(DoRequestBatchSelectionCommand, CanDoRequestBatchSelectionCommand);
            _PrintReceiptCommand = new NORDABEX.UMS.Client.ViewModels.DelegateCommand(DoPrintReceipt, CanDoPrintReceipt);
            _EmailReceiptCommand = new NORDABEX.UMS.Client.ViewModels.DelegateCommand(DoEmailReceipt, CanDoEmailReceipt);
            _SaveCommand = new NORDABEX.UMS.Client.ViewModels.DelegateCommand(DoSave, CanDoSave);
            _CloseCommand = new NORDABEX.UMS.Client.ViewModels.DelegateCommand(DoClose, CanDoClose);
            _FocusAccountNumberCommand = new NORDABEX.UMS.Client.ViewModels.DelegateCommand(DoFocusAccountNumber, CanDoFocusAccountNumber);
            _FocusLocationNumberCommand = new NORDABEX.UMS.Client.ViewModels.DelegateCommand(DoFocusLocationNumber, CanDoFocusLocationNumber);
            _FocusPaymentAmountCommand = new NORDABEX.UMS.Client.ViewModels.DelegateCommand(DoFocusPaymentAmount, CanDoFocusPaymentAmount);
            _FocusAdditionalInformationCommand = new NORDABEX.UMS.Client.ViewModels.DelegateCommand(DoFocusAdditionalInformationCommand, CanDoFocusAdditionalInformationCommand);
            _ViewControlPanelCommand = new NORDABEX.UMS.Client.ViewModels.DelegateCommand(DoViewControlPanelCommand, CanDoViewControlPanelCommand);
            _ViewEditPaymentDistributionCommand = new NORDABEX.UMS.Client.ViewModels.DelegateCommand(DoViewEditPaymentDistributionCommand, CanDoViewEditPaymentDistributionCommand);
            _ViewSystemNotesCommand = new NORDABEX.UMS.Client.ViewModels.DelegateCommand(DoViewSystemNotesCommand, CanDoViewSystemNotesCommand);
            _ViewUnpostedPaymentsCommand = new NORDABEX.UMS.Client.ViewModels.DelegateCommand(DoViewUnpostedPaymentsCommand, CanDoViewUnpostedPaymentsCommand);
            _ToggleAdditionalInformationCommand = new NORDABEX.UMS.Client.ViewModels.DelegateCommand(DoToggleAdditionalInformationCommand, CanDoToggleAdditionalInformationCommand);
            _ToggleSelectedGeneralPayDistributionCommand = new NORDABEX.UMS.Client.ViewModels.DelegateCommand(DoToggleSelectedGeneralPayDistributionCommand, CanDoToggleSelectedGeneralPayDistributionCommand);

            // Scans write into the account number while the form is active; see
            // BarcodeScanner_DataEvent.
            BarcodeScannerEvents.DataEvent += BarcodeScanner_DataEvent;

            // Defaults for a normal entry screen; the contract down payment case below turns them
            // all off.
            AllowCardAddRemove = true;
            AllowChangePaymentAmount = true;
            ShowSaveCancelButtons = true;
            ShowSearchBar = true;
            ShowCardBar = true;
            ShowTotalDue = true;
            ShowCurrentDue = true;

            // Decides the starting payment. Any behavior not listed, such as EditPayment, leaves
            // ActivePayment unset here.
            switch (NewPaymentStartupBehavior)
            {
                case NewPaymentStartupBehavior.InitializeNewPayment:
                    InitializeNewPayment();
                    break;
                // A down payment hides editing controls, creates a payment, and, when both IDs are
                // given, replaces it with a blank payment dated now and loads that one customer
                // location.
                case NewPaymentStartupBehavior.PayContractDownPayment:
                    AllowCardAddRemove = false;
                    AllowChangePaymentAmount = false;
                    ShowSaveCancelButtons = false;
                    ShowSearchBar = false;
                    ShowCardBar = false;
                    ShowTotalDue = false;
                    ShowCurrentDue = false;

                    InitializeNewPayment();
                    if (customerID.HasValue && locationID.HasValue)
                    {
                        // Both the model date and the view model date are set to the same time.
                        ActivePayment = new PaymentViewModel();
                        ActivePayment.Model.PaymentDate = DateTime.Now;
                        ActivePayment.PaymentDate = DateTime.Now;
                        // Loads the account through the same path as a lookup, including the
                        // edit-mode interest check.
                        AddCustomerEntries(new[] { SearchCustomer(customerID.Value, locationID.Value) });
                    }

                    break;
            }
        }

        /// <summary>
        /// Sets the amount from the entries total and fills the selected tender. A typed amount is
        /// kept, a down payment keeps its amount, and edits skip the tender step.
        /// </summary>
        private void RefreshPaymentAmount()
        {
            // For down payments the amount is never replaced here, whether or not the user typed
            // one.
            if (_Behavior != NewPaymentStartupBehavior.PayContractDownPayment)
            {
                if (HasSetUserPaymentAmount)
                {
                    return;
                }

                PaymentAmount = EntriesPaymentAmount;
            }

            // For a down payment this step still runs, even though the amount was left untouched
            // above.
            if (_Behavior != NewPaymentStartupBehavior.EditPayment)
            {
                RecalculateTenderedAmount();
            }

        }

        /// <summary>
        /// Fills the selected detail entry with what the other entries leave unpaid, then raises
        /// the tender-related notifications.
        /// </summary>
        private void RecalculateTenderedAmount()
        {
            NewPaymentDetailEntryViewModel CurrentPayMethod = SelectedPaymentDetailEntry;

            // Locked entries and entries whose tender the user set are not changed.
            if (CurrentPayMethod == null || CurrentPayMethod.IsLocked || CurrentPayMethod.HasSetAmountTendered)
            {
                return;
            }

            // Sums the tender of every other detail entry. Example: an amount of 150 with 100
            // tendered elsewhere leaves 50 for this entry.
            decimal amountTenderOfOthers = NewPaymentDetailsViewModel.PaymentDetailEntries.Where(o => o != CurrentPayMethod).Sum(o => o.AmountTendered);
            // Clamped at zero, so other entries tendering more than the amount leave this entry at
            // 0 rather than a negative value.
            CurrentPayMethod.AmountTendered = Math.Max(PaymentAmount - amountTenderOfOthers, 0);
            // Update any custom cash entry, by raising the Amount Tendered Event.
            RaiseAmountTenderedEvents();
        }

        /// <summary>
        /// Runs when the company changes. Without the batch requirement the form resets for the new
        /// company; with it the form asks to close.
        /// </summary>
        private void AccessManager_CompanyIDChanged(object sender, EventArgs e)
        {
            // Reads the option for the company that is now active.
            if (!CompanyOptions.Instance.RequireBatchForPayments)
            {
                DoClearCore();

                if (IsBatchPaymentMode)
                {
                    NewPaymentBatchViewModel.ClearBatch();
                }

                if (IsFormActive)
                {
                    RequestAccountNumberFocus.RaiseEvent(this);
                }
            }
            else
            {
                // Passes false to RaiseRequestClose.
                RaiseRequestClose(false);
            }
        }

        /// <summary>
        /// Puts the scanned text into the account number field.
        /// </summary>
        private void BarcodeScanner_DataEvent(object sender, ScannerDataEventEventArgs e)
        {
            // Scans are ignored while this form is not active.
            if (!IsFormActive)
            {
                return;
            }

            // Converted to ASCII; a null result or empty text is ignored below.
            BarcodeScannerResult result = e.ScanData.ToASCIIString();

            if (result == null)
            {
                return;
            }

            if (String.IsNullOrEmpty(result.ASCIIValue))
            {
                return;
            }

            // Sets the lookup child's account number, the same as typing it.
            AccountNumber = result.ASCIIValue;
        }

        /// <summary>
        /// Shared completion handler for check validation and stub endorsement. It shows errors and
        /// result messages, and focuses the clear control unless there was an error.
        /// </summary>
        private void PrintReceiptViewModel_ValidateCheckFinished(object sender, ValidateCheckFinishedEventArgs e)
        {
            if (e.Error != null)
            {
                if (e.Error is FacadeException)
                {
                    this.ShowMessageBox(((FacadeException)e.Error).Message);
                    return;
                }

                this.ShowMessageBox(CustomMessage.Get(e.Error));
                return;
            }

            // Any result other than Success is turned into a message; an empty message is not
            // shown.
            if (e.ValidateCheckResult != ValidateCheckResultType.Success)
            {
                string message = PrintReceiptViewModel.GetValidationResultMessage(e.ValidateCheckResult);

                if (!String.IsNullOrEmpty(message))
                {
                    this.ShowMessageBox(message);
                }
            }

            // Also reached after a non-success result, so focus moves on even when validation
            // failed.
            RequestClearFocus.RaiseEvent(this);
        }

        /// <summary>
        /// Asks the user which account an endorsement applies to and returns the answer through the
        /// event arguments.
        /// </summary>
        private void PrintReceiptViewModel_RequestMultiPaymentStubEndorsement(object sender, MultiAccountPaymentEventArgs e)
        {
            Action action = () =>
            {
                // Both the view model and the window are disposed when the dialog closes.
                using (SelectAccountPaymentViewModel viewModel = new SelectAccountPaymentViewModel(e.PayMethodDetailID))
                using (SelectAccountPaymentWindow window = new SelectAccountPaymentWindow())
                {
                    window.ViewModel = viewModel;
                    window.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
                    // The owner is set before ShowDialog and cleared afterwards, keeping the
                    // dialog centred on this form.
                    SetWindowOwner(window);

                    // ShowDialog returns a nullable bool; null is treated as false, so closing
                    // without confirming cancels.
                    if (window.ShowDialog() ?? false)
                    {
                        e.AccountID = viewModel.SelectedAccountID;
                    }
                    else
                    {
                        // Cancelling tells the print child to drop this endorsement.
                        e.Cancel = true;
                    }
                    ClearWindowOwner(window);
                }
            };

            // Runs through Invoke because the dialog must be shown from this view model's
            // dispatching context.
            Invoke(action);
        }

        #region Public Methods

        /// <summary>
        /// Replaces the active payment with a new one built from the current state, carrying over
        /// the previous payment's date and distribution when one exists.
        /// </summary>
        public void InitializeNewPayment()
        {
            ActivePayment = CreateNewPaymentViewModel();
        }

        #endregion Public Methods

        /// <summary>
        /// Create a new PaymentViewModel to represent a new payment.
        /// </summary>
        /// <returns>Returns a new populated PaymentViewModel.</returns>
        private PaymentViewModel CreateNewPaymentViewModel()
        {
            // Builds the model before the view model, so the old ActivePayment can still be read.
            return new PaymentViewModel(CreateNewPaymentModel());
        }

        /// <summary>
        /// Create a new Payment model to represent a new payment.
        /// </summary>
        /// <returns>Returns a new populated Payment.</returns>
        private Payment CreateNewPaymentModel()
        {
            // Read before the replacement happens; it is the source of the distribution and the
            // non-batch date.
            PaymentViewModel transferValuesModel = ActivePayment;
            // Only the user ID is filled in. The same object is used for creator, alterer and
            // receipt alterer.
            User transferUser = new User { UserIDNo = AccessManager.UserIDNo };
            // New payments start with zero recurring and identifier values, an empty receipt
            // number and an empty Batch, which batch mode replaces below.
            Payment newPayment = new Payment
            {
                PaymentSource = PaymentSource.EnterPayment,
                PaymentDetailType = PaymentDetailType.DataFromAccount,
                RecurPayID = 0,
                PayIdentifier = 0,
                DateCreated = DateTime.Now,
                DateAltered = DateTime.Now,
                UserAltered = transferUser,
                UserCreated = transferUser,
                Distribution =
                    transferValuesModel == null ?
                                   PayDistribution.ByServiceOldestToNewest :
                                   transferValuesModel.Distribution,
                Receipt =
                        new PaymentReceipt
                        {
                            UserAltered = transferUser,
                            ReceiptNo = String.Empty,
                            IsPrinted = false,
                            IsEmailed = false,
                            DateLastPrinted = DateTime.Now,
                            DateAltered = DateTime.Now
                        },
                Machine =
                        new Machine
                        {
                            MachineID = 1
                        },
                Batch = new Batch()
            };

            // In batch mode the payment takes the batch's model and no date of its own;
            // PaymentDate reads the batch date instead.
            if (IsBatchPaymentMode)
            {
                newPayment.Batch = BatchInformation.BatchViewModel.Model;
            }
            else
            {
                // Outside batch mode a previous payment's date is carried over, for example after
                // a clear.
                if (transferValuesModel != null)
                {
                    newPayment.PaymentDate = transferValuesModel.PaymentDate;
                }
                else
                {
                    // Without a previous payment the date is now, capped at MaxValidDate. Example:
                    // if the posting range ended yesterday at 23:59, that end time is used.
                    newPayment.PaymentDate = DateTime.Now < MaxValidDate ? DateTime.Now : MaxValidDate;
                }
            }

            return newPayment;
        }

        /// <summary>
        /// Keyboard shortcuts. Ctrl+Shift+1 to 3 adds or focuses cash, check or credit card; Ctrl+1
        /// to 9 selects a detail tab; Ctrl+W deletes the selected detail; Ctrl+Delete removes the
        /// last account entry, and Ctrl+Shift+Delete the first.
        /// </summary>
        public void HandlePreviewKeyDown(System.Windows.Input.KeyEventArgs e)
        {
            // Modifier keys come from the Windows Forms Control.ModifierKeys static, not from the
            // WPF event.
            if (Control.ModifierKeys.HasFlag(Keys.Control) && Control.ModifierKeys.HasFlag(Keys.Shift) && e.Key >= System.Windows.Input.Key.D1 && e.Key <= System.Windows.Input.Key.D3)
            {
                if (ActivePayment == null)
                {
                    return;
                }

                PaymentMethod paymentMethod;

                int n;
                // Turns the key into a zero-based index measured from its first digit key.
                if (e.Key >= System.Windows.Input.Key.D1 && e.Key <= System.Windows.Input.Key.D3)
                {
                    // Example: D1 gives 0 (Cash), D2 gives 1 (Check) and D3 gives 2 (CreditCard).
                    n = (int)e.Key - (int)System.Windows.Input.Key.D1;
                }
                else
                {
                    n = (int)e.Key - (int)System.Windows.Input.Key.NumPad1;
                }

                // Any other index returns without handling the key.
                switch (n)
                {
                    default:
                        return;
                    case 0:
                        paymentMethod = new PaymentMethod(CorePayMethod.Cash);
                        break;
                    case 1:
                        paymentMethod = new PaymentMethod(CorePayMethod.Check);
                        break;
                    case 2:
                        paymentMethod = new PaymentMethod(CorePayMethod.CreditCard);
                        break;
                }

                // Cash reuses an existing cash entry, while check and credit card always add a new
                // one.
                switch (paymentMethod.CorePayMethod)
                {
                    case CorePayMethod.Cash:

                        // Looks for a cash entry by the detail's own pay method, so only one cash
                        // entry is created through this shortcut.
                        NewPaymentDetailEntryViewModel existingCashEntry = PaymentDetailEntries.Where(p => p.PayMethodDetailViewModel.PayMethod.CorePayMethod ==
                                CorePayMethod.Cash).FirstOrDefault();

                        if (existingCashEntry != null)
                        {
                            existingCashEntry.RequestFocusCommand.Execute();
                        }
                        else
                        {
                            // The new cash detail gets no method of its own; the entry's selected
                            // method is set to Cash after it is found.
                            var NewCashPayment = new PayMethodDetailViewModel();
                            // Adding to the payment's details is expected to make the details
                            // child create a matching entry, which is then looked up; if none is
                            // found nothing further happens.
                            ActivePayment.PayMethodDetails.Add(NewCashPayment);

                            // The entry is found by reference to the detail that was just added.
                            NewPaymentDetailEntryViewModel entry = PaymentDetailEntries.Where(p => p.PayMethodDetailViewModel == NewCashPayment).FirstOrDefault();

                            if (entry != null)
                            {
                                entry.SelectedPayMethod.CorePayMethod = CorePayMethod.Cash;

                                // Falls back to the first available method when the selection
                                // still reads Unknown.
                                if (entry.SelectedPayMethod.CorePayMethod == CorePayMethod.Unknown && entry.AvailablePaymentMethodsView.IsEmpty == false)
                                {
                                    entry.AvailablePaymentMethodsView.MoveCurrentToFirst();
                                }

                                entry.RequestFocusCommand.Execute();
                            }
                        }

                        break;
                    case CorePayMethod.Check:
                        // Check and credit card details carry the method on the detail itself and,
                        // once the entry exists, on its selected method too.
                        var NewCheckPayment = new PayMethodDetailViewModel();
                        NewCheckPayment.PayMethod = paymentMethod;
                        ActivePayment.PayMethodDetails.Add(NewCheckPayment);

                        NewPaymentDetailEntryViewModel checkEntry = PaymentDetailEntries.Where(p => p.PayMethodDetailViewModel == NewCheckPayment).FirstOrDefault();

                        if (checkEntry != null)
                        {
                            // Method, core method and the model's method ID are copied separately
                            // onto the selected method.
                            checkEntry.SelectedPaymentMethod.PayMethod = paymentMethod.PayMethod;
                            checkEntry.SelectedPaymentMethod.CorePayMethod = paymentMethod.CorePayMethod;
                            checkEntry.SelectedPaymentMethod.Model.PayMethodID = paymentMethod.PayMethodID;

                            if (checkEntry.SelectedPayMethod.CorePayMethod == CorePayMethod.Unknown && checkEntry.AvailablePaymentMethodsView.IsEmpty == false)
                            {
                                checkEntry.AvailablePaymentMethodsView.MoveCurrentToFirst();
                            }

                            checkEntry.RequestFocusCommand.Execute();
                        }
                        break;
                    case CorePayMethod.CreditCard:
                        var NewCreditCardPayment = new PayMethodDetailViewModel();
                        NewCreditCardPayment.PayMethod = paymentMethod;
                        ActivePayment.PayMethodDetails.Add(NewCreditCardPayment);

                        NewPaymentDetailEntryViewModel CreditCardEntry = PaymentDetailEntries.Where(p => p.PayMethodDetailViewModel == NewCreditCardPayment).FirstOrDefault();

                        if (CreditCardEntry != null)
                        {
                            CreditCardEntry.SelectedPaymentMethod.PayMethod = paymentMethod.PayMethod;
                            CreditCardEntry.SelectedPaymentMethod.CorePayMethod = paymentMethod.CorePayMethod;
                            CreditCardEntry.SelectedPaymentMethod.Model.PayMethodID = paymentMethod.PayMethodID;

                            if (CreditCardEntry.SelectedPayMethod.CorePayMethod == CorePayMethod.Unknown && CreditCardEntry.AvailablePaymentMethodsView.IsEmpty == false)
                            {
                                CreditCardEntry.AvailablePaymentMethodsView.MoveCurrentToFirst();
                            }

                            CreditCardEntry.RequestFocusCommand.Execute();
                        }

                        break;
                }

                // Marked handled so the key does not reach other controls.
                e.Handled = true;
                return;
            }

            // Ctrl+1 to 9, on the main row or the keypad, picks a detail entry by position.
            if (Control.ModifierKeys.HasFlag(Keys.Control))
            {
                // Unlike the Ctrl+Shift block, this accepts both the digit row and the numeric
                // keypad.
                if ((e.Key >= System.Windows.Input.Key.D1 && e.Key <= System.Windows.Input.Key.D9) || (e.Key >= System.Windows.Input.Key.NumPad1 && e.Key <= System.Windows.Input.Key.NumPad9))
                {
                    if (ActivePayment == null)
                    {
                        return;
                    }

                    int n;

                    if (e.Key >= System.Windows.Input.Key.D1 && e.Key <= System.Windows.Input.Key.D9)
                    {
                        n = (int)e.Key - (int)System.Windows.Input.Key.D1;
                    }
                    else
                    {
                        n = (int)e.Key - (int)System.Windows.Input.Key.NumPad1;
                    }

                    // An index past the end selects the last entry. Example: with two entries,
                    // Ctrl+5 gives index 4, which is clamped to 1.
                    if (n >= PaymentDetailEntries.Count())
                    {
                        n = PaymentDetailEntries.Count() - 1;
                    }

                    // Moving the view's cursor changes SelectedPaymentDetailEntry, which is read
                    // right after.
                    PaymentDetailEntriesView.MoveCurrentToPosition(n);

                    NewPaymentDetailEntryViewModel NewPayment = SelectedPaymentDetailEntry;

                    if (NewPayment != null)
                    {
                        NewPayment.RequestFocusCommand.Execute();
                    }

                    e.Handled = true;
                    return;
                }
            }

            // Ctrl+W runs the delete command of the selected detail entry; it is ignored while
            // saving or after completion.
            if (Control.ModifierKeys.HasFlag(Keys.Control) && e.Key == System.Windows.Input.Key.W)
            {
                // Returns without marking the key handled, so it passes on to other controls.
                if (IsSaving || IsPaymentComplete)
                {
                    return;
                }

                NewPaymentDetailEntryViewModel SelectedPaymentEntry = NewPaymentDetailsViewModel.SelectedPaymentDetailEntry;

                if (SelectedPaymentEntry != null)
                {
                    SelectedPaymentEntry.DeletePaymentCommand.Execute();
                    e.Handled = true;
                }
            }
            else if (Control.ModifierKeys.HasFlag(Keys.Control) && e.Key == System.Windows.Input.Key.Delete)
            {
                if (IsSaving || IsPaymentComplete)
                {
                    return;
                }

                // With Shift the entry with the lowest RecordIndex is removed, otherwise the one
                // with the highest.
                if (Control.ModifierKeys.HasFlag(Keys.Shift))
                {
                    // Ordered by RecordIndex, not by display order.
                    AccountPaymentEntryViewModel AccountEntryViewModel = CustomerPaymentEntries.OrderBy(c => c.RecordIndex).FirstOrDefault();

                    if (AccountEntryViewModel != null)
                    {
                        AccountEntryViewModel.DeleteEntryCommand.Execute();
                    }
                }
                else
                {
                    // Without Shift the most recently indexed entry is removed first.
                    AccountPaymentEntryViewModel AccountEntryViewModel = CustomerPaymentEntries.OrderByDescending(c => c.RecordIndex).FirstOrDefault();

                    if (AccountEntryViewModel != null)
                    {
                        AccountEntryViewModel.DeleteEntryCommand.Execute();
                    }
                }

                e.Handled = true;
            }
        }

        /// <summary>
        /// Searches for a customer based on ID.
        /// </summary>
        /// <param name="customerID">The customer ID to search.</param>
        /// <param name="locationID">The location ID to search.</param>
        /// <returns>Returns a CustomerLocationResult.</returns>
        private static CustomerLocationResult SearchCustomer(int customerID, int locationID)
        {
            // Searches by exact IDs, limited to one result and scoped to the current user.
            CustomerLocationIDSearchCriterion SearchCriterion = new CustomerLocationIDSearchCriterion
            {
                CustomerID = customerID,
                LocationID = locationID,
                LimitResults = 1,
                UserID = AccessManager.UserIDNo
            };

            // FirstOrDefault returns null when the server finds no match.
            return RemoteObjects.Invoke<ICommonUtils, CustomerLocationResult>(
                r => r.ListCustomerLocationByID(SearchCriterion).FirstOrDefault());
        }


        #region Command Actions

        /// <summary>
        /// Flips the additional information section and then requests focus on it.
        /// </summary>
        private void DoToggleAdditionalInformationCommand()
        {
            if (!CanDoToggleAdditionalInformationCommand())
            {
                return;
            }

            // Focus is requested even when the section has just been hidden.
            ShowAdditionalInformation = !ShowAdditionalInformation;

            DoFocusAdditionalInformationCommand();
        }

        private bool CanDoToggleAdditionalInformationCommand()
        {
            return true;
        }

        private void DoToggleSelectedGeneralPayDistributionCommand()
        {
            if (!CanDoToggleAdditionalInformationCommand())
            {
                return;
            }

            ToggleGeneralPayDistribution();
        }

        private bool CanDoToggleSelectedGeneralPayDistributionCommand()
        {
            return CanEditPaymentAmount;
        }

        /// <summary>
        /// Moves to the next distribution and wraps to the first past the end. Example: from
        /// manual, the third of three, the cursor goes past the end and returns to service balance.
        /// </summary>
        private void ToggleGeneralPayDistribution()
        {
            // Every move fires CurrentChanged. On a wrap the handler runs twice, first with no
            // current item, which reads as service oldest-to-newest, and then with the first item.
            GeneralPayDistributionsView.MoveCurrentToNext();

            // IsCurrentAfterLast is true only after moving past the last item.
            if (GeneralPayDistributionsView.IsCurrentAfterLast)
            {
                GeneralPayDistributionsView.MoveCurrentToFirst();
            }
        }

        private void DoFocusAccountNumber()
        {
            if (!CanDoFocusAccountNumber())
            {
                return;
            }

            RequestAccountNumberFocus.RaiseEvent(this);
        }

        private bool CanDoFocusAccountNumber()
        {
            return !IsSaving && !IsPaymentComplete;
        }

        private void DoFocusLocationNumber()
        {
            if (!CanDoFocusLocationNumber())
            {
                return;
            }

            RequestLocationNumberFocus.RaiseEvent(this);
        }

        private bool CanDoFocusLocationNumber()
        {
            return !IsSaving && !IsPaymentComplete;
        }

        private void DoFocusPaymentAmount()
        {
            if (!CanDoFocusPaymentAmount())
            {
                return;
            }

            RequestPaymentAmountFocus.RaiseEvent(this);
        }

        /// <summary>
        /// In by-account mode the amount is focused only once entries exist; other distributions
        /// can take an amount before entries are added.
        /// </summary>
        private bool CanDoFocusPaymentAmount()
        {
            // Shares the saving and completion rules with the other focus commands.
            return (!IsAccountPayDistribution || CustomerPaymentEntriesCount > 0) && !IsSaving && !IsPaymentComplete;
        }

        private void DoFocusAdditionalInformationCommand()
        {
            if (!CanDoFocusAdditionalInformationCommand())
            {
                return;
            }

            RequestAdditionalInformationFocus.RaiseEvent(this);
        }

        private bool CanDoFocusAdditionalInformationCommand()
        {
            return true;
        }

        private void DoViewEditPaymentDistributionCommand()
        {
            if (!CanDoViewEditPaymentDistributionCommand())
            {
                return;
            }

            // The distribution, system notes and control panel commands act on the source entry,
            // and do nothing when it is null.
            AccountPaymentEntryViewModel viewModel = PaymentCustomerSourceEntry;
            if (viewModel != null)
            {
                viewModel.ViewPaymentDistributionCommand.Execute();
            }
        }

        private bool CanDoViewEditPaymentDistributionCommand()
        {
            return !IsSaving && !IsPaymentComplete && CustomerPaymentEntriesCount > 0;
        }

        private void DoViewSystemNotesCommand()
        {
            if (!CanDoViewSystemNotesCommand())
            {
                return;
            }

            AccountPaymentEntryViewModel viewModel = PaymentCustomerSourceEntry;
            if (viewModel != null)
            {
                viewModel.ViewSystemNotesCommand.Execute();
            }
        }

        private bool CanDoViewSystemNotesCommand()
        {
            return !IsSaving && !IsPaymentComplete && CustomerPaymentEntriesCount > 0;
        }

        private void DoViewUnpostedPaymentsCommand()
        {
            if (!CanDoViewUnpostedPaymentsCommand())
            {
                return;
            }

            // Unposted payments use the first entry instead of the source entry.
            AccountPaymentEntryViewModel viewModel = CustomerPaymentEntries.FirstOrDefault();
            if (viewModel != null)
            {
                viewModel.ViewUnpostedTransactionsCommand.Execute();
            }
        }

        private bool CanDoViewUnpostedPaymentsCommand()
        {
            return !IsSaving && !IsPaymentComplete && CustomerPaymentEntriesCount > 0;
        }

        private void DoViewControlPanelCommand()
        {
            if (!CanDoViewControlPanelCommand())
            {
                return;
            }

            AccountPaymentEntryViewModel viewModel = PaymentCustomerSourceEntry;
            if (viewModel != null)
            {
                viewModel.ViewControlPanelCommand.Execute();
            }
        }

        private bool CanDoViewControlPanelCommand()
        {
            return !IsSaving && !IsPaymentComplete && CustomerPaymentEntriesCount > 0;
        }

        /// <summary>
        /// Prints CompletedPayment; the only guard is that no print is already running.
        /// </summary>
        private void DoPrintReceipt()
        {
            if (!CanDoPrintReceipt())
            {
                return;
            }

            PrintReceiptViewModel.PrintReceiptAsync(CompletedPayment);
        }

        /// <summary>
        /// The can-execute depends only on IsPrinting, which the print handler re-raises.
        /// </summary>
        private bool CanDoPrintReceipt()
        {
            return !IsPrinting;
        }

        private void DoEmailReceipt()
        {
            if (!CanDoEmailReceipt())
            {
                return;
            }

            PrintReceiptViewModel.EmailReceipt(CompletedPayment);
        }

        private bool CanDoEmailReceipt()
        {
            return !IsEmailing;
        }

        /// <summary>
        /// Clears the form after confirmation unless the payment is already complete, and focuses
        /// the account number either way.
        /// </summary>
        private void DoClear()
        {
            if (!CanDoClear())
            {
                return;
            }

            // A completed payment is cleared without asking.
            if (!IsPaymentComplete)
            {
                StringBuilder sb = new StringBuilder();
                // The message starts with the confirmation text and adds a warning when authorized
                // card or eCheck details exist.
                sb.AppendInNewLine(ResourceHolder.GetMessage(ClientExceptionName.ConfirmClear));
                if (HasAuthorizedPayments)
                {
                    sb.AppendInNewLine(ResourceHolder.GetMessage(ClientExceptionName.AuthorizedReceivedPaymentDetailWillBeChangeToCash));
                }

                // Only Yes clears; No leaves everything in place but still moves focus.
                if (this.ShowMessageBox(sb.ToString(), MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
                {
                    DoClearCore();
                }
            }
            else
            {
                DoClearCore();
            }

            // Runs whether or not the form was cleared.
            RequestAccountNumberFocus.RaiseEvent(this);
        }

        /// <summary>
        /// Clearing needs at least one entry and no entry load or save in progress.
        /// </summary>
        private bool CanDoClear()
        {
            return !IsUpdatingEntries && CustomerPaymentEntriesCount > 0 && !IsSaving;
        }

        /// <summary>
        /// Resets the form for the next payment. The user-amount flag, the lookup text, a manual
        /// distribution, the saved state and the behavior are reset before a new payment is created
        /// and the completed state is released.
        /// </summary>
        private void DoClearCore()
        {
            // Cleared first, so entry loads for the next payment can set the amount again.
            HasSetUserPaymentAmount = false;
            if (!String.IsNullOrEmpty(AccountNumber))
            {
                AccountNumber = String.Empty;
            }

            if (!String.IsNullOrEmpty(LocationNumber))
            {
                LocationNumber = String.Empty;
            }

            // A manual distribution is moved back to the first one, which fires CurrentChanged on
            // the old payment before it is replaced.
            if (SelectedGeneralPayDistribution == PayDistribution.ManualDistribution)
            {
                GeneralPayDistributionsView.MoveCurrentToFirst();
            }

            // Tells the entries child that the next payment has not been saved.
            NewPaymentAccountEntriesViewModel.IsPaymentSaved = false;
            // Returns to normal behavior, so a cleared edit or down payment no longer suppresses
            // amount updates.
            _Behavior = NewPaymentStartupBehavior.InitializeNewPayment;
            // Creates the payment while CompletedPayment is still set; the new payment carries the
            // old date and distribution.
            InitializeNewPayment();
            // Unlocks editing and hides the receipt buttons.
            CompletedPayment = null;
            // Hides validation messages until the next save attempt.
            IsValidating = false;
            OnPropertyChanged(() => CanEditPaymentAmount);
        }

        /// <summary>
        /// On a user close of an unsaved payment that has authorized details, asks for confirmation
        /// and cancels the close on No.
        /// </summary>
        protected override void OnFormClosed(object sender, FormClosingEventArgs e)
        {
            // Closes for any reason other than the user's go straight to the base handling without
            // prompting.
            if (e.CloseReason != CloseReason.UserClosing)
            {
                base.OnFormClosed(sender, e);
                return;
            }

            // Completed payments close without asking.
            if (!IsPaymentComplete)
            {
                StringBuilder sb = new StringBuilder();
                if (HasAuthorizedPayments)
                {
                    sb.AppendInNewLine(ResourceHolder.GetMessage(ClientExceptionName.AuthorizedReceivedPaymentDetailWillBeVoided));
                }

                // Without authorized details the builder stays empty and no prompt appears.
                if (!sb.IsEmpty())
                {
                    MessageBoxResult ans = this.ShowMessageBox(sb.ToString(), MessageBoxButton.YesNo, MessageBoxImage.Exclamation);
                    // Any answer other than Yes cancels the close.
                    e.Cancel = !(ans == MessageBoxResult.Yes);
                }
            }

            base.OnFormClosed(sender, e);
        }

        private void DoAccountSearch()
        {
            if (!CanDoAccountSearch())
            {
                return;
            }

            DoSearch(AccountLookupType.CustomerAccountNumber);
        }

        private bool CanDoAccountSearch()
        {
            return CanAddCustomers;
        }

        private void DoLocationSearch()
        {
            if (!CanDoLocationSearch())
            {
                return;
            }

            DoSearch(AccountLookupType.LocationAccountNumber);
        }

        private bool CanDoLocationSearch()
        {
            return CanAddCustomers;
        }

        /// <summary>
        /// Runs the lookup child's search synchronously and passes its results to
        /// AddCustomerEntries.
        /// </summary>
        private void DoSearch(AccountLookupType LookupType)
        {
            IEnumerable<CustomerLocationResult> results = AccountLookupViewModelEx.DoSearch(LookupType);
            AddCustomerEntries(results);
        }

        /// <summary>
        /// Adds Customer Entries into the Entries List.
        /// </summary>
        /// <param name="searchResults">Search Results from the Account Lookup.</param>
        public void AddCustomerEntries(IEnumerable<CustomerLocationResult> searchResults)
        {
            // In Edit mode, a single result with an unposted interest payment shows a warning and
            // blocks saving; otherwise the results load asynchronously and saving is allowed.
            if (FormMode == FormMode.Edit && searchResults.Count() == 1 && RemoteObjects.Invoke<IPayment, bool>(r => r.HasUnpostedPaymentWithInterest(searchResults.First().CustomerID, searchResults.First().LocationID)))
            {
                // The warning text is looked up by its numeric message key.
                string warning = Globalization.GetMessage(9004.ToString());

                // Shown as a Windows Forms message box owned by OwnerForm and run through
                // InvokeExpression.
                InvokeExpression(() => System.Windows.Forms.MessageBox.Show(OwnerForm, warning, "Payment Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning));
                CanMakePayment = false;
            }
            else
            {
                // Loading is asynchronous; LoadEntriesStarted and LoadEntriesFinished report
                // progress.
                NewPaymentAccountEntriesViewModel.AddCustomerEntriesAsync(searchResults);
                CanMakePayment = true;
            }
        }

        /// <summary>
        /// Pushes the selected general distribution into the payment, the distribution editor and
        /// every entry, then refreshes them. Nothing happens without an active payment.
        /// </summary>
        private void UpdateEntriesPayDistribution()
        {
            if (ActivePayment == null)
            {
                return;
            }

            // Assigning the payment's distribution can raise "Distribution", which
            // OnActivePaymentPropertyChanged re-raises as SelectedPayDistribution.
            ActivePayment.Distribution = SelectedPayDistribution;

            // The editor is told the general type and refreshed as a whole.
            _EditPaymentDistributionViewModel.GeneralPaymentDistributionType = SelectedPayDistribution;
            _EditPaymentDistributionViewModel.NotifyAllPropertiesChanged();

            // Every entry is updated, whether or not it is attached.
            foreach (AccountPaymentEntryViewModel viewModel in CustomerPaymentEntries)
            {
                // Only manual is pushed down to the entries. By-account and the other
                // distributions set the entries to service oldest-to-newest and keep the chosen
                // type in GeneralPayDistribution.
                if (SelectedPayDistribution == PayDistribution.ManualDistribution)
                {
                    viewModel.PayDistribution = PayDistribution.ManualDistribution;
                    viewModel.PayTranViewModel.PayDistribution = PayDistribution.ManualDistribution;
                    viewModel.ServicesPayDistribution = PayDistribution.ManualDistribution;
                }
                else
                {
                    viewModel.PayDistribution = PayDistribution.ByServiceOldestToNewest;
                    viewModel.PayTranViewModel.PayDistribution = PayDistribution.ByServiceOldestToNewest;
                    viewModel.ServicesPayDistribution = PayDistribution.ByServiceOldestToNewest;
                }

                // The pay transaction keeps the actual general choice even when its own
                // distribution is service balance.
                viewModel.PayTranViewModel.GeneralPayDistribution = SelectedPayDistribution;
                // Runs once per entry inside the loop, and each run makes one remote fetch of
                // service balances.
                UpdateServiceBalanceEntries();

                viewModel.NotifyAllPropertiesChanged();
                viewModel.PayTranViewModel.NotifyAllPropertiesChanged();
            }
        }

        /// <summary>
        /// Recomputes the amount from the entries for by-account and manual distributions, or
        /// refreshes the service balances otherwise, and then fills the selected tender.
        /// </summary>
        private void UpdatePaymentAmounts()
        {
            NewPaymentViewModel vm = this;

            // While a payment is being set, entries are loading or an update is already running,
            // this only raises notifications. That stops recursion through the PaymentAmount
            // change handlers.
            if (vm.IsSettingActivePayment || vm.IsUpdatingEntries || vm.IsUpdatingPaymentAmounts)
            {
                RaiseAmountTenderedEvents();
                return;
            }

            // Set before any amount change, so nested calls caused by those changes return through
            // the guard above.
            vm.IsUpdatingPaymentAmounts = true;

            try
            {
                // Both of these distributions take the entries' total as the payment amount.
                if (vm.IsAccountPayDistribution || vm.IsManualPayDistribution)
                {
                    vm.PaymentAmount = vm.EntriesPaymentAmount;
                }
                else
                {
                    // Other distributions refresh the service balances, which set each entry's
                    // amount from its applied total.
                    UpdateServiceBalanceEntries();
                }
            }
            finally
            {
                // Update the amount tendered if required.
                RecalculateTenderedAmount();

                vm.IsUpdatingPaymentAmounts = false;
            }

        }

        /// <summary>
        /// Fetches service balance details for the attached, non-manual entries and gives each
        /// entry its own balances, then sets the entry's amount to its applied total.
        /// </summary>
        private void UpdateServiceBalanceEntries()
        {
            // A lazy query, evaluated once for the parameters and again for the loop below.
            IEnumerable<AccountPaymentEntryViewModel> entries = CustomerPaymentEntries.Where(c => c.IsAttached && !c.IsManualPayDistribution);

            // Built from the active payment, so it expects ActivePayment to be set.
            PaymentDetailsParameters param = ActivePayment.CreateParameter(entries);

            // The remote call runs once, but Select is lazy, so each entry receives newly built
            // view models when it enumerates.
            IEnumerable<ServiceBalanceEntryViewModel> serviceBalances =
                WcfFactoryController.Invoke<IPayment2, ModelCollection<ServiceBalanceEntry>>(p => p.FetchServiceBalanceDetails(param))
                    .Select(s => new ServiceBalanceEntryViewModel(s));
            // Do is a library extension that runs the action for each selected entry.
            entries.Do(p =>
            {
                // Bill group entries receive every balance; other entries only those with their
                // own customer and location IDs.
                p.PayTranViewModel.SetServiceBalanceEntries(serviceBalances.Where(s => p.IsTreatedAsBillGroup || (s.CustomerID == p.CustomerID && s.LocationID == p.LocationID)));
                // The entry's amount then matches what was applied to its services.
                p.PaymentAmount = p.TotalAppliedAmount;
            });
        }

        /// <summary>
        /// Adds a blank payment detail and focuses the entry that the details child creates for it.
        /// </summary>
        private void DoAddPaymentMethod()
        {
            if (!CanDoAddPaymentMethod())
            {
                return;
            }

            var NewDetail = new PayMethodDetailViewModel();
            // The details child is expected to add a matching entry, which is looked up by
            // reference right after.
            ActivePayment.PayMethodDetails.Add(NewDetail);

            // When no matching entry exists, the detail stays added but nothing is focused.
            NewPaymentDetailEntryViewModel NewEntry = PaymentDetailEntries.Where(p => p.PayMethodDetailViewModel == NewDetail).FirstOrDefault();

            if (NewEntry != null)
            {
                NewEntry.RequestFocusCommand.Execute();
            }
        }

        /// <summary>
        /// Also used by RaiseAddPaymentMethodCommandCanExecuteChanged to decide whether extra
        /// details must be removed.
        /// </summary>
        private bool CanDoAddPaymentMethod()
        {
            // Multiple methods depend on the batch child, so changing the batch can switch this
            // off.
            return ActivePayment != null && CanUseMultiplePaymentMethods && !IsSaving && !IsPaymentComplete;
        }

        /// <summary>
        /// Acts as a toggle: with no batch it opens batch selection, otherwise it leaves the
        /// current batch.
        /// </summary>
        private void DoRequestBatchSelectionCommand()
        {
            if (!CanDoRequestBatchSelectionCommand())
            {
                return;
            }

            // BatchInformation comes from the batch child, so the result of ChangeBatch arrives
            // through the batch PropertyChanged handler.
            if (BatchInformation == null)
            {
                NewPaymentBatchViewModel.ChangeBatch();
            }
            else
            {
                NewPaymentBatchViewModel.ClearBatch();
            }
        }

        /// <summary>
        /// Batch changes are blocked while saving and after completion.
        /// </summary>
        private bool CanDoRequestBatchSelectionCommand()
        {
            return CanEditPaymentAmount;
        }

        /// <summary>
        /// Checks save conditions, then turns on validation for this view model and every detail
        /// entry and collects the results. The first invalid entry becomes selected so its tab is
        /// shown.
        /// </summary>
        private bool IsPresaveValid()
        {
            bool result = true;

            // When saving is not possible, validation is not switched on, so no messages appear.
            if (!CanDoSave())
            {
                result = false;
            }

            if (result)
            {
                // Turning this on lets the indexer report errors from now until DoClearCore.
                IsValidating = true;

                // Each entry is switched to validating so that its own IsValid and messages take
                // effect.
                foreach (NewPaymentDetailEntryViewModel NewEntry in PaymentDetailEntries)
                {
                    NewEntry.IsValidating = true;
                }

                // Covers the attribute and indexer checks on this class together with the entries
                // child's validity.
                if (!IsValid || AreCustomerEntriesInvalid)
                {
                    result = false;
                }

                // Detail entries are checked even when the checks above already failed, so the
                // invalid tab can still be selected.
                if (ArePaymentEntriesInvalid)
                {
                    // Result stays true if the child reports invalid entries but none of them has
                    // IsValid false.
                    NewPaymentDetailEntryViewModel invalidEntry = PaymentDetailEntries.Where(o => !o.IsValid).FirstOrDefault();
                    if (invalidEntry != null)
                    {
                        SelectedPaymentDetailEntry = invalidEntry;
                        result = false;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Validates first and processes cards and eChecks through the details child only when the
        /// checks pass.
        /// </summary>
        public async Task<ServiceResult> ProcessCardsAndEChecks()
        {
            // Stays default(ServiceResult) when validation fails.
            ServiceResult processResult = default(ServiceResult);
            if (IsPresaveValid())
            {
                // Passes the current ActivePayment to the details child for processing.
                processResult = await NewPaymentDetailsViewModel.ProcessCardsAndEChecks(ActivePayment);
            }
            return processResult;
        }

        /// <summary>
        /// Gets minimum valid date for a new payment.
        /// </summary>
        /// <returns>The minimum valid date.</returns>
        private DateTime GetMinValidDate()
        {
            // Starts from the posting range and moves to today when any entry uses a credit card
            // or electronic check. Example: with a range starting on the 1st, adding a card makes
            // the minimum today at midnight.
            DateTime minDate = PostDateRange.Initial;

            // Clears the posting-range flag as a side step, which changes the indexer's message.
            if (PaymentDetailEntries.Any(x => x.SelectedCorePaymentMethod == CorePayMethod.CreditCard || x.SelectedCorePaymentMethod == CorePayMethod.ElectronicCheck))
            {
                minDate = DateTime.Today;
                _isPostingDateRangeDateMin = false;
            }

            return minDate;
        }

        /// <summary>
        /// Gets maximum valid date for a new payment.
        /// </summary>
        /// <returns>The maximum valid date.</returns>
        private DateTime GetMaxValidDate()
        {
            // Starts from the posting range end and, for electronic entries, ends at the last
            // millisecond of today.
            DateTime maxDate = PostDateRange.Final;

            if (PaymentDetailEntries.Any(x => x.SelectedCorePaymentMethod == CorePayMethod.CreditCard || x.SelectedCorePaymentMethod == CorePayMethod.ElectronicCheck))
            {
                // Example: today being the 10th gives the 11th at midnight, minus one millisecond,
                // which is 23:59:59.999 on the 10th.
                DateTime temp = DateTime.Today;
                temp = temp.AddDays(1);
                maxDate = temp.AddMilliseconds(-1);
                _isPostingDateRangeDateMax = false;
            }

            return maxDate;
        }

        /// <summary>
        /// Sets the payment date to now when any entry uses a credit card or electronic check;
        /// otherwise the date is left as it is.
        /// </summary>
        private void UpdatePaymentDate()
        {
            // Uses the same test as the date limits, so the new date falls inside them.
            if (PaymentDetailEntries.Any(x => x.SelectedCorePaymentMethod == CorePayMethod.CreditCard || x.SelectedCorePaymentMethod == CorePayMethod.ElectronicCheck))
            {
                DateTime today = DateTime.Now;

                GeneralPaymentDate = today;
                OnPropertyChanged(() => GeneralPaymentDate);
            }
        }

        /// <summary>
        /// Saves through the details child after presave validation, ignoring repeated requests
        /// while a save is running.
        /// </summary>
        private void DoSave()
        {
            // IsSaving is checked after validation, so a save in progress does not trigger a new
            // save.
            if (!IsPresaveValid() || IsSaving)
            {
                return;
            }

            // The result comes back through SaveStarted and SaveFinished, which are wired in the
            // constructor.
            NewPaymentDetailsViewModel.SavePayment(ActivePayment);
        }

        /// <summary>
        /// Requires an active payment, the right permission for new or existing payments, valid
        /// loaded entries, no save or completion, CanMakePayment and, when the company requires it,
        /// a batch.
        /// </summary>
        private bool CanDoSave()
        {
            // Example: a payment with PayMasterID 0 needs add permission, and one with a positive
            // ID needs modify permission.
            bool result = HasActivePayment
                && ((ActivePayment.Model.PayMasterID > 0 && HasEnterPaymentsModifyPermission) ||
                    (ActivePayment.Model.PayMasterID <= 0 && HasEnterPaymentsAddPermission))
                && (CustomerPaymentEntriesCount > 0 && !AreCustomerEntriesInvalid && !IsUpdatingEntries && !IsSaving && !IsPaymentComplete) && CanMakePayment;

            // REQUIREBATCHFORPAYMENTS
            if (CompanyOptions.Instance.RequireBatchForPayments && BatchInformation == null)
            {
                result = false;
            }

            if (CompanyOptions.Instance.RequireBatchForPayments && BatchInformation == null)
            {
                result = false;
            }

            return result;
        }

        private void DoClose()
        {
            if (!CanDoClose())
            {
                return;
            }

            RaiseRequestClose(false);
        }

        private bool CanDoClose()
        {
            return true;
        }
        #endregion Command Actions

        /// <summary>
        /// After the base attach, the payment gets the current date limits and the distribution
        /// cursor moves to the payment's own distribution.
        /// </summary>
        protected override void AttachActivePayment(PaymentViewModel PaymentViewModel)
        {
            base.AttachActivePayment(PaymentViewModel);

            // The limits are computed from the detail entries at attach time.
            PaymentViewModel.MinPaymentDate = MinValidDate;
            PaymentViewModel.MaxPaymentDate = MaxValidDate;

            // Matches any distribution ID, not only by-account. When there is no match the cursor
            // is left where it is.
            PaymentDistributionViewModel byAccountViewModel = AvailablePayDistributions.Where(o => o.PayDistributionID == PaymentViewModel.Distribution).FirstOrDefault();
            if (byAccountViewModel != null)
            {
                GeneralPayDistributionsView.MoveCurrentTo(byAccountViewModel);
            }
        }

        /// <summary>
        /// Adds nothing to the base detach.
        /// </summary>
        protected override void DetachActivePayment(PaymentViewModel PaymentViewModel)
        {
            base.DetachActivePayment(PaymentViewModel);
        }

        /// <summary>
        /// Maps active payment property names to this class's notifications; a change to the amount
        /// also recomputes the tender.
        /// </summary>
        protected override void OnActivePaymentPropertyChanged(string PropertyName)
        {
            base.OnActivePaymentPropertyChanged(PropertyName);

            // Checked after the base call, which runs even without a payment.
            if (ActivePayment == null)
            {
                return;
            }

            switch (PropertyName)
            {
                // UpdatePaymentAmounts' own guard stops recursion when it changes the amount
                // itself.
                case "PaymentAmount":
                    OnPropertyChanged(() => PaymentAmount);
                    OnPropertyChanged(() => UserPaymentAmount);
                    UpdatePaymentAmounts();
                    break;
                case "PaymentDate":
                    OnPropertyChanged(() => GeneralPaymentDate);
                    break;
                case "IsBillGroupPayment":
                    OnPropertyChanged(() => CanAddCustomers);
                    break;
                case "Distribution":
                    OnPropertyChanged(() => SelectedPayDistribution);
                    break;
            }
        }

        /// <summary>
        /// Raises the AmountTendered Events for a property changed event.
        /// </summary>
        private void RaiseAmountTenderedEvents()
        {
            // PaymentAmount and UserPaymentAmount are included because tender changes can affect
            // the amount validation attributes.
            OnPropertyChanged(() => AmountTendered);
            OnPropertyChanged(() => PaymentAmount);
            OnPropertyChanged(() => UserPaymentAmount);
            OnPropertyChanged(() => CustomerChange);
            OnPropertyChanged(() => IsFullyPaid);
        }

        /// <summary>
        /// Removes the extra payment detail entries when multiple payment methods are not allowed.
        /// </summary>
        private void RaiseAddPaymentMethodCommandCanExecuteChanged()
        {
            // Only acts when adding payment methods is not allowed.
            if (CanDoAddPaymentMethod() == false)
            {
                // If we have extra detail entries remaining, delete them.
                var PayCount = PaymentDetailEntries.Count();

                if (PayCount > 1)
                {
                    // Keeps the entry with the lowest RecordIndex. Example: with indexes 1, 2 and
                    // 3, the entries with 3 and 2 are removed. ToArray takes a snapshot because
                    // removal changes PaymentDetailEntries.
                    foreach (var extraPayEntry in PaymentDetailEntries.OrderByDescending(p => p.RecordIndex).Take(PayCount - 1).ToArray())
                    {
                        ActivePayment.PayMethodDetails.Remove(extraPayEntry.PayMethodDetailViewModel);
                    }
                }
            }
        }

        /// <summary>
        /// Raises RequestReceiptFocus with this instance as sender.
        /// </summary>
        private void RaiseRequestReceiptFocus()
        {
            RequestReceiptFocus.RaiseEvent(this);
        }

        /// <summary>
        /// Unsubscribes from company and scanner events, then disposes the children before the base
        /// dispose.
        /// </summary>
        protected override void OnDispose()
        {
            // Handlers attached in the constructor are removed here so this instance no longer
            // receives those events.
            AccessManager.CompanyIDChanged -= AccessManager_CompanyIDChanged;
            BarcodeScannerEvents.DataEvent -= BarcodeScanner_DataEvent;

            // The children are disposed before base.OnDispose, so they release their own resources
            // first.
            NewPaymentAccountEntriesViewModel.Dispose();
            NewPaymentDetailsViewModel.Dispose();
            _EditPaymentDistributionViewModel.Dispose();
            PrintReceiptViewModel.Dispose();
            AccountLookupViewModelEx.Dispose();

            base.OnDispose();
        }
    }
}
