/*
 * Wraps a calculation-exception model for binding. It keeps an exception-condition child view
 * model whose model object stays in sync with the wrapped model's. The indexer delegates to
 * ValidateData, which combines the base validation message with range checks on Count and Months
 * and a check that a condition was chosen.
 */
using System;
using System.Text;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Client.ViewModels.Common {
    [Serializable]
    public class CalculationExceptionBaseViewModel<T> : ViewModelBase<T> where T : CalculationExceptionBase, new() {
        #region Fields
        private ExceptionConditionViewModel _exceptionCondition;
        #endregion Fields

        #region Constructors
        public CalculationExceptionBaseViewModel(T model)
            : base(model) {
            // Wraps the incoming model's condition object, the same object Model exposes.
            _exceptionCondition = new ExceptionConditionViewModel(model.ExceptionCondition);
        }
        #endregion Constructors

        #region Properties
        public int CalculationExceptionID {
            get { return Model.CalculationExceptionID; }
            set {
                if (Model.CalculationExceptionID != value) {
                    Model.CalculationExceptionID = value;
                    OnPropertyChanged(() => CalculationExceptionID);
                }
            }
        }

        /// <summary>
        /// Reads and writes through the child view model. If ExceptionCondition is null this throws
        /// a NullReferenceException, which is why ValidateData checks for null first.
        /// </summary>
        public int ExceptionConditionID {
            get { return ExceptionCondition.ExceptionConditionID; }
            set {
                if (ExceptionCondition.ExceptionConditionID != value) {
                    ExceptionCondition.ExceptionConditionID = value;
                    OnPropertyChanged(() => ExceptionConditionID);
                }
            }
        }

        /// <summary>
        /// Unlike the arrangement children, this setter also updates Model.ExceptionCondition: it
        /// stores value.Model, or null when value is null.
        /// </summary>
        public ExceptionConditionViewModel ExceptionCondition {
            get { return _exceptionCondition; }
            set {
                if (_exceptionCondition != value) {
                    _exceptionCondition = value;
                    Model.ExceptionCondition = value != null ? value.Model : null;
                    OnPropertyChanged(() => ExceptionCondition);
                }
            }
        }
        /// <summary>
        /// Count is a byte (0 to 255), so the check "&lt;= 0" in ValidateData can only trigger at
        /// exactly 0.
        /// </summary>
        public byte Count {
            get { return Model.Count; }
            set {
                if (Model.Count != value) {
                    Model.Count = value;
                    OnPropertyChanged(() => Count);
                }
            }
        }

        public byte Months {
            get { return Model.Months; }
            set {
                if (Model.Months != value) {
                    Model.Months = value;
                    OnPropertyChanged(() => Months);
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
            get {
                return ValidateData(columnName);
            }
        }

        /// <summary>
        /// Returns null when annotation validation is off. Otherwise it returns an empty string
        /// when everything passes, or the newline-joined messages.
        /// </summary>
        private string ValidateData(string columnName) {

            if (!IsDataAnnotationValidationEnabled)
                return null;

            bool isAll = String.IsNullOrEmpty(columnName);
            var msg = base[columnName];
            var builder = new StringBuilder();
            if (!string.IsNullOrEmpty(msg)) {
                builder.AppendInNewLine(msg);
            }

            // Count = 0 adds the message; any value from 1 to 255 passes.
            if (isAll || columnName.Equals("Count")) {
                if (Count <= 0) {
                    builder.AppendInNewLine("Exception count should be between 1 and 255.");
                }
            }

            // Months follows the same byte rule: only 0 fails.
            if (isAll || columnName.Equals("Months")) {
                if (Months <= 0) {
                    builder.AppendInNewLine("Exception months should be between 1 and 255.");
                }
            }

            // Fails when no condition is wrapped or its ID is zero or negative.
            if (isAll || columnName.Equals("ExceptionConditionID")) {
                if (ExceptionCondition == null || ExceptionCondition.ExceptionConditionID <= 0) {
                    builder.AppendInNewLine("Please specify the exception condition.");
                }
            }

            return builder.ToString();
        }
        #endregion Methods
    }
}
