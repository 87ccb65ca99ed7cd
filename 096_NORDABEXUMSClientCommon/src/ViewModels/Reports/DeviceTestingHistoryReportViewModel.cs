using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Utils;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Shared.Models.Inventory;
using System;
using System.Collections.Generic;
using System.Text;

namespace NORDABEX.UMS.Client.Common.ViewModels.Reports
{
    /// <summary>
    /// The View Model responsible for holding the Filter condition used to produce the Device Testing History Report.
    /// </summary>
    public class DeviceTestingHistoryReportViewModel : ViewModelBase
    {
        #region Fields

        private NORDABEXConstantEntry? _sortOrder;
        private NORDABEXConstantEntry? _reportView;
        private DateTime _fromDate;
        private DateTime _toDate;
        private ModelCollection<SelectableViewModel<InventoryItemType>> _deviceTypes;
        private ModelCollection<SelectableViewModel<TestResult>>? _testResults;

        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        /// <param name="deviceTypes">The collection of device's type.</param>
        /// <param name="testResults">The collection of test results of device test for the report.</param>
        /// <param name="sortOrder">The <see cref="NORDABEXConstantEntry"/> that specifies the sort order of the report.</param>
        /// <param name="reportView">The <see cref="NORDABEXConstantEntry"/> that specifies the layout of the report.</param>
        public DeviceTestingHistoryReportViewModel(IEnumerable<InventoryItemType>? deviceTypes, IEnumerable<TestResult>? testResults, NORDABEXConstantEntry? sortOrder, NORDABEXConstantEntry? reportView)
        {
            _sortOrder = sortOrder;
            // Both dates start on today; this range is valid because DateRangeIsValid allows From
            // equal to To.
            _fromDate = _toDate = DateTime.Today;
            _reportView = reportView;
            // Null inputs yield an empty collection, so DeviceTypes is never null; each item's
            // selection change raises DeviceTypes so bindings refresh.
            _deviceTypes = deviceTypes?.CreateSelectableViewModels(device => device.Description, _ => default, null, () => OnPropertyChanged(nameof(DeviceTypes)))?.ToModelCollection() ?? new ModelCollection<SelectableViewModel<InventoryItemType>>();
            // Every item starts with the default selection value passed by the second argument.
            _testResults = testResults?.CreateSelectableViewModels(result => result.Description, _ => default, null, () => OnPropertyChanged(nameof(TestResults)))?.ToModelCollection() ?? new ModelCollection<SelectableViewModel<TestResult>>();
        }
        #endregion

        #region Properties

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
                    // ToDate is raised too since both dates are validated by the same
                    // DateRangeIsValid rule.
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
                    // FromDate is raised so its range error clears or appears when only ToDate
                    // changes.
                    OnPropertyChanged(nameof(FromDate));
                }
            }
        }
        /// <summary>
        /// Gets a collection of device types available for the report.
        /// </summary>
        public ModelCollection<SelectableViewModel<InventoryItemType>> DeviceTypes
        {
            get => _deviceTypes;
            private set
            {
                if (_deviceTypes == value)
                    return;

                _deviceTypes = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets a collection of test results available for the report.
        /// </summary>
        public ModelCollection<SelectableViewModel<TestResult>>? TestResults
        {
            get => _testResults;
            private set
            {
                if (_testResults == value)
                    return;

                _testResults = value;
                OnPropertyChanged();
            }
        }

        bool _includeTested = true;
        /// <summary>
        /// Get or set a value indicating whether or not to include tested devices.
        /// </summary>
        [NordabexIsTrueProperty(nameof(DevicesWithTestResultIsValid), "Please select devices to include")]
        public bool IncludeTested
        {
            get => _includeTested;
            set
            {
                if (_includeTested == value)
                    return;

                OnPropertyChanging();
                _includeTested = value;
                OnPropertyChanged();
                // IncludeUntested shares the DevicesWithTestResultIsValid rule, so it is
                // re-notified to update its error too.
                OnPropertyChanged(nameof(IncludeUntested));
            }
        }

        bool _includeUntested = true;
        /// <summary>
        /// Get or set a value indicating whether or not to include untested devices.
        /// </summary>
        [NordabexIsTrueProperty(nameof(DevicesWithTestResultIsValid), "Please select devices to include")]
        public bool IncludeUntested
        {
            get => _includeUntested;
            set
            {
                if (_includeUntested == value)
                    return;

                OnPropertyChanging();
                _includeUntested = value;
                OnPropertyChanged();
                // Mirrors IncludeTested: unticking both raises the "Please select devices to
                // include" error on each box.
                OnPropertyChanged(nameof(IncludeTested));
            }
        }
        /// <summary>
        /// Gets a value indicating whether or not the start date occurs on or before the end date.
        /// </summary>
        public bool DateRangeIsValid => FromDate <= ToDate;

        /// <summary>
        /// Gets a value indicating whether or not a devices with testing results are selected.
        /// </summary>
        public bool DevicesWithTestResultIsValid => IncludeUntested || IncludeTested;
        #endregion

        #region Interface Overrides
        /// <inheritdoc/>
        public override bool HasChanges => base.HasChanges;

        /// <inheritdoc/>
        public override bool HasErrors => base.HasErrors;

        /// <inheritdoc/>
        public override void ResetHasChanges() => base.ResetHasChanges();

        /// <inheritdoc/>
        public override void NotifyAllPropertiesChanged() => base.NotifyAllPropertiesChanged();
        #endregion

        #region Interface Methods
        /// <inheritdoc/>
        public override string this[string columnName] => ValidateData(columnName);
        #endregion

        #region Private Helpers
        private string? ValidateData(string columnName)
        {
            // Disabled annotation validation suppresses all errors, including the sort order check
            // below.
            if (!IsDataAnnotationValidationEnabled)
                return null;

            // An empty column name asks for all errors at once.
            bool validateAll = string.IsNullOrEmpty(columnName);
            string? annotationErrors = base[columnName];

            var errorBuilder = new StringBuilder();

            if (!string.IsNullOrEmpty(annotationErrors))
                errorBuilder.AppendInNewLine(annotationErrors);

            // Sort order is checked here instead of by an attribute; an entry whose CONST_VAL is
            // empty counts as missing.
            if (validateAll || columnName.Equals(nameof(SelectedSortOrder)))
                if (string.IsNullOrEmpty(SelectedSortOrder?.CONST_VAL))
                    errorBuilder.AppendInNewLine("Please select the sort order.");

            // An empty string means no errors.
            return errorBuilder.ToString();
        }
        #endregion
    }
}
