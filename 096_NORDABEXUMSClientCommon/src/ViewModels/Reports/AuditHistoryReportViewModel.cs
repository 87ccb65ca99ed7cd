/*
 * Holds the filter state for the audit history report: a date range, a chosen sort order with its
 * list of options, report view options, selectable audit areas and users, and a web-user flag.
 * Each setter returns early on an equal value and otherwise raises change notifications. Assigning
 * a filter collection subscribes to its ItemChanged event. The handler then re-raises the matching
 * "has selected" property and the collection property, so checks bound to the selection run again
 * when an item inside the collection changes. OnDispose detaches both handlers.
 */
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Collections;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Shared.Models.Common.CodeFilters;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
namespace NORDABEX.UMS.Client.Common.ViewModels.Reports
{
    /// <summary>
    /// The View Model responsible for holding the logic for the Audit History Report.
    /// </summary>
    public class AuditHistoryReportViewModel : ViewModelBase
    {
        #region Fields

        private DateTime _fromDate;
        private DateTime _toDate;
        /// <summary>
        /// Validated by the required attribute on SelectedSortOrder; no default is set here, so it
        /// stays null until assigned.
        /// </summary>
        private NORDABEXConstantEntry? _sortOrder;
        private ObservableCollection<NORDABEXConstantEntry> _sortOrders;
        private ObservableCollection<NORDABEXConstantEntry> _reportView;
        private DeepObservableCollection<SelectableViewModel<AuditHistoryAreaFilter>>? _auditAreaFilters;
        private DeepObservableCollection<SelectableViewModel<User>>? _userFilters;
        private bool _includeWebUsers;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the <see cref="DeepObservableCollection{TViewModel}"/> of the available <see cref="AuditHistoryAreaFilter"/>s.
        /// </summary>
        [NordabexIsTrueProperty(nameof(HasSelectedAuditAreas), ClientExceptionName.ControlIsRequired)]
        public DeepObservableCollection<SelectableViewModel<AuditHistoryAreaFilter>>? AuditAreaFilters
        {
            get => _auditAreaFilters;
            set
            {
                // Assigning the same instance again returns here, before any notification or event
                // wiring.
                if (_auditAreaFilters == value)
                    return;

                OnPropertyChanging();
                _auditAreaFilters = value;
                OnPropertyChanged();

                // A null collection gets no subscription, so HasSelectedAuditAreas stays false and
                // the IsTrue attribute on this property reports it as required.
                if (_auditAreaFilters != null)
                {
                    // Removing the handler before adding it keeps a collection that is assigned
                    // again to one subscription, so the handler does not fire twice per change.
                    _auditAreaFilters.ItemChanged -= AuditAreaFilters_ItemChanged;
                    _auditAreaFilters.ItemChanged += AuditAreaFilters_ItemChanged;
                }
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="DeepObservableCollection{TViewModel}"/> of the available <see cref="User"/>s.
        /// </summary>
        public DeepObservableCollection<SelectableViewModel<User>>? UserFilters
        {
            get => _userFilters;
            set
            {
                if (_userFilters == value)
                    return;

                OnPropertyChanging();
                _userFilters = value;
                OnPropertyChanged();

                // With a null collection, HasSelectedUsers is false and SelectedUserFilter yields
                // an empty sequence.
                if (_userFilters != null)
                {
                    // Same remove-then-add pattern as AuditAreaFilters, so each item change raises
                    // the user notifications once.
                    _userFilters.ItemChanged -= UserFilters_ItemChanged;
                    _userFilters.ItemChanged += UserFilters_ItemChanged;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the report should include web users.
        /// </summary>
        public bool IncludeWebUsers
        {
            get => _includeWebUsers;
            set
            {
                if (_includeWebUsers == value)
                    return;

                OnPropertyChanging();
                _includeWebUsers = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets a value indicating whether there are any selected <see cref="AuditHistoryAreaFilter"/>s.
        /// </summary>
        public bool HasSelectedAuditAreas => AuditAreaFilters?.Any(selectable => selectable.IsSelected) == true;

        /// <summary>
        /// Gets a value indicating whether there are any selected <see cref="User"/>s.
        /// </summary>
        public bool HasSelectedUsers => UserFilters?.Any(selectable => selectable.IsSelected) == true;

        /// <summary>
        /// Gets a sequence of the selected <see cref="AuditHistoryAreaFilter"/>s.
        /// </summary>
        public IEnumerable<AuditHistoryAreaFilter> SelectedAuditAreaFilter => AuditAreaFilters?.Where(selectable => selectable.IsSelected).Select(selectable => selectable.Item) ?? Enumerable.Empty<AuditHistoryAreaFilter>();

        /// <summary>
        /// Gets a sequence of the selected <see cref="User"/>s.
        /// </summary>
        public IEnumerable<User> SelectedUserFilter => UserFilters?.Where(selectable => selectable.IsSelected).Select(selectable => selectable.Item) ?? Enumerable.Empty<User>();

        #endregion

        #region Interface Properties
        /// <inheritdoc/>
        [NordabexDateMaximumProperty(nameof(ToDate), ClientExceptionName.ControlErrorRelative, "From Date", "To Date")]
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
                    // ToDate carries a minimum-date attribute relative to FromDate, so raising it
                    // here makes bindings query ToDate again and re-run that check as well as this
                    // one.
                    OnPropertyChanged("ToDate");
                }
            }
        }
        /// <inheritdoc/>
        [NordabexDateMinimumProperty(nameof(FromDate), ClientExceptionName.ControlErrorRelative, "From Date", "To Date")]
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
                    // The mirror of the FromDate setter: FromDate's maximum-date attribute depends
                    // on ToDate, so it is notified too.
                    OnPropertyChanged("FromDate");
                }
            }
        }
        /// <inheritdoc/>
        [NordabexRequired("Sort Order")]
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
        public ObservableCollection<NORDABEXConstantEntry> SortOrders
        {
            get => _sortOrders;
            set
            {
                // Unlike the other setters, the option lists raise only PropertyChanged and never
                // OnPropertyChanging.
                if (_sortOrders != value)
                {
                    _sortOrders = value;
                    OnPropertyChanged();
                }
            }
        }
        /// <inheritdoc/>
        public ObservableCollection<NORDABEXConstantEntry> ReportView
        {
            get => _reportView;
            set
            {
                if (_reportView != value)
                {
                    _reportView = value;
                    OnPropertyChanged();
                }
            }
        }
        #endregion

        #region Cleanup
        /// <inheritdoc/>
        protected override void OnDispose()
        {
            // An event subscription lets the collection keep a reference to this view model, so
            // the handlers are removed on dispose; a null field means nothing was subscribed.
            if (_auditAreaFilters != null)
                _auditAreaFilters.ItemChanged -= AuditAreaFilters_ItemChanged;

            if (_userFilters != null)
                _userFilters.ItemChanged -= UserFilters_ItemChanged;
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Fires for any item change reported by the collection, not only selection changes, so
        /// HasSelectedAuditAreas is recomputed each time and the IsTrue attribute on
        /// AuditAreaFilters is checked again.
        /// </summary>
        private void AuditAreaFilters_ItemChanged(object sender, CollectionItemChangedEventArgs e)
        {
            OnPropertyChanged(nameof(HasSelectedAuditAreas));
            OnPropertyChanged(nameof(AuditAreaFilters));
        }

        /// <summary>
        /// The user counterpart; HasSelectedUsers has no validation attribute in this class, so
        /// raising it serves bindings only.
        /// </summary>
        private void UserFilters_ItemChanged(object sender, CollectionItemChangedEventArgs e)
        {
            OnPropertyChanged(nameof(HasSelectedUsers));
            OnPropertyChanged(nameof(UserFilters));
        }
        #endregion
    }
}
