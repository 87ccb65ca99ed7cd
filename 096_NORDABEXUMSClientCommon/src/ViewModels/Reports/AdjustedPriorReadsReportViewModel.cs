/*
 * Holds the inputs for a report: a date range and a sort order that the user must pick. The
 * constructor sets the range to the month ending today. Each setter raises changing and changed
 * notifications only when the new value differs from the stored one. Validation goes through the
 * string indexer, which joins the base annotation errors with a rule that requires a sort order
 * whose CONST_VAL is not empty. The overridden members only forward to the base class, so their
 * behaviour is the base's.
 */
using System;
using System.ComponentModel;
using System.Text;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.Client.Common.ViewModels.Reports
{
    public class AdjustedPriorReadsReportViewModel : ViewModelBase
    {
        DateTime _fromDate;
        DateTime _toDate;
        NORDABEXConstantEntry _sortOrder;

        public AdjustedPriorReadsReportViewModel()
        {
            _toDate = DateTime.Today;
            // AddMonths goes back one calendar month and clamps to the last day when that month is
            // shorter, so a range ending on a 31st starts on the last day of the month before.
            _fromDate = _toDate.AddMonths(-1);
        }

        public DateTime FromDate
        {
            get { return _fromDate; }
            set
            {
                // Assigning the value already held raises no notifications, so bindings that write
                // back the same value do not mark the model as changed.
                if (_fromDate != value)
                {
                    OnPropertyChanging("FromDate");
                    _fromDate = value;
                    OnPropertyChanged("FromDate");
                }
            }
        }

        public DateTime ToDate
        {
            get { return _toDate; }
            set
            {
                if (_toDate != value)
                {
                    OnPropertyChanging("ToDate");
                    _toDate = value;
                    OnPropertyChanged("ToDate");
                }
            }
        }

        public NORDABEXConstantEntry SortOrder
        {
            get { return _sortOrder; }
            set
            {
                if (_sortOrder != value)
                {
                    OnPropertyChanging("SortOrder");
                    _sortOrder = value;
                    OnPropertyChanged("SortOrder");
                }
            }
        }

        /// <summary>
        /// This and the overrides below add nothing and only call the base members.
        /// </summary>
        public override bool IsDataAnnotationValidationEnabled
        {
            get { return base.IsDataAnnotationValidationEnabled; }
            set { base.IsDataAnnotationValidationEnabled = value; }
        }

        public override bool HasChanges
        {
            get { return base.HasChanges; }
        }

        public override bool HasErrors
        {
            get { return base.HasErrors; }
        }

        public override void ResetHasChanges()
        {
            base.ResetHasChanges();
        }

        public override void NotifyAllPropertiesChanged()
        {
            base.NotifyAllPropertiesChanged();
        }

        #region IDataErrorInfo Members

        public override string this[string columnName]
        {
            get { return ValidateData(columnName); }
        }

        /// <summary>
        /// Returns null when annotation validation is off, so no rule runs then. A null or empty
        /// columnName checks every rule. The result is the errors joined line by line, and an empty
        /// string means the column is valid.
        /// </summary>
        private string ValidateData(string columnName)
        {
            if (!IsDataAnnotationValidationEnabled)
            {
                return null;
            }

            var isValidatingAll = string.IsNullOrEmpty(columnName);
            // Annotation errors from the base come first, so rule messages follow them.
            string returnValue = base[columnName];
            StringBuilder sb = new StringBuilder();

            if (!string.IsNullOrEmpty(returnValue))
            {
                sb.AppendInNewLine(returnValue);
            }

            if (isValidatingAll || columnName.Equals("SortOrder"))
            {
                // A null SortOrder and an entry with an empty CONST_VAL both fail, because the
                // null-conditional turns a missing entry into a null string.
                if (string.IsNullOrEmpty(SortOrder?.CONST_VAL))
                {
                    sb.AppendInNewLine("Please select the sort order.");
                }
            }

            return sb.ToString();
        }
        #endregion
    }
}
