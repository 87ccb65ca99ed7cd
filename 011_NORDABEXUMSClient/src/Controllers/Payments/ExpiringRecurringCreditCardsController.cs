/*
 * Lists recurring payments whose credit cards expire by a chosen month, then lets the user phone
 * or text the owners, email them, print a report, or delete the recurring payments. Each step is a
 * long-running process that the base limits controller starts through OnProcessStart, polls
 * through QueryStatus and finishes in OnProcessCompleted; the private ProcessType decides which
 * branch every one of these takes. A load that returns records moves the screen from InitialLoad
 * to AmsProcess, or to DeleteProcess when the load was started by the delete command. Composing an
 * email moves to EmailProcess, and Back steps down again. AMS jobs are tracked by
 * AmsProcessWrapper, which polls the AMS service by its integer process id.
 */
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using Nordabex.Providers.Payments.Core;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Payments;
using NORDABEX.UMS.Client.Views.Payments;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Controllers;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Client.ExternalInterfaces.AMS;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.AMS;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.AMS;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Shared.Models.Common.CodeFilters;
using NORDABEX.UMS.Shared.Models.Common.Limits;
using NORDABEX.UMS.Shared.Models.CustomerContactWizard;
using NORDABEX.UMS.Shared.Models.Notifications;
using NORDABEX.UMS.Shared.Models.Payments.RecurringPayments;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Input;
using System.Xml;

namespace NORDABEX.UMS.Client.Controllers.Payments
{
    using Common = NORDABEX.UMS.Client.Common;

    public class ExpiringRecurringCreditCardsController : UmsProcessLimitsController<ExpiringRecurringCreditCardsMasterViewModel, IProcess>
    {
        #region Variables

        /// <summary>
        /// Current step of the screen. It picks the server call in OnProcessStart, the handler in
        /// OnProcessCompleted and the rules in CanProcess.
        /// </summary>
        private InternalProcessType _processType;
        private ModelCollection<AmsProvider> _providers;
        private AmsProvider _selectedProvider;
        private MessageTemplate _selectedTemplate;
        private ModelCollection<MessageTemplate> _templates;
        /// <summary>
        /// Created on the first ComposeEmail and then kept, so the subject and body stay filled in
        /// when the user goes back and returns.
        /// </summary>
        private MailMessageViewModel _messageViewModel;
        private ICommand _backCommand;
        private ICommand _reportCommand;
        private ICommand _emailCommand;
        private ICommand _deleteCreditCardsCommand;
        private ICommand _selectAllCommand;
        private ICommand _deselectAllCommand;
        /// <summary>
        /// Set by the delete command before the list loads, so that OnInitialProcessComplete moves
        /// to DeleteProcess instead of AmsProcess.
        /// </summary>
        private bool _isDeleteProcess;

        #region Helper Class

        /// <summary>
        /// Opens the presenter through the MDI form manager. The single instance is created on
        /// first use of Instance.
        /// </summary>
        private class ExpiringRecurringCreditCardsPresenterHelper : IFormInstanceController<ExpiringRecurringCreditCardsPresenter>
        {
            private static ExpiringRecurringCreditCardsPresenterHelper _instance;

            public static ExpiringRecurringCreditCardsPresenterHelper Instance
            {
                get
                {
                    if (_instance == null)
                    {
                        _instance = new ExpiringRecurringCreditCardsPresenterHelper();
                    }
                    return _instance;
                }
            }

            public string CustomName => ResourceHolder.GetString("ExpiringRecurringCreditCardsPresenter");

            /// <summary>
            /// Joins a new presenter to a new controller that uses the presenter's view and
            /// services. If Initialize fails, the presenter is disposed and null is returned.
            /// </summary>
            public ExpiringRecurringCreditCardsPresenter CreateInstance()
            {
                ExpiringRecurringCreditCardsPresenter p = new ExpiringRecurringCreditCardsPresenter();
                ExpiringRecurringCreditCardsController controller = new ExpiringRecurringCreditCardsController(p.View, new UmsMessageService(p), new UmsErrorService(p));
                if (controller.Initialize())
                {
                    return p;
                }
                p.Dispose();
                return null;
            }
        }

        #endregion

        #region AMS Wrapper

        /// <summary>
        /// Adapts an AMS job, known to the service only by an integer id, to the Guid-based polling
        /// of the base controller.
        /// </summary>
        private class AmsProcessWrapper
        {
            private int processID;
            public int TotalRecords { get; set; }

            /// <summary>
            /// Guid.Empty means no job is running. A service id of 0 gives it at once. A job with
            /// no records is shut down first and then gives it too. Otherwise the Guid is newly
            /// generated and unrelated to the job; polling uses the saved processID instead.
            /// </summary>
            public Guid StartProcess(Func<int> remoteFunc)
            {
                processID = remoteFunc.Invoke();
                if (processID == 0)
                {
                    return Guid.Empty;
                }
                TotalRecords = WcfFactoryController.Invoke<IAMSService, int>(ams => ams.GetTotalRecords(processID));
                if (TotalRecords == 0)
                {
                    WcfFactoryController.Invoke<IAMSService>(ams => ams.ShutDownProcess(processID));
                    return Guid.Empty;
                }
                return Guid.NewGuid();
            }

            /// <summary>
            /// The job counts as done once the processed count reaches TotalRecords. For example,
            /// 40 of 40 processed fetches the error rows, which become the status result that
            /// OnAmsProcessComplete reads.
            /// </summary>
            public ProcessStatus QueryStatus()
            {
                int currentProcessed = WcfFactoryController.Invoke<IAMSService, int>(ams => ams.QueryStatus(processID));
                bool isCompleted = TotalRecords <= currentProcessed;
                object result = null;
                if (isCompleted)
                {
                    result = WcfFactoryController.Invoke<IAMSService, DataTable>(ams => ams.GetProcessErrorRecords(processID));
                }
                return new ProcessStatus(TotalRecords, currentProcessed, isCompleted, result);
            }

            public void FreeProcessEx()
            {
                WcfFactoryController.Invoke<IAMSService>(ams => ams.ShutDownProcess(processID));
            }
        }

        #endregion

        #endregion

        #region Constructor

        public ExpiringRecurringCreditCardsController(IUmsView uView, IUmsMessageService uMsgSvc, IUmsErrorService uErrSvc) : base(uView, uMsgSvc, uErrSvc)
        {
        }

        #endregion

        #region Private Properties

        /// <summary>
        /// Providers and templates are only loaded when the AMS interface is licensed.
        /// </summary>
        private bool IsIvrLicensed => NORDABEXInit.IsLicensed(NORDABEXInit.AMSInterface);

        private InternalProcessType ProcessType
        {
            get { return _processType; }
            // Every property derived from the step is raised along with it, so buttons bound to
            // IsInitialLoad, CanProcessAms and CanProcessEmail refresh. Setting the same value
            // raises nothing.
            set
            {
                if (_processType != value)
                {
                    _processType = value;
                    OnPropertyChanged(() => ProcessType);
                    OnPropertyChanged(() => IsInitialLoad);
                    OnPropertyChanged(() => CanProcessAms);
                    OnPropertyChanged(() => CanProcessEmail);
                }
            }
        }

        #endregion

        #region Public Properties

        public AmsProvider SelectedProvider
        {
            get { return _selectedProvider; }
            set
            {
                if (_selectedProvider != value)
                {
                    _selectedProvider = value;
                    OnPropertyChanged(() => SelectedProvider);
                }
            }
        }

        public ModelCollection<AmsProvider> Providers
        {
            get { return _providers; }
            set
            {
                if (_providers != value)
                {
                    _providers = value;
                    OnPropertyChanged(() => Providers);
                }
            }
        }

        public MessageTemplate SelectedTemplate
        {
            get { return _selectedTemplate; }
            set
            {
                if (_selectedTemplate != value)
                {
                    _selectedTemplate = value;
                    OnPropertyChanged(() => SelectedTemplate);
                }
            }
        }

        public ModelCollection<MessageTemplate> Templates
        {
            get { return _templates; }
            set
            {
                if (_templates != value)
                {
                    _templates = value;
                    OnPropertyChanged(() => Templates);
                }
            }
        }

        public MailMessageViewModel MessageViewModel
        {
            get { return _messageViewModel; }
            set
            {
                if (_messageViewModel != value)
                {
                    _messageViewModel = value;
                    OnPropertyChanged(() => MessageViewModel);
                }
            }
        }

        public bool IsInitialLoad => ProcessType == InternalProcessType.InitialLoad;
        public bool IsDeleteProcess
        {
            get => _isDeleteProcess;
            set
            {
                if(_isDeleteProcess == value)
                {
                    return;
                }
                _isDeleteProcess = value;
                OnPropertyChanged(() => IsDeleteProcess);
            }
        }
        /// <summary>
        /// The AMS panel also stays available in the delete step.
        /// </summary>
        public bool CanProcessAms => ProcessType == InternalProcessType.AmsProcess || ProcessType == InternalProcessType.DeleteProcess;

        public bool CanProcessEmail => ProcessType == InternalProcessType.EmailProcess;

        #endregion

        #region Commands

        /// <summary>
        /// Delete is offered only before a list is loaded, because the delete command first runs
        /// the load and only then deletes.
        /// </summary>
        private bool CanProcessDelete(object commandParameter)
        {
            return !IsProcessing && IsInitialLoad; 
        }


        public ICommand BackCommand
        {
            get
            {
                if (_backCommand == null)
                {
                    _backCommand = new DelegateCommand(DoGoBack, CanGoBack);
                }
                return _backCommand;
            }
        }

        public ICommand ReportCommand
        {
            get
            {
                if (_reportCommand == null)
                {
                    _reportCommand = new DelegateCommand(DoReport, CanReport);
                }
                return _reportCommand;
            }
        }

        public ICommand ComposeEmailCommand
        {
            get
            {
                if (_emailCommand == null)
                {
                    _emailCommand = new DelegateCommand(DoComposeEmail, CanComposeEmail);
                }
                return _emailCommand;
            }
        }

        public ICommand DeleteCreditCardsCommand
        {
            get
            {
                if (_deleteCreditCardsCommand == null)
                {
                    _deleteCreditCardsCommand = new DelegateCommand(DoDeleteCreditCards, CanProcessDelete);
                }
                return _deleteCreditCardsCommand;
            }
        }

        public ICommand SelectAllCommand
        {
            get
            {
                if (_selectAllCommand == null)
                {
                    // The bool passed to DoSelectAll is ignored there. The CanExecute lambda is
                    // what tells select from deselect.
                    _selectAllCommand = new DelegateCommand(() => DoSelectAll(true), () => CanDoSelectDeselectAll(true));
                }
                return _selectAllCommand;
            }
        }

        public ICommand DeselectAllCommand
        {
            get
            {
                if (_deselectAllCommand == null)
                {
                    _deselectAllCommand = new DelegateCommand(() => DoDeselectAll(false), () => CanDoSelectDeselectAll(false));
                }
                return _deselectAllCommand;
            }
        }

        #endregion

        #region Command Methods

        private bool CanGoBack(object commandParameter)
        {
            return !IsInitialLoad && !IsProcessing;
        }

        private void DoGoBack(object commandParameter)
        {
            // Back from the email step returns to the AMS step. Back from the AMS or delete step
            // returns to the filter step, which clears the delete flag too.
            ProcessType = (ProcessType == InternalProcessType.EmailProcess) ? InternalProcessType.AmsProcess : InternalProcessType.InitialLoad;
            IsDeleteProcess = false;
        }

        private bool CanReport(object commandParameter)
        {
            // A report needs at least one ticked row. A missing list counts as none.
            return CanProcessAms && !IsProcessing && (ViewModel.ExpiringCreditCards?.Any(p => p.IsSelected) ?? false);
        }

        private void DoReport(object commandParameter)
        {
            TryExecute(() =>
            {
                // Only the ticked rows go into the report, as the underlying models.
                var data = ViewModel.ExpiringCreditCards.Where(p => p.IsSelected).Select(p => p.Model);
                Client.Reports.ExpiringRecurringCreditCardsReport exReport = new Client.Reports.ExpiringRecurringCreditCardsReport();
                exReport.SetDataSource(data);
                AccessManager.CUSIMDI.ShowReport(exReport, this.Owner, false);
            });
        }

        private bool CanComposeEmail(object commandParameter)
        {
            // A row counts only if it is ticked and has an email address.
            return CanProcessAms && !IsProcessing && ViewModel.ExpiringCreditCards.Any(p => p.IsSelected && !string.IsNullOrEmpty(p.EmailAdrs));
        }

        private void DoComposeEmail(object commandParameter)
        {
            // Email cannot be sent from the user's own address and has no To field, because
            // recipients come from the ticked rows.
            if (MessageViewModel == null)
            {
                MessageViewModel = new MailMessageViewModel
                {
                    IsFromEditable = false,
                    IsToAvailable = false
                };
            }

            // The From address comes from the active mail settings. If this call fails, TryExecute
            // handles it and the step still switches to EmailProcess.
            TryExecute(() =>
            {
                MailSettings settings = WcfFactoryController.Invoke<IAdministration, MailSettings>(a => a.GetActiveMailSettings());
                MessageViewModel.From = settings.DefaultFromAddress;
            });

            ProcessType = InternalProcessType.EmailProcess;
        }

        /// <summary>
        /// The flag is set first, so that when the load that starts here finishes, the screen moves
        /// to DeleteProcess.
        /// </summary>
        private void DoDeleteCreditCards(object commandParameter)
        {
            IsDeleteProcess = true;
            this.StartProcess(() => this.OnProcessStart());
        }

        private void DoSelectAll(object commandParameter)
        {
            if (!CanDoSelectDeselectAll(true))
            {
                return;
            }

            // Ticks every row, including rows that have no phone or email.
            foreach (var item in ViewModel.ExpiringCreditCards)
            {
                item.IsSelected = true;
            }
        }

        private void DoDeselectAll(object commandParameter)
        {
            if (!CanDoSelectDeselectAll(false))
            {
                return;
            }
            foreach (var item in ViewModel.ExpiringCreditCards)
            {
                item.IsSelected = false;
            }
        }

        /// <summary>
        /// Select is enabled while some rows are unticked, and deselect while any row is ticked.
        /// For example, with 5 rows and 2 ticked both are enabled. With all 5 ticked only deselect
        /// is enabled. With no list, no rows, or the filter step showing, both are disabled.
        /// </summary>
        private bool CanDoSelectDeselectAll(bool select)
        {
            if (ViewModel.ExpiringCreditCards == null || IsInitialLoad)
                return false;

            var allCustomers = ViewModel.ExpiringCreditCards?.Select(model => model.Model).ToList();
            var selectedCustomers = ViewModel.ExpiringCreditCards?.Where(p => p.IsSelected).Select(model => model.Model).ToList();

            if (allCustomers.Count > 0)
            {
                return select ? selectedCustomers.Count < allCustomers.Count : selectedCustomers.Count > 0;
            }
            return false;
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Refresh has to succeed before the view is bound and the provider and template lists are
        /// loaded. A false result makes the helper dispose the presenter.
        /// </summary>
        public override bool Initialize()
        {
            if (Refresh())
            {
                View.DataContext = this;
                View.Presenter.Text = ResourceHolder.GetString("ExpiringRecurringCreditCardsPresenter");

                if (IsIvrLicensed)
                {
                    Providers = WcfFactoryController.Invoke<IAMSService, ModelCollection<AmsProvider>>(ams => ams.GetExternalAMSProviders());

                    // Only the first provider of the UMSVoip type is taken out of the list.
                    var voipProvider = Providers.Where(p => p.AmsTypeID == (int)AMSType.UMSVoip).FirstOrDefault();
                    if (voipProvider != null)
                    {
                        Providers.Remove(voipProvider);
                    }

                    Templates = WcfFactoryController.Invoke<IAMSService, ModelCollection<MessageTemplate>>(ams => ams.GetMessageTemplateModels(AccessManager.CompanyID));
                }

                return true;
            }
            return false;
        }

        public override bool Refresh()
        {
            // Refresh returns to the filter step and replaces the whole view model, which drops
            // any loaded list.
            ProcessType = InternalProcessType.InitialLoad;
            // One filter is offered for each utility status entry.
            var utilityStatusCodeFilters = DescriptiveEnum<UtilityStatusType>.Entries
                .Select(s => new UtilityStatusCodeFilter { UtilityStatusID = (int)s.Key, UtilityStatus = s.Value });

            ViewModel = new ExpiringRecurringCreditCardsMasterViewModel
            {
                UtilityStatusCodeFilters = GetDefaultSelectableUtilityStatusCodes(utilityStatusCodeFilters)
            };

            return base.Refresh();
        }

        private static List<SelectableViewModel<UtilityStatusCodeFilter>> GetDefaultSelectableUtilityStatusCodes(IEnumerable<UtilityStatusCodeFilter> utilityStatusCodeFilters)
        {
            // Every status starts ticked except Final. A null input gives an empty list.
            return new List<SelectableViewModel<UtilityStatusCodeFilter>>(utilityStatusCodeFilters?.Select(uscf => new SelectableViewModel<UtilityStatusCodeFilter>(uscf, "", null) { IsSelected = uscf?.UtilityStatusID != (int)Utils.Enumerations.UtilityStatus.Final }) ?? Enumerable.Empty<SelectableViewModel<UtilityStatusCodeFilter>>());
        }

        /// <summary>
        /// Rules of the base class are checked first. Loading needs nothing more. An AMS job needs
        /// a provider and a template. A non-UMSVoip provider also needs a ticked row with PhoneNo,
        /// and UMSVoip needs one with SmsPhoneNo. Email needs a ticked row with an address and a
        /// valid message. Delete needs any ticked row.
        /// </summary>
        protected override bool CanProcess()
        {
            if (!base.CanProcess())
            {
                return false;
            }

            if (ProcessType == InternalProcessType.InitialLoad)
            {
                return true;
            }

            if (ProcessType == InternalProcessType.AmsProcess
                    && SelectedProvider != null
                    && SelectedProvider != AMSType.UMSVoip
                    && (ViewModel.ExpiringCreditCards?.Any(p => p.IsSelected && !string.IsNullOrEmpty(p.PhoneNo)) ?? false)
                    && SelectedTemplate != null)
            {
                return true;
            }

            if (ProcessType == InternalProcessType.AmsProcess
                    && SelectedProvider == AMSType.UMSVoip
                    && (ViewModel.ExpiringCreditCards?.Any(p => p.IsSelected && !string.IsNullOrEmpty(p.SmsPhoneNo)) ?? false)
                    && SelectedTemplate != null)
            {
                return true;
            }

            if (ProcessType == InternalProcessType.EmailProcess
                    && (ViewModel.ExpiringCreditCards?.Any(p => p.IsSelected && !string.IsNullOrEmpty(p.EmailAdrs)) ?? false)
                    && MessageViewModel.IsValid)
            {
                return true;
            }

            if(ProcessType == InternalProcessType.DeleteProcess)
            {
                return ViewModel.ExpiringCreditCards?.Any(p => p.IsSelected) ?? false;
            }

            return false;
        }

        protected override void OnProcessCompleted(ProcessStatus status)
        {
            // Each step has its own handler. Each handler decides which step comes next.
            switch (ProcessType)
            {
                case InternalProcessType.InitialLoad:
                    OnInitialProcessComplete(status);
                    break;
                case InternalProcessType.AmsProcess:
                    OnAmsProcessComplete(status);
                    break;
                case InternalProcessType.EmailProcess:
                    OnEmailProcessComplete(status);
                    break;
                case InternalProcessType.DeleteProcess:
                    this.OnDeleteProcessComplete(status);
                    break;
            }
        }

        private void OnEmailProcessComplete(ProcessStatus status)
        {
            // Failed sends come back as wizard error records. When there are any, they are shown
            // in a five-column report before the screen returns to the AMS step.
            ModelCollection<CustomerContactWizardErrorRecord> emailErrors = status.Result as ModelCollection<CustomerContactWizardErrorRecord>;

            if (emailErrors != null && emailErrors.Count > 0)
            {
                TryExecute(() =>
                {
                    Common.Utils.ReportingUtils.ShowGenericFiveColumnReport("Email Error Report", "Customer No", "Name", "Email", "Address", "Error",
                        emailErrors.Select(p => new Common.Utils.FiveStrings(p.CustomerContactWizardReviewRecord.AccountNo, p.CustomerContactWizardReviewRecord.CustomerName,
                                                                             p.CustomerContactWizardReviewRecord.EmailAddress, p.CustomerContactWizardReviewRecord.LocationAdrs, p.ErrorMessage)), Owner);
                });
            }

            ProcessType = InternalProcessType.AmsProcess;
        }

        private void OnInitialProcessComplete(ProcessStatus status)
        {
            // A load without records, or with HasError, leaves the screen in the filter step. Only
            // the empty case also clears the delete flag.
            var result = status.Result as ExpiringRecurringCreditCardResult;

            if (result != null && !result.HasError)
            {
                var customers = result.ExpiringCards;
                if (customers == null || customers.Count == 0)
                {
                    MessageService.ShowInformation("No records found.");
                    this.IsDeleteProcess = false;
                    return;
                }

                // Rows are sorted by expiry date, soonest first, and wrapped for selection.
                ViewModel.ExpiringCreditCards = customers.OrderBy(x => x.ExpiryDate).Select(p => new ExpiringRecurringCreditCardViewModel(p)).ToDeepObservableCollection();
                if(this.IsDeleteProcess)
                {
                    ProcessType = InternalProcessType.DeleteProcess;
                    return;
                }

                ProcessType = InternalProcessType.AmsProcess;
            }

            else
            {
                MessageService.ShowError(ResourceHolder.GetMessage("ERR_GENERAL"));
            }
        }
        /// <summary>
        /// The result maps each card that failed to its error. With no failures, every ticked row
        /// is removed. Otherwise the failures are reported, and only ticked rows whose CustomerID
        /// is not among them are removed. For example, if 3 are ticked and 1 fails, 2 rows go. The
        /// screen stays in the delete step.
        /// </summary>
        private void OnDeleteProcessComplete(ProcessStatus status)
        {
            var errors = status?.Result as Dictionary<ExpiringRecurringCreditCard, string>;
            if(errors?.Any() != true)
            {
                ViewModel.ExpiringCreditCards.RemoveRange(ViewModel.ExpiringCreditCards.Where(x => x.IsSelected).ToArray());
                return;
            }

            Common.Utils.ReportingUtils.ShowGenericThreeColumnReport(ResourceHolder.GetReportColumns("lblDeleteRCCErrorReport"), ResourceHolder.GetReportColumns("lblCustomerAccountNo"), ResourceHolder.GetReportColumns("lblCustomerName"), ResourceHolder.GetReportColumns("lblErrorMsg"),
                errors.Select(KeyValuePair => new Common.Utils.ThreeStrings(KeyValuePair.Key.AccountNo, KeyValuePair.Key.Name, KeyValuePair.Value)), Owner);
            ViewModel.ExpiringCreditCards.RemoveRange(ViewModel.ExpiringCreditCards.Where(x => x.IsSelected && !errors.Any(keyValue =>keyValue.Key.CustomerID == x.CustomerID)).ToArray());
        }

        protected override Guid OnProcessStart()
        {
            // Each step starts its own server process. TryExecute handles a failure of that call.
            return TryExecute(() =>
            {
                switch (ProcessType)
                {
                    case InternalProcessType.InitialLoad:
                        return ProcessExpiringRecurringCreditCardsList();
                    case InternalProcessType.AmsProcess:
                        return ProcessAms();
                    case InternalProcessType.EmailProcess:
                        return ProcessEmails();
                    case InternalProcessType.DeleteProcess:
                        return ProcessDelete();
                    default:
                        return Guid.Empty;
                }
            });
        }

        private Guid ProcessEmails()
        {
            // Only ticked rows with an address become recipients, each carrying company, account,
            // name, customer id and mailing address.
            var list = ViewModel.ExpiringCreditCards?
                                 .Where(p => p.IsSelected && !string.IsNullOrEmpty(p.EmailAdrs))
                                 .Select(p => new CustomerContactWizardReviewModel
                                 {
                                     CompanyID = AccessManager.CompanyID,
                                     AccountNo = p.AccountNo,
                                     EmailAddress = p.EmailAdrs,
                                     CustomerName = p.Name,
                                     CustomerID = p.Model.CustomerID,
                                     LocationAdrs = p.Model.MailingAddress,
                                 })
                                 .ToModelCollection();

            if (list == null || !list.Any())
            {
                MessageService.ShowInformation("There are no valid records to send email");
                return Guid.Empty;
            }

            // The count and a plural suffix fill the confirmation text. A count of 1 gives an
            // empty suffix, and any other count gives "s".
            string str = list.Count.ToString();
            string message = CustomMessage.Get(ResourceHolder.GetMessage(NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName.CheckExpiringRecurringCreditCardGrid),
                                                    new[] { str, (list.Count == 1) ? "" : "s" });

            if (!MessageService.AskYesNoQuestion(message))
            {
                return Guid.Empty;
            }
            // The body, subject and From come from the message view model. No attachments are
            // sent.
            return WcfFactoryController.Invoke<IProcess, Guid>(p => p.SendCustomerContactWizardCommunication(list, MessageViewModel.From, MessageViewModel.Subject, MessageViewModel.Body, new ModelCollection<AttachmentModel>(), AccessManager.UserIDNo, true, CommunicationType.Email));
        }

        private Guid ProcessAms()
        {
            // This table is built only to count the eligible rows for the check and the
            // confirmation. The remote call below builds its own table from the ticked rows at the
            // time it runs.
            DataTable dt = CreateAmsDataTable((AMSType)SelectedProvider.AmsTypeID);

            if (dt.Rows.Count == 0)
            {
                MessageService.ShowInformation("No valid records to process AMS");
                return Guid.Empty;
            }

            string message = string.Format(Utils.Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.AMSRecordsCountMsg), dt.Rows.Count);

            if (!MessageService.AskYesNoQuestion(message))
            {
                return Guid.Empty;
            }

            // A new wrapper replaces the previous one for each AMS run. QueryStatus and
            // FreeProcessEx use it while the step is AmsProcess.
            AmsWrapper = new AmsProcessWrapper();

            // The current limit options, exported as XML, get ExpirationMonth and ExpirationYear
            // elements appended to the root before they are sent with the job.
            var sOptions = BaseLimitOptions.Export().GetXml();
            XmlDocument objDoc = new XmlDocument();
            objDoc.LoadXml(sOptions);

            XmlNode nd = objDoc.CreateElement("ExpirationMonth");
            nd.InnerXml = ViewModel.SelectedMonth.ToString();
            objDoc.DocumentElement.AppendChild(nd);

            nd = objDoc.CreateElement("ExpirationYear");
            nd.InnerXml = ViewModel.SelectedYear.ToString();
            objDoc.DocumentElement.AppendChild(nd);

            return AmsWrapper.StartProcess(() => WcfFactoryController.Invoke<IAMSService, int>(ams => ams.ProcessAMS(AccessManager.CompanyID, CreateAmsDataTable((AMSType)SelectedProvider.AmsTypeID), (AMSType)SelectedProvider.AmsTypeID, AMSExportType.ExpiringRecurringCreditCardReport, AccessManager.UserIDNo, SelectedTemplate.MessageTemplateID, objDoc.OuterXml, false, false, DateTime.Now)));
        }

        private Guid ProcessDelete()
        {
            // The ticked rows' models are sent as one bulk delete, after the user confirms the
            // count.
            var list = ViewModel.ExpiringCreditCards?.Where(p => p.IsSelected).Select(model => model.Model).ToList();

            if (list == null || !list.Any())
            {
                MessageService.ShowInformation("There are no valid records to delete");
                return Guid.Empty;
            }

            string message = CustomMessage.Get(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.ConfirmDeleteMessage),
                                       new[] { list.Count.ToString(), list.Count == 1 ? "" : "s" });
            if (!MessageService.AskYesNoQuestion(message))
            {
                return Guid.Empty;
            }

            return WcfFactoryController.Invoke<IProcess, Guid>(PaymentObject => PaymentObject.BulkDeleteRecurringPayments(list));
        }

        private Guid ProcessExpiringRecurringCreditCardsList()
        {
            // Validation is switched on here, so IsValid below reflects the filter inputs.
            ValidationEnabled = true;
            var limits = BaseLimitOptions.GetLimitOptions<ExpiringRecurringCreditCardsProcessLimitOption>();
            // The status filter is only applied when at least one status is ticked.
            if (ViewModel.HasSelectedUtilityStatuses)
            {
                limits.CodeFilter.UtilityStatuses = ViewModel.SelectedUtilityStatusCodeFilters.ToModelCollection();
            }
            if (IsValid)
            {
                // The cutoff is the last day of the chosen month. For example, month 4 gives the
                // 30th. The list is then fetched by an asynchronous server process.
                limits.ExpiryDate = new System.DateTime(ViewModel.SelectedYear, ViewModel.SelectedMonth, 1).ToLastDayOfMonth();
                return WcfFactoryController.Invoke<IProcess, Guid>(p => p.FetchExpiringRecurringCreditCardsListAsync(limits));
            }
            return Guid.Empty;
        }

        private AmsProcessWrapper AmsWrapper { get; set; }

        /// <summary>
        /// Only account, name, address, phone, email, company, company id and customer id are
        /// filled; every other column is left empty. Rows go in for ticked cards that have a number
        /// for the chosen channel.
        /// </summary>
        private DataTable CreateAmsDataTable(AMSType amsType)
        {
            DataTable dt = new DataTable("AffectedCustomers");
            dt.Columns.Add("AccountNo", typeof(string));
            dt.Columns.Add("LocationNo", typeof(string));
            dt.Columns.Add("PersonFName", typeof(string));
            dt.Columns.Add("PersonLName", typeof(string));
            dt.Columns.Add("StreetNo", typeof(string));
            dt.Columns.Add("StreetName", typeof(string));
            dt.Columns.Add("StreetSuffix", typeof(string));
            dt.Columns.Add("LocationAddress", typeof(string));
            dt.Columns.Add("BuildingNo", typeof(string));
            dt.Columns.Add("UnitNo", typeof(string));
            dt.Columns.Add("LocationAdrs2", typeof(string));
            dt.Columns.Add("LocationAdrs3", typeof(string));
            dt.Columns.Add("City", typeof(string));
            dt.Columns.Add("StateAbv", typeof(string));
            dt.Columns.Add("ZIPCode", typeof(string));
            dt.Columns.Add("CountryName", typeof(string));
            dt.Columns.Add("EmailAdrs", typeof(string));
            dt.Columns.Add("PastDue", typeof(decimal));
            dt.Columns.Add("AccountBalance", typeof(decimal));
            dt.Columns.Add("DueBeforeDate", typeof(DateTime));
            dt.Columns.Add("DisconnectDate", typeof(DateTime));
            dt.Columns.Add("Company", typeof(string));
            dt.Columns.Add("CompanyID", typeof(int));
            dt.Columns.Add("PhoneNo", typeof(string));
            dt.Columns.Add("StatementAmountDue", typeof(decimal));
            dt.Columns.Add("ServiceAddress", typeof(string));
            dt.Columns.Add("LocationID", typeof(int));
            dt.Columns.Add("CustomerID", typeof(int));
            DataRow r = null;
            // Non-UMSVoip providers get the voice number and the location id. UMSVoip gets the SMS
            // number in the PhoneNo column and no location id.
            if (amsType != AMSType.UMSVoip)
            {
                ViewModel.ExpiringCreditCards.Where(p => p.IsSelected && !string.IsNullOrEmpty(p.PhoneNo))
                                                 .Do(p =>
                                                 {
                                                     // The whole name goes into the first-name column,
                                                     // and the mailing address into LocationAddress.
                                                     r = dt.NewRow();
                                                     r.SetField("AccountNo", p.AccountNo);
                                                     r.SetField("PersonFName", p.Name);
                                                     r.SetField("LocationAddress", p.MailingAddress);
                                                     r.SetField("PhoneNo", p.PhoneNo);
                                                     r.SetField("EmailAdrs", p.EmailAdrs);
                                                     r.SetField("Company", AccessManager.Company);
                                                     r.SetField("CompanyID", AccessManager.CompanyID);
                                                     r.SetField("LocationID", p.LocationID);
                                                     r.SetField("CustomerID", p.CustomerID);
                                                     dt.Rows.Add(r);
                                                 });
            }
            else
            {

                ViewModel.ExpiringCreditCards.Where(p => p.IsSelected && !string.IsNullOrEmpty(p.SmsPhoneNo))
                                                 .Do(p =>
                                                 {
                                                     r = dt.NewRow();
                                                     r.SetField("AccountNo", p.AccountNo);
                                                     r.SetField("PersonFName", p.Name);
                                                     r.SetField("LocationAddress", p.MailingAddress);
                                                     r.SetField("PhoneNo", p.SmsPhoneNo);
                                                     r.SetField("EmailAdrs", p.EmailAdrs);
                                                     r.SetField("Company", AccessManager.Company);
                                                     r.SetField("CompanyID", AccessManager.CompanyID);
                                                     r.SetField("CustomerID", p.CustomerID);
                                                     dt.Rows.Add(r);
                                                 });
            }
            return dt;
        }

        protected override ProcessStatus QueryStatus(Guid processGuid)
        {
            // AMS jobs are polled through the wrapper, so the Guid it returned is ignored here.
            // Other steps are polled by the base class using the Guid.
            if (ProcessType == InternalProcessType.AmsProcess && AmsWrapper != null)
            {
                return AmsWrapper.QueryStatus();
            }
            return base.QueryStatus(processGuid);
        }

        protected override void FreeProcessEx()
        {
            // The AMS job is shut down by its service id. Other processes are released by the base
            // class.
            if (ProcessType == InternalProcessType.AmsProcess && AmsWrapper != null)
            {
                AmsWrapper.FreeProcessEx();
            }
            else
            {
                base.FreeProcessEx();
            }
        }
        /// <summary>
        /// Opens the screen through the MDI form manager under this activity, creating it with the
        /// helper.
        /// </summary>
        public static void Show()
        {
            AccessManager.CUSIMDI.ShowFormEx<ExpiringRecurringCreditCardsPresenter>(ExpiringRecurringCreditCardsPresenterHelper.Instance, UMSActivity.frmPaymentsExpiringRecurringCreditCardsPresenter);
        }
        private void OnAmsProcessComplete(ProcessStatus status)
        {
            // AMS error rows are converted and shown, with a warning, only when the provider is
            // UMSVoip. The screen stays in the AMS step so more jobs can be sent.
            var amsErrors = AmsClientHelper.ConvertAmsErrors(status.Result as DataTable);
            if (amsErrors != null && amsErrors.Count > 0 && SelectedProvider == AMSType.UMSVoip)
            {
                string message = CustomMessage.Get(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.AMSProcessWarningMsg));
                MessageService.ShowWarning(message);
                Utilities.GenerateAmsErrorReport(amsErrors, Owner);
            }

            ProcessType = InternalProcessType.AmsProcess;
        }
        #endregion

        /// <summary>
        /// The values are compared only by name within this controller.
        /// </summary>
        private enum InternalProcessType
        {
            InitialLoad = 1,
            AmsProcess = 2,
            EmailProcess = 3,
            DeleteProcess = 4
        }
    }
}
