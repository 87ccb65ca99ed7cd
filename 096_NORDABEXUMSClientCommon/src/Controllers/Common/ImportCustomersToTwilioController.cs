/*
 * Drives a multi-step import of customers into Twilio SMS subscriptions from an MDI child form.
 * Each step starts a remote ITwilioSMSService call that returns a process Guid. The private
 * ProcessType records which step is running, so that OnProcessCompleted can send the result to the
 * matching handler. The steps are: a customer fetch using the base limit options, then a mobile
 * number lookup once the user confirms, then, after a second confirmation, subscription of the
 * customers whose numbers came back. Refresh rebuilds the view model and limits and resets the
 * step to InitialLoad, and it runs after completion, cancellation and failure.
 */
using NORDABEX.UMS.AMS.UMSTwilio.SMS.Shared;
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common.Windows.Common;
using NORDABEX.UMS.Client.Common.ViewModels.Common;
using NORDABEX.UMS.Client.Controllers;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.Common.Common;
using NORDABEX.UMS.Client.Common.Forms.Common;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Controllers;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models.AMS;
using NORDABEX.UMS.Shared.Models;
using System.ComponentModel;

namespace NORDABEX.UMS.Client.Common.Controllers.Common
{
    public class ImportCustomersToTwilioController : UmsProcessController<ImportCustomersToTwilioViewModel, IProcess>
    {
        /// <summary>
        /// Backing store for ProcessType; it starts at InitialLoad, the enum's first value.
        /// </summary>
        private InternalProcessType _processType;

        private BaseLimitOptionsViewModel _limits { get; set; }
        public ICommand CloseCommand { get; private set; }

        #region ImportCustomersToTwilio Initialization

        /// <summary>
        /// Private so that instances come only from the presenter helper's CreateInstance, which
        /// also runs Initialize.
        /// </summary>
        private ImportCustomersToTwilioController(FWK.UI.Views.IUmsView uView, Services.IUmsMessageService uMsgSvc, Services.IUmsErrorService uErrSvc)
            : base(uView, uMsgSvc, uErrSvc) { }

        /// <summary>
        /// Display ImportCustomersToTwilioPresenter as a child
        /// of UMSMDIPresenter
        /// </summary>
        public static void Show()
        {
            // The singleton helper builds the form and controller on demand; the activity value is
            // passed with it to the MDI host.
            AccessManager.CUSIMDI.ShowFormEx(ImportCustomersToTwilioPresenterHelper.Instance, UMSActivity.AdminTwilioCustomers);
        }

        #endregion

        #region BaseLimits Stuff

        public BaseLimitOptionsViewModel BaseLimitOptions { get { return _limits; } }

        #endregion

        #region Controller Implementations

        public override bool Initialize()
        {
            return TryExecute(() =>
            {
                // Refresh runs first so that the view model, close command and limits exist before
                // the view binds to this controller.
                if (!Refresh())
                { return false; }

                View.DataContext = this;
                View.Presenter.Text = "Import Customers To Twilio";

                return true;
            });
        }

        public override bool Refresh()
        {
            return TryExecute(() =>
            {
                // A fresh view model drops any customer list and results from the previous run.
                ViewModel = new ImportCustomersToTwilioViewModel();
                // Clearing the address makes ValidateEmailSelection demand a new one whenever
                // EmailWhenComplete is chosen.
                ViewModel.EmailAddress = null;
                CloseCommand = new DelegateCommand(Close);

                // New limits replace the previous ones, so each run starts from default filter
                // options.
                _limits = BaseLimitOptionsViewModel.Create();

                ProcessType = InternalProcessType.InitialLoad;

                return true;
            });
        }

        private void Close()
        {
            if (View != null && View.Presenter != null)
            {
                View.Presenter.UnloadPresenter(true);
            }
        }

        private bool ConfirmLookup()
        {
            // The prompt embeds the fetched customer count, for example 40, through the localized
            // format string.
            return System.Windows.Forms.MessageBox.Show(
                String.Format(UMS.Client.Utils.Globalization.GetMessage("MSG_CONFIRM_PHONE_LOOKUP"), ViewModel.CustomersToSubscribe.Count),
                View.Presenter.Text,
                System.Windows.Forms.MessageBoxButtons.OKCancel,
                System.Windows.Forms.MessageBoxIcon.Asterisk) == System.Windows.Forms.DialogResult.OK;
        }

        private bool ConfirmSubscribe()
        {
            // The e-mail variant of the prompt replaces the plain one when results are to be
            // mailed.
            string message = string.Format(Client.Utils.Globalization.GetMessage("MSG_CONFIRM_SEND_SMS"), ViewModel.CustomersToSubscribe.Count);
            if (ViewModel.EmailWhenComplete)
            {
                message = string.Format(Client.Utils.Globalization.GetMessage("MSG_CONFIRM_SEND_SMS_EMAIL"), ViewModel.CustomersToSubscribe.Count);
            }

            return System.Windows.Forms.MessageBox.Show(
                message,
                View.Presenter.Text,
                System.Windows.Forms.MessageBoxButtons.OKCancel,
                System.Windows.Forms.MessageBoxIcon.Asterisk) == System.Windows.Forms.DialogResult.OK;
        }

        private bool ValidateEmailSelection()
        {
            // EmailWhenComplete with a null or empty address shows a warning and leaves
            // ProcessType unchanged.
            if (ViewModel.EmailWhenComplete && string.IsNullOrEmpty(ViewModel.EmailAddress))
            {
                System.Windows.Forms.MessageBox.Show(
                    Client.Utils.Globalization.GetMessage("MSG_MUST_PROVIDE_EMAIL"),
                    View.Presenter.Text,
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Exclamation);

                return false;
            }

            // Only a passed check advances the step, which makes the following switch in
            // OnProcessStart start the customer fetch.
            ProcessType = InternalProcessType.CustomerFetch;
            return true;
        }

        protected override Guid OnProcessStart()
        {
            return TryExecute(() =>
            {
                // Only the first press of the process button validates. Later steps arrive here
                // with ProcessType already set.
                if (ProcessType == InternalProcessType.InitialLoad)
                {
                    ValidateEmailSelection();
                }

                // If validation failed, ProcessType is still InitialLoad, no case matches, and
                // Guid.Empty is returned.
                Guid guid = Guid.Empty;
                switch (ProcessType)
                {
                    case InternalProcessType.CustomerFetch:
                        guid = ProcessCustomerFetch();
                        break;

                    case InternalProcessType.NumberLookup:
                        guid = ProcessNumberLookup();
                        break;

                    case InternalProcessType.NumberSubscribe:
                        guid = ProcessNumberSubscribe();
                        break;
                }

                return guid;
            });
        }

        private Guid ProcessCustomerFetch()
        {
            // The limits are serialized to XML and passed as the fetch filter; the result is
            // handled in OnProcessCompletedCustomerFetch.
            return RemoteObjects.Invoke<ITwilioSMSService, Guid>(o =>
                o.GetCustomersForTwilioImportAsync(BaseLimitOptions.Export().GetXml()));
        }

        private Guid ProcessNumberLookup()
        {
            // Builds one lookup entry per customer queued for subscription, each tagged with
            // country code US.
            var phoneNumbersToLookup = new TwilioPhoneLookupList();
            phoneNumbersToLookup.PhoneNumbers = new ModelCollection<TwilioLookupPhone>();
            foreach(var customer in ViewModel.CustomersToSubscribe)
            {
                phoneNumbersToLookup.PhoneNumbers.Add(new TwilioLookupPhone()
                {
                    Phone = customer.PhoneNumber,
                    CountryCode = "US"
                }); 
            }
            return RemoteObjects.Invoke<ITwilioSMSService, Guid>(o =>
                o.LookupMobilePhoneNumbersAsync(AccessManager.CompanyID, phoneNumbersToLookup));
        }

        private Guid ProcessNumberSubscribe()
        {
            // Takes the customer list as it stands after the lookup filtering, together with the
            // company, user and e-mail options.
            var subs = new TwilioSubscribeModel
            {
                CompanyID = AccessManager.CompanyID,
                CustomersToSubscribe = ViewModel.CustomersToSubscribe.ToModelCollection(),
                UserAltered = AccessManager.UserIDNo,
                EmailWhenComplete = ViewModel.EmailWhenComplete,
                EmailAddress = ViewModel.EmailAddress
            };

            return RemoteObjects.Invoke<ITwilioSMSService, Guid>(o =>
                o.Subscribe(subs));
        }

        protected override void OnProcessCompleted(ProcessStatus status)
        {
            try
            {
                // A null status or result is thrown as an exception, so it reaches the catch
                // below, which reports failure and resets.
                if (status == null || status.Result == null)
                { throw new ArgumentException("OnProcessCompleted: Unexpected result type"); }

                // ProcessType still holds the step that was started, which is why each handler
                // must set the next step before calling StartProcess.
                switch (ProcessType)
                {
                    case InternalProcessType.CustomerFetch:
                        OnProcessCompletedCustomerFetch(status);
                        break;

                    case InternalProcessType.NumberLookup:
                        OnProcessCompletedNumberLookup(status);
                        break;

                    case InternalProcessType.NumberSubscribe:
                        OnProcessCompletedNumberSubscribe(status);
                        break;

                    default:
                        // InitialLoad lands here, for example after a failed e-mail check; the
                        // failure message is shown and the form is reset.
                        MessageBox.Show(
                            String.Format(NORDABEX.UMS.Client.Utils.Globalization.GetMessage("MSG_SEND_SMS_FAILED"), ViewModel.EmailAddress),
                                    View.Presenter.Text,
                                    System.Windows.Forms.MessageBoxButtons.OK,
                                    System.Windows.Forms.MessageBoxIcon.Asterisk);

                        Refresh();
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any exception from the step handlers, including their unexpected result type
                // errors, shows the failure message, resets the form and is published.
                MessageBox.Show(
                    String.Format(NORDABEX.UMS.Client.Utils.Globalization.GetMessage("MSG_SEND_SMS_FAILED"), ViewModel.EmailAddress),
                                    View.Presenter.Text,
                                    System.Windows.Forms.MessageBoxButtons.OK,
                                    System.Windows.Forms.MessageBoxIcon.Asterisk);

                Refresh();
                Publisher.Publish(ex);
            }
        }


        private void OnProcessCompletedNumberSubscribe(ProcessStatus status)
        {
            // Any other result type is thrown and handled by the catch in OnProcessCompleted.
            if (status.Result is ModelCollection<CommunicationResult>)
            {
                // When results go by e-mail, only a completion message naming the address is shown
                // and the results are not displayed.
                if (ViewModel.EmailWhenComplete)
                {
                    MessageBox.Show(
                        String.Format(NORDABEX.UMS.Client.Utils.Globalization.GetMessage("MSG_SEND_SMS_COMPLETE"), ViewModel.EmailAddress),
                                        View.Presenter.Text,
                                        System.Windows.Forms.MessageBoxButtons.OK,
                                        System.Windows.Forms.MessageBoxIcon.Asterisk);
                }
                else
                {
                    var customerSubscriptionResults = status.Result as ModelCollection<CommunicationResult>;
                    ViewModel.CustomerSubscriptionResults = customerSubscriptionResults.ToList();

                    // Wraps the per-customer results in a batch result so the shared batch handler
                    // can show them against the owner window.
                    var communicationBatchResult = new CommunicationBatchResult();
                    communicationBatchResult.Results = ViewModel.CustomerSubscriptionResults.ToModelCollection();

                    if (Owner != null)
                    {
                        BatchCommunicationHelper.HandleCommunicationBatchResult(Owner, communicationBatchResult);
                    }
                }

                // The form is reset whether or not results were displayed.
                Refresh();                
            }
            else
            { throw new ArgumentException("OnProcessCompletedNumberSubscribe: Unexpected result type"); }
        }

        private void OnProcessCompletedNumberLookup(ProcessStatus status)
        {
            if(status.Result is TwilioPhoneLookupList)
            {
                var mobileNumbers = status.Result as TwilioPhoneLookupList;

                //Remove any customers with phone numbers that failed lookup
                //If none of the phone numbers were able to be found remove from adding to the subscription list
                if(mobileNumbers.PhoneNumbers.Any())
                {
                    // Keeps only customers whose phone string exactly equals a returned number.
                    // For example, 3 customers with 2 numbers returned leave 2 customers.
                    var populatedSubscribers = ViewModel.CustomersToSubscribe.Where(c => 
                        mobileNumbers.PhoneNumbers.Any(pn => pn.Phone.Equals(c.PhoneNumber)));

                    if(populatedSubscribers != null)
                    {
                        ViewModel.CustomersToSubscribe = populatedSubscribers.ToList();

                        //Re-prompt user with updated subscriber list
                        if(ConfirmSubscribe())
                        {
                            // Set before starting so that completion is routed to
                            // OnProcessCompletedNumberSubscribe.
                            ProcessType = InternalProcessType.NumberSubscribe;
                            StartProcess(ProcessNumberSubscribe);
                        }
                        else
                        {
                            Refresh();
                        }
                    }
                    else
                    {
                        MessageBox.Show(
                            String.Format(NORDABEX.UMS.Client.Utils.Globalization.GetMessage("MSG_NUMBERS_ALREADY_SUBSCRIBED")),
                                            View.Presenter.Text,
                                            System.Windows.Forms.MessageBoxButtons.OK,
                                            System.Windows.Forms.MessageBoxIcon.Asterisk);

                        Refresh();
                    }
                }
                else
                {
                    MessageBox.Show(
                            NORDABEX.UMS.FWK.UI.ResourceHolder.GetMessage(UMS.FWK.UI.ControlEnumerations.ClientExceptionName.MSG_NO_RECORD_RETURNED),
                                            View.Presenter.Text,
                                            System.Windows.Forms.MessageBoxButtons.OK,
                                            System.Windows.Forms.MessageBoxIcon.Asterisk);

                    // With nothing returned, the step goes back to InitialLoad without Refresh, so
                    // the view model and fetched list stay in place.
                    ProcessType = InternalProcessType.InitialLoad;
                }
            }
            else
            { throw new ArgumentException("OnProcessCompletedNumberLookup: Unexpected result type"); }
        }

        private void OnProcessCompletedCustomerFetch(ProcessStatus status)
        {
            if (status.Result is TwilioSubscribeModel)
            {
                var subscriptionModel = (status.Result as TwilioSubscribeModel);
                // A null collection stays null and falls into the no-records branch below.
                ViewModel.CustomersToSubscribe = subscriptionModel.CustomersToSubscribe?.ToList();
                
                if (ViewModel.CustomersToSubscribe != null && ViewModel.CustomersToSubscribe.Count > 0)
                {
                    if (ConfirmLookup())
                    {
                        // Set before starting so that completion is routed to
                        // OnProcessCompletedNumberLookup.
                        ProcessType = InternalProcessType.NumberLookup;
                        StartProcess(ProcessNumberLookup);
                    }
                    else
                    {
                        Refresh();
                    }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(
                        NORDABEX.UMS.FWK.UI.ResourceHolder.GetMessage(UMS.FWK.UI.ControlEnumerations.ClientExceptionName.MSG_NO_RECORD_RETURNED),
                        View.Presenter.Text,
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Asterisk);

                    // As with an empty lookup, the step returns to InitialLoad without calling
                    // Refresh.
                    ProcessType = InternalProcessType.InitialLoad;
                }
            }
            else
            { throw new ArgumentException("OnProcessCompletedCustomerFetch: Unexpected result type"); }
        }

        #endregion

        #region UI access properties

        public bool EnableProcessButton()
        {
            // Processing is allowed only from InitialLoad, so a step cannot be restarted while
            // another is running.
            return CanProcess() && ProcessType == InternalProcessType.InitialLoad;
        }

        public bool IsInitialLoad { get { return ProcessType == InternalProcessType.InitialLoad; } }
        public bool IsFetchingCustomers { get { return ProcessType == InternalProcessType.CustomerFetch; } }


        private InternalProcessType ProcessType
        {
            get { return _processType; }
            set
            {
                // Notices fire only on a real change. The dependent IsInitialLoad,
                // IsFetchingCustomers and ProgressBarText are notified as well, because they are
                // computed from this value.
                if (_processType != value)
                {
                    _processType = value;
                    OnPropertyChanged(() => ProcessType);

                    OnPropertyChanged(() => IsInitialLoad);
                    OnPropertyChanged(() => IsFetchingCustomers);
                    OnPropertyChanged(() => ProgressBarText);
                }
            }
        }

        public string ProgressBarText
        {
            // Shows the text of the current step, taken from the Description attributes on
            // InternalProcessType.
            get { return ProcessType.GetDescription(); }
        }

        #endregion

        #region Helper Classes
        private class ImportCustomersToTwilioPresenterHelper : IFormInstanceController<ImportCustomersToTwilioPresenter>
        {
            #region Static access

            private static ImportCustomersToTwilioPresenterHelper _instance;

            public static ImportCustomersToTwilioPresenterHelper Instance
            {
                get
                {
                    // CompareExchange stores a new helper only if the field is still null. If two
                    // threads race, the first stored instance is kept and the other is discarded.
                    if (_instance == null)
                    { System.Threading.Interlocked.CompareExchange(ref _instance, new ImportCustomersToTwilioPresenterHelper(), null); }
                    return _instance;
                }
            }

            #endregion

            #region IFormInstanceController Implementation

            public string CustomName { get { return ResourceHolder.GetString("ImportCustomersToTwilio"); } }

            public ImportCustomersToTwilioPresenter CreateInstance()
            {
                var form = new ImportCustomersToTwilioPresenter();

                // Initialize returns false when TryExecute reports a failure during setup. In that
                // case the form is disposed and null is returned instead of a half-built form.
                if (new ImportCustomersToTwilioController(form.View, new Client.Services.UmsMessageService(form), new Client.Services.UmsErrorService(form)).Initialize())
                {
                    return form;
                }
                form.Dispose();
                return null;
            }

            #endregion

        }
        #endregion

        /// <summary>
        /// The steps are listed in the order they run; each Description is the progress text shown
        /// while that step is active.
        /// </summary>
        private enum InternalProcessType
        {
            [Description("")]
            InitialLoad,

            [Description("Fetching customers...")]
            CustomerFetch,

            [Description("Looking up numbers...")]
            NumberLookup,

            [Description("Subscribing numbers...")]
            NumberSubscribe
        }
    }
}
