/*
 * Backs the robocall step of a customer contact wizard. At construction it loads message
 * templates, mail settings and merge fields through WCF service calls. On forward activation it
 * takes its recipients and the list of channels still to compose from either the review page or
 * the email-compose page before it. It then rebuilds the template list and merge-field menus for
 * non-email mode. CommunicationTypes works as a queue of pending channels: this page removes its
 * own channel when choosing the next page, and puts it back at the front when the user returns to
 * it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.AMS;
using NORDABEX.UMS.Client.ViewModels.Common;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.AMS;
using NORDABEX.UMS.Shared.Models.CustomerContactWizard;
using System.Collections.ObjectModel;
using System.Windows.Input;
using NORDABEX.UMS.SDK.Client.ExternalInterfaces.AMS;
using NORDABEX.UMS.ExceptionManager;
using System.Windows.Forms;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.AMS;
using NORDABEX.UMS.Shared.Models.Notifications;

namespace NORDABEX.UMS.Client.ViewModels.Wizards.CustomerContactWizard
{
    /// <summary>
    /// A wizard page whose template filtering and merge-field lists depend on IsEmail, which
    /// OnActivated sets to false for this page.
    /// </summary>
    public class CustomerContactWizardComposeRobocallPageViewModel : WizardPageViewModel
    {
        #region Constructors

        /// <summary>
        /// Loading happens before the PropertyChanged subscription. So the SelectedMessageTemplate
        /// assignment made during loading does not trigger ResetMergeFields, and both merge-field
        /// collections stay null until ResetMergeFields first runs from OnActivated.
        /// </summary>
        public CustomerContactWizardComposeRobocallPageViewModel()
        {
            ComposeEmailPageHelper();

            this.PropertyChanged += ViewModel_PropertyChanged;
        }

        /// <summary>
        /// Builds one review entry from the arguments and makes no service calls, so templates,
        /// mail settings and attachment commands are left unset.
        /// </summary>
        public CustomerContactWizardComposeRobocallPageViewModel(int customerID, int locationID, string emailAddress,
            string accountNo, string locationNo, int personTypeID, string customerName)
        {
            // This is useful for design time only
            _customersToContact = new ObservableCollection<CustomerContactWizardReviewViewModel>
            {
                new CustomerContactWizardReviewViewModel(
                    new CustomerContactWizardReviewModel
                    {
                        CustomerID = customerID,
                        LocationID = locationID,
                        EmailAddress = emailAddress,
                        PrimaryCustomerAccountNo = accountNo,
                        LocationNo = locationNo,
                        PersonTypeID = personTypeID,
                        CustomerName = customerName,
                        CompanyID = NORDABEXInit.CompanyID
                    })
            };
            // With IsEmail false, no selected template and _allMessageTemplateMergeFields still
            // null, ResetMergeFields falls back to an empty sequence here, leaving both
            // merge-field lists empty.
            ResetMergeFields();
        }

        #endregion

        #region Methods
        /// <summary>
        /// Sets the page title and description from resources, loads templates, mail settings and
        /// merge fields, and creates the attachment commands. Any failure is rethrown as a
        /// FacadeException that wraps the original exception.
        /// </summary>
        private void ComposeEmailPageHelper()
        {
            Name = ResourceHolder.GetString("CustomerContactWizard_Title");
            Description = ResourceHolder.GetString("CustomerContactWizard_ComposeRobocallMessagePage_Description");
            try
            {
                // Runs while IsEmail still has its default of false, so ResetMessageTemplates
                // keeps only non-email templates and selects the first one, if any.
                GetMessageTemplates();
                _isValidated = false;
                // The active mail settings are kept in the public MailSettings field, and their
                // default from-address seeds MailFrom.
                MailSettings = WcfFactoryController.Invoke<IAdministration, MailSettings>(
                    objAdministration => objAdministration.GetActiveMailSettings());
                _mailFrom = MailSettings.DefaultFromAddress;
                _subject = "";
                _messageBody = "";
                _attachments = new ObservableCollection<AttachmentViewModel>();

                // The full merge-field list is what ResetMergeFields falls back to whenever a
                // template supplies no merge fields of its own.
                _allMessageTemplateMergeFields = WcfFactoryController.Invoke<ICommonUtils, ModelCollection<MessageTemplateMergeField>>(
                    c => c.ListMessageTemplateMergeFields());
                // Commands exist only on this constructor path; the design-time constructor leaves
                // both command fields null.
                _addAttachmentsCommand = new NORDABEX.UMS.Client.ViewModels.DelegateCommand(DoAddAttachments, CanDoAddAttachments);
                _removeAttachmentCommand = new NORDABEX.UMS.Client.ViewModels.DelegateCommand<AttachmentViewModel>(DoRemoveAttachment, CanDoRemoveAttachment);
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException facadeException)
            {
                // A facade exception is wrapped again with the same message, keeping the original
                // as the inner exception.
                throw new NORDABEX.UMS.ExceptionManager.FacadeException(facadeException.Message, facadeException);
            }
            catch (Exception exception)
            {
                // An exception with no Data entries gets a generic localized loading message;
                // otherwise its own message is carried into the FacadeException.
                if (exception.Data.Count == 0)
                    throw new NORDABEX.UMS.ExceptionManager.FacadeException(
                        Globalization.GetMessage(ClientExceptionName.UnknownLoadingCustomer), exception);

                throw new NORDABEX.UMS.ExceptionManager.FacadeException(exception.Message, exception);
            }
        }

        /// <summary>
        /// Fetches the company's communication-preference template links (with fixed arguments
        /// null, true, null) and all message templates. It attaches the matching links to each
        /// template, then refilters and reselects through ResetMessageTemplates. Because it is
        /// public, calling it again replaces AllMessageTemplates and may change the selection.
        /// </summary>
        public void GetMessageTemplates()
        {

            var allCommPrefMessageTemplates = WcfFactoryController.Invoke<ICommonUtils, ModelCollection<CommunicationPreferenceMessageTemplate>>(c =>
                c.ListCommunicationPreferenceMessageTemplates(NORDABEXInit.CompanyID, null, true, null));

            var allMessageTemplates = WcfFactoryController.Invoke<IAMSService, ModelCollection<MessageTemplate>>(a => a.GetMessageTemplateModels(AccessManager.CompanyID));

            AllMessageTemplates =
                allMessageTemplates.Select(mt => MatchMessageTemplateToCommActivities(mt, allCommPrefMessageTemplates)).ToModelCollection();

            ResetMessageTemplates();
        }

        /// <summary>
        /// Attaches each link whose MessageTemplate has this template's ID, then clears that
        /// back-reference on the shared link object. Once cleared, a link cannot match again. So if
        /// two templates share an ID, the second one receives an empty collection. A null template
        /// is returned unchanged, and a null link list sets the property to null.
        /// </summary>
        private MessageTemplate MatchMessageTemplateToCommActivities(MessageTemplate messageTemplate, IEnumerable<CommunicationPreferenceMessageTemplate> commPrefMessageTemplates)
        {
            if (messageTemplate != null)
            {
                messageTemplate.CommunicationPreferenceMessageTemplates =
                    commPrefMessageTemplates?.Where(cpmt => cpmt?.MessageTemplate?.MessageTemplateID == messageTemplate.MessageTemplateID)
                        .Select(cpmt =>
                        {
                            if (cpmt?.MessageTemplate != null) cpmt.MessageTemplate = null;
                            return cpmt;
                        })
                        .ToModelCollection();
            }

            return messageTemplate;
        }

        /// <summary>
        /// Keeps the templates whose IsEmail equals the page's IsEmail; null entries drop out
        /// because null?.IsEmail never equals a bool. The current selection is kept if it matches
        /// the mode. Otherwise, email mode selects nothing and non-email mode selects the first
        /// template. For example, in robocall mode with templates [A(email), B, C] and no
        /// selection, the collection becomes [B, C] and B is selected. With no matching templates,
        /// the selection becomes null.
        /// </summary>
        private void ResetMessageTemplates()
        {
            var mtvm = (MessageTemplateViewModel)null;

            var mtvmc = AllMessageTemplates.Where(mt => mt?.IsEmail == IsEmail).Select(mt =>
                MessageTemplateViewModel.FromModel(
                    mt));

            MessageTemplateViewModelCollection = new MessageTemplateViewModelCollection(mtvmc);
            // HasAvailableMessageTemplate is recomputed on each reset, so it reflects only
            // templates of the current mode.
            HasAvailableMessageTemplate = MessageTemplateViewModelCollection.Count > 0;

            if (HasAvailableMessageTemplate)
                mtvm = SelectedMessageTemplate != null && SelectedMessageTemplate.IsEmail == IsEmail
                    ? SelectedMessageTemplate
                    : IsEmail ? null : MessageTemplateViewModelCollection.First();

            SelectedMessageTemplate = mtvm;
        }

        /// <summary>
        /// Builds both merge-field menus from new collections on every call. In email mode the
        /// source is the full list. Otherwise the source is the fields collected from the selected
        /// template's preference links, with the full list as fallback when there are none. Alias
        /// fields and the four excluded IDs are skipped. Each remaining field adds one entry to
        /// each menu, showing FieldName and tagged with ColumnName; only subject entries carry a
        /// command.
        /// </summary>
        private void ResetMergeFields()
        {
            _availableBodyMergeFields = new ObservableCollection<ContextMenuViewModel>();
            _availableSubjectMergeFields = new ObservableCollection<ContextMenuViewModel>();

            // These enum values are cast to int and compared against MessageTemplateMergeFieldID
            // below.
            int[] excludedMergeFields = {
                (int) MergeField.ARInvoiceID,
                (int) MergeField.ARInvoiceTotal,
                (int) MergeField.AssessmentsTotal,
                (int) MergeField.TaxesDue
            };

            IEnumerable<MessageTemplateMergeField> messageTemplateMergeFields;
            if (IsEmail)
            {
                messageTemplateMergeFields = _allMessageTemplateMergeFields;
            }
            else
            {
                messageTemplateMergeFields = (SelectedMessageTemplate?.CommunicationPreferenceMessageTemplates?.Any() ?? false)
                    ? MergeFieldHelper.CollectMessageTemplateMergeFields(SelectedMessageTemplate.CommunicationPreferenceMessageTemplates)
                    : _allMessageTemplateMergeFields;
            }

            foreach (var mtmf in
                (messageTemplateMergeFields ?? Enumerable.Empty<MessageTemplateMergeField>()).Where(
                        mtmf => !MergeFieldHelper.MergeFieldIsAlias(mtmf) && !excludedMergeFields.Contains(mtmf.MessageTemplateMergeFieldID)))
            {
                SubjectMergeFields.Add(new ContextMenuViewModel
                {
                    DisplayName = mtmf.FieldName,
                    Tag = mtmf.ColumnName,
                    Command = new NORDABEX.UMS.Client.ViewModels.DelegateCommand<ContextMenuViewModel>(DoAddMergeFieldToSubject)
                });

                BodyMergeFields.Add(new ContextMenuViewModel
                {
                    DisplayName = mtmf.FieldName,
                    Tag = mtmf.ColumnName,

                });
            }

            // The collections were assigned to the fields directly, bypassing the setters, so
            // these two notifications are what tell bindings that the menus were replaced.
            OnPropertyChanged((() => SubjectMergeFields));
            OnPropertyChanged((() => BodyMergeFields));


        }

        /// <summary>
        /// Inserts the entry's tag wrapped in double brackets at SubjectInsertPosition. For
        /// example, Subject "Hi " at position 3 with tag FirstName becomes "Hi [[FirstName]]". A
        /// position past the end of Subject is ignored.
        /// </summary>
        private void DoAddMergeFieldToSubject(ContextMenuViewModel vm)
        {
            if (SubjectInsertPosition <= Subject.Length)
            {
                Subject = Subject.Insert(SubjectInsertPosition, $"[[{vm.Tag}]]");
            }
        }

        /// <summary>
        /// Specify whether the WizardPageViewModel can move to next page.
        /// </summary>
        protected override bool GetCanMoveNextCore()
        {
            // Next is always enabled; whether the move actually happens is decided in
            // ValidateMoveNextCore.
            return true;
        }

        /// <summary>
        /// Specify whether the WizardPageViewModel can move back to next page.
        /// </summary>
        protected override bool GetCanMoveBackCore()
        {
            return true;
        }

        /// <summary>    
        /// Specify whether the WizardPageViewModel can finish the wizard
        /// </summary>        
        protected override bool GetCanFinishCore()
        {
            // This page cannot finish the wizard; the user has to move forward from it.
            return false;
        }

        /// <summary>    
        /// Specify whether the WizardPageViewModel can cancel the wizard
        /// </summary>
        protected override bool GetCanCancelCore()
        {
            return true;
        }

        /// <summary>
        /// Set the wizard page navigation state when being activated via MoveNext or MoveBack logic
        /// </summary>
        /// <param name="Direction">The move direction (MoveNext or MoveBack)</param>
        protected override void OnActivated(MoveDirection Direction)
        {
            switch (Direction)
            {
                case MoveDirection.Forward:
                    // Arriving from the review page rebuilds the channel queue from that page's
                    // choices. RoboCall is added if it was chosen. SMS is added only if it was
                    // chosen and there are customers to SMS. The order is always RoboCall first,
                    // then SMS.
                    if (PreviousViewModel != null)
                    {
                        CommunicationTypes.Clear();
                        if (PreviousViewModel.IsRoboCall)
                        {
                            CommunicationTypes.Add(CommunicationType.RoboCall);
                        }

                        if (PreviousViewModel.IsSMS && PreviousViewModel.HasCustomersToSMS)
                        {
                            CommunicationTypes.Add(CommunicationType.SMS);
                        }

                        ReviewPage = PreviousViewModel;
                    }
                    else
                    {
                        // Arriving from the email page takes over its review page and the very
                        // same CommunicationTypes list instance. Later removals and inserts here
                        // therefore also change the email page's list.
                        ReviewPage = PreviousEmailViewModel.ReviewPage;
                        CommunicationTypes = PreviousEmailViewModel.CommunicationTypes;
                        EmailViewModel = PreviousEmailViewModel;
                    }

                    CommunicationType = CommunicationType.RoboCall;
                    // Recipients come from the review page either directly or through the email
                    // page's ReviewPage.
                    CustomersToContact = PreviousViewModel == null ? ReviewPage.CustomersToContact : PreviousViewModel.CustomersToContact;

                    // The mode flags are set before the resets because both resets filter on
                    // IsEmail.
                    IsEmail = false;
                    IsSMS = false;
                    IsRoboCall = true;
                    ResetMessageTemplates();
                    ResetMergeFields();
                    break;
                case MoveDirection.Back:
                    // A later page was reached after GetNextPageModelCore removed this page's
                    // channel. Reinserting it at the front restores the queue, for example turning
                    // [SMS] back into [RoboCall, SMS], so that the next forward move removes it
                    // again.
                    CommunicationTypes.Insert(0, CommunicationType);

                    break;
                default:
                    return;
            }
        }

        /// <summary>
        /// Restore page state when deactivating via MoveNext or MoveBack logic.
        /// </summary>
        /// <param name="Direction">The move direction (MoveNext or MoveBack)</param>
        protected override void OnDeactivated(MoveDirection Direction)
        {
            switch (Direction)
            {
                case MoveDirection.Forward:
                    // Forward navigation copies the selected template's text into MessageBody; with
                    // no selected template, MessageBody is cleared.
                    MessageBody = SelectedMessageTemplate?.Text;
                    break;

                case MoveDirection.Back:
                    // Drops the link to the email page; OnActivated sets it again when the page is
                    // next entered forward from the email page.
                    EmailViewModel = null;
                    break;

                default:
                    return;
            }
        }

        /// <summary>
        /// Sets IsValidated first, so the indexer starts reporting errors and all bindings refresh.
        /// A page with errors then stays put.
        /// </summary>
        protected override bool ValidateMoveNextCore()
        {
            IsValidated = true;

            if (!IsValid)
                return false;

            // An empty queue means no channel is left to send. The user is warned and may continue
            // with Yes or stay with No. The wording depends on whether any review recipient has
            // PersonType "Contact" or "Owner".
            if (CommunicationTypes.Count() == 0)
            {
                // The count and a plural suffix fill the message. For example, 1 gives "1" with
                // "", and 3 gives "3" with "s".
                var cnt = CustomersToContact.Count;
                var msg = string.Empty;
                if ((ReviewPage.CustomersToContact.Where(x => x.PersonType == "Contact" || x.PersonType == "Owner")).Count() > 0)
                {
                    msg = NORDABEX.UMS.Client.Common.CustomMessage.Get(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.NoCommunicationTypesSelectedWithContactsLocationOwners),
                           cnt.ToString(), cnt == 1 ? "" : "s");
                }
                else
                {
                    msg = NORDABEX.UMS.Client.Common.CustomMessage.Get(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.UnableToSendMessagesCustomerCommPreference),
                           cnt.ToString(), cnt == 1 ? "" : "s");
                }
                if (this.ShowMessageBox(Owner, msg,
                        "Customer Contact Wizard", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    return true;
                }
                return false;
            }
            return true;
        }


        protected override bool ValidateMoveBackCore()
        {
            return true;
        }

        /// <summary>
        /// Specifies the concrete view model type of the next page.
        /// </summary>
        /// <returns>The type of the next page.</returns>
        protected override Type GetNextPageModelCore()
        {
            // Each call removes the first entry equal to this page's channel. The SMS page follows
            // only if something is still queued and the review page has SMS customers; otherwise
            // the results page follows. For example, [RoboCall, SMS] goes to the SMS page, while
            // [RoboCall] goes to the results page.
            CommunicationTypes.Remove(CommunicationType);
            return CommunicationTypes.Any() && ReviewPage.HasCustomersToSMS
                ? typeof(CustomerContactWizardComposeSMSPageViewModel)
                : typeof(CustomerContactWizardResultsPageViewModel);
        }

        /// <summary>
        /// Specifies the concreate view model type of the back page.
        /// </summary>
        /// <returns>The type of the back page.</returns>
        protected override Type GetBackPageModelCore()
        {
            // Goes back to the review page when it was the previous page; otherwise goes back to
            // the email page.
            return PreviousViewModel == null
                ? typeof(CustomerContactWizardComposeEmailPageViewModel)
                : typeof(CustomerContactWizardReviewPageViewModel);
        }


        #region --Commands--

        private bool CanDoAddAttachments()
        {
            return true;
        }
        private void DoAddAttachments()
        {
            if (!CanDoAddAttachments()) return;

            // Opens a multi-select dialog for any file type and appends one AttachmentViewModel
            // per chosen file. Cancelling adds nothing, but the notifications below still run.
            var openFileDialog = new System.Windows.Forms.OpenFileDialog();

            openFileDialog.InitialDirectory = "C:\\";
            openFileDialog.Multiselect = true;
            openFileDialog.Filter = "All files(*.*)|*.*";

            if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                foreach (var fileName in openFileDialog.FileNames)
                {
                    var vm = AttachmentViewModel.Create(fileName);
                    _attachments.Add(vm);
                }
            }

            // A full notification is needed because HasAttachments is computed and raises no
            // change of its own; the remove command's enabled state is refreshed as well.
            NotifyAllPropertiesChanged();
            _removeAttachmentCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// A null argument, such as when nothing is selected, disables removal.
        /// </summary>
        private bool CanDoRemoveAttachment(AttachmentViewModel vm)
        {
            if (vm == null) return false;
            return true;
        }
        private void DoRemoveAttachment(AttachmentViewModel vm)
        {
            // Removing an item that is not in the collection leaves it unchanged.
            _attachments.Remove(vm);
            NotifyAllPropertiesChanged();
        }

        /// <summary>
        /// Template changes rebuild the merge-field menus only outside email mode, since email mode
        /// always uses the full merge-field list.
        /// </summary>
        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(SelectedMessageTemplate) && !IsEmail)
            {
                ResetMergeFields();
            }
        }

        #endregion //Commands

        #endregion //Methods

        #region Properties

        #region Local Fields

        private string _mailFrom;
        private string _subject;
        private string _messageBody;
        /// <summary>
        /// Holds RobocallMessageBody; nothing in this class assigns it apart from the property
        /// setter.
        /// </summary>
        private string _robocallMessageBody;
        private int _subjectInsertPosition;
        private ObservableCollection<AttachmentViewModel> _attachments;
        private ObservableCollection<ContextMenuViewModel> _availableBodyMergeFields;
        private ObservableCollection<ContextMenuViewModel> _availableSubjectMergeFields;
        /// <summary>
        /// Stays false until the first ValidateMoveNextCore call; until then the indexer reports no
        /// errors.
        /// </summary>
        private bool _isValidated;
        private DelegateCommand _addAttachmentsCommand;
        private DelegateCommand<AttachmentViewModel> _removeAttachmentCommand;
        private CommunicationType _communicationType;
        /// <summary>
        /// The pending-channel queue; it can be replaced by the email page's instance in
        /// OnActivated.
        /// </summary>
        private List<CommunicationType> _communicationTypes = new List<CommunicationType>();
        private bool _isEmail;
        private bool _isSMS;
        private bool _isRoboCall;
        private bool _hasAvailableMessageTemplate;
        private ObservableCollection<CustomerContactWizardReviewViewModel> _customersToContact;
        private ModelCollection<MessageTemplate> _allMessageTemplates;
        private MessageTemplateViewModelCollection _messageTemplateViewModelCollection;
        private MessageTemplateViewModel _selectedMessageTemplate;
        private ModelCollection<MessageTemplateMergeField> _allMessageTemplateMergeFields;

        /// <summary>
        /// Filled once by ComposeEmailPageHelper; it stays null on the design-time path.
        /// </summary>
        public MailSettings MailSettings;
        #endregion

        #region Public
        /// <summary>
        /// Typed views of the base page's predecessor. Each is null unless the predecessor is of
        /// that exact page type; OnActivated treats "not the review page" as "the email page".
        /// </summary>
        public CustomerContactWizardReviewPageViewModel PreviousViewModel =>
            base.PreviousViewModel as CustomerContactWizardReviewPageViewModel;

        public CustomerContactWizardComposeEmailPageViewModel PreviousEmailViewModel
        => base.PreviousViewModel as CustomerContactWizardComposeEmailPageViewModel;

        /// <summary>
        /// Set on forward activation from the email page and cleared on backward deactivation.
        /// </summary>
        public CustomerContactWizardComposeEmailPageViewModel EmailViewModel { get; set; }

        public CustomerContactWizardReviewPageViewModel ReviewPage { get; set; }

        /// <summary>
        /// Available only when the page was reached from the review page; otherwise null.
        /// </summary>
        public BaseLimitOptionsViewModel BaseLimitOptions =>
            PreviousViewModel?.BaseLimitOptions;


        /// <summary>
        /// Returns an empty string until validation has been requested. A null or empty column name
        /// asks for all errors, which are appended to the base errors. Both checks here apply only
        /// when IsEmail is true, so after OnActivated sets IsEmail to false only the base errors
        /// come through.
        /// </summary>
        public override string this[string columnName]
        {
            get
            {
                if (!IsValidated) return string.Empty;

                var sb = new StringBuilder(base[columnName]);

                if ((string.IsNullOrEmpty(columnName) || (columnName == nameof(Subject))))
                {
                    if (IsEmail && string.IsNullOrEmpty(Subject))
                    {
                        sb.Append(Globalization.GetMessage(ClientExceptionName.EmailMissingSubject));
                    }
                }

                if ((string.IsNullOrEmpty(columnName) || (columnName == nameof(MessageBody))))
                {
                    if (string.IsNullOrEmpty(MessageBody) && IsEmail)
                    {
                        sb.Append(Globalization.GetMessage(ClientExceptionName.EmailFromAddressInvalid));
                    }

                }

                return sb.ToString();
            }
        }

        /// <summary>
        /// Changing this flag notifies every property so that bound error displays re-read the
        /// indexer.
        /// </summary>
        public bool IsValidated
        {
            get
            {
                return _isValidated;
            }
            set
            {
                if (_isValidated != value)
                {
                    _isValidated = value;
                    NotifyAllPropertiesChanged();
                }
            }
        }
        public string MailFrom
        {
            get
            {
                return _mailFrom;
            }
            set
            {
                if (_mailFrom != value)
                {
                    _mailFrom = value;
                    OnPropertyChanged(() => MailFrom);
                }
            }
        }

        public string Subject
        {
            get
            {
                return _subject;
            }
            set
            {
                if (_subject != value)
                {
                    _subject = value;
                    OnPropertyChanged(() => Subject);
                }
            }
        }

        public string MessageBody
        {
            get
            {
                return _messageBody;
            }
            set
            {
                if (_messageBody != value)
                {
                    _messageBody = value;
                    OnPropertyChanged(() => MessageBody);
                }
            }
        }

        public string RobocallMessageBody
        {
            get
            {
                return _robocallMessageBody;
            }
            set
            {
                if (_robocallMessageBody != value)
                {
                    _robocallMessageBody = value;
                    OnPropertyChanged(() => RobocallMessageBody);
                }
            }
        }

        /// <summary>
        /// Character index used by DoAddMergeFieldToSubject; it is compared against Subject.Length
        /// before inserting.
        /// </summary>
        public int SubjectInsertPosition
        {
            get
            {
                return _subjectInsertPosition;
            }
            set
            {
                if (_subjectInsertPosition != value)
                {
                    _subjectInsertPosition = value;
                    OnPropertyChanged(() => SubjectInsertPosition);
                }
            }
        }

        public ObservableCollection<AttachmentViewModel> Attachments
        {
            get
            {
                return _attachments;
            }
            set
            {
                if (_attachments != value)
                {
                    _attachments = value;
                    OnPropertyChanged(() => Attachments);
                }
            }
        }

        public CommunicationType CommunicationType
        {
            get { return _communicationType; }
            set
            {
                if (_communicationType != value)
                {
                    _communicationType = value;
                    OnPropertyChanged((() => CommunicationType));
                }
            }
        }

        /// <summary>
        /// The setter notifies only when the list reference is replaced; Add, Insert, Remove and
        /// Clear on the List raise no change events.
        /// </summary>
        public List<CommunicationType> CommunicationTypes
        {
            get { return _communicationTypes; }
            set
            {
                if (_communicationTypes != value)
                {
                    _communicationTypes = value;
                    OnPropertyChanged((() => CommunicationTypes));
                }
            }
        }

        public bool IsEmail
        {
            get { return _isEmail; }
            set
            {
                if (_isEmail != value)
                {
                    _isEmail = value;
                    OnPropertyChanged((() => IsEmail));
                }
            }
        }

        public bool IsSMS
        {
            get { return _isSMS; }
            set
            {
                if (_isSMS != value)
                {
                    _isSMS = value;
                    OnPropertyChanged((() => IsSMS));
                }
            }
        }

        public bool IsRoboCall
        {
            get { return _isRoboCall; }
            set
            {
                if (_isRoboCall != value)
                {
                    _isRoboCall = value;
                    OnPropertyChanged((() => IsRoboCall));
                }
            }
        }

        public bool HasAvailableMessageTemplate
        {
            get { return _hasAvailableMessageTemplate; }
            set
            {
                if (_hasAvailableMessageTemplate != value)
                {
                    _hasAvailableMessageTemplate = value;
                    OnPropertyChanged((() => HasAvailableMessageTemplate));
                }
            }
        }

        public ObservableCollection<ContextMenuViewModel> BodyMergeFields
        {
            get { return _availableBodyMergeFields; }
            set
            {
                if (_availableBodyMergeFields != value)
                {
                    _availableBodyMergeFields = value;
                    OnPropertyChanged((() => BodyMergeFields));
                }
            }
        }

        public MessageTemplateViewModelCollection MessageTemplateViewModelCollection
        {
            get { return _messageTemplateViewModelCollection; }
            set
            {
                if (_messageTemplateViewModelCollection != value)
                {
                    _messageTemplateViewModelCollection = value;
                    OnPropertyChanged((() => MessageTemplateViewModelCollection));
                }
            }
        }

        public ModelCollection<MessageTemplate> AllMessageTemplates
        {
            get { return _allMessageTemplates; }
            set
            {
                if (_allMessageTemplates != value)
                {
                    _allMessageTemplates = value;
                    OnPropertyChanged((() => AllMessageTemplates));
                }
            }
        }

        /// <summary>
        /// A change here also reaches ViewModel_PropertyChanged, which rebuilds the merge-field
        /// menus in non-email mode.
        /// </summary>
        public MessageTemplateViewModel SelectedMessageTemplate
        {
            get { return _selectedMessageTemplate; }
            set
            {
                if (_selectedMessageTemplate != value)
                {
                    _selectedMessageTemplate = value;
                    OnPropertyChanged((() => SelectedMessageTemplate));
                }
            }
        }

        public ObservableCollection<ContextMenuViewModel> SubjectMergeFields
        {
            get { return _availableSubjectMergeFields; }
            set
            {
                if (_availableSubjectMergeFields != value)
                {
                    _availableSubjectMergeFields = value;
                    OnPropertyChanged((() => SubjectMergeFields));
                }
            }
        }

        /// <summary>
        /// Has no change notification of its own; the attachment commands refresh it through
        /// NotifyAllPropertiesChanged.
        /// </summary>
        public bool HasAttachments => Attachments.Count > 0;

        public ICommand AddAttachmentsCommand => _addAttachmentsCommand;
        public ICommand RemoveAttachmentCommand => _removeAttachmentCommand;

        /// <summary>
        /// Assigned only in OnActivated, or directly through the field by the design-time
        /// constructor.
        /// </summary>
        public ObservableCollection<CustomerContactWizardReviewViewModel> CustomersToContact
        {
            get
            {
                return _customersToContact;
            }
            private set
            {
                if (_customersToContact != value)
                {
                    _customersToContact = value;
                    OnPropertyChanged(() => CustomersToContact);
                }
            }
        }

        #endregion
        #endregion
    }
}
