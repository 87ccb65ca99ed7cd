/*
 * Wraps one imported PaymentRecord for the payment import wizard: it exposes the record's fields
 * for editing and turns the record's ImportErrorType flags, stored per field key, into readable
 * validation messages. A static table, filled once, maps single error flags to localized messages,
 * and GetErrorMessage expands a combined flag value into one message per set bit. The indexer and
 * Error join the base validation text with messages for the model errors of each property tagged
 * with FieldName, then add the record-level errors stored under an empty key. Boolean properties
 * test single flags so the view can show specific problems, and the Ignore switches write straight
 * through to the model.
 */
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Shared.Models.PaymentImport;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace NORDABEX.UMS.Client.ViewModels.Wizards.ImportPayments
{
    public class PaymentRecordViewModel : ViewModelBase<PaymentRecord>
    {
        #region Static Members

        /// <summary>
        /// Filled once by the static constructor and only read afterwards; a flag missing from this
        /// table is shown by its enum name instead.
        /// </summary>
        private static readonly Dictionary<ImportErrorType, string> ErrorMessageResource = new Dictionary<ImportErrorType, string>();
        private readonly IEnumerable<KeyValuePair<string, ImportErrorType>> InitialErrors;

        /// <summary>
        /// Each key is a single ImportErrorType flag, so GetErrorMessage can look up every set bit
        /// on its own. Two keys map to messages with other names: InvalidBankPayment uses
        /// PaymentReceiptTypeNotAllowed, and DataServiceFailedWarning uses
        /// PaymentDataServiceFailedWarning.
        /// </summary>
        static PaymentRecordViewModel()
        {
            ErrorMessageResource.Add(ImportErrorType.MissingAccountAccessRight, ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.MissingAccountAccessRight));
            ErrorMessageResource.Add(ImportErrorType.PossibleDuplicateFullPayment, ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.PossibleDuplicateFullPayment));
            ErrorMessageResource.Add(ImportErrorType.DuplicateInFile, ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.DuplicateInFile));
            ErrorMessageResource.Add(ImportErrorType.MissingPaymentCategoryAccessRight, ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.MissingPaymentCategoryAccessRight));
            ErrorMessageResource.Add(ImportErrorType.MissingWorkflowRight, ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.MissingWorkflowRight));
            ErrorMessageResource.Add(ImportErrorType.BadAccountNumber, ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.BadAccountNumber));
            ErrorMessageResource.Add(ImportErrorType.BadLocationNumber, ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.BadLocationNumber));
            ErrorMessageResource.Add(ImportErrorType.MissingLocationAccessRight, ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.MissingLocationAccessRight));
            ErrorMessageResource.Add(ImportErrorType.InvalidAccountOwner, ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.InvalidAccountOwner));
            ErrorMessageResource.Add(ImportErrorType.InvalidAutoPayAccount, ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.InvalidAutoPayAccount));
            ErrorMessageResource.Add(ImportErrorType.InvalidBankLockbox, ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.InvalidBankLockbox));
            ErrorMessageResource.Add(ImportErrorType.InvalidCheckPayment, ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.InvalidCheckPayment));
            ErrorMessageResource.Add(ImportErrorType.InvalidDirectPayment, ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.InvalidDirectPayment));
            ErrorMessageResource.Add(ImportErrorType.InvalidOnlinePayment, ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.InvalidOnlinePayment));
            ErrorMessageResource.Add(ImportErrorType.OverpayOnFinalAcct, ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.OverpayOnFinalAcct));
            ErrorMessageResource.Add(ImportErrorType.ShutoffPossible, ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.ShutoffPossible));
            ErrorMessageResource.Add(ImportErrorType.InvalidBankPayment, ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.PaymentReceiptTypeNotAllowed));
            ErrorMessageResource.Add(ImportErrorType.PaymentMethodMissing, ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.PaymentMethodMissing));
            ErrorMessageResource.Add(ImportErrorType.CreditCardPaymentNotAllowed, ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.CreditCardPaymentNotAllowed));
            ErrorMessageResource.Add(ImportErrorType.DataServiceFailedWarning, ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.PaymentDataServiceFailedWarning));
        }

        /// <summary>
        /// Treats Error as a bit set. It walks every nonzero ImportErrorType value in the order
        /// Enum.GetValues returns them and appends one message for each value whose bits are all
        /// set in Error. For example, BadAccountNumber | DuplicateInFile yields the two matching
        /// messages, and None yields an empty string. A value that combines several bits matches
        /// only when all of its bits are present.
        /// </summary>
        private static string GetErrorMessage(ImportErrorType Error)
        {
            StringBuilder Messages = new StringBuilder();

            // The zero value is skipped because (Error & 0) == 0 holds for any input, so it would
            // always match.
            foreach (ImportErrorType Flag in Enum.GetValues(typeof(ImportErrorType)).Cast<ImportErrorType>().Where(flag => (long)flag != 0))
            {
                if ((Error & Flag) == Flag)
                {
                    string Message;
                    if (ErrorMessageResource.TryGetValue(Flag, out Message))
                        Messages.AppendInNewLine(Message);
                    else
                        Messages.AppendInNewLine(Flag.ToString());
                }
            }

            return Messages.ToString();
        } 

        #endregion

        #region Public Properties

        /// <summary>
        /// Unlike the other flags, this is derived from the amount itself: any BadDebtTotal above
        /// zero counts, with no error flag involved.
        /// </summary>
        public bool HasBadDebt
        {
            get { return Model.BadDebtTotal > decimal.Zero; }
        }

        /// <summary>
        /// Each flag property reads the error bits stored under one model field key and tests a
        /// single flag. A flag stored under another key is not seen here, so the key must match the
        /// one the model uses when it records that error.
        /// </summary>
        public bool HasBadAccountNumber
        {
            get { return (Model.GetError("ACCT_NO") & ImportErrorType.BadAccountNumber) == ImportErrorType.BadAccountNumber; }
        }

        public bool HasBadLocationNumber
        {
            get { return (Model.GetError("SERV_ID") & ImportErrorType.BadLocationNumber) == ImportErrorType.BadLocationNumber; }
        }

        public bool IsDuplicatePayment
        {
            get { return (Model.GetError("AMOUNT") & ImportErrorType.PossibleDuplicateFullPayment) == ImportErrorType.PossibleDuplicateFullPayment; }
        }

        /// <summary>
        /// Uses the empty key, which holds errors about the whole record rather than one field.
        /// </summary>
        public bool IsDuplicateRecord
        {
            get { return (Model.GetError(string.Empty) & ImportErrorType.DuplicateInFile) == ImportErrorType.DuplicateInFile; }
        }

        public bool IsOverPayFinalAccount
        {
            get { return (Model.GetError("AMOUNT") & ImportErrorType.OverpayOnFinalAcct) == ImportErrorType.OverpayOnFinalAcct; }
        }

        public bool IsDisallowedPayMethod
        {
            get { return (Model.GetError(string.Empty) & ImportErrorType.InvalidBankPayment) == ImportErrorType.InvalidBankPayment; }
        }

        public bool IsShutoff
        {
            get { return (Model.GetError("AMOUNT") & ImportErrorType.ShutoffPossible) == ImportErrorType.ShutoffPossible; }
        }

        public bool PayMethodMissing
        {
            get { return (Model.GetError("HOW_PAID") & ImportErrorType.PaymentMethodMissing) == ImportErrorType.PaymentMethodMissing; }
        }

        /// <summary>
        /// True when the base reports validation errors or unsaved changes, so clean, untouched
        /// rows are not editable.
        /// </summary>
        public bool CanEdit
        {
            get { return HasErrors || HasChanges; }
        }

        #endregion

        #region Public Overrides

        /// <summary>
        /// Passing the empty column name makes the indexer include every FieldName-tagged property
        /// and the record-level errors.
        /// </summary>
        public override string Error
        {
            get { return this[string.Empty]; }
        }

        /// <summary>
        /// Starts from the base result for the column. It then finds the public instance properties
        /// that carry FieldNameAttribute and match the column, or all of them when the column is
        /// empty. For each one it reads the model error under the attribute's field name. For
        /// example, "AccountNumber" looks up "ACCT_NO". A column without FieldName, such as
        /// CheckNumber, gets only the base text and the record-level errors.
        /// </summary>
        public override string this[string columnName]
        {
            get
            {
                StringBuilder Error = new StringBuilder(base[columnName]);

                // Reflection runs on every call; the anonymous pair keeps each property together
                // with its attribute for the loop.
                foreach (KeyValuePair<System.Reflection.PropertyInfo, FieldNameAttribute> Attr in GetType().GetProperties(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public).Where(prop => (string.IsNullOrEmpty(columnName) || columnName == prop.Name) && Attribute.IsDefined(prop, typeof(FieldNameAttribute))).Select(prop => new { prop, Attr = Attribute.GetCustomAttribute(prop, typeof(FieldNameAttribute)) as FieldNameAttribute }).Select(a => new KeyValuePair<System.Reflection.PropertyInfo, FieldNameAttribute>(a.prop, a.Attr)))
                {
                    ImportErrorType FieldError = this.Model.GetError(Attr.Value.FieldName);
                    if (FieldError != ImportErrorType.None)
                        Error.AppendInNewLine(GetErrorMessage(FieldError));
                }

                // Record-level errors are appended whatever the column is, so they appear beside
                // every field as well as in Error.
                ImportErrorType RecordError = Model.GetError(string.Empty);
                if (RecordError != ImportErrorType.None)
                    Error.AppendInNewLine(GetErrorMessage(RecordError));

                return Error.ToString();
            }
        }

        #endregion

        #region Members

        /// <summary>
        /// Starts as true in the constructor, so every record is included until the user clears it.
        /// </summary>
        private bool _IncludeRecord;

        #endregion

        #region Public Properties

        /// <summary>
        /// Kept on the view model and not on PaymentRecord; the event is raised only when the value
        /// really changes.
        /// </summary>
        public bool IncludeRecord
        {
            get { return _IncludeRecord; }
            set
            {
                if (_IncludeRecord != value)
                {
                    _IncludeRecord = value;
                    OnPropertyChanged(() => IncludeRecord);
                }
            }
        }

        /// <summary>
        /// Each Ignore property stores the user's choice on the model itself, so the choice stays
        /// with the record and is not held by the view model.
        /// </summary>
        public bool IgnoreDuplicatePayment
        {
            get { return Model.IgnoreDuplicatePayment; }
            set
            {
                if (Model.IgnoreDuplicatePayment != value)
                {
                    Model.IgnoreDuplicatePayment = value;
                    OnPropertyChanged(() => IgnoreDuplicatePayment);
                }
            }
        }

        public bool IgnoreDuplicateRecord
        {
            get { return Model.IgnoreDuplicateRecord; }
            set
            {
                if (Model.IgnoreDuplicateRecord != value)
                {
                    Model.IgnoreDuplicateRecord = value;
                    OnPropertyChanged(() => IgnoreDuplicateRecord);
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
                    OnPropertyChanged(() => IgnoreBadDebt);
                }
            }
        }

        public bool IgnoreShutoff
        {
            get { return Model.IgnoreShutOff; }
            set
            {
                if (Model.IgnoreShutOff != value)
                {
                    Model.IgnoreShutOff = value;
                    OnPropertyChanged(() => IgnoreShutoff);
                }
            }
        }

        public bool IgnoreOverPayOnfinal
        {
            get { return Model.IgnoreOverPayOnFinal; }
            set
            {
                if (Model.IgnoreOverPayOnFinal != value)
                {
                    Model.IgnoreOverPayOnFinal = value;
                    OnPropertyChanged(() => IgnoreOverPayOnfinal);
                }
            }
        }

        public int RecordIndex
        {
            get { return Model.RecordIndex; }
        }

        public string StatementID
        {
            get { return Model.StatementID; }
        }

        /// <summary>
        /// FieldName ties this property to the model's error key, so import errors logged against
        /// "ACCT_NO" appear as validation text for AccountNumber.
        /// </summary>
        [NordabexRequired("Account number")]
        [NordabexStringLength(25, ControlEnumerations.ClientExceptionName.StringMaxLengthExceeded, "Account number", "25")]
        [FieldName("ACCT_NO")]
        public string AccountNumber
        {
            get { return Model.AccountNumber; }
            set
            {
                if (Model.AccountNumber != value)
                {
                    Model.AccountNumber = value;
                    OnPropertyChanged(() => AccountNumber);
                }
            }
        }

        /// <summary>
        /// Displayed as LocationNumber but backed by the model's LocationID.
        /// </summary>
        [NordabexStringLength(25, ControlEnumerations.ClientExceptionName.StringMaxLengthExceeded, "Location number", "25")]
        [FieldName("SERV_ID")]
        public string LocationNumber
        {
            get { return Model.LocationID; }
            set
            {
                if (Model.LocationID != value)
                {
                    Model.LocationID = value;
                    OnPropertyChanged(() => LocationNumber);
                }
            }
        }

        /// <summary>
        /// The bounds are given as doubles in the attribute, while the property is decimal.
        /// </summary>
        [NordabexRequired("Payment amount")]
        [NordabexRange(0.005, 9999999999.99999, ControlEnumerations.ClientExceptionName.FixedDecimalOutOfRange, "Payment amount", "0.00500 and 9999999999.99999")]
        [FieldName("AMOUNT")]
        public decimal PaymentAmount
        {
            get { return Model.PaymentAmount; }
            set
            {
                if (Model.PaymentAmount != value)
                {
                    Model.PaymentAmount = value;
                    OnPropertyChanged(() => PaymentAmount);
                }
            }
        }

        /// <summary>
        /// Read-only, yet tagged with FieldName so errors under "HOW_PAID", such as a missing
        /// method, still show on this column.
        /// </summary>
        [NordabexStringLength(25, ControlEnumerations.ClientExceptionName.StringMaxLengthExceeded, "Payment Method", "25")]
        [FieldName("HOW_PAID")]
        public string PaymentMethod
        {
            get { return Model.PaymentMethod; }
        }

        public string CheckNumber
        {
            get { return Model.CheckNumber; }
        }

        [NordabexRequired("Payment date")]
        [FieldName("PAY_DATE")]
        public DateTime PaymentDate
        {
            get { return Model.PaymentDate; }
            set
            {
                if (Model.PaymentDate != value)
                {
                    Model.PaymentDate = value;
                    OnPropertyChanged(() => PaymentDate);
                }
            }
        }


        #endregion

        #region Constructors

        /// <summary>
        /// Copies the record's current error list into a new list when constructed. IncludeRecord
        /// is set on the field directly, so no change event is raised during construction.
        /// </summary>
        public PaymentRecordViewModel(PaymentRecord Record)
            : base(Record)
        {
            InitialErrors = new List<KeyValuePair<string, ImportErrorType>>(Record.GetAllErrors());
            _IncludeRecord = true;
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Two view models are equal when their wrapped models compare equal with ==, so two
        /// wrappers around the same record count as one item.
        /// </summary>
        public override bool Equals(object obj)
        {
            PaymentRecordViewModel other = obj as PaymentRecordViewModel;
            return other != null && Model == other.Model;
        }

        /// <summary>
        /// Uses the model's hash so that objects that are equal through Equals give the same hash
        /// code.
        /// </summary>
        public override int GetHashCode()
        {
            return Model.GetHashCode();
        } 

        #endregion
    }
}
