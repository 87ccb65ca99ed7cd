/*
 * Holds the filter state for the deposit transfer history report: a date range that by default
 * ends today and starts one month earlier, a sort order and a report view. Both date properties
 * are validated through DateRangeIsValid, which needs FromDate strictly before ToDate. Each date
 * setter also notifies the other date, so the two fields are checked again together. The indexer
 * merges data-annotation errors from the base class with a required-sort-order check, and the
 * remaining overrides forward to the base.
 */
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using System;
using System.Text;

namespace NORDABEX.UMS.Client.Common.ViewModels.Reports
{
    /// <summary>
    /// The View Model responsible for holding the logic for the Deposit Transfer History Report.
    /// </summary>
    public class DepositTransferHistoryReportViewModel : ViewModelBase
    {
        #region Fields

        private DateTime _fromDate;
        private DateTime _toDate;
        private NORDABEXConstantEntry? _sortOrder;
        private NORDABEXConstantEntry? _reportView;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        public DepositTransferHistoryReportViewModel()
        {
            _toDate = DateTime.Today;
            // AddMonths keeps the day number, clamping it to the last day of the earlier month
            // when that day does not exist, for example the 31st becomes the 30th after a 30-day
            // month.
            _fromDate = _toDate.AddMonths(-1);
        }

        #endregion

        #region Interface Properties

        /// <inheritdoc/>
        [NordabexIsTrueProperty(nameof(DateRangeIsValid), "From Date must be before To Date")]
        public DateTime FromDate
        {
            get => _fromDate;
            set
            {
                if (_fromDate != value)
                {
                    OnPropertyChanging();
                    _fromDate = value;
                    OnPropertyChanged();
                    // Both dates share the DateRangeIsValid rule, so changing one can fix or break
                    // the other's error.
                    OnPropertyChanged(nameof(ToDate));
                }
            }
        }
        /// <inheritdoc/>
        [NordabexIsTrueProperty(nameof(DateRangeIsValid), "To Date must be after From Date")]
        public DateTime ToDate
        {
            get => _toDate;
            set
            {
                if (_toDate != value)
                {
                    OnPropertyChanging();
                    _toDate = value;
                    OnPropertyChanged();
                    // Keeps ToDate's error and FromDate's error in step, since equal dates fail
                    // the strict less-than check on both fields.
                    OnPropertyChanged(nameof(FromDate));
                }
            }
        }
        /// <inheritdoc/>
        public NORDABEXConstantEntry? SelectedSortOrder
        {
            get => _sortOrder;
            set
            {
                if (_sortOrder != value)
                {
                    OnPropertyChanging();
                    _sortOrder = value;
                    OnPropertyChanged();
                }
            }
        }
        /// <inheritdoc/>
        public NORDABEXConstantEntry? ReportView
        {
            get => _reportView;
            set
            {
                if (_reportView != value)
                {
                    OnPropertyChanging();
                    _reportView = value;
                    OnPropertyChanged();
                }
            }
        }
        /// <summary>
        /// Gets a value indicating whether <see cref="FromDate"/> and <see cref="ToDate"/> represent a valid date range.
        /// </summary>
        public bool DateRangeIsValid => FromDate < ToDate;
        #endregion

        #region Interface Methods
        /// <inheritdoc/>
        public override string this[string columnName] => ValidateData(columnName);
        #endregion

        #region Interface Overrides
        /// <inheritdoc/>
        public override bool IsDataAnnotationValidationEnabled
        {
            // Forwarded unchanged; ValidateData reads this flag to decide whether it returns any
            // errors at all.
            get => base.IsDataAnnotationValidationEnabled;
            set => base.IsDataAnnotationValidationEnabled = value;
        }

        /// <inheritdoc/>
        public override bool HasChanges => base.HasChanges;

        /// <inheritdoc/>
        public override bool HasErrors => base.HasErrors;

        /// <inheritdoc/>
        public override void ResetHasChanges() => base.ResetHasChanges();

        /// <inheritdoc/>
        public override void NotifyAllPropertiesChanged() => base.NotifyAllPropertiesChanged();
        #endregion

        #region Private Helpers
        /// <summary>
        /// Combines the base annotation errors with the sort-order rule, one message per line, for
        /// the column that was asked for.
        /// </summary>
        private string? ValidateData(string columnName)
        {
            // A null result tells the binding there is no error while validation is disabled.
            if (!IsDataAnnotationValidationEnabled)
                return null;

            // A null or empty column name means a whole-object check, which adds the sort-order
            // rule whatever column it came from.
            bool validateAll = string.IsNullOrEmpty(columnName);
            // The base indexer supplies the attribute errors, including the DateRangeIsValid
            // messages on FromDate and ToDate.
            string? annotationErrors = base[columnName];

            var errorBuilder = new StringBuilder();

            if (!string.IsNullOrEmpty(annotationErrors))
                errorBuilder.AppendInNewLine(annotationErrors);

            // A null entry and an entry whose CONST_VAL is empty both count as no sort order
            // selected.
            if (validateAll || columnName.Equals(nameof(SelectedSortOrder)))
                if (string.IsNullOrEmpty(SelectedSortOrder?.CONST_VAL))
                    errorBuilder.AppendInNewLine("Please select the sort order.");

            // With no errors this returns an empty string rather than null.
            return errorBuilder.ToString();
        }
        #endregion
    }
}
