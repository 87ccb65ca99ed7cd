/*
 * Holds the options for a missing meter report: sort order, report view, a rentals-only flag and
 * an active service option. Each value is kept in a field and raises changing and changed
 * notifications only when it actually differs. No constructor is declared, so every field starts
 * at its default: both entries null, the flag false and the option at its default value.
 * Validation, read through the string indexer, adds a sort order requirement on top of the base
 * class's checks.
 */
using System.Text;

using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Shared.Models.Common.Limits;

namespace NORDABEX.UMS.Client.Common.ViewModels.Reports
{
    public class MissingMeterReportViewModel : ViewModelBase
    {
        #region Member Variables
        NORDABEXConstantEntry _sortOrder;
        /// <summary>
        /// Read and written by both SelectedReportView and ReportView. A change made through either
        /// one raises notifications only under the name of the property that was set.
        /// </summary>
        NORDABEXConstantEntry _reportView;

        bool _rentalsOnly;
        ActiveServicesMissingMeterOption _activeService;
        #endregion //Member Variables


        #region Constructor/Destructor

        #endregion //Constructor/Destructor

        #region Properties
        
        public NORDABEXConstantEntry SelectedSortOrder
        {
            get => _sortOrder;

            set
            {
                // Reference comparison: an equal but distinct entry object still counts as a
                // change.
                if (!ReferenceEquals(_sortOrder, value))
                {
                    OnPropertyChanging(() => SelectedSortOrder);
                    _sortOrder = value;
                    OnPropertyChanged(() => SelectedSortOrder);
                }
            }
        }
        
        public NORDABEXConstantEntry SelectedReportView
        {
            get => _reportView;

            set
            {
                if (!ReferenceEquals(_reportView, value))
                {
                    OnPropertyChanging(() => SelectedReportView);
                    _reportView = value;
                    OnPropertyChanged(() => SelectedReportView);
                }
            }
        }

        public NORDABEXConstantEntry ReportView
        {
            get => _reportView;
            set
            {
                if (!ReferenceEquals(_reportView, value))
                {
                    OnPropertyChanging(()=>ReportView);
                    _reportView = value;
                    OnPropertyChanged(()=>ReportView);
                }
            }
        }

        public bool RentalsOnly
        {
            get => _rentalsOnly;
            set
            {
                // Returns early on equal values, so no notification fires and base change tracking
                // sees nothing.
                if (_rentalsOnly == value)
                    return;

                OnPropertyChanging(() => RentalsOnly);
                _rentalsOnly = value;
                OnPropertyChanged(() => RentalsOnly);
            }
        }

        public ActiveServicesMissingMeterOption ActiveService
        {
            get => _activeService;
            set
            {
                // Uses the == operator of ActiveServicesMissingMeterOption to skip assignments
                // that change nothing.
                if (_activeService == value)
                    return;
                OnPropertyChanging(()=>ActiveService);
                _activeService = value;
                OnPropertyChanged(()=>ActiveService);
            }
        }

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
        /// Returns null when validation is disabled; otherwise it returns the collected messages,
        /// where an empty string means valid.
        /// </summary>
        private string ValidateData(string columnName)
        {
            if (!IsDataAnnotationValidationEnabled)
                return null;

            bool everything = string.IsNullOrEmpty(columnName);

            string error = base[columnName];

            StringBuilder sb = new StringBuilder();

            // Start from the base class's error, if there is one.
            if (!string.IsNullOrEmpty(error))
                sb.AppendInNewLine(error);

            // A null or empty column name selects all checks; a name such as "RentalsOnly" gets
            // only the base class result.
            if (everything || columnName.Equals(nameof(SelectedSortOrder)))
            {
                // Fails when no entry is chosen or when the chosen entry's CONST_VAL is null or
                // empty.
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
