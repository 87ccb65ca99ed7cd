/*
 * Holds the filter choices for the payment arrangements report: a date filter mode, a from/to date
 * pair, a sort order and a set of selectable arrangement statuses. Validation attributes on
 * FromDate, ToDate and ArrangementStatuses point at the computed IsValidDateRange and
 * IsAtLeastOneArrangementStatusSelected properties. Each setter raises change events for every
 * property whose validity or label depends on it, so errors refresh as the user edits.
 */
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Attributes;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Shared.Models.Reports.PaymentArrangementsReport;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NORDABEX.UMS.Client.Common.ViewModels.Reports
{
    public class PaymentArrangementsReportViewModel : ViewModelBase
    {
        /// <summary>
        /// Field names passed into the date validation messages.
        /// </summary>
        private const string _fromDateString = "From Date";
        private const string _toDateString = "To Date";

        private DateTime _fromDate;
        private DateTime _toDate;
        private PaymentArrangementsReportDateFilter _dateFilter;
        private NORDABEXConstantEntry _sortOrder;
        private ModelCollection<SelectableViewModel<ArrangementStatus>> _arrangementStatuses;

        public bool IsDueBeforeDateFilter { get { return _dateFilter == PaymentArrangementsReportDateFilter.DueBeforeDate; } }

        public bool IsValidDateRange
        {
            // In due-before mode only one date is used, so the range always passes. Otherwise
            // ToDate must not be earlier than FromDate: a FromDate one day after ToDate fails, and
            // equal dates pass.
            get { return IsDueBeforeDateFilter || _toDate >= _fromDate; }
        }

        public bool IsAtLeastOneArrangementStatusSelected
        {
            get { return _arrangementStatuses != null && _arrangementStatuses.Any(status => status.IsSelected); }
        }

        public string FromDateLabel
        {
            // The first date picker is relabelled as the before-date when the due-before filter is
            // active.
            get { return IsDueBeforeDateFilter ? Globalization.GetString(NORDABEX.UMS.Client.Utils.Enumerations.ClientLabelName.lblBeforeDateWatermark) : Globalization.GetString(NORDABEX.UMS.Client.Utils.Enumerations.ClientLabelName.lblFromDate); }
        }

        public PaymentArrangementsReportDateFilter DateFilter
        {
            get { return _dateFilter; }
            set
            {
                if (_dateFilter == value)
                    return;

                _dateFilter = value;
                OnPropertyChanged(nameof(DateFilter));
                // Switching the mode changes both the label and the range check, so the dependent
                // properties and both dates are announced again to refresh their validation.
                OnPropertyChanged(nameof(IsDueBeforeDateFilter));
                OnPropertyChanged(nameof(FromDateLabel));
                OnPropertyChanged(nameof(FromDate));
                OnPropertyChanged(nameof(ToDate));
            }
        }

        public NORDABEXConstantEntry SortOrder
        {
            get { return _sortOrder; }
            set
            {
                if (_sortOrder == value)
                    return;

                _sortOrder = value;
                OnPropertyChanged(nameof(SortOrder));
            }
        }

        [NordabexIsTrueProperty("IsValidDateRange", ControlEnumerations.ClientExceptionName.CU105130, _fromDateString, _toDateString)]
        public DateTime FromDate
        {
            get { return _fromDate; }
            set
            {
                if (_fromDate == value)
                    return;

                _fromDate = value;
                OnPropertyChanged(nameof(FromDate));
                // ToDate is raised too because its validation reads this value; ToDate's setter
                // does the same for FromDate.
                OnPropertyChanged(nameof(ToDate));
            }
        }

        [NordabexIsTrueProperty("IsValidDateRange", ControlEnumerations.ClientExceptionName.CU105128, _toDateString, _fromDateString)]
        public DateTime ToDate
        {
            get { return _toDate; }
            set
            {
                if (_toDate == value)
                    return;

                _toDate = value;
                OnPropertyChanged(nameof(ToDate));
                OnPropertyChanged(nameof(FromDate));
            }
        }

        [NordabexIsTrueProperty("IsAtLeastOneArrangementStatusSelected", ControlEnumerations.ClientExceptionName.CU116129, "Arrangement Status")]
        public ModelCollection<SelectableViewModel<ArrangementStatus>> ArrangementStatuses
        {
            get { return _arrangementStatuses; }
            // Only this class can replace the collection, and the constructor fills the field
            // directly without going through this setter.
            private set
            {
                if (_arrangementStatuses == value)
                    return;

                _arrangementStatuses = value;
                OnPropertyChanged(nameof(ArrangementStatuses));
            }
        }

        #region Constructor

        public PaymentArrangementsReportViewModel(IEnumerable<ArrangementStatus> accountStatuses, NORDABEXConstantEntry sortOrder)
        {
            _sortOrder = sortOrder;

            // The fields are set directly and raise no events. Both dates start on today, so the
            // range is valid from the outset.
            _fromDate = _toDate = DateTime.Today;

            // Every status starts unselected, so the status validation fails until the user picks
            // one. The containerPropertyChanged callback is wired to raise ArrangementStatuses
            // again, and a null input yields an empty collection.
            _arrangementStatuses = accountStatuses?.CreateSelectableViewModels(arrangement => arrangement.Description, a => false, containerPropertyChanged: () => OnPropertyChanged(nameof(ArrangementStatuses))).ToModelCollection() ??
                                   new ModelCollection<SelectableViewModel<ArrangementStatus>>();
        }

        #endregion
    }
}
