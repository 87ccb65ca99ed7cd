/*
 * Finds services whose rate code should change under usage-based rules and applies those changes
 * as a server process. Show builds the host form, its message and error services and this
 * controller, then runs Initialize, which loads the rules and an empty change list. The load
 * command fetches candidate changes on a worker thread, filtered by the limit options. The user
 * can drop rows before the process starts through OnProcessStart. OnProcessCompleted either
 * reports validation errors or confirms the run, previews the applied changes and clears the list.
 */
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Rates;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Rates;
using NORDABEX.UMS.Shared.Models.Reports;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Input;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Forms.Rates;
using NORDABEX.UMS.Client.Views.Rates;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Shared.Reports;

namespace NORDABEX.UMS.Client.Controllers.Rates
{
    public class UsageBasedRateChangerController : UmsProcessLimitsController<UsageBasedRateChangerViewModel, IProcess>
    {
        /// <summary>
        /// changes holds the rows that will be sent: Load replaces it, Delete trims it, and
        /// OnProcessCompleted clears it after a run without errors.
        /// </summary>
        private DeepObservableCollection<UsageBasedRateChangeViewModel> changes;
        private UsageBasedRateChangeViewModel selectedChange;
        private IEnumerable<UsageBasedRateChangerRuleViewModel> rules;
        private bool isLoading;

        public UsageBasedRateChangerController(IUmsView view, IUmsMessageService messageService, IUmsErrorService errorService) : base(view, messageService, errorService)
        {
            LoadCommand = new DelegateCommand(LoadAsync);
            ReportCommand = new DelegateCommand(Report);
            DeleteCommand = new DelegateCommand(Delete, CanDelete);
        }

        public ICommand LoadCommand { get; private set; }
        public ICommand ReportCommand { get; private set; }
        public ICommand DeleteCommand { get; private set; }

        /// <summary>
        /// List of services with new rate codes from the rate changer rules.
        /// </summary>
        public DeepObservableCollection<UsageBasedRateChangeViewModel> Changes
        {
            get { return changes; }
            private set
            {
                if (changes != value)
                {
                    changes = value;
                    OnPropertyChanged(() => Changes);
                }
            }
        }

        /// <summary>
        /// The currently selected rate change.
        /// </summary>
        public UsageBasedRateChangeViewModel SelectedChange
        {
            get { return selectedChange; }
            set
            {
                if (selectedChange != value)
                {
                    selectedChange = value;
                    OnPropertyChanged(() => SelectedChange);
                }
            }
        }

        public IEnumerable<UsageBasedRateChangerRuleViewModel> Rules
        {
            get { return rules; }
            private set
            {
                if (rules != value)
                {
                    rules = value;
                    OnPropertyChanged(() => Rules);
                }
            }
        }

        /// <summary>
        /// Load sets this on the worker thread: true for the length of the fetch, and false in its
        /// finally block even when the fetch fails.
        /// </summary>
        public bool IsLoading
        {
            get { return isLoading; }
            set
            {
                if (isLoading != value)
                {
                    isLoading = value;
                    OnPropertyChanged(() => IsLoading);
                }
            }
        }

        public override bool Initialize()
        {
            ViewModel = new UsageBasedRateChangerViewModel();
            var rateChangerRules = WcfFactoryController.Invoke<ILocation, ModelCollection<UsageBasedRateChangerRule>>(x => x.ListUsageBasedRateChangerRules(AccessManager.CompanyID));
            // Select is deferred, so every enumeration of Rules re-runs FromModel over the fetched
            // rules and yields new view model instances.
            Rules = rateChangerRules.Select(x => UsageBasedRateChangerRuleViewModel.FromModel(x));
            Changes = new DeepObservableCollection<UsageBasedRateChangeViewModel>();

            return true;
        }

        /// <summary>
        /// The controller is set as the view's data context before Initialize runs, and only then
        /// is the form shown through the MDI parent. The owner goes to the view, not to ShowForm.
        /// </summary>
        public static void Show(IWin32Window owner)
        {
            var form = new UsageBasedRateChangerHost();
            var messageService = new UmsMessageService(form);
            var errorService = new UmsErrorService(form);

            var controller = new UsageBasedRateChangerController(form.View, messageService, errorService);
            ((UsageBasedRateChangerView)form.View).OwnerForm = owner;
            form.View.DataContext = controller;
            controller.Initialize();

            AccessManager.CUSIMDI.ShowForm(form, true);
        }

        protected override Guid OnProcessStart()
        {
            // With 12 loaded changes the prompt reads "You are about to change the rate of 12
            // services...". Only on yes are the rows converted to models and sent, and the
            // returned Guid identifies the started process.
            var message = $"You are about to change the rate of {changes.Count} services. Are you sure you want to continue?";
            if (MessageService.AskYesNoQuestion(message))
            {
                var mc = changes.Select(x => x.ToModel()).ToModelCollection();
                return WcfFactoryController.Invoke<IProcess, Guid>(x => x.SaveUsageBasedRateChangesAsync(mc, AccessManager.UserIDNo));
            }
            // Return an empty Guid if we're not starting a process
            return Guid.Empty;
        }

        protected override void OnProcessCompleted(ProcessStatus status)
        {
            // The process result is cast to the error collection with as. Any entry means the run
            // found errors, and these are listed by location number, service and message.
            var validationErrors = status.Result as ModelCollection<UsageBasedRateChangeError>;
            if (validationErrors.Any())
            {
                var errors = validationErrors.Select(x => new ThreeStrings(x.UsageBasedRateChange.LocationNo, x.UsageBasedRateChange.ServiceAbv, x.ErrorMessage));
                ReportingUtils.ShowGenericThreeColumnReport("Usage Based Rate Changer Errors", "Location No", "Service", "Error", errors, Owner);
            }
            else
            {
                // On success the report is shown before Clear, so it lists the changes just
                // applied; with no rows, no report opens.
                var message = $"Process complete. {status.ProcessedRecordCount} records processed.";
                MessageService.ShowInformation(message);
                if (Changes.Count > 0)
                    Report();
                Changes.Clear();
            }
        }

        private void LoadAsync()
        {
            // Load runs on a queued worker rather than on the calling thread.
            ThreadingHelper.QueueWork(Load);
        }

        private void Load()
        {
            try
            {
                IsLoading = true;
                using (new MinimumSeconds(1))
                {
                    // The current limit options are exported to XML and sent with the company ID.
                    // The result replaces Changes as a whole, which discards earlier deletions.
                    var limitsXml = BaseLimitOptions.Export().GetXml();
                    var usageChanges =
                        WcfFactoryController.Invoke<ILocation, ModelCollection<UsageBasedRateChange>>(
                            x => x.ListUsageBasedRateChanges(AccessManager.CompanyID, limitsXml));
                    var viewModels = usageChanges.Select(x => UsageBasedRateChangeViewModel.FromModel(x));
                    Changes = new DeepObservableCollection<UsageBasedRateChangeViewModel>(viewModels);
                }
            }
            catch (FacadeException ex)
            {
                // Service errors are shown on the UI thread through SyncInvoke; other exception
                // types are not caught here.
                ThreadingHelper.SyncInvoke(() => MessageService.ShowError(ex.Message));
            }
            finally
            {
                IsLoading = false;
            }
        }

        private void Report()
        {
            var viewModels = Changes.Select(x => x.ToReportViewModel());
            var reportDataSource = new ReportDataSource("UsageBasedRateChange", viewModels);
            ReportingUtils.ShowReportNoQuery(ReportTypeEnum.UsageBasedRateChanger, ReportView.Preview, reportDataSource, Owner);
        }

        private void Delete()
        {
            // Removes the selected row only from the local list; nothing is sent to the server
            // until the process starts.
            if (SelectedChange != null)
                Changes.Remove(SelectedChange);
        }

        private bool CanDelete()
        {
            return SelectedChange != null;
        }
    }
}
