/*
 * Wraps an arrangement model so a view can bind to it. Scalar properties read and write straight
 * through to the model and raise change notification only when the value really changes. Frequency
 * and status are held as child view models that the constructor builds once from the model's own
 * objects. The indexer first takes the base validation message, then adds arrangement-specific
 * checks, and returns everything as one newline-separated string.
 */
using System;
using System.Text;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Client.ViewModels.Common {
    [Serializable]
    public class ArrangementBaseViewModel<T> : ViewModelBase<T> where T : ArrangementBase, new() {
        #region Fields
        private ArrangementFrequencyViewModel _arrangementFrequency;
        private ArrangementStatusViewModel _arrangementStatus;
        #endregion Fields

        #region Constructors
        /// <summary>
        /// The child view models wrap whatever frequency and status objects the model holds at this
        /// moment. Later changes to the model's object references are not picked up automatically.
        /// </summary>
        public ArrangementBaseViewModel(T model)
            : base(model) {
            _arrangementFrequency = new ArrangementFrequencyViewModel(Model.ArrangementFrequency);
            _arrangementStatus = new ArrangementStatusViewModel(Model.ArrangementStatus);
        }
        #endregion Constructors

        #region Properties
        public int ArrangementBaseID {
            get { return Model.ArrangementBaseID; }
            set {
                if (Model.ArrangementBaseID != value) {
                    Model.ArrangementBaseID = value;
                    OnPropertyChanged(() => ArrangementBaseID);
                }
            }
        }

        public int InstallmentCount {
            get { return Model.InstallmentCount; }
            set {
                if (Model.InstallmentCount != value) {
                    Model.InstallmentCount = value;
                    OnPropertyChanged(() => InstallmentCount);
                }
            }
        }

        public DateTime StartDate {
            get { return Model.StartDate; }
            set {
                if (Model.StartDate != value) {
                    Model.StartDate = value;
                    OnPropertyChanged(() => StartDate);
                }
            }
        }

        public bool IsDueWithRegularBill {
            get { return Model.IsDueWithRegularBill; }
            set {
                if (Model.IsDueWithRegularBill != value) {
                    Model.IsDueWithRegularBill = value;
                    OnPropertyChanged(() => IsDueWithRegularBill);
                }
            }
        }

        /// <summary>
        /// Assigning a new child only replaces the cached view model. Model.ArrangementFrequency
        /// and ArrangementFrequencyID are left untouched, so the ID has to be kept in step
        /// separately.
        /// </summary>
        public ArrangementFrequencyViewModel ArrangementFrequency {
            get { return _arrangementFrequency; }
            set {
                if (_arrangementFrequency != value) {
                    _arrangementFrequency = value;
                    OnPropertyChanged(() => ArrangementFrequency);
                }
            }
        }

        /// <summary>
        /// Read from the model, not from the child view model. This is the value the validator
        /// checks.
        /// </summary>
        public int ArrangementFrequencyID {
            get { return Model.ArrangementFrequencyID; }
            set {
                if (Model.ArrangementFrequencyID != value) {
                    Model.ArrangementFrequencyID = value;
                    OnPropertyChanged(() => ArrangementFrequencyID);
                }
            }
        }

        public DateTime StatusDate {
            get { return Model.StatusDate; }
            set {
                if (Model.StatusDate != value) {
                    Model.StatusDate = value;
                    OnPropertyChanged(() => StatusDate);
                }
            }
        }

        /// <summary>
        /// Like ArrangementFrequency, this swaps only the cached child. Neither
        /// Model.ArrangementStatus nor ArrangementStatusID is updated.
        /// </summary>
        public ArrangementStatusViewModel ArrangementStatus {
            get { return _arrangementStatus; }
            set {
                if (_arrangementStatus != value) {
                    _arrangementStatus = value;
                    OnPropertyChanged(() => ArrangementStatus);
                }
            }
        }

        public int ArrangementStatusID {
            get { return Model.ArrangementStatusID; }
            set {
                if (Model.ArrangementStatusID != value) {
                    Model.ArrangementStatusID = value;
                    OnPropertyChanged(() => ArrangementStatusID);
                }
            }
        }
        #endregion Properties

        #region Methods
        /// <summary>
        /// Gets the validation message of the property specified.
        /// </summary>
        /// <param name="columnName"></param>
        /// <returns></returns>
        public override string this[string columnName] {
            // Returning null when data-annotation validation is off means no error is reported for
            // any column.
            get {
                if (!IsDataAnnotationValidationEnabled)
                    return null;
                // A null or empty column name validates the whole object. For example, "" runs
                // both the installment check and the frequency check.
                bool isAll = String.IsNullOrEmpty(columnName);
                // The base (annotation) message is appended first, so it always comes before the
                // custom messages.
                var msg = base[columnName];
                var builder = new StringBuilder();
                if (!String.IsNullOrEmpty(msg)) {
                    builder.AppendInNewLine(msg);
                }
                // Any count of zero or below fails. For example, InstallmentCount = 0 adds the
                // installment message.
                if (isAll || columnName.Equals("InstallmentCount")) {
                    if (InstallmentCount <= 0) {
                        builder.AppendInNewLine("Please specify valid value for the instamment.");
                    }
                }
                // A frequency is required only when the arrangement is not billed with the regular
                // bill. For example, false with ArrangementFrequencyID = 0 adds the message; true
                // skips the check whatever the ID.
                if (!IsDueWithRegularBill) {
                    if (isAll || columnName.Equals("ArrangementFrequencyID")) {
                        if (ArrangementFrequencyID <= 0) {
                            builder.AppendInNewLine("Please select the arrangement frequency.");
                        }
                    }
                }
                // An empty string here means the requested column or columns passed.
                return builder.ToString();
            }
        }
        #endregion Methods
    }
}
