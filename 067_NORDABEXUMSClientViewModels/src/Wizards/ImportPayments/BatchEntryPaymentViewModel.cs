/*
 * Wraps one imported payment row for editing and validation, passing most property reads and
 * writes straight to the model and raising change notifications for dependent properties. Private
 * flags record which of account number, location number, customer name and payment amount have
 * been assigned a new value; these gate CanValidatePayment and decide whether a new Balance also
 * replaces the amount. Error text for each column comes from the base indexer plus the model's
 * ErrorType flags and account restrictions, while a PropertyError handler cancels some attribute
 * errors for new rows and account-credit payments. Any value assigned to ValidationStatus becomes
 * Error while IsNoPayments or IsDisallowedPayMethod is set, and ValidationImage picks an icon from
 * that status. Two instances are equal when their models share a RecordIndex.
 */
using System;
using System.Text;
using System.Drawing;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Client.ViewModels.Services;
using NORDABEX.UMS.Client.ViewModels.Payments;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.PaymentImport;

namespace NORDABEX.UMS.Client.ViewModels.Wizards.ImportPayments
{
    public class BatchEntryPaymentViewModel : ViewModelBase<BatchEntryPayment>
    {
        #region Properties
        /// <summary>
        /// Backing field written only by the ValidationStatus setter, which may replace the
        /// assigned value first.
        /// </summary>
        private ValidationStatus _ValidationStatus;

        private bool _IsNew;
        /// <summary>
        /// Also notifies PaymentAmount because the PropertyError handler cancels attribute errors
        /// on PaymentAmount and Reference while IsNew is true, so bindings must re-read that field
        /// when the flag flips.
        /// </summary>
        public bool IsNew
        {
            get { return _IsNew; }
            set
            {
                if (_IsNew != value)
                {
                    _IsNew = value;
                    OnPropertyChanged(() => this.IsNew);
                    OnPropertyChanged(() => this.PaymentAmount);
                }
            }
        }
        /// <summary>
        /// Kept only on the view model, not on the model, and raises no change notification.
        /// </summary>
        public bool IsDeleted { get; set; }
        public ImportErrorType ErrorType
        {
            get { return Model.ErrorType; }
            set
            {
                if (Model.ErrorType != value)
                {
                    Model.ErrorType = value;
                    OnPropertyChanged(() => this.ErrorType);
                    // An empty property name tells listeners that every property changed, so each
                    // column's error text, which the indexer builds from ErrorType, is read again.
                    OnPropertyChanged(string.Empty);
                }
            }
        }
        public ValidationStatus ValidationStatus
        {
            get
            {
                return _ValidationStatus;
            }
            set
            {
                // These overrides run before the comparison, so assigning Valid while IsNoPayments
                // is true leaves the status at Error. Changing either flag later does not re-run
                // this setter, so the status is only corrected on the next assignment.
                if (this.IsNoPayments)
                    value = ValidationStatus.Error;

                if (this.IsDisallowedPayMethod)
                    value = ValidationStatus.Error;

                if (_ValidationStatus != value)
                {
                    _ValidationStatus = value;
                    OnPropertyChanged(() => this.ValidationStatus);
                    OnPropertyChanged(() => this.ValidationImage);
                }
            }
        }
        /// <summary>
        /// Statuses not named in the switch fall to the blank image; Error and ProcessError share
        /// one icon, as do Validating and Processing.
        /// </summary>
        public Image ValidationImage
        {
            get
            {
                switch (this.ValidationStatus)
                {
                    default: return NORDABEX.UMS.FWK.UI.Properties.Resources.blank;
                    case ValidationStatus.Valid: return NORDABEX.UMS.FWK.UI.Properties.Resources.ok_24;
                    case ValidationStatus.Error:
                    case ValidationStatus.ProcessError: return NORDABEX.UMS.FWK.UI.Properties.Resources.close_b_24;
                    case ValidationStatus.Waiting: return NORDABEX.UMS.FWK.UI.Properties.Resources.clock_24;
                    case ValidationStatus.Locked: return NORDABEX.UMS.FWK.UI.Properties.Resources.lock_24;
                    case ValidationStatus.Validating:
                    case ValidationStatus.Processing:
                        return NORDABEX.UMS.FWK.UI.Properties.Resources.zoom_24;
                }
            }
        }
        
        /// <summary>
        /// The attribute names PayMethodID with a lower bound of 1, and PayMethodID returns 0 when
        /// PayMethod is null.
        /// </summary>
        [NordabexRangeProperty("PayMethodID", 1, int.MaxValue, ClientExceptionName.CE00800, new[] { "Payment method" })]
        public PaymentMethodViewModel PayMethod
        {
            get { return this._PayMethod; }
            set
            {
                if (this._PayMethod != value)
                {
                    this._PayMethod = value;

                    // Model.PayMethod is never left null: clearing the view model stores a new
                    // empty PaymentMethod on the model while _PayMethod itself becomes null.
                    if (value != null)
                        this.Model.PayMethod = value.Model;
                    else
                        this.Model.PayMethod = new PaymentMethod();

                    this.OnPropertyChanged(() => this.PayMethod);
                    this.OnPropertyChanged(() => this.PayMethodID);
                    this.OnPropertyChanged(() => this.CorePayMethod);
                    // Reference is notified because the PropertyError handler decides whether to
                    // keep Reference errors based on CorePayMethod.
                    this.OnPropertyChanged(() => this.Reference);
                }
            }
        }
        public int PayMethodID
        {
            get
            {
                // Returns 0 rather than throwing when no method is selected; the indexer reports
                // cash-only and account restrictions under this name.
                if (this.PayMethod == null) return 0;
                return this.PayMethod.PayMethodID;
            }
        }
        public CorePayMethod CorePayMethod
        {
            get
            {
                // With no method selected this yields the enum's default value, which the
                // cash-only switch in the indexer then treats like any other method.
                if (this.PayMethod == null) return default(CorePayMethod);
                return this.PayMethod.CorePayMethod;
            }
        }
        /// <summary>
        /// The constructor assigns this field directly, so the initial wrapper raises no
        /// notifications and does not go through the setter.
        /// </summary>
        private PaymentMethodViewModel _PayMethod;
        
        [NordabexAccountNoLength]
        public string AccountNumber
        {
            get
            {
                return Model.AccountNumber;
            }
            set
            {
                if (Model.AccountNumber != value)
                {
                    Model.AccountNumber = value;
                    // The flag is set on any assignment that differs from the model value, and
                    // nothing in this class clears it, so one edit keeps it true.
                    this.AccountNumberChanged = true;
                    OnPropertyChanged(() => this.AccountNumber);
                    OnPropertyChanged(() => this.CanValidatePayment);
                }
            }
        }
        /// <summary>
        /// Read only by CanValidatePayment.
        /// </summary>
        private bool AccountNumberChanged;

        public string CustomerName
        {
            get { return Model.CustomerName; }
            set
            {
                if (Model.CustomerName != value)
                {
                    Model.CustomerName = value;
                    this.CustomerNameChanged = true;
                    OnPropertyChanged(() => this.CustomerName);
                    OnPropertyChanged(() => this.CanValidatePayment);
                }
            }
        }
        private bool CustomerNameChanged;

        [NordabexLocationNoLength]
        public string LocationNumber
        {
            get
            {
                return Model.LocationNumber;
            }
            set
            {
                if (Model.LocationNumber != value)
                {
                    Model.LocationNumber = value;
                    this.LocationNumberChanged = true;
                    OnPropertyChanged(() => this.LocationNumber);
                    OnPropertyChanged(() => this.CanValidatePayment);
                }
            }
        }
        private bool LocationNumberChanged;
        
        /// <summary>
        /// The range is given as doubles although the property is decimal. Amounts below the lower
        /// bound, including zero and negatives, fall outside it.
        /// </summary>
        [NordabexRequired("payment amount")]
        [NordabexRange(
         0.005
        , Double.MaxValue
        , ClientExceptionName.CE00107
        , new[] { "Payment amount" })]
        public decimal PaymentAmount
        {
            get
            {
                return Model.PaymentAmount;
            }
            set
            {
                if (Model.PaymentAmount != value)
                {
                    Model.PaymentAmount = value;
                    // Once set, later Balance changes no longer copy into the amount.
                    this.PaymentAmountChanged = true;
                    OnPropertyChanged(() => this.PaymentAmount);
                }
            }
        }
        private bool PaymentAmountChanged;
        
        [NordabexStringLength(100, ClientExceptionName.CE00109, new[] { "Reference", "100"})]
        public string Reference
        {
            get { return this.Model.Reference; }
            set
            {
                if (this.Model.Reference != value)
                {
                    this.Model.Reference = value;
                    this.OnPropertyChanged(() => this.Reference);
                }
            }
        }
        public decimal Balance
        {
            get { return Model.Balance; }
            set
            {
                if (Model.Balance != value)
                {
                    Model.Balance = value;
                    OnPropertyChanged(() => this.Balance);
                    // Balance flows into the amount only until the amount has been changed.
                    // Example: amount untouched at 0, Balance set to 45.10, so PaymentAmount
                    // becomes 45.10 and that assignment sets PaymentAmountChanged. A later Balance
                    // of 50 then leaves the amount at 45.10. If the balance equals the current
                    // amount, nothing is assigned and the flag stays false.
                    if (!this.PaymentAmountChanged) this.PaymentAmount = value;
                }
            }
        }
        public bool IgnoreDuplicatePayment
        {
            get { return Model.IgnoreDuplicatePayment; }
            set
            {
                if (Model.IgnoreDuplicatePayment != value)
                {
                    Model.IgnoreDuplicatePayment = value;
                    OnPropertyChanged(() => this.IgnoreDuplicatePayment);
                }
            }
        }
        public bool IgnoreBadDebt
        {
            get { return Model.IgnoreBadDebt; }
            set
            {
                if (Model.IgnoreBadDebt != value)
                {
                    Model.IgnoreBadDebt = value;
                    OnPropertyChanged(() => this.IgnoreBadDebt);
                }
            }
        }
        public bool IgnoreShutoff
        {
            get { return this.Model.IgnoreShutoff; }
            set
            {
                if (this.Model.IgnoreShutoff != value)
                {
                    this.Model.IgnoreShutoff = value;
                    this.OnPropertyChanged(() => this.IgnoreShutoff);
                }
            }
        }
        public bool IgnoreOverPayOnFinal
        {
            get { return this.Model.IgnoreOverPayOnFinal; }
            set
            {
                if (this.Model.IgnoreOverPayOnFinal != value)
                {
                    Model.IgnoreOverPayOnFinal = value;
                    this.OnPropertyChanged(() => this.IgnoreOverPayOnFinal);
                }
            }
        }
        public bool IsCashOnly
        {
            get { return Model.IsCashOnly; }
            set
            {
                if (Model.IsCashOnly != value)
                {
                    Model.IsCashOnly = value;
                    OnPropertyChanged(() => this.IsCashOnly);
                    // Each restriction flag notifies PayMethodID because the indexer reports these
                    // restrictions under the "PayMethodID" column.
                    OnPropertyChanged(() => this.PayMethodID);
                }
            }
        }
        public bool IsDisallowedPayMethod
        {
            get { return Model.IsDisallowedPayMethod; }
            set
            {
                if (Model.IsDisallowedPayMethod != value)
                {
                    Model.IsDisallowedPayMethod = value;
                    OnPropertyChanged(() => this.IsDisallowedPayMethod);
                    OnPropertyChanged(() => this.PayMethodID);
                }
            }
        }
        public bool IsDoNotAcceptPayments
        {
            get { return Model.IsDoNotAcceptPayments; }
            set
            {
                if (Model.IsDoNotAcceptPayments != value)
                {
                    Model.IsDoNotAcceptPayments = value;
                    OnPropertyChanged(() => this.IsDoNotAcceptPayments);
                    OnPropertyChanged(() => this.PayMethodID);
                }
            }
        }
        public bool UnpostedPaymentsWithInterest
        {
            get { return Model.UnpostedPaymentsWithInterest; }
            set
            {
                if (Model.UnpostedPaymentsWithInterest != value)
                {
                    Model.UnpostedPaymentsWithInterest = value;
                    OnPropertyChanged(() => this.UnpostedPaymentsWithInterest);
                    OnPropertyChanged(() => this.PayMethodID);
                }
            }
        }
        /// <summary>
        /// Unlike the flags above, this raises no PayMethodID notification; it affects only what
        /// ValidationStatus accepts on its next assignment.
        /// </summary>
        public bool IsNoPayments
        {
            get { return Model.IsNoPayments; }
            set
            {
                if (Model.IsNoPayments != value)
                {
                    Model.IsNoPayments = value;
                    OnPropertyChanged(() => this.IsNoPayments);
                }
            }
        }
        /// <summary>
        /// True when at least one identifying field has been assigned through its setter and
        /// currently holds text. Example: AccountNumber edited to "" and LocationNumber edited to
        /// "12" gives true through the location clause alone.
        /// </summary>
        public bool CanValidatePayment
        {
            get
            {
                return (this.AccountNumberChanged && !string.IsNullOrEmpty(this.AccountNumber))
                    || (this.LocationNumberChanged && !string.IsNullOrEmpty(this.LocationNumber))
                    || (this.CustomerNameChanged && !string.IsNullOrEmpty(this.CustomerName));
            }
        }
        /// <summary>
        /// Plain flag stored only on the view model, with no change notification.
        /// </summary>
        public int ProcessedFlag { get; set; }
        public long PayMasterID
        {
            get
            {
                return Model.PayMasterID;
            }
            set
            {
                if (Model.PayMasterID != value)
                {
                    Model.PayMasterID = value;
                    OnPropertyChanged(() => this.PayMasterID);
                }
            }
        }
        public int ErrorCode
        {
            get
            {
                return Model.ErrorCode;
            }
            set
            {
                if (Model.ErrorCode != value)
                {
                    Model.ErrorCode = value;
                    OnPropertyChanged(() => this.ErrorCode);
                }
            }
        }
        public string ErrorMessage
        {
            get { return Model.ErrorMessage; }
            set
            {
                if (Model.ErrorMessage != value)
                {
                    Model.ErrorMessage = value;
                    OnPropertyChanged(() => this.ErrorMessage);
                }
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Starts from an empty model, which the other constructor then gives an empty
        /// PaymentMethod.
        /// </summary>
        public BatchEntryPaymentViewModel()
            : this(new BatchEntryPayment())
        {
        }
        public BatchEntryPaymentViewModel(BatchEntryPayment Model)
            : base(Model)
        {
            // Routes every data-annotation error through the handler below, which can cancel it
            // before it reaches the UI.
            this.DataAnnotationSupport.PropertyError += DataAnnotationSupport_PropertyError;
            // Guarantees a non-null model PayMethod so the wrapper built next always has a model
            // to wrap.
            if (this.Model.PayMethod == null)
                this.Model.PayMethod = new PaymentMethod();
            this._PayMethod = new PaymentMethodViewModel(this.Model.PayMethod);
            // Goes through the setter, so a true value carried in by the passed model is cleared
            // and notified.
            this.UnpostedPaymentsWithInterest = false;
        }
        /// <summary>
        /// Reference errors are cancelled for every new row. For ACCOUNT_CREDIT payments, only the
        /// string-length rule on Reference still applies, so a 120-character reference is reported
        /// but other Reference rules are not. PaymentAmount errors are cancelled only for new rows.
        /// </summary>
        private void DataAnnotationSupport_PropertyError(object sender, Attributes.DataAnnotations.PropertyErrorEventArgs e)
        {
            if (e.PropertyName == "Reference" && (this.IsNew || (this.CorePayMethod == CorePayMethod.ACCOUNT_CREDIT && !(e.Attr is NordabexStringLengthAttribute))))
            {
                e.Cancel = true;
            }
            else if (e.PropertyName == "PaymentAmount" && this.IsNew)
            {
                e.Cancel = true;
            }
        }
        #endregion
        
        #region Methods
        /// <summary>
        /// Starts from the base error text for the column, then appends one resource message for
        /// each ErrorType flag mapped to that column. A null or empty column name collects every
        /// message for the row summary. Some flags are reported on a column other than the one in
        /// their name, such as ReferenceRequiredForUnionCheck on AccountNumber and
        /// RefundRequiresReference on PaymentAmount.
        /// </summary>
        public override string this[string columnName]
        {
            get
            {
                StringBuilder sb = new StringBuilder(base[columnName]);
                if (this.Model.ErrorType.HasFlag(ImportErrorType.PaymentAccountCannotBeFound))
                    if (String.IsNullOrEmpty(columnName) || columnName == "AccountNumber")
                        sb.AppendInNewLine(ResourceHolder.GetMessage("ERR_GENERAL"));
                if (this.Model.ErrorType.HasFlag(ImportErrorType.PaymentAmountNegativeRequired)) // 128
                    if (String.IsNullOrEmpty(columnName) || columnName == "PaymentAmount")
                        sb.AppendInNewLine(ResourceHolder.GetMessage(ClientExceptionName.CE02001));
                if (this.Model.ErrorType.HasFlag(ImportErrorType.PaymentAmountPositiveRequired))
                    if (String.IsNullOrEmpty(columnName) || columnName == "PaymentAmount")
                        sb.AppendInNewLine(ResourceHolder.GetMessage(ClientExceptionName.CE02015));
                if (this.Model.ErrorType.HasFlag(ImportErrorType.PaymentAmountRequired)) //4096
                    if (String.IsNullOrEmpty(columnName) || columnName == "PaymentAmount")
                        sb.AppendInNewLine(ResourceHolder.GetMessage(ClientExceptionName.CE02012));
                if (this.Model.ErrorType.HasFlag(ImportErrorType.AccountNumberTooLong)) //32
                    if (String.IsNullOrEmpty(columnName) || columnName == "AccountNumber")
                        sb.AppendInNewLine(ResourceHolder.GetMessage(ClientExceptionName.CE02005));
                if (this.Model.ErrorType.HasFlag(ImportErrorType.LocationNumberTooLong)) //2048
                    if (String.IsNullOrEmpty(columnName) || columnName == "LocationNumber")
                        sb.AppendInNewLine(ResourceHolder.GetMessage(ClientExceptionName.CE02006));
                if (this.Model.ErrorType.HasFlag(ImportErrorType.ReferenceRequiredForUnionCheck)) //8192
                    if (String.IsNullOrEmpty(columnName) || columnName == "AccountNumber")
                        sb.AppendInNewLine(ResourceHolder.GetMessage(ClientExceptionName.CE00290));
                if (this.Model.ErrorType.HasFlag(ImportErrorType.BatchHaveBeenQueued)) // 32768
                    if (String.IsNullOrEmpty(columnName) || columnName == "PaymentAmount")
                        sb.AppendInNewLine(ResourceHolder.GetMessage(ClientExceptionName.CE02014));
                if (this.Model.ErrorType.HasFlag(ImportErrorType.RefundRequiresReference)) // 131072
                    if (String.IsNullOrEmpty(columnName) || columnName == "PaymentAmount")
                        sb.AppendInNewLine(ResourceHolder.GetMessage(ClientExceptionName.CE00337));
                // This flag is reported under "PayMethod", while the account restrictions below
                // use "PayMethodID".
                if (this.Model.ErrorType.HasFlag(ImportErrorType.PayMethodIsProhibited))
                    if (String.IsNullOrEmpty(columnName) || columnName == "PayMethod")
                        sb.AppendInNewLine(ResourceHolder.GetMessage(ClientExceptionName.CE02019));
                if (this.Model.ErrorType.HasFlag(ImportErrorType.InvalidAmount))
                    if (String.IsNullOrEmpty(columnName) || columnName == "PaymentAmount")
                        sb.AppendInNewLine(ResourceHolder.GetMessage(ClientExceptionName.CE02017));

                // Account restrictions are checked live from the current flags and selected method
                // rather than from ErrorType.
                if (String.IsNullOrEmpty(columnName) || columnName == "PayMethodID")
                {
                    // For cash-only accounts, only the four listed core methods pass. Any other
                    // method, including the default value when none is selected, adds CE02013.
                    // Example: ACCOUNT_CREDIT adds nothing, while any method outside the list adds
                    // the message.
                    if (this.IsCashOnly)
                    {
                        switch (this.CorePayMethod)
                        {
                            case CorePayMethod.AddToFinalBill:
                            case CorePayMethod.ACCOUNT_CREDIT:
                            case CorePayMethod.SpecialPayMethod:
                            case CorePayMethod.WriteOff:
                                break;
                            default:
                                sb.AppendInNewLine(ResourceHolder.GetMessage(ClientExceptionName.CE02013));
                                break;
                        } 
                    }
                    if (this.IsDoNotAcceptPayments)
                        sb.AppendInNewLine(ResourceHolder.GetMessage(ClientExceptionName.CE00715));
                    if (this.UnpostedPaymentsWithInterest)
                        sb.AppendInNewLine(ResourceHolder.GetMessage(ClientExceptionName.CE09004));
                }

                return sb.ToString();
            }
        }

        /// <summary>
        /// Identity is the model's RecordIndex alone, so two wrappers around different model
        /// objects with the same index compare equal, and any object of another type does not.
        /// </summary>
        public override bool Equals(object obj)
        {
            BatchEntryPaymentViewModel vm = obj as BatchEntryPaymentViewModel;
            if (null == vm) return false;
            return (Model.RecordIndex == vm.Model.RecordIndex);
        }
        /// <summary>
        /// Hashes the same RecordIndex that Equals compares, so equal instances give equal hash
        /// codes.
        /// </summary>
        public override int GetHashCode()
        {
            return Model.RecordIndex.GetHashCode();
        }

        #endregion
    }
}
