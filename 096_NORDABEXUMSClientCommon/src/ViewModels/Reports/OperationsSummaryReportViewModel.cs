/*
 * Holds the inputs of an operations summary report: a date range, a sort order, an
 * include-all-financial flag, and two child collections of service rows and commodity items. The
 * collections start null and are assigned from outside, and every member that walks them guards
 * against null. Change tracking, error state, validation switching, change reset and bulk
 * notification are all passed on to the children. Unselected service rows are left out of the
 * change and error totals. Validation requires a sort order, at least one selected service and at
 * least one commodity item.
 */
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Utils;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Shared.Models.Reports;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;

namespace NORDABEX.UMS.Client.Common.ViewModels.Reports
{
    public class OperationsSummaryReportViewModel : ViewModelBase
    {
        DateTime _fromDate;
        DateTime _toDate;

        /// <summary>
        /// Null until a caller assigns it; each consumer below treats null as an empty list.
        /// </summary>
        ObservableCollection<OperationSummaryServiceViewModel> _services;
        ObservableCollection<CommodityItemViewModel> _commodityItems;

        NORDABEXConstantEntry _sortOrder;

        bool _isIncludeAllFinancial;

        public OperationsSummaryReportViewModel()
        {
            _toDate = DateTime.Today;
            // The default range is one month ending today. AddMonths clamps to the last day of a
            // shorter month rather than overflowing into the next one.
            _fromDate = _toDate.AddMonths(-1);
        }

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
                }
            }
        }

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
                }
            }
        }

        public ObservableCollection<OperationSummaryServiceViewModel> Services
        {
            get => _services;
            set
            {
                // Replacing the collection notifies listeners, but adding or removing items does
                // not pass through this setter.
                if (!ReferenceEquals(_services, value))
                {
                    OnPropertyChanging(() => Services);
                    _services = value;
                    OnPropertyChanged(() => Services);
                }
            }
        }

        public ObservableCollection<CommodityItemViewModel> CommodityItems
        {
            get => _commodityItems;
            set
            {
                if (!ReferenceEquals(_commodityItems, value))
                {
                    OnPropertyChanging(() => CommodityItems);
                    _commodityItems = value;
                    OnPropertyChanged(() => CommodityItems);
                }
            }
        }

        public NORDABEXConstantEntry SortOrder
        {
            get => _sortOrder;
            set
            {
                if (!ReferenceEquals(_sortOrder, value))
                {
                    OnPropertyChanging(() => SortOrder);
                    _sortOrder = value;
                    OnPropertyChanged(() => SortOrder);
                }
            }
        }

        public bool IsIncludeAllFinancial
        {
            get => _isIncludeAllFinancial;
            set
            {
                if (_isIncludeAllFinancial != value)
                {
                    OnPropertyChanging(() => IsIncludeAllFinancial);
                    _isIncludeAllFinancial = value;
                    OnPropertyChanged(() => IsIncludeAllFinancial);
                }
            }
        }

        public override bool IsDataAnnotationValidationEnabled 
        {
            get => base.IsDataAnnotationValidationEnabled;
            set
            {
                // The base flag is set first, then pushed to the children present right now. A
                // collection assigned later keeps whatever flags its items already carry.
                base.IsDataAnnotationValidationEnabled = value;
                
                Services?.Do(p=>p.IsDataAnnotationValidationEnabled = value);
                CommodityItems?.Do(p=>p.IsDataAnnotationValidationEnabled = value);
            }
        }

        public override bool HasChanges
        {
            get
            {
                // The base result wins when true; otherwise the report counts as changed if any
                // selected service row changed or any commodity item changed.
                if (!base.HasChanges)
                {
                    return (Services?.Any(p => p.IsSelected && p.HasChanges) ?? false) ||
                           (CommodityItems?.Any(p => p.HasChanges) ?? false);
                }

                return true;
            }
        }

        public override bool HasErrors 
        {  
            get 
            {
                // Same shape as HasChanges: an invalid row that is not selected never makes the
                // report erroneous.
                if (!base.HasErrors)
                {
                    return (Services?.Any(p => p.IsSelected && p.HasErrors) ?? false)||
                           (CommodityItems?.Any(p =>p.HasErrors) ?? false);
                }

                return true;
            }
        }

        public override void ResetHasChanges() 
        {
            base.ResetHasChanges();
            // Resets every service row, selected or not, unlike HasChanges, which reads only
            // selected rows.
            Services?.Do(p => p.ResetHasChanges());
            CommodityItems?.Do(p => p.ResetHasChanges());
        }

        public override void NotifyAllPropertiesChanged() 
        {
            base.NotifyAllPropertiesChanged();
            Services?.Do(p => p.NotifyAllPropertiesChanged());
            CommodityItems?.Do(p => p.NotifyAllPropertiesChanged());
        }

        // IDataErrorInfo
        public override string this[string columnName] { get { return ValidateData(columnName); } }
        private string ValidateData(string columnName)
        {
            // Returns null when disabled; the children's own indexers still apply their own flags.
            if (!IsDataAnnotationValidationEnabled)
                return null;

            // A null or empty column name requests every check, which gives the complete error
            // text for the report.
            var toValidateEverything = string.IsNullOrEmpty(columnName);

            string error = base[columnName];

            StringBuilder sb = new StringBuilder();

            // Start from the base class's error, if there is one.
            if (!string.IsNullOrEmpty(error))
                sb.AppendInNewLine(error);

            if (toValidateEverything || columnName.Equals(nameof(SortOrder)))
            {
                if (string.IsNullOrEmpty(SortOrder?.CONST_VAL))
                {
                    sb.AppendInNewLine("Please select the sort order.");
                }
            }

            if (toValidateEverything || columnName.Equals(nameof(Services)))
            {
                // Counts only selected rows. A null collection, an empty one, or one with every
                // row unselected all yield 0 and trigger the message.
                if((Services?.Count(p=>p.IsSelected) ?? 0) <= 0)
                {
                    sb.AppendInNewLine("Please select one or more usage services.");
                }
            }

            if (toValidateEverything || columnName.Equals(nameof(CommodityItems)))
            {
                // Checks only that the collection holds items; the items' own errors surface
                // through HasErrors, not here.
                if ((CommodityItems?.Count ?? 0) == 0)
                {
                    sb.AppendInNewLine("Please specify one or more usage info.");
                }
            }

            return sb.ToString();
        }
    }
}
