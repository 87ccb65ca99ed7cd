/*
 * Holds the filter settings for a device testing schedule report: a sort order, a report view, a
 * date option, a from/to date range, and two lists of selectable device types and test results.
 * The constructor fills both lists from the given items and falls back to empty collections when
 * an input is null. Each setter stores the value and raises changing and changed notifications
 * only when it differs. The two date setters also notify each other so the range check stays
 * current for both. The string indexer adds a required sort order check to the base class's
 * validation.
 */
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Utils;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Shared.Models.Common.Limits;
using NORDABEX.UMS.Shared.Models.Inventory;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;

namespace NORDABEX.UMS.Client.Common.ViewModels.Reports
{
    public class DeviceTestingScheduleReportViewModel : ViewModelBase
    {
        #region Member Variables

        /// <summary>
        /// Supplied by the constructor; validation treats it as unset while it is null or its
        /// CONST_VAL is null or empty.
        /// </summary>
        NORDABEXConstantEntry _sortOrder;
        /// <summary>
        /// Has no initializer, so ReportView stays null until a caller sets it.
        /// </summary>
        NORDABEXConstantEntry _reportView;
        /// <summary>
        /// Starts at the default value of DeviceTestingScheduleDateOption, since the constructor
        /// never sets it.
        /// </summary>
        DeviceTestingScheduleDateOption _dateOption;

        /// <summary>
        /// Both dates start at today, so the default range is a single day and DateRangeIsValid
        /// holds.
        /// </summary>
        DateTime _fromDate;
        DateTime _toDate;

        ModelCollection<SelectableViewModel<InventoryItemType>> _deviceTypes;
        ModelCollection<SelectableViewModel<TestResult>> _testResults;


        #endregion //Member Variables

        #region Constructor/Destructor

        public DeviceTestingScheduleReportViewModel(IEnumerable<InventoryItemType> deviceTypes, 
                                                    IEnumerable<TestResult> testResults,
                                                    NORDABEXConstantEntry sortOrder)
        {
            _sortOrder = sortOrder;
            _fromDate = _toDate = DateTime.Today;

            // Null input gives an empty collection rather than null, so bindings always get a
            // list. Each item is built with its Description as text and a predicate that always
            // returns false. The final lambda raises a DeviceTypes change notification, which lets
            // listeners react to the whole property.
            _deviceTypes = deviceTypes?.CreateSelectableViewModels(device => device.Description, 
                                                                   device => false,
                                                                   null, ()=> OnPropertyChanged(()=>DeviceTypes))?.ToModelCollection()
                            ??new ModelCollection<SelectableViewModel<InventoryItemType>>();

            // Built the same way as the device types, with null input giving an empty collection
            // and the callback raising TestResults instead.
            _testResults = testResults?.CreateSelectableViewModels(result=> result.Description,
                                                                   result=> false,
                                                                   null, ()=>OnPropertyChanged(()=>TestResults))?.ToModelCollection()
                                ?? new ModelCollection<SelectableViewModel<TestResult>>();
        }

        #endregion //Constructor/Destructor

        #region Properties

        public NORDABEXConstantEntry SelectedSortOrder
        {
            get { return _sortOrder; }
            set
            {
                // Compares references, not values, so assigning an equal but distinct entry still
                // raises notifications.
                if (!ReferenceEquals(_sortOrder, value))
                {
                    OnPropertyChanging(() => SelectedSortOrder);
                    _sortOrder = value;
                    OnPropertyChanged(() => SelectedSortOrder);
                }
            }
        }

        public NORDABEXConstantEntry ReportView
        {
            get { return _reportView; }
            set
            {
                if (!ReferenceEquals(_reportView, value))
                {
                    OnPropertyChanging(() => ReportView);
                    _reportView = value;
                    OnPropertyChanged(() => ReportView);
                }
            }
        }

        public DeviceTestingScheduleDateOption ScheduleDateOption
        {
            get => _dateOption;
            set
            {
                if(_dateOption != value)
                {
                    OnPropertyChanging(()=>ScheduleDateOption);
                    _dateOption = value;
                    OnPropertyChanged(()=>ScheduleDateOption);
                }
            }
        }

        /// <summary>
        /// The attribute names DateRangeIsValid, so this message belongs to FromDate whenever
        /// FromDate is later than ToDate.
        /// </summary>
        [NordabexIsTrueProperty(nameof(DateRangeIsValid), "From Date must be before To Date")]
        public DateTime FromDate
        {
            get => _fromDate;
            set
            {
                if (_fromDate != value)
                {
                    OnPropertyChanging(() => FromDate);
                    _fromDate = value;
                    OnPropertyChanged(() => FromDate);
                    // ToDate's attribute depends on FromDate as well, so it is notified too and a
                    // bound view re-reads both errors; moving FromDate past ToDate flags both
                    // fields.
                    OnPropertyChanged(() => ToDate);
                }
            }
        }

        [NordabexIsTrueProperty(nameof(DateRangeIsValid), "To Date must be after From Date")]
        public DateTime ToDate
        {
            get => _toDate;
            set
            {
                if (_toDate != value)
                {
                    OnPropertyChanging(() => ToDate);
                    _toDate = value;
                    OnPropertyChanged(() => ToDate);
                    // Mirrors the FromDate setter so that either edit refreshes the error state of
                    // both dates.
                    OnPropertyChanged(() => FromDate);
                }
            }
        }

        public ModelCollection<SelectableViewModel<InventoryItemType>> DeviceTypes
        {
            get => _deviceTypes;
            // Private and never called here, so the two lists keep the instances created by the
            // constructor.
            private set
            {
                if (ReferenceEquals(_deviceTypes, value))
                    return;

                _deviceTypes = value;
                OnPropertyChanged(() => DeviceTypes);
            }
        }

        public ModelCollection<SelectableViewModel<TestResult>> TestResults
        {
            get => _testResults;
            private set
            {
                if (ReferenceEquals(_testResults, value))
                    return;

                _testResults = value;
                OnPropertyChanged(()=>TestResults);
            }
        }

        /// <summary>
        /// Equal dates count as valid, so a from date equal to the to date passes.
        /// </summary>
        public bool DateRangeIsValid => FromDate <= ToDate;

        #endregion //Properties

        #region Overrides

        public override bool HasChanges => base.HasChanges;
        public override bool HasErrors => base.HasErrors;

        public override void ResetHasChanges()
        {
            base.ResetHasChanges();
        }

        public override void NotifyAllPropertiesChanged()
        {
            base.NotifyAllPropertiesChanged();
        }

        public override string this[string columnName] { get { return ValidateData(columnName); } }
        /// <summary>
        /// Returns null when validation is disabled, and otherwise a possibly empty string, where
        /// empty means no error.
        /// </summary>
        private string ValidateData(string columnName)
        {
            if (!IsDataAnnotationValidationEnabled)
                return null;

            // A null or empty column name asks for every check at once, so the sort order check
            // runs together with the base checks.
            bool everything = string.IsNullOrEmpty(columnName);

            string error = base[columnName];

            StringBuilder sb = new StringBuilder();

            // Start from the base class's error, if there is one.
            if (!string.IsNullOrEmpty(error))
                sb.AppendInNewLine(error);

            if (everything || columnName.Equals(nameof(SelectedSortOrder)))
            {
                // The null-conditional makes a missing entry and an entry with an empty CONST_VAL
                // fail alike.
                if (string.IsNullOrEmpty(SelectedSortOrder?.CONST_VAL))
                {
                    sb.AppendInNewLine("Please select the sort order.");
                }
            }
            return sb.ToString();
        }

        #endregion //Overrides

    }
}
