/*
 * Backs one payment line of a new-payment entry by wrapping a PayMethodDetailViewModel: most
 * amount, reference, lock and recurring-payment properties read and write that object, and its
 * PropertyChanged events are re-raised here under the same names. The payment method is the
 * current item of a CollectionViewSource, which must be assigned before any selection property is
 * read. Moving that current item pushes the chosen model into the detail view model and refreshes
 * every dependent property. Validation errors from the attributes surface only while IsValidating
 * is true, and the check-number rules are cancelled unless the method is check, ACH or electronic
 * check. Commands raise RequestDelete, RequestCheckValidation, RequestPrintPaymentStubEndorsement
 * and RequestFocus for subscribers to act on, and the recurring pay options are loaded from a
 * remote service during construction.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Windows.Data;
using System.Windows.Input;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Payments.RecurringPayments;
using NORDABEX.UMS.Interfaces;
using System.ServiceModel;
using AccessRight = NORDABEX.UMS.FWK.UI.AccessPermission;

namespace NORDABEX.UMS.Client.ViewModels.Payments
{
    public class NewPaymentDetailEntryViewModel : ViewModelBase
    {
        /// <summary>
        /// Holds the state that most public properties here forward to, so the relay in
        /// PayMethodDetailViewModel_PropertyChanged is what refreshes bindings on those wrappers.
        /// </summary>
        private readonly PayMethodDetailViewModel _PayMethodDetailViewModel;
        private readonly DelegateCommand _DeletePaymentCommand;
        private readonly DelegateCommand _RequestCheckValidationCommand;
        private readonly DelegateCommand _RequestPrintPaymentStubEndorsementCommand;
        private readonly DelegateCommand _RequestFocusCommand;
        private CollectionViewSource _AvailablePaymentMethodsViewSource;
        private bool _IsValidating;
        private bool _ShowCardPresent;
        private bool _HasSetCardPresent;
        private string _CheckNumber;
        /// <summary>
        /// These four flags hold only 0 or 1, written with Interlocked.Exchange; their Boolean
        /// properties report them as value greater than zero.
        /// </summary>
        private Int32 _IsSaving;
        private Int32 _IsPaymentSaved;
        private Int32 _IsValidatingCheck;
        private Int32 _IsPrintingPaymentStubEndorsement;
        private Boolean _IsCheckValidationConfigured;
        private Boolean _IsPaymentStubEndorsementConfigured;
        private bool _HasSetAmountTendered;
        private bool _ShowStorePaymentDetails;
        private string _StorePaymentDetailsText;
        /// <summary>
        /// Created and filled in the constructor and never replaced, so bindings to
        /// RecurringPayOptions can rely on one instance.
        /// </summary>
        private readonly ObservableCollectionFilterConditionsViewModel<RecurringPayOption> _RecurringPayOptions;
        private Boolean _ShowAmountText;
        private Boolean _ShowIncludeZeroCreditBalance;
        private Boolean _IsMandatory = false;
        private String _RecurringPaymentAmountText;

        public CollectionViewSource AvailablePaymentMethodsViewSource
        {
            get
            {
                return _AvailablePaymentMethodsViewSource;
            }
            set
            {
                // The CurrentChanged handler is moved from the old view to the new one, so exactly
                // one view drives AvailablePaymentMethodsView_CurrentChanged at a time.
                var OldView = _AvailablePaymentMethodsViewSource != null ? _AvailablePaymentMethodsViewSource.View : null;
                if (OldView != null)
                    OldView.CurrentChanged -= new EventHandler(AvailablePaymentMethodsView_CurrentChanged);

                _AvailablePaymentMethodsViewSource = value;

                // When value is null, NewView falls back to the old view, so the handler removed
                // above is attached to that view again.
                var NewView = value != null ? value.View : OldView;
                if (NewView != null)
                    NewView.CurrentChanged += new EventHandler(AvailablePaymentMethodsView_CurrentChanged);
            }
        }

        /// <summary>
        /// Reads View from the source without a null check, so this and every selection property
        /// throw NullReferenceException until a view source is assigned.
        /// </summary>
        public ICollectionView AvailablePaymentMethodsView
        {
            get { return AvailablePaymentMethodsViewSource.View; }
        }

        public PaymentMethodViewModel SelectedPaymentMethod
        {
            get
            {
                return AvailablePaymentMethodsView.CurrentItem as PaymentMethodViewModel;
            }
            set
            {
                // MoveCurrentTo with an item not in the view leaves no current item, so
                // SelectedPaymentMethod becomes null; either way CurrentChanged fires and
                // AvailablePaymentMethodsView_CurrentChanged runs.
                AvailablePaymentMethodsView.MoveCurrentTo(value);
            }
        }

        public CorePayMethod SelectedCorePaymentMethod
        {
            get
            {
                var p = SelectedPaymentMethod;

                if (p == null)
                    return CorePayMethod.None;

                return p.CorePayMethod;
            }
        }

        public bool HasSelectedPaymentMethod
        {
            // False both when nothing is selected and when the selected model itself reports
            // CorePayMethod.None.
            get { return SelectedCorePaymentMethod != CorePayMethod.None; }
        }
        /// <summary>
        /// The attribute reports the mandatory-field error for this property whenever
        /// HasSelectedPaymentMethod is false.
        /// </summary>
        [NordabexIsTrueProperty("HasSelectedPaymentMethod", ClientExceptionName.FieldIsMandatory, "payment method")]
        public PaymentMethod SelectedPayMethod
        {
            get
            {
                var p = SelectedPaymentMethod;

                if (p == null)
                    return null;

                return p.Model;
            }
            set
            {
                // Matches by PayMethodID; when no entry matches, FirstOrDefault yields null and
                // the selection is cleared. The lambda reads value.PayMethodID, so a null value
                // throws once the source has any item.
                var SelectPaymentMethod =
                    AvailablePaymentMethodsView.SourceCollection.Cast<PaymentMethodViewModel>().Where(m => m.ID == value.PayMethodID).
                        FirstOrDefault();

                SelectedPaymentMethod = SelectPaymentMethod;
            }
        }

        public string SelectedPaymentMethodName
        {
            get
            {
                var p = SelectedPaymentMethod;

                if (p == null)
                    return string.Empty;

                return p.PayMethod;
            }
        }

        public PayMethodDetailViewModel PayMethodDetailViewModel
        {
            get
            {
                return _PayMethodDetailViewModel;
            }
        }

        /// <summary>
        /// Both rules are cancelled in DataAnnotationSupport_PropertyError unless
        /// IsCheckNumberValidated is true.
        /// </summary>
        [NordabexStringValidation(ValidationPatterns.NoSpecialCharactersAllowed, ClientExceptionName.SpecialCharactersNotAllowed)]
        [NordabexStringLength(25, ClientExceptionName.StringLengthExceeded, "Check number", "25")]       
        public String CheckNumber
        {
            get
            {
                return _CheckNumber;
            }
            set
            {
                if (_CheckNumber != value)
                {
                    _CheckNumber = value;
                    OnPropertyChanged(() => CheckNumber);
                } 
            }
        }

        /// <summary>
        ///  Makes the Reference field mandatory for certain payment methods when the company options require it.
        /// </summary>
        public Boolean ReferenceIsRequired
        {
            get
            {
                return IsReferenceMandatory();
            }
        }

        [NordabexIsTrueProperty("ReferenceIsRequired", ClientExceptionName.FieldIsMandatory, "Reference field")]
        [NordabexStringLength(100, ClientExceptionName.StringLengthExceeded, "Reference", "100")]
        public string Reference
        {
            get
            {
                return PayMethodDetailViewModel.Reference;
            }
            set
            {
                PayMethodDetailViewModel.Reference = value;
            }
        }

        /// <summary>
        /// The lower bound rejects amounts below half a cent: 0.004 fails, 0.01 passes.
        /// </summary>
        [NordabexRange(0.005, Double.MaxValue, ClientExceptionName.AmountMustBeGreaterThanZero, "Amount", "zero")]
        public decimal AmountTendered
        {
            get
            {
                return PayMethodDetailViewModel.AmountTendered;
            }
            set
            {
                PayMethodDetailViewModel.AmountTendered = value;
            }
        }
        [NordabexRange(0.005, Double.MaxValue, ClientExceptionName.AmountMustBeGreaterThanZero, "Amount", "zero")]
        public decimal UserAmountTendered
        {
            get
            {
                return AmountTendered;
            }
            set
            {
                // Routing through here, rather than AmountTendered, marks the amount as entered by
                // the user; nothing in this class sets HasSetAmountTendered back to false.
                AmountTendered = value;
                HasSetAmountTendered = true;
            }
        }


        public bool HasSetAmountTendered
        {
            get { return _HasSetAmountTendered; }
            private set
            {
                if (_HasSetAmountTendered == value)
                    return;

                _HasSetAmountTendered = value;
                OnPropertyChanged(() => HasSetAmountTendered);
            }
        }

        /// <summary>
        /// Unlike the tendered amount, zero is allowed here, so a line with no change due passes.
        /// </summary>
        [NordabexRange(0.0D, Double.MaxValue, ClientExceptionName.AmountReturnedMustBeGreaterThanOrEqualZero, "Amount", "zero")]
        public decimal AmountReturned
        {
            get
            {
                return PayMethodDetailViewModel.AmountReturned;
            }
            set
            {
                PayMethodDetailViewModel.AmountReturned = value;
            }
        }

        public bool TestMode
        {
            get
            {
                return PayMethodDetailViewModel.TestMode;
            }
            set
            {
                PayMethodDetailViewModel.TestMode = value;
            }
        }

        public bool IsCardPresent
        {
            get
            {
                return PayMethodDetailViewModel.IsCardPresent;
            }
            set
            {
                PayMethodDetailViewModel.IsCardPresent = value;
            }
        }

        public bool ShowCardPresent
        {
            get { return _ShowCardPresent; }
            set
            {
                if (_ShowCardPresent == value)
                    return;

                _ShowCardPresent = value;
                OnPropertyChanged(() => ShowCardPresent);
            }
        }

        public bool HasSetCardPresent
        {
            get { return _HasSetCardPresent; }
            set
            {
                if (_HasSetCardPresent == value)
                    return;

                _HasSetCardPresent = value;
                OnPropertyChanged(() => HasSetCardPresent);
            }
        }

        public bool IsLocked
        {
            get
            {
                return PayMethodDetailViewModel.IsLocked;
            }
            set
            {
                PayMethodDetailViewModel.IsLocked = value;
            }
        }

        public bool StorePaymentDetails
        {
            get
            {
                return PayMethodDetailViewModel.StorePaymentDetails;
            }
            set
            {
                PayMethodDetailViewModel.StorePaymentDetails = value;
                // Runs with the current option first, so switching storing off hides the amount
                // and zero-credit controls even if the reset below leaves the option unchanged.
                ShowTextBox(SelectedRecurringPayOption);
                // Resets to the first entry of AllItems, which is the load order, not the
                // Description order of AllItemsView; the SelectedRecurringPayOption setter calls
                // ShowTextBox again for that entry, and an empty list selects null.
                SelectedRecurringPayOption = RecurringPayOptions.AllItems.FirstOrDefault();
            }
        }

        public bool ShowStorePaymentDetails
        {
            get { return _ShowStorePaymentDetails; }
            set
            {
                if (_ShowStorePaymentDetails == value)
                    return;

                _ShowStorePaymentDetails = value;
                OnPropertyChanged(() => ShowStorePaymentDetails);
            }
        }

        public string StorePaymentDetailsText
        {
            get { return _StorePaymentDetailsText; }
            set
            {
                if (_StorePaymentDetailsText == value)
                    return;

                _StorePaymentDetailsText = value;
                OnPropertyChanged(() => StorePaymentDetailsText);
            }
        }

        public Boolean IsSaving
        {
            get
            {
                return _IsSaving > 0;
            }
            set
            {
                if (value)
                    Interlocked.Exchange(ref _IsSaving, 1);
                else
                    Interlocked.Exchange(ref _IsSaving, 0);

                // Raised on every set, even when the value is unchanged, together with
                // CanEditPaymentAmount, which reads this flag.
                OnPropertyChanged(() => IsSaving);

                OnPropertyChanged(() => CanEditPaymentAmount);
            }
        }

        public Boolean IsPaymentSaved
        {
            get
            {
                return _IsPaymentSaved > 0;
            }
            set
            {
                if (value)
                    Interlocked.Exchange(ref _IsPaymentSaved, 1);
                else
                    Interlocked.Exchange(ref _IsPaymentSaved, 0);

                // Refreshes every property in this class whose getter reads IsPaymentSaved, plus
                // AuthCode and TransactionNumber, which come from the detail model's
                // authorization.
                OnPropertyChanged(() => IsPaymentSaved);

                OnPropertyChanged(() => CanEditPaymentAmount);

                OnPropertyChanged(() => ShowCheckValidationCommand);

                OnPropertyChanged(() => ShowPrintPaymentStubEndorsementCommand);

                OnPropertyChanged(() => AuthCode);

                OnPropertyChanged(() => TransactionNumber);
            }
        }

        public Boolean CanEditPaymentAmount
        {
            get
            {
                // Editing is allowed only when none of the three blocking states holds; for
                // example, locked but not saving still returns false.
                return !IsLocked && !IsSaving && !IsPaymentSaved;
            }
        }

        public Boolean IsValidatingCheck
        {
            get
            {
                return _IsValidatingCheck > 0;
            }
            set
            {
                if (value)
                    Interlocked.Exchange(ref _IsValidatingCheck, 1);
                else
                    Interlocked.Exchange(ref _IsValidatingCheck, 0);

                OnPropertyChanged(() => IsValidatingCheck);
            }
        }

        public Boolean IsPrintingPaymentStubEndorsement
        {
            get
            {
                return _IsPrintingPaymentStubEndorsement > 0;
            }
            set
            {
                if (value)
                    Interlocked.Exchange(ref _IsPrintingPaymentStubEndorsement, 1);
                else
                    Interlocked.Exchange(ref _IsPrintingPaymentStubEndorsement, 0);

                OnPropertyChanged(() => IsPrintingPaymentStubEndorsement);
            }
        }

        private Boolean IsCheckNumberValidated
        {
            get
            {
                var PayMethod = SelectedPaymentMethod;

                if (PayMethod == null)
                    return false;

                // Only these three core methods carry a check number; every other method,
                // including None, returns false.
                if (PayMethod.CorePayMethod == CorePayMethod.Check ||
                    PayMethod.CorePayMethod == CorePayMethod.ACH ||
                    PayMethod.CorePayMethod == CorePayMethod.ElectronicCheck)
                    return true;

                return false;
            }
        }

        public override string this[String columnName]
        {
            get
            {
                // Hides every attribute error until validation is switched on, so a fresh line
                // shows no errors before the user submits.
                if (!IsValidating)
                    return String.Empty;

                return base[columnName];
            }
        }

        public Boolean IsValidating
        {
            get { return _IsValidating; }
            set
            {
                if (_IsValidating != value)
                {
                    _IsValidating = value;
                    // Raising change notices for all properties makes bindings query the indexer
                    // again, so errors appear or disappear as soon as the flag flips.
                    NotifyAllPropertiesChanged();
                }
            }
        }

        public Boolean IsCheckValidationConfigured
        {
            get
            {
                return _IsCheckValidationConfigured;
            }
            set
            {
                if (_IsCheckValidationConfigured != value)
                {
                    _IsCheckValidationConfigured = value;
                    OnPropertyChanged(() => IsCheckValidationConfigured);
                    // ShowCheckValidationCommand depends on this flag, so it is re-raised with it.
                    OnPropertyChanged(() => ShowCheckValidationCommand);
                }
            }
        }

        public Boolean IsPaymentStubEndorsementConfigured
        {
            get
            {
                return _IsPaymentStubEndorsementConfigured;
            }
            set
            {
                if (_IsPaymentStubEndorsementConfigured != value)
                {
                    _IsPaymentStubEndorsementConfigured = value;
                    OnPropertyChanged(() => IsPaymentStubEndorsementConfigured);
                    OnPropertyChanged(() => ShowPrintPaymentStubEndorsementCommand);
                }
            }
        }

        public Boolean IsCheckValidationPaymentMethod
        {
            get
            {
                // Reads the PrintValidation flag of the selected method; false when nothing is
                // selected.
                return SelectedPaymentMethod != null && SelectedPaymentMethod.PrintValidation;
            }
        }

        public string TransactionNumber
        {
            get
            {
                // Returns null when the detail view model has no Model.
                return this.PayMethodDetailViewModel.Model?.Authorization.TransactionID;
            }
        }

        public string AuthCode
        {
            get
            {
                return this.PayMethodDetailViewModel.Model?.Authorization.AuthCode;
            }
        }

        public Boolean ShowCheckValidationCommand
        {
            get
            {
                // All three must hold: for example, a saved check with validation configured shows
                // the command, while the same check before saving does not.
                return IsCheckValidationPaymentMethod && IsCheckValidationConfigured && IsPaymentSaved;
            }
        }

        public Boolean ShowPrintPaymentStubEndorsementCommand
        {
            get
            {
                return IsPaymentSaved && IsPaymentStubEndorsementConfigured;
            }
        }

        public Int32 RecordIndex
        {
            get;
            set;
        }

        public event EventHandler RequestDelete;

        public event EventHandler RequestCheckValidation;
        public event EventHandler RequestPrintPaymentStubEndorsement;

        public event EventHandler RequestFocus;

        public ICommand DeletePaymentCommand
        {
            get
            {
                return _DeletePaymentCommand;
            }
        }

        public ICommand RequestCheckValidationCommand
        {
            get
            {
                return _RequestCheckValidationCommand;
            }
        }

        public ICommand RequestPrintPaymentStubEndorsementCommand
        {
            get
            {
                return _RequestPrintPaymentStubEndorsementCommand;
            }
        }

        public ICommand RequestFocusCommand
        {
            get { return _RequestFocusCommand; }
        }

        public NewPaymentDetailEntryViewModel(PayMethodDetailViewModel PayMethodDetailViewModel)
        {
            _PayMethodDetailViewModel = PayMethodDetailViewModel;
            // Subscribes to both events for the life of this object; the relay of
            // detail-view-model changes and the check-number cancellation depend on them.
            PayMethodDetailViewModel.PropertyChanged += new PropertyChangedEventHandler(PayMethodDetailViewModel_PropertyChanged);
            DataAnnotationSupport.PropertyError += new Attributes.DataAnnotations.PropertyErrorEventHandler(DataAnnotationSupport_PropertyError);
            _DeletePaymentCommand = new DelegateCommand(DoRequestDelete, CanDoRequestDelete);
            _RequestCheckValidationCommand = new DelegateCommand(DoRequestCheckValidationCommand, CanDoRequestCheckValidationCommand);
            _RequestPrintPaymentStubEndorsementCommand = new DelegateCommand(DoRequestPrintPaymentStubEndorsementCommand, CanDoRequestPrintPaymentStubEndorsementCommand);
            _RequestFocusCommand = new DelegateCommand(DoRequestFocusCommand, CanDoRequestFocusCommand);

            // Read once at construction, so later changes to the company option do not affect an
            // existing line.
            if (CompanyOptions.Instance.IsReferenceFieldMandatory == true)
            {
                IsMandatory = true;
            }
            _RecurringPayOptions = new ObservableCollectionFilterConditionsViewModel<RecurringPayOption>();
            // Sorting applies to AllItemsView only; AllItems keeps the order in which the service
            // returned the options.
            _RecurringPayOptions.AllItemsView.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));
            // Performs a remote call from the constructor, so creating a line waits for the option
            // list.
            PopulateRecurringPayOptions();

        }

        private void PopulateRecurringPayOptions()
        {
            // Additions are deferred so the collection is updated as one batch, and the filter is
            // applied once afterwards over the full list.
            using (RecurringPayOptions.DeferUpdate())
            {
                foreach (var p in RemoteObjects.Invoke((IPayment2 r) => r.ListRecurringPayOptions()))
                {
                    RecurringPayOptions.AllItems.Add(p);
                }
            }
            RecurringPayOptions.ApplyFilter();
        }

        private void DataAnnotationSupport_PropertyError(object sender, Attributes.DataAnnotations.PropertyErrorEventArgs e)
        {
            // A 30-character check number on a cash line therefore reports no length error, while
            // the same value on a check line does.
            if (e.PropertyName == "CheckNumber" &&
                !IsCheckNumberValidated)
                e.Cancel = true;
        }
        private void PayMethodDetailViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Every detail-view-model change is re-raised under its own name, which reaches
            // bindings because this class exposes wrappers with matching names.
            OnPropertyChanged(e.PropertyName);
            switch (e.PropertyName)
            {
                case "AmountTendered":
                    // UserAmountTendered and CanEditPaymentAmount derive from the changed
                    // properties, so their notices must be raised as well.
                    OnPropertyChanged(() => UserAmountTendered);
                    break;
                case "IsLocked":
                    OnPropertyChanged(() => CanEditPaymentAmount);
                    break;
                case "RecurringPaymentAmount":
                    OnPropertyChanged(() => RecurringPaymentAmount);
                    break;
            }
        }

        private void AvailablePaymentMethodsView_CurrentChanged(object sender, EventArgs e)
        {
            // The detail view model receives the new method before any notice is raised, so
            // handlers of the notices below already see it.
            PayMethodDetailViewModel.PayMethod = SelectedPayMethod;

            OnPropertyChanged(() => SelectedPaymentMethod);
            OnPropertyChanged(() => SelectedPayMethod);
            OnPropertyChanged(() => SelectedCorePaymentMethod);
            OnPropertyChanged(() => HasSelectedPaymentMethod);
            OnPropertyChanged(() => IsCheckValidationPaymentMethod);
            OnPropertyChanged(() => ShowCheckValidationCommand);
            OnPropertyChanged(() => ShowPrintPaymentStubEndorsementCommand);
            OnPropertyChanged(() => AuthCode);
            OnPropertyChanged(() => TransactionNumber);
        }

        private void DoRequestDelete()
        {
            // Rechecks the guard because Execute can be invoked without a prior CanExecute check.
            if (!CanDoRequestDelete())
                return;

            Events.RaiseEvent(this, RequestDelete);
        }

        private bool CanDoRequestDelete()
        {
            if (IsLocked ||
                IsSaving ||
                IsPaymentSaved)
                return false;

            // Requires at least Write permission on the wizard's payment-delete activity for the
            // current user, compared through the AccessRight ordering.
            if (AccessManager.GetPermission(UMSActivity.PaymentDelete_NewPaymentWizard, AccessManager.UserIDNo) < AccessRight.Write)
                return false;

            return true;
        }

        private void DoRequestCheckValidationCommand()
        {
            if (!CanDoRequestCheckValidationCommand())
                return;

            Events.RaiseEvent(this, RequestCheckValidation);
        }

        private bool CanDoRequestCheckValidationCommand()
        {
            // Blocked while a check validation is running, so a second request cannot start until
            // IsValidatingCheck is cleared.
            return IsPaymentSaved && ShowCheckValidationCommand && !IsValidatingCheck;
        }

        private void DoRequestPrintPaymentStubEndorsementCommand()
        {
            if (!CanDoRequestPrintPaymentStubEndorsementCommand())
                return;

            Events.RaiseEvent(this, RequestPrintPaymentStubEndorsement);
        }

        private bool CanDoRequestPrintPaymentStubEndorsementCommand()
        {
            // Also blocked during check validation, so endorsement printing and check validation
            // never run together through these commands.
            return IsPaymentSaved && 
                !IsValidatingCheck &&
                ShowPrintPaymentStubEndorsementCommand && 
                !IsPrintingPaymentStubEndorsement;
        }

        private void DoRequestFocusCommand()
        {
            if (!CanDoRequestFocusCommand())
                return;

            Events.RaiseEvent(this, RequestFocus);
        }

        private bool CanDoRequestFocusCommand()
        {
            return true;
        }

        /// <summary>
        /// Despite its name, this returns whether the Reference rule passes, which is what the
        /// IsTrue attribute expects. It fails only for Misc or ACH when IsMandatory is set and
        /// Reference is empty. With no payment method selected, the rule passes.
        /// </summary>
        private Boolean IsReferenceMandatory()
        {
            if (CorePayMethod.Misc == SelectedCorePaymentMethod ||
                    CorePayMethod.ACH == SelectedCorePaymentMethod)
            {
                if (IsMandatory == true)
                {
                    if (!string.IsNullOrEmpty(Reference))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }

            }
            return true;
        }

        /// <summary>
        /// The rule is evaluated by RecurringPaymentAmountGreaterThanZero, which only requires an
        /// amount for card payments with a fixed or maximum option.
        /// </summary>
        [NordabexIsTrueProperty("RecurringPaymentAmountGreaterThanZero", ClientExceptionName.AmountMustBeGreaterThanZero, "Amount", "zero")]
        public Double RecurringPaymentAmount
        {
            get
            {
                return PayMethodDetailViewModel.RecurringPaymentAmount;
            }
            set
            {
                PayMethodDetailViewModel.RecurringPaymentAmount = value;
            }
        }

        public Boolean RecurringPaymentAmountGreaterThanZero
        {
            get
            {
                // Passes for any non-card method, no option, or any option other than fixed or
                // maximum. Example: credit card, FixedAmount, amount 0 fails; amount 0.01 passes;
                // EntirePaymentAmount with 0 passes.
                return (SelectedCorePaymentMethod != CorePayMethod.CreditCard ||
                        SelectedRecurringPayOption == null ||
                        (SelectedRecurringPayOption.ID != RecurringPayOptionType.FixedAmount && SelectedRecurringPayOption.ID != RecurringPayOptionType.MaximumAmount) ||
                        RecurringPaymentAmount > 0.005);
            }
        }

        public String RecurringPaymentAmountText
        {
            get { return _RecurringPaymentAmountText; }
            set {
                if (_RecurringPaymentAmountText != value)
                {
                    _RecurringPaymentAmountText = value;
                    OnPropertyChanged(() => RecurringPaymentAmountText);
                }
            }
        }

        public Boolean IsMandatory
        {
            get
            {
                return _IsMandatory;
            }
            set
            {
                if (_IsMandatory != value)
                {
                    _IsMandatory = value;
                    this.OnPropertyChanged(() => IsMandatory);
                }
            }
        }

        public ObservableCollectionFilterConditionsViewModel<RecurringPayOption> RecurringPayOptions
        {
            get
            {
                return _RecurringPayOptions;
            }
        }

        public RecurringPayOption SelectedRecurringPayOption
        {
            get
            {
                // The selection lives in the detail view model, so setting it there directly
                // reaches this getter.
                return PayMethodDetailViewModel.SelectedRecurringPayOption;
            }
            set
            {
                // After storing the option, the amount controls are recalculated and the amount
                // rule is re-evaluated, because both depend on the option type.
                PayMethodDetailViewModel.SelectedRecurringPayOption = value;
                ShowTextBox(SelectedRecurringPayOption);
                OnPropertyChanged(() => RecurringPaymentAmount);
                OnPropertyChanged(() => RecurringPaymentAmountGreaterThanZero);
            }
        }

        private void ShowTextBox(RecurringPayOption SelectedRecurringPayOption)
        {
            // The parameter shadows the property of the same name, so the option passed in is the
            // one examined, not necessarily the current selection.
            if (StorePaymentDetails)
            {
                if (SelectedRecurringPayOption != null)
                {
                    // EntirePaymentAmount hides both controls. FixedAmount shows the amount under
                    // "Fixed Amount:" and offers the zero-credit option, and MaximumAmount shows
                    // "Maximum Amount:" without it.
                    if (SelectedRecurringPayOption.ID == RecurringPayOptionType.EntirePaymentAmount)
                    {
                        ShowAmountText = false;
                        ShowIncludeZeroCreditBalance = false;
                    }
                    else
                    {
                        ShowAmountText = true;
                        // An ID other than the three handled here shows the amount box but leaves
                        // the label and zero-credit flag as they were.
                        if (SelectedRecurringPayOption.ID == RecurringPayOptionType.FixedAmount)
                        {
                            RecurringPaymentAmountText = "Fixed Amount:";
                            ShowIncludeZeroCreditBalance = true;
                        }
                        if (SelectedRecurringPayOption.ID == RecurringPayOptionType.MaximumAmount)
                        {
                            RecurringPaymentAmountText = "Maximum Amount:";
                            ShowIncludeZeroCreditBalance = false;
                        }
                    }
                }
            }
            else
            {
                // With storing off, both controls are hidden whatever option is selected; a null
                // option with storing on changes nothing.
                ShowAmountText = false;
                ShowIncludeZeroCreditBalance = false;
            }
        }

        public Boolean ShowAmountText
        {
            get
            {
                return _ShowAmountText;
            }
            set
            {
                if (_ShowAmountText != value)
                {
                    _ShowAmountText = value;
                    OnPropertyChanged(() => ShowAmountText);
                }
            }
        }

        public Boolean ShowIncludeZeroCreditBalance
        {
            get
            {
                return _ShowIncludeZeroCreditBalance;
            }
            set
            {
                if (_ShowIncludeZeroCreditBalance != value )
                {
                    _ShowIncludeZeroCreditBalance = value;
                    OnPropertyChanged(() => ShowIncludeZeroCreditBalance);
                }
            }
        }

        public Boolean IncludeZeroCreditBalance
        {
            get
            {
                return PayMethodDetailViewModel.IncludeZeroCreditBalance;
            }
            // Forwarded to the detail view model; the checkbox that edits it is shown only for the
            // FixedAmount option.
            set
            {
                PayMethodDetailViewModel.IncludeZeroCreditBalance = value;
            }
        }

    }
}
