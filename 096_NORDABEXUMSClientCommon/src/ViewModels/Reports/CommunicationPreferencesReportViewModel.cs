/*
 * Holds the options for a communication preferences report: how preferences match, the search
 * type, what to include, the sort order, the report view, a select-all flag and a list of
 * selectable utility status filters. The constructor sets the matching and search defaults. Sort
 * order, report view and includes keep their default values until a caller sets them. Validation
 * checks only one thing, the HasSelectedPreferences flag, and only while CanValidate is true. That
 * flag is stored rather than computed, so the code that manages the preference selections must
 * keep it current.
 */
using System.Collections.Generic;
using System.Linq;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Shared.Models.Reports;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Shared.Models.Common.CodeFilters;

namespace NORDABEX.UMS.Client.Common.ViewModels.Reports
{
    public class CommunicationPreferencesReportViewModel : ViewModelBase
    {
        private CPRPreferenceMatching _preferenceMatching;
        private CPRSearchType _searchType;
        private CPRIncludes _includes;
        private NORDABEXConstantEntry _sortOrder;
        private NORDABEXConstantEntry _reportView;
        private bool _selectAllCommunicationPreferences;
        private bool _hasSelectedPreferences;

        /// <summary>
        /// While this is false, the indexer returns an empty string for every column, so the form
        /// shows no errors.
        /// </summary>
        public bool CanValidate { get; set; }

        /// <summary>
        /// The list can be null. The two read-only properties below handle that case.
        /// </summary>
        public List<SelectableViewModel<UtilityStatusCodeFilter>> UtilityStatusCodeFilters { get; set; }

        /// <summary>
        /// Computed on each read and never announced through property change events here, so
        /// bindings to it do not refresh by themselves.
        /// </summary>
        public bool HasSelectedUtilityStatuses
        {
            get
            {
                // The comparison with true turns a null list into false. An empty list also gives
                // false.
                return UtilityStatusCodeFilters?.Any(selectable => selectable.IsSelected) == true;
            }
        }

        public IEnumerable<UtilityStatusCodeFilter> SelectedUtilityStatusCodeFilters
        {
            get
            {
                // The query is deferred, so it reflects the IsSelected states at the time it is
                // enumerated. A null list gives an empty sequence instead of null.
                return UtilityStatusCodeFilters?.Where(selectable => selectable.IsSelected).Select(selectable => selectable.Item) ?? Enumerable.Empty<UtilityStatusCodeFilter>();
            }
        }

        public CommunicationPreferencesReportViewModel()
        {
            // Default matching is BothMatch and default search is OrSearch.
            _preferenceMatching = CPRPreferenceMatching.BothMatch;
            _searchType = CPRSearchType.OrSearch;
        }

        public CPRPreferenceMatching PreferenceMatching
        {
            get { return _preferenceMatching; }
            set
            {
                if (_preferenceMatching != value)
                {
                    OnPropertyChanging("PreferenceMatching");
                    _preferenceMatching = value;
                    OnPropertyChanged("PreferenceMatching");
                }
            }
        }

        public CPRSearchType SearchType
        {
            get { return _searchType; }
            set
            {
                if (_searchType != value)
                {
                    OnPropertyChanging("SearchType");
                    _searchType = value;
                    OnPropertyChanged("SearchType");
                }
            }
        }

        public CPRIncludes Includes
        {
            get { return _includes; }
            set
            {
                if (_includes != value)
                {
                    OnPropertyChanging("Includes");
                    _includes = value;
                    OnPropertyChanged("Includes");
                }
            }
        }

        public NORDABEXConstantEntry SelectedSortOrder
        {
            get { return _sortOrder; }
            set
            {
                if (_sortOrder != value)
                {
                    OnPropertyChanging("SelectedSortOrder");
                    _sortOrder = value;
                    OnPropertyChanged("SelectedSortOrder");
                }
            }
        }

        public NORDABEXConstantEntry SelectedReportView
        {
            get { return _reportView; }
            set
            {
                if (_reportView != value)
                {
                    OnPropertyChanging("SelectedReportView");
                    _reportView = value;
                    OnPropertyChanged("SelectedReportView");
                }
            }
        }

        /// <summary>
        /// Only stores the flag. Nothing in this class selects or clears items when it changes.
        /// </summary>
        public bool SelectAllCommunicationPreferences
        {
            get { return _selectAllCommunicationPreferences; }
            set
            {
                if (_selectAllCommunicationPreferences != value)
                {
                    OnPropertyChanging(nameof(SelectAllCommunicationPreferences));
                    _selectAllCommunicationPreferences = value;
                    OnPropertyChanged(nameof(SelectAllCommunicationPreferences));
                }
            }
        }

        /// <summary>
        /// A plain stored flag, not derived from UtilityStatusCodeFilters or any other list here.
        /// </summary>
        public bool HasSelectedPreferences
        {
            get { return _hasSelectedPreferences; }
            set
            {
                if (_hasSelectedPreferences != value)
                {
                    OnPropertyChanging(nameof(HasSelectedPreferences));
                    _hasSelectedPreferences = value;
                    OnPropertyChanged(nameof(HasSelectedPreferences));
                }
            }
        }

        #region IDataErrorInfo Members

        public override string this[string columnName]
        {
            get
            {
                // All three conditions must hold: validation enabled, the HasSelectedPreferences
                // column being asked for (a null name is handled by ?.), and the flag false. Any
                // other case counts as valid.
                if (CanValidate && columnName?.Equals(nameof(HasSelectedPreferences)) == true && !_hasSelectedPreferences)
                {
                    return Globalization.GetMessage(ClientExceptionName.SelectAtLeastOneCommunicationPreference);
                }

                return string.Empty;
            }
        }
        #endregion
    }
}
