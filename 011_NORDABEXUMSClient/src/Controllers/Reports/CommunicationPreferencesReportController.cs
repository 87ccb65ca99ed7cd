/*
 * Runs the communication preferences report screen. Show builds the report host and this
 * controller, and Initialize calls Refresh. Refresh loads prepopulate data from the server,
 * disables AMR and mobile-messaging preferences when those features aren't licensed, and builds
 * two view models: ReportViewModel holds the sort, view, matching and utility status choices, and
 * ViewModel holds the preference list. Two event handlers keep the "select all" flag and the
 * individual preference selections in step, detaching handlers while they write so updates don't
 * echo back. When the report runs, GetLimitOptions and GetReportParametersCore read both view
 * models to build the server query and the report's display parameters.
 */
using NORDABEX.UMS.Client.Common.Controllers;
using NORDABEX.UMS.Client.Common.ViewModels.Reports;
using NORDABEX.UMS.Client.Forms.Reports;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.Views.Reports;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using ReportAction = NORDABEX.UMS.FWK.UI.ControlEnumerations.ReportAction;
using CommunicationTypeEnum = NORDABEX.UMS.Shared.Models.Notifications.CommunicationType;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Shared.Models.Common.CodeFilters;
using NORDABEX.UMS.Shared.Models.Common.Limits;
using NORDABEX.UMS.Shared.Models.Reports;
using NORDABEX.UMS.Shared.Reports;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using static NORDABEX.UMS.Client.ViewModels.Common.SetupCommunicationPreferenceViewModel;

namespace NORDABEX.UMS.Client.Controllers.Reports
{
    /// <summary>
    /// Report controller for the Communication Preferences Report
    /// </summary>
    public class CommunicationPreferencesReportController : UmsProcessReportController<SetupCommunicationPreferenceViewModel, IProcessBase>
    {
        #region Fields

        /// <summary>
        /// Backing stores for the bindable properties below; Refresh replaces them with new
        /// instances each time it succeeds.
        /// </summary>
        private ObservableCollection<NORDABEXConstantEntry> _sortOrders = null;
        private ObservableCollection<NORDABEXConstantEntry> _reportView = null;
        /// <summary>
        /// Last server prepopulate result; Refresh assigns it before checking it, so it is replaced
        /// even when the check fails.
        /// </summary>
        private CommunicationPreferencesReportPrepopulate _reportPrepopulate = null;
        private CommunicationPreferencesReportViewModel _reportViewModel = null;

        /// <summary>
        /// Static, so the localized title is looked up once for the type and shared by every Show
        /// call.
        /// </summary>
        private static string _title = Globalization.GetString("CommunicationPreferencesReport");

        #endregion Fields

        /// <summary>
        /// Private, so Show is the only way to create this controller.
        /// </summary>
        private CommunicationPreferencesReportController(IUmsView uView, IUmsMessageService uMsgSvc, IUmsErrorService uErrSvc)
            : base(uView, uMsgSvc, uErrSvc)
        {
        }

        /// <summary>
        /// The report type
        /// </summary>
        public override ReportTypeEnum ReportType => ReportTypeEnum.CommunicationPreferencesReport;

        /// <summary>
        /// Gets the report view model
        /// </summary>
        public CommunicationPreferencesReportViewModel ReportViewModel
        {
            get => _reportViewModel;
            private set
            {
                // Unlike the other two setters, this one raises the change notification even when
                // the same instance is assigned again.
                if (_reportViewModel != value)
                {
                    _reportViewModel = value;
                }
                OnPropertyChanged("ReportViewModel");
            }
        }

        /// <summary>
        /// Gets the sort orders
        /// </summary>
        public ObservableCollection<NORDABEXConstantEntry> SortOrders
        {
            get => _sortOrders;
            private set
            {
                if (_sortOrders != value)
                {
                    _sortOrders = value;
                    OnPropertyChanged("SortOrders");
                }
            }
        }

        /// <summary>
        /// Gets the report views
        /// </summary>
        public ObservableCollection<NORDABEXConstantEntry> ReportViews
        {
            get => _reportView;
            private set
            {
                if (_reportView != value)
                {
                    _reportView = value;
                    OnPropertyChanged("ReportViews");
                }
            }
        }

        /// <summary>
        /// Gets if the process buttons (from the XAML) should be hidden
        /// </summary>
        public bool HideProcessButtons => true;

        /// <summary>
        /// Gets the validation flag
        /// </summary>
        protected override bool IsValid => CheckIsValid();

        /// <summary>
        /// Initializes the variables and objects of the controller
        /// </summary>
        /// <returns> True, if the objects could be successfully initialized, otherwise false. </returns>
        public override bool Initialize() => Refresh();

        /// <summary>
        /// Refreshes the controller.
        /// </summary>
        /// <returns> True if the refresh is successful, otherwise false. </returns>
        public override bool Refresh() => TryExecute(() =>
        {
            // Fetches sort orders, views, preference types, preferences and utility status filters
            // for the current company and user in a single call.
            _reportPrepopulate = RemoteObjects.Invoke((IReport r) => r.GetCommunicationPreferencesReportPrepopulate(AccessManager.CompanyID, AccessManager.UserIDNo));
            // If any of the five lists is null or empty, the lambda returns false. SortOrders,
            // ReportViews and both view models then keep their previous values, and on first load
            // Show reports a general error.
            if (_reportPrepopulate?.CommunicationPreferences?.Any() != true || _reportPrepopulate?.CommunicationPreferenceTypes?.Any() != true || _reportPrepopulate?.SortOrders?.Any() != true || _reportPrepopulate?.ReportViews?.Any() != true || _reportPrepopulate?.UtilityStatusCodeFilters?.Any() != true)
            {
                return false;
            }

            var isAMSLicensed = LicensingManager.Instance.IsAMSInterfaceLicensed;
            var isMMSLicensed = LicensingManager.Instance.IsMobileMessagingServiceLicensed;
            // Each unlicensed feature disables its preferences here, so later code that filters on
            // IsEnabled leaves them out of select-all and out of the query. Inside this branch the
            // assigned flag is always false.
            if (!isAMSLicensed)
            {
                _reportPrepopulate.CommunicationPreferences.Where(preference => preference.Type.CommunicationTypeID == (int)CommunicationTypeEnum.AMR).ToList().ForEach(preference => preference.IsEnabled = isAMSLicensed);
            }

            if (!isMMSLicensed)
            {
                _reportPrepopulate.CommunicationPreferences.Where(preference => preference.Type.CommunicationTypeID == (int)CommunicationTypeEnum.MobileMessaging).ToList().ForEach(preference => preference.IsEnabled = isMMSLicensed);
            }

            // Copies the server lists into new observable collections so the view binds to fresh
            // instances.
            SortOrders = new ObservableCollection<NORDABEXConstantEntry>(_reportPrepopulate.SortOrders);
            ReportViews = new ObservableCollection<NORDABEXConstantEntry>(_reportPrepopulate.ReportViews);

            // Detaches the handler from the outgoing view model so the replaced instance no longer
            // drives preference selection.
            if (ReportViewModel != null)
            {
                ReportViewModel.PropertyChanged -= ReportViewModel_PropertyChanged;
            }

            // Defaults to the first sort order and view. FirstOrDefault can't yield null here
            // because the emptiness check above already passed.
            ReportViewModel = new CommunicationPreferencesReportViewModel()
            {
                SelectedSortOrder = SortOrders.FirstOrDefault(),
                SelectedReportView = ReportViews.FirstOrDefault(),
                UtilityStatusCodeFilters = _reportPrepopulate.UtilityStatusCodeFilters.Select(status => new SelectableViewModel<UtilityStatusCodeFilter>(status, string.Empty, null)).ToList()
            };
            // Clears change tracking after the defaults are set and before the handler is
            // attached, so the initial values are the baseline.
            ReportViewModel.ResetHasChanges();
            ReportViewModel.PropertyChanged += ReportViewModel_PropertyChanged;

            // The null checks cover the first refresh, when no ViewModel exists yet.
            if (ViewModel?.CommunicationPreferences != null)
            {
                ViewModel.CommunicationPreferences.ItemChanged -= CommunicationPreferences_ItemChanged;
            }

            ViewModel = new SetupCommunicationPreferenceViewModel(new CommunicationPreferenceViewModelCollection(_reportPrepopulate.CommunicationPreferences.Select(p => CommunicationPreferenceViewModel.FromModel(p))), CommunicationPreferenceSetupPersonType.Report)
            {
                CommunicationTypes = new CommunicationPreferenceTypeViewModelCollection(_reportPrepopulate.CommunicationPreferenceTypes.Select(p => CommunicationPreferenceTypeViewModel.FromModel(p, true)))
            };
            ViewModel.ResetHasChanges();

            // Attached only after ResetHasChanges, so building the collection doesn't run the
            // selection sync.
            ViewModel.CommunicationPreferences.ItemChanged += CommunicationPreferences_ItemChanged;

            // The base refresh runs last, after both view models are in place.
            return base.Refresh();
        });

        /// <summary>
        /// Retrieves the current report view from the model
        /// </summary>
        /// <returns>Returns the CommunicationPreferencesReportView</returns>
        protected override ReportView GetReportView(ReportAction action)
        {
            // Enum.TryParse accepts an enum name or a numeric string. Any other CONST_VAL falls
            // back to ReportView.Default.
            return Enum.TryParse(ReportViewModel.SelectedReportView.CONST_VAL, out ReportView reportView) ? reportView : ReportView.Default;
        }

        /// <summary>
        /// Gets the report data from the server
        /// </summary>
        /// <param name="action">The action the report is performing</param>
        /// <returns>Returns the data</returns>
        protected override DataSet GetReportDataCore(ReportAction action, ReportList report)
        {
            // The query is built fresh from the current selections on every run.
            return RemoteObjects.Invoke((IReport r) => r.GetReportDataForCommunicationPreferencesReport(GetLimitOptions(report)));
        }

        /// <summary>
        /// Gets the report parameters
        /// </summary>
        protected override IEnumerable<ReportParameter> GetReportParametersCore(ReportAction action, ReportList report)
        {
            // The sort parameter uses the entry's CONST_NAME, while GetLimitOptions sends its
            // CONST_VAL to the server.
            var parameters = new List<ReportParameter>
            {
                new ReportParameter("prmSortCriteria", ReportViewModel.SelectedSortOrder.CONST_NAME),
                new ReportParameter("prmPreferenceMatching", ReportViewModel.PreferenceMatching.ToString()),
                new ReportParameter("prmSearchType", ReportViewModel.SearchType.GetDescription()),
                new ReportParameter("prmIncludes", ReportViewModel.Includes),
                new ReportParameter("prmCommunicationPreferences", GetSelectedCommunicationPreferencesParameter())
            };
            // The utility status parameter is added only when at least one status is selected;
            // otherwise the report gets no such parameter.
            if (ReportViewModel.HasSelectedUtilityStatuses)
            {
                parameters.Add(new ReportParameter("prmUtilityStatus", GetSelectedUtilityStatusesParameter()));
            }
            return parameters;
        }

        /// <summary>
        /// Gets the limit options
        /// </summary>
        /// <returns>Returns the limit options</returns>
        private CommunicationPreferencesReportLimitOption GetLimitOptions(ReportList report)
        {
            // Starts from the base limit options and then overlays this report's selections.
            var options = BaseLimitOptions.GetLimitOptions<CommunicationPreferencesReportLimitOption>();
            options.ReportTypeID = (int)ReportType;
            options.ReportQueryID = report.ReportQuery.ReportQueryID;
            options.SortOrder = ReportViewModel.SelectedSortOrder.CONST_VAL;
            // Same parse as GetReportView, but into the shared model's view enum, again with
            // Default as the fallback.
            options.ReportView = Enum.TryParse(ReportViewModel.SelectedReportView.CONST_VAL, out Shared.Models.Admin.ReportViewEnum reportView) ? reportView : Shared.Models.Admin.ReportViewEnum.Default;
            options.Includes = ReportViewModel.Includes;
            options.PreferenceMatching = ReportViewModel.PreferenceMatching;
            options.SearchType = ReportViewModel.SearchType;
            // Sends only preferences that are both enabled and selected, so an unlicensed
            // preference that was selected is still left out.
            options.CommunicationPreferences = ViewModel.CommunicationPreferences.Where(preference => preference.IsEnabled && preference.IsSelected)?.Select(preference => preference.ToModel())?.ToList();
            if (ReportViewModel.HasSelectedUtilityStatuses)
            {
                // Status filters are set only when some are selected; otherwise the code filter
                // keeps whatever the base options supplied.
                options.CodeFilter.UtilityStatuses = new ModelCollection<UtilityStatusCodeFilter>(ReportViewModel.SelectedUtilityStatusCodeFilters);
            }

            return options;
        }

        /// <summary>
        /// Recomputes the summary flags on ReportViewModel whenever one preference's selection
        /// changes.
        /// </summary>
        private void CommunicationPreferences_ItemChanged(object sender, CollectionItemChangedEventArgs e)
        {
            // Changes to properties other than IsSelected are ignored.
            if (e.ChangedPropertyName.Equals(nameof(SelectableViewModel<CommunicationPreferenceViewModel>.IsSelected)))
            {
                // Without this detach, setting SelectAllCommunicationPreferences would run
                // ReportViewModel_PropertyChanged and overwrite every enabled item. For example,
                // unticking one of three would untick all three.
                ReportViewModel.PropertyChanged -= ReportViewModel_PropertyChanged;
                // Counts any selected preference, including disabled ones.
                ReportViewModel.HasSelectedPreferences = ViewModel.CommunicationPreferences.Any(preference => preference.IsSelected);
                // True when no enabled preference is left unselected; disabled preferences don't
                // block it.
                ReportViewModel.SelectAllCommunicationPreferences = !(ViewModel.CommunicationPreferences.Any(preference => preference.IsEnabled && !preference.IsSelected));
                ReportViewModel.PropertyChanged += ReportViewModel_PropertyChanged;
            }
        }

        private void ReportViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Applies the select-all toggle to enabled preferences only.
            if (e.PropertyName.Equals(nameof(ReportViewModel.SelectAllCommunicationPreferences)))
            {
                // The ForEach re-reads SelectAllCommunicationPreferences for each item. If
                // ItemChanged stayed attached, selecting the first of two items would recompute
                // the flag as false, and the second item would then be set to false.
                ViewModel.CommunicationPreferences.ItemChanged -= CommunicationPreferences_ItemChanged;
                ViewModel.CommunicationPreferences.Where(preference => preference.IsEnabled).ToList().ForEach(preference => preference.IsSelected = ReportViewModel.SelectAllCommunicationPreferences);
                ViewModel.CommunicationPreferences.ItemChanged += CommunicationPreferences_ItemChanged;

                // Updates HasSelectedPreferences with this handler detached, following the same
                // pattern as the item handler.
                ReportViewModel.PropertyChanged -= ReportViewModel_PropertyChanged;
                ReportViewModel.HasSelectedPreferences = ViewModel.CommunicationPreferences.Any(preference => preference.IsSelected);
                ReportViewModel.PropertyChanged += ReportViewModel_PropertyChanged;
            }
        }

        /// <summary>
        /// Backs IsValid. It is true only when the base limit options exist and are valid and at
        /// least one preference is selected.
        /// </summary>
        private bool CheckIsValid()
        {
            // The first check switches validation on and refreshes all bindings, so validation
            // messages show from then on.
            if (!ReportViewModel.CanValidate)
            {
                ReportViewModel.CanValidate = true;
                ReportViewModel.NotifyAllPropertiesChanged();
            }
            return (BaseLimitOptions?.IsValid ?? false) && ReportViewModel.HasSelectedPreferences;
        }

        /// <summary>
        /// Generates the selected utility statuses parameter for the report
        /// </summary>
        /// <returns></returns>
        private string GetSelectedUtilityStatusesParameter()
        {
            // With no statuses selected, returns an empty string; the caller also skips the
            // parameter in that case.
            if (!ReportViewModel.HasSelectedUtilityStatuses)
            {
                return string.Empty;
            }

            // Builds "A OR B OR " and then cuts at the last "OR ". For statuses A and B, this
            // gives "A OR B " before trimming and "A OR B" after.
            var statusesParameter = string.Empty;
            var joinString = "OR ";
            foreach (var selectedStatus in ReportViewModel.SelectedUtilityStatusCodeFilters)
            {
                statusesParameter += $"{selectedStatus.UtilityStatus} {joinString}";
            }

            return statusesParameter.Substring(0, statusesParameter.LastIndexOf(joinString)).Trim();
        }

        /// <summary>
        /// No selection gives an empty string. When every enabled preference is selected, the name
        /// of CPRPreferenceMatching.ANY is sent. Otherwise the collection's string of selected
        /// preferences is used, or empty if ViewModel is null.
        /// </summary>
        private string GetSelectedCommunicationPreferencesParameter() => ReportViewModel.HasSelectedPreferences 
                                                                                ? ReportViewModel.SelectAllCommunicationPreferences
                                                                                    ? CPRPreferenceMatching.ANY.ToString()
                                                                                    : ViewModel?.CommunicationPreferences?.GetSelectedPreferencesString() ?? string.Empty
                                                                                : string.Empty;

        /// <summary>
        /// Show the form that displays the report
        /// </summary>
        public static void Show()
        {
            // Hosts the report view in a resizable 1000 by 620 window titled with the shared
            // localized title.
            ReportHost reportHost = new ReportHost(new CommunicationPreferencesReportView(), "CommunicationPreferencesReport", _title, 1000, 620, FormBorderStyle.Sizable);
            // Message and error services are bound to the main MDI form, so dialogs from this
            // controller are owned by it.
            CommunicationPreferencesReportController controller = new CommunicationPreferencesReportController(((NordabexBaseForm)reportHost).View, new UmsMessageService(AccessManager.CUSIMDI), new UmsErrorService(AccessManager.CUSIMDI as Form));

            ((NordabexBaseForm)reportHost).View.DataContext = controller;
            ((NordabexBaseForm)reportHost).View.Presenter.Text = _title;

            // Initialize runs after the DataContext is set so bindings pick up the new properties.
            // On failure, the form is never shown and only a general error appears.
            if (!controller.Initialize())
            {
                MessageBox.Show(AccessManager.CUSIMDI, Globalization.GetMessage("ERR_GENERAL"), _title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                AccessManager.CUSIMDI.ShowForm(reportHost);
            }
        }
    }
}
