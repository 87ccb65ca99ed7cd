/*
 * Drives the email step of a customer contact wizard: it gathers a sender, recipient, subject,
 * rich-text body and attachments, and chooses which wizard page comes next. The constructor runs
 * ComposeEmailPageHelper, which loads message templates, merge fields, company details and active
 * mail settings through WcfFactoryController and wraps any failure in a FacadeException. On a
 * forward arrival, OnActivated takes the recipient list and the chosen delivery methods from the
 * review page. It shares that CustomersToContact collection by reference, so MailTo changes write
 * into the same customer objects the review page holds. CommunicationTypes acts as a queue of
 * delivery pages still to show: GetNextPageModelCore removes the current type and routes on what
 * is left, and a backward arrival puts it back at the front. Subject and body errors appear only
 * after ValidateMoveNextCore sets IsValidated.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Presentation.Behaviors;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.AMS;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Client.ExternalInterfaces.AMS;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.AMS;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.AMS;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Shared.Models.CustomerContactWizard;
using NORDABEX.UMS.Shared.Models.Notifications;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.Mail;
using System.Text;
using System.Windows.Forms;
using System.Windows.Input;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;

namespace NORDABEX.UMS.Client.ViewModels.Wizards.CustomerContactWizard
{
    using Company = NORDABEX.UMS.Shared.Models.Company;
    public class CustomerContactWizardComposeEmailPageViewModel : WizardPageViewModel
    {
        #region Private Variables

        private string _mailFrom;
        private string _mailTo;
        private string _subject;
        private string _messageBody;
        /// <summary>
        /// Character offset in Subject where DoAddMergeFieldToSubject inserts a merge-field token;
        /// the view is expected to keep it at the caret.
        /// </summary>
        private int _subjectInsertPosition;
        private ObservableCollection<AttachmentViewModel> _attachments;
        /// <summary>
        /// Both merge-field menus are rebuilt as new collections on every ResetMergeFields call, so
        /// these references change each time the page is reset.
        /// </summary>
        private ObservableCollection<ContextMenuViewModel> _availableBodyMergeFields;
        private ObservableCollection<ContextMenuViewModel> _availableSubjectMergeFields;

        /// <summary>
        /// Gates the error indexer: while false every column reports no error, so a fresh page
        /// shows no red fields until the user first tries to move on.
        /// </summary>
        private bool _isValidated;

        private DelegateCommand _addAttachmentsCommand;
        private DelegateCommand<AttachmentViewModel> _removeAttachmentCommand;
        #region CommunicationTypes
        private CommunicationType _communicationType;
        private bool _isEmail;
        private bool _isSMS;
        private bool _isRoboCall;
        /// <summary>
        /// Starts empty for a normal launch and is filled by OnActivated; the ACP constructor seeds
        /// it with Email alone. The list is changed in place (Clear, Add, Insert, Remove), so those
        /// edits raise no property change.
        /// </summary>
        private List<CommunicationType> _communicationTypes = new List<CommunicationType>();
        #endregion
        #region MessageTemplates

        /// <summary>
        /// True when at least one email-capable template exists after ResetMessageTemplates filters
        /// AllMessageTemplates.
        /// </summary>
        private bool _hasAvailableMessageTemplate;
        // Customers to communicate with from previous page
        /// <summary>
        /// This will either be a copy from Review Page or a shared collection item between the two view models with dual types to accommodate both pages.
        /// </summary>
        private ObservableCollection<CustomerContactWizardReviewViewModel> _customersToContact;
        /// <summary>
        /// Every template for the company, each with its matching communication-preference entries
        /// attached by MatchMessageTemplateToCommActivities.
        /// </summary>
        private ModelCollection<MessageTemplate> _allMessageTemplates;
        // Available MessageTemplates dropdown to choose from.
        private MessageTemplateViewModelCollection _messageTemplateViewModelCollection;
        // Selected MessageTemplate to Load
        private MessageTemplateViewModel _selectedMessageTemplate;
        /// <summary>
        /// Loaded once in ComposeEmailPageHelper and filtered into the subject and body menus by
        /// ResetMergeFields; it must be set before that method runs.
        /// </summary>
        private ModelCollection<MessageTemplateMergeField> _allMessageTemplateMergeFields;
        #endregion

        #endregion

        #region Public Properties

        /// <summary>
        /// Null whenever the page before this one is not a review page, including an ACP launch
        /// with no review step; callers below check for that.
        /// </summary>
        public CustomerContactWizardReviewPageViewModel PreviousViewModel => base.PreviousViewModel as CustomerContactWizardReviewPageViewModel;
        /// <summary>
        /// Expected to be null in CustomerContactWizardComposeEmailPage.
        /// Set to the review page when the wizard moves forward to this page.
        /// </summary>
        public CustomerContactWizardReviewPageViewModel ReviewPage { get; set; }

        /// <summary>
        /// Passes through the review page's limit options, or null when there is no review page.
        /// </summary>
        public BaseLimitOptionsViewModel BaseLimitOptions
        {
            get
            {
                if (PreviousViewModel == null)
                {
                    return null;
                }
                return PreviousViewModel.BaseLimitOptions;
            }
        }

        /// <summary>
        /// Public field filled from the active mail settings during construction; it raises no
        /// change notification, and the helper reads its default addresses while choosing MailTo
        /// and MailFrom.
        /// </summary>
        public MailSettings MailSettings;

        #region Communication Options
        /// <summary>
        /// current CommunicationType for this CustomerContactWizard section.
        /// Possible values:
        /// CommunicationType.Email
        /// CommunicationType.RoboCall
        /// CommunicationType.SMS
        /// </summary>
        public CommunicationType CommunicationType
        {
            get => _communicationType;
            set {
                if (_communicationType != value)
                {
                    _communicationType = value;
                    OnPropertyChanged(() => CommunicationType);
                }
            }
        }

        public List<CommunicationType> CommunicationTypes
        {
            get => _communicationTypes;
            set
            {
                if(_communicationTypes != value)
                {
                    _communicationTypes = value;
                    OnPropertyChanged(() => CommunicationTypes);
                }
            }
        }

        /// <summary>
        /// This is a slightly weird way to separate how users would access the SendEmail button. isEmail is paired with CommunicationTypes, 
        /// and SendEmail button should always correspond to selected 'IsEmail'.
        /// </summary>
        public bool IsEmail
        {
            get => _isEmail;
            set
            {
                if (_isEmail != value)
                {
                    _isEmail = value;
                    OnPropertyChanged(() => IsEmail);
                }
            }
        }

        /// <summary>
        /// This is a slightly weird way to separate how users would access the SendEmail button. isEmail is paired with CommunicationTypes, 
        /// and SendEmail button should always correspond to selected 'IsSMS'.
        /// </summary>
        public bool IsSMS
        {
            get => _isSMS;
            set
            {
                if (_isSMS != value)
                {
                    _isSMS = value;
                    OnPropertyChanged(() => IsSMS);
                }
            }
        }

        /// <summary>
        /// This is a slightly weird way to separate how users would access the SendEmail button. isEmail is paired with CommunicationTypes, 
        /// and SendEmail button should always correspond to selected 'IsRoboCall'.
        /// </summary>
        public bool IsRoboCall
        {
            get => _isRoboCall;
            set {
                if (_isRoboCall != value)
                {
                    _isRoboCall = value;
                    OnPropertyChanged(() => IsRoboCall);
                }
            }
        }


        /// <summary>
        /// Set only through the constructor; recipient editing is tied to it through
        /// IsMailToEnabled.
        /// </summary>
        private bool _isLaunchedFromACP = false;
        public bool IsMailToEnabled => IsLaunchedFromACP;

        /// <summary>
        /// Indicates email address is tied to Account or Location, and will automatically update within the wizard
        /// when handling multiple pages.
        /// </summary>
        public bool IsLaunchedFromACP
        {
            get => _isLaunchedFromACP;
            private set
            {
                if (_isLaunchedFromACP != value)
                {
                    _isLaunchedFromACP = value;
                    OnPropertyChanged(() => IsLaunchedFromACP);
                    // IsMailToEnabled has no backing field, so its change is announced here for
                    // bindings to pick up.
                    OnPropertyChanged(() => IsMailToEnabled);
                }
            }
        }


        #endregion

        #region Email-Related Options

        /// <summary>
        /// Error text per bound property, as with IDataErrorInfo. A null or empty column name
        /// checks Subject and MessageBody together. For example, once IsValidated is true, an empty
        /// Subject makes this["Subject"] return the base error text followed by the RVE_90021
        /// message.
        /// </summary>
        public override string this[string columnName]
        {
            get
            {
                StringBuilder errorMessage;

                if (!IsValidated)        // Submitted
                {
                    return string.Empty;
                }

                errorMessage = new StringBuilder(base[columnName]);

                if (string.IsNullOrEmpty(columnName) || columnName == "Subject")
                {
                    if (string.IsNullOrEmpty(Subject))
                    {
                        errorMessage.Append(Globalization.GetMessage(Enumerations.ClientExceptionName.RVE_90021));
                    }
                }

                if (string.IsNullOrEmpty(columnName) || columnName == "MessageBody")
                {
                    if (string.IsNullOrEmpty(MessageBody))
                    {
                        errorMessage.Append(Globalization.GetMessage(Enumerations.ClientExceptionName.RVE_90022));
                    }
                }
                return errorMessage.ToString();
            }
        }

        private bool IsValidEmail(string email)
        {
            try
            {
                var addr = new System.Net.Mail.MailAddress(email);
                return addr.Address == email;
            }
            catch
            {
                return false;
            }
        }

        public bool IsValidated
        {
            get { return _isValidated; }
            set
            {
                if (_isValidated != value)
                {
                    _isValidated = value;
                    // Every property is re-announced so the bound controls query the indexer again
                    // and show or clear their errors at once.
                    NotifyAllPropertiesChanged();
                }
            }
        }

        public string MailTo
        {
            get
            {
                return _mailTo;
            }
            set
            {
                if (_mailTo != value)
                {
                    _mailTo = value;
                    OnPropertyChanged(() => MailTo);
                    // Each change is copied straight into every customer record.
                    // CustomersToContact must already be assigned; the secondary constructor
                    // assigns it before setting MailTo.
                    UpdateMailToInModel(_mailTo);
                }
            }
        }
        /// <summary>
        /// Use this only when needed, notably when user switches between wizard pages
        /// and when preferences are likely to change
        /// </summary>
        /// <param name="mailTo"></param>
        private void UpdateMailToInModel(string mailTo)
        {
            // These are the same objects the review page lists after OnActivated shares the
            // collection, so the new address is visible there too.
            foreach ( var customer in CustomersToContact)
            {
                customer.EmailAddress = mailTo;
            }
        }
        #endregion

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
            get { return _messageBody; }
            set
            {
                if (_messageBody != value)
                {
                    _messageBody = value;
                    OnPropertyChanged(() => MessageBody);
                }
            }
        }
        /// <summary>
        /// Must lie between 0 and Subject.Length for an insert to happen; larger values are ignored
        /// by DoAddMergeFieldToSubject.
        /// </summary>
        public int SubjectInsertPosition
        {
            get { return _subjectInsertPosition; }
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

        public ObservableCollection<ContextMenuViewModel> BodyMergeFields
        {
            get
            {
                return _availableBodyMergeFields;
            }
            set
            {
                if (_availableBodyMergeFields != value)
                {
                    _availableBodyMergeFields = value;
                    OnPropertyChanged(() => BodyMergeFields);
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
                    OnPropertyChanged(() => MessageTemplateViewModelCollection);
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
                    OnPropertyChanged(() => AllMessageTemplates);
                }
            }
        }

        public MessageTemplateViewModel SelectedMessageTemplate
        {
            get { return _selectedMessageTemplate; }
            set
            {
                if (_selectedMessageTemplate != value)
                {
                    _selectedMessageTemplate = value;
                    OnPropertyChanged(() => SelectedMessageTemplate);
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
                    OnPropertyChanged(() => SubjectMergeFields);
                }
            }
        }

        #region Commands

        /// <summary>
        /// Reads Attachments, which the helper always creates. This value has no change event of
        /// its own; it refreshes through NotifyAllPropertiesChanged after each add or remove.
        /// </summary>
        public bool HasAttachments
        {
            get { return Attachments.Count > 0; }
        }

        public ICommand AddAttachmentsCommand
        {
            get { return _addAttachmentsCommand; }
        }

        public ICommand RemoveAttachmentCommand
        {
            get { return _removeAttachmentCommand; }
        }

        #endregion

                    #region MessageTemplate (Available and Selected), Merge Fields, Candidates for (Email, SMS, and RoboCall)
        // The customers to contact in this CustomerContactWizardComposeEmailPageViewModel
        // Initial Source is from CustomerContactWizardReviewPageViewModel
        /// <summary>
        /// Keep this in sync with PreviousViewModel.CustomersToContact (CustomerContactWizardReviewPage).
        /// </summary>
        public ObservableCollection<CustomerContactWizardReviewViewModel> CustomersToContact
        {
            get { return _customersToContact; }
            // Private setter: the collection comes only from the review page in OnActivated or
            // from the secondary constructor.
            private set
            {
                if (_customersToContact != value)
                {
                    _customersToContact = value;
                    OnPropertyChanged(() => CustomersToContact);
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
                    OnPropertyChanged(() => HasAvailableMessageTemplate);
                }
            }
        }

        #endregion

        #endregion

        #region Constructors

        /// <summary>
        /// An ACP launch fixes the delivery methods to email alone. A normal launch leaves the
        /// lists empty until OnActivated fills them from the review page. Loading the service data
        /// comes last, in the helper.
        /// </summary>
        public CustomerContactWizardComposeEmailPageViewModel(bool isLaunchedFromACP = false)
        {
            IsLaunchedFromACP = isLaunchedFromACP;
            if(IsLaunchedFromACP)
            {
                CommunicationType = CommunicationType.Email;
                CommunicationTypes = new List<CommunicationType>() { CommunicationType.Email };
                IsEmail = true;
                IsRoboCall = false;
                IsSMS = false;
            }
            ComposeEmailPageHelper();
        }

        /// <summary>
        /// Chaining to the first constructor means the helper has already created Attachments and
        /// loaded the merge-field list before this body uses them.
        /// </summary>
        public CustomerContactWizardComposeEmailPageViewModel(bool isLaunchedFromACP, int customerID, int locationID, string emailAddress,
            string accountNo, string locationNo, int personTypeID, string customerName, string subject, string messageBody, 
            AttachmentModel attachment = null) : this(isLaunchedFromACP)
        {
            // The attachment is added only when one is passed; the subject is set either way.
            if(attachment != null)
            {
                var attachments = new AttachmentViewModel(attachment);
                Attachments.Add(attachments);
            }
            Subject = subject;
            // The plain-text body is wrapped in a FlowDocument with one paragraph and one run,
            // then stored as XAML. MessageBody therefore always holds rich-text markup, not the
            // raw string.
            var fd = new System.Windows.Documents.FlowDocument();
            fd.Blocks.Add(new System.Windows.Documents.Paragraph(new System.Windows.Documents.Run(messageBody)));
            MessageBody = fd.ToXamlString(false);
            
            // Assigned through the field, so no change event fires. The list holds exactly one
            // customer, built from the arguments and stamped with the current company ID.
            _customersToContact = new ObservableCollection<CustomerContactWizardReviewViewModel>()
            {
                new CustomerContactWizardReviewViewModel(new CustomerContactWizardReviewModel()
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
            // Setting MailTo now also copies the address into that single customer.
            // ResetMergeFields then builds the menus, which the first constructor alone never
            // does.
            MailTo = emailAddress;
            ResetMergeFields();
        }

        #region ComposeEmailPage Helper
        /// <summary>
        /// Sets the page title and description, then loads the data. Fields are assigned directly
        /// rather than through properties, so no change events fire during construction.
        /// </summary>
        private void ComposeEmailPageHelper()
        {
            Name = ResourceHolder.GetString("CustomerContactWizard_Title");
            Description = ResourceHolder.GetString("CustomerContactWizard_ComposeEmailMessagePage_Description");

            try
            {
                // Runs first so AllMessageTemplates and the template dropdown exist before
                // anything else on the page reads them.
                GetMessageTemplates();

                // Reset ValidationStates;
                _isValidated = false;

                var CompanyDetails = WcfFactoryController.Invoke<ICompany, Company>(c => c.GetCompanyDetails(AccessManager.CompanyID));
                MailSettings = WcfFactoryController.Invoke<IAdministration, MailSettings>(objAdministration => objAdministration.GetActiveMailSettings());
               
                // When recipient editing is off, MailTo shows a resource description instead of an
                // address. During construction _mailTo is still null, so an enabled recipient
                // starts as an empty string.
                if(!IsMailToEnabled)
                {
                    _mailTo = ResourceHolder.GetString("CustomerContactWizard_MailToDisabled_Description");
                }
                else if (string.IsNullOrEmpty(_mailTo))
                {
                    _mailTo = "";
                }
                else
                {
                    _mailTo = MailSettings.DefaultToAddress;
                }

                // Sender is the company email when one is set, otherwise the mail settings'
                // default from-address.
                _mailFrom = string.IsNullOrEmpty(CompanyDetails.CompanyEmail) ? MailSettings.DefaultFromAddress : CompanyDetails.CompanyEmail;
                
                _subject = "";
                _messageBody = "";

                _attachments = new ObservableCollection<AttachmentViewModel>();
                _allMessageTemplateMergeFields = WcfFactoryController.Invoke<ICommonUtils, ModelCollection<MessageTemplateMergeField>>(c => c.ListMessageTemplateMergeFields());
                // CanDoAddAttachments always returns true.
                _addAttachmentsCommand = new DelegateCommand(DoAddAttachments, CanDoAddAttachments); // always true
                // Can run only for a non-null attachment, the one the view passes in.
                _removeAttachmentCommand = new DelegateCommand<AttachmentViewModel>(DoRemoveAttachment, CanDoRemoveAttachment); // always true unless no element

            }
            catch (FacadeException exception)
            {
                // Rewrapped with the same message so the original stays as the inner exception.
                throw new FacadeException(exception.Message, exception);
            }
            catch (Exception ex)
            {
                // Exceptions carrying no Data entries get a localized generic message (RVE_90024);
                // otherwise their own message is kept. Both are rethrown as FacadeException, so
                // construction fails either way.
                if (ex.Data.Count == 0)
                {
                    throw new FacadeException(Globalization.GetMessage(Enumerations.ClientExceptionName.RVE_90024), ex);
                }
                else
                {
                    throw new FacadeException(ex.Message, ex);
                }
            }
        }
        #endregion

        #region MessageTemplate Methods (Email, SMS, and RoboCall)
        /// <summary>
        /// Public so the list can be reloaded later. It makes two service calls, attaches each
        /// template's communication-preference entries, then rebuilds the email template dropdown.
        /// </summary>
        public void GetMessageTemplates()
        {
            var allCommPrefMessageTemplates = WcfFactoryController.Invoke<ICommonUtils, ModelCollection<CommunicationPreferenceMessageTemplate>>
                    (c => c.ListCommunicationPreferenceMessageTemplates(NORDABEXInit.CompanyID, null, true, null));

            // [ system_packaged message templates only ]
            // 1) Get UMS's message templates from AMSService
            // 2) Get UMS's allCommPrefMessageTemplates
            // 3) match templates to MatchMessageTemplateToCommActivities
            AllMessageTemplates = WcfFactoryController.Invoke<IAMSService, ModelCollection<MessageTemplate>>(a => a.GetMessageTemplateModels(AccessManager.CompanyID))
                   .Select(mt => MatchMessageTemplateToCommActivities(mt, allCommPrefMessageTemplates))
                   .ToModelCollection();

            ResetMessageTemplates();
        }

        /// <summary>
        /// A null template passes through as null. A null preference list leaves the property null,
        /// because the null-conditional chain stops before ToModelCollection.
        /// </summary>
        private MessageTemplate MatchMessageTemplateToCommActivities(MessageTemplate messageTemplate
            , IEnumerable<CommunicationPreferenceMessageTemplate> commPrefMessageTemplates)
        {
            if (messageTemplate is not null)
            {
                messageTemplate.CommunicationPreferenceMessageTemplates = 
                    commPrefMessageTemplates
                    ?.Where(cpmt => cpmt?.MessageTemplate?.MessageTemplateID == messageTemplate.MessageTemplateID)
                    .Select(cpmt =>
                    {
                        // Each selected entry is materialized before the next template is matched,
                        // and its MessageTemplate is cleared here. An entry therefore matches no
                        // later template and ends up attached to at most one template.
                        if (cpmt?.MessageTemplate is not null)
                        {
                            // avoid cyclic reference across Infrastructure jsonSerializer
                            cpmt.MessageTemplate = null;
                        }
                        return cpmt;
                    }
                    ).ToModelCollection() ?? null;
            }
            return messageTemplate;
        }

        /// <summary>
        /// Only templates flagged IsEmail reach the dropdown. A previous selection survives only if
        /// the list is non-empty and that selection is itself an email template; otherwise the
        /// selection becomes null.
        /// </summary>
        private void ResetMessageTemplates()
        {
            MessageTemplateViewModel messageTemplateViewModel = null;
            IEnumerable<MessageTemplateViewModel> messageTemplateViewModels = AllMessageTemplates
                .Where(mt => mt?.IsEmail ?? false)
                .Select(mt => MessageTemplateViewModel.FromModel(mt, true));
            MessageTemplateViewModelCollection = new MessageTemplateViewModelCollection(messageTemplateViewModels);
            HasAvailableMessageTemplate = MessageTemplateViewModelCollection.Count > 0;
            if (HasAvailableMessageTemplate)
            {
                messageTemplateViewModel = (SelectedMessageTemplate != null && SelectedMessageTemplate.IsEmail) ? SelectedMessageTemplate : null;
            }
            SelectedMessageTemplate = messageTemplateViewModel;
        }
        #endregion

        private void ResetMergeFields()
        {
            // Fresh collections stop repeated forward activations from adding the same fields
            // twice.
            _availableBodyMergeFields = new ObservableCollection<ContextMenuViewModel>();
            _availableSubjectMergeFields = new ObservableCollection<ContextMenuViewModel>();

            var excludedMergeFields = new int[]
            {
                    20,  // Mail to
                    22,  // Mail body
                    21,  // Mail From
                    19   // Subject
            };

            // Alias merge fields and the four listed header fields are left out of both menus.
            foreach (MessageTemplateMergeField mtmf in _allMessageTemplateMergeFields
                .Where(mtmf => !MergeFieldHelper.MergeFieldIsAlias(mtmf) && !excludedMergeFields.Contains(mtmf.MessageTemplateMergeFieldID)))
            {
                // Only subject items carry a command; it inserts the field's column name as a
                // [[...]] token at SubjectInsertPosition. Body items carry just the column name in
                // Tag.
                this.SubjectMergeFields.Add(new ContextMenuViewModel { DisplayName = mtmf.FieldName, Tag = mtmf.ColumnName, Command = new DelegateCommand<ContextMenuViewModel>(DoAddMergeFieldToSubject) });
                this.BodyMergeFields.Add(new ContextMenuViewModel { DisplayName = mtmf.FieldName, Tag = mtmf.ColumnName });
            }
            // The collections were assigned through their fields, so their change events are
            // raised here once both are filled.
            OnPropertyChanged(() => SubjectMergeFields);
            OnPropertyChanged(() => BodyMergeFields);
        }
        #endregion

        #region Public Methods

        #endregion

        #region Protected Methods

        protected override bool GetCanMoveNextCore()
        {
            return true;
        }

        protected override bool GetCanMoveBackCore()
        {
            return true;
        }

        /// <summary>
        /// Finish is never offered from this page; the wizard must go on to a delivery or results
        /// page.
        /// </summary>
        protected override bool GetCanFinishCore()
        {
            return false;
        }

        protected override bool GetCanCancelCore()
        {
            return true;
        }

        /// <summary>
        /// Forward arrival rebuilds the delivery queue from the review page in the order Email,
        /// RoboCall, SMS. RoboCall and SMS are added only when the review page also has customers
        /// reachable that way. This whole branch is skipped when there is no review page, so an ACP
        /// launch keeps its constructor settings.
        /// </summary>
        protected override void OnActivated(MoveDirection Direction)
        {
            switch (Direction)
            {
                case MoveDirection.Forward:
                    if (PreviousViewModel != null && PreviousViewModel.CustomersToContact != null)
                    {
                        CommunicationTypes.Clear();
                        if (PreviousViewModel.IsEmail)
                        {
                            CommunicationTypes.Add(CommunicationType.Email);
                        }
                        if (PreviousViewModel.IsRoboCall && PreviousViewModel.HasCustomersToRobocall)
                        {
                            CommunicationTypes.Add(CommunicationType.RoboCall);
                        }
                        if (PreviousViewModel.IsSMS && PreviousViewModel.HasCustomersToSMS)
                        {
                            CommunicationTypes.Add(CommunicationType.SMS);
                        }

                        ReviewPage = PreviousViewModel;
                        // The current type is set to Email even when the review page did not
                        // select email; in that case CommunicationTypes stays empty of Email.
                        CommunicationType = CommunicationType.Email;
                        // Shared by reference, not copied, so edits to customer records show on
                        // both pages.
                        CustomersToContact = PreviousViewModel.CustomersToContact;
                        IsEmail = true;
                        IsSMS = false;
                        IsRoboCall = false;

                        // Templates and merge-field menus are rebuilt on each forward arrival, and
                        // any earlier non-email template selection is dropped.
                        ResetMessageTemplates();
                        ResetMergeFields();
                    }
                    break;
                case MoveDirection.Backward:
                    // GetNextPageModelCore removed the current type when the wizard left this
                    // page, so it is put back at the front. For example, [Email, SMS] becomes
                    // [SMS] going forward and [Email, SMS] again on return.
                    CommunicationTypes.Insert(0, CommunicationType);
                    break;
                case MoveDirection.None:
                    break;
                default:
                    break;
            }

        }

        protected override void OnDeactivated(MoveDirection Direction)
        {
            switch (Direction)
            {
                case MoveDirection.Forward:
                    // An ACP launch writes the recipient into the customer records again on
                    // leaving, so later pages see the latest address.
                    if (IsLaunchedFromACP)
                    {
                        UpdateMailToInModel(MailTo);
                    }
                    break;
                case MoveDirection.Backward:
                case MoveDirection.None:
                    break;
                default:
                    break;
            }

        }

        protected override bool ValidateMoveNextCore()
        {
            // Set before IsValid is checked, so the indexer reports Subject and MessageBody errors
            // and the fields light up on the failed attempt.
            IsValidated = true;
            // Check for Errors before showing confirmation
            if (!IsValid)
            {
                return false;
            }

            // This message doesn't make sense when there are multiple deliver methods, 
            // but it already brings value if its the only one listed.
            if (CommunicationTypes.Count() == 0)
            {
                var customerCount = CustomersToContact.Count;
                string warningMessage = string.Empty;
                // The message resource differs when any reviewed customer has the person type
                // Contact or Owner.
                if (ReviewPage?.CustomersToContact.Where(x => x.PersonType == "Contact" || x.PersonType == "Owner").Count() > 0)
                {
                    warningMessage = CustomMessage.Get(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.RVE_90005), new string[] { customerCount.ToString(), (customerCount == 1) ? "" :  "s" });
                }
                else
                {
                    warningMessage = CustomMessage.Get(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.RVE_90014), new string[] { customerCount.ToString(), (customerCount == 1) ? "" :  "s" });
                }

                // if 'No', do not allow moveNext
                if(this.ShowMessageBox(Owner, warningMessage, "Customer Contact Wizard", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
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
        /// Removes the current type from the queue and routes on what remains: RoboCall at the
        /// front opens the robocall page, any other type opens the SMS page, and an empty queue
        /// goes to results. For example, [Email, RoboCall, SMS] becomes [RoboCall, SMS], which
        /// leads to the robocall page.
        /// </summary>
        protected override Type GetNextPageModelCore()
        {
            CommunicationTypes.Remove(CommunicationType);
            
            if (CommunicationTypes.Any())
            {
                if(CommunicationTypes.First() == CommunicationType.RoboCall)
                {
                    return typeof(CustomerContactWizardComposeRobocallPageViewModel);
                }
                return typeof(CustomerContactWizardComposeSMSPageViewModel);
            }

            return typeof(CustomerContactWizardResultsPageViewModel);
        }

        protected override Type GetBackPageModelCore()
        {
            return typeof(CustomerContactWizardReviewPageViewModel);
        }

        #endregion

        #region Commands

        private bool CanDoAddAttachments()
        {
            return true;
        }

        /// <summary>
        /// Opens a multi-select file picker; each chosen file becomes an attachment. A cancelled
        /// dialog adds nothing but still refreshes bindings, so HasAttachments stays current.
        /// </summary>
        private void DoAddAttachments()
        {
            if (!CanDoAddAttachments())
            {
                return;
            }

            var openFileDialog = new OpenFileDialog();
            openFileDialog.InitialDirectory = @"C:\";
            openFileDialog.Multiselect = true;
            openFileDialog.Filter = @"All files(*.*)|*.*";

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                foreach (string filePath in openFileDialog.FileNames)
                {
                    AttachmentViewModel item = AttachmentViewModel.Create(filePath);
                    _attachments.Add(item);
                }
            }
            NotifyAllPropertiesChanged();

            // Re-queries whether the remove command can run now that attachments may exist.
            _removeAttachmentCommand.RaiseCanExecuteChanged();
        }

        private bool CanDoRemoveAttachment(AttachmentViewModel vm)
        {
            if (vm == null)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Removing an item not in the list leaves it unchanged; the refresh updates
        /// HasAttachments.
        /// </summary>
        private void DoRemoveAttachment(AttachmentViewModel vm)
        {
            _attachments.Remove(vm);
            NotifyAllPropertiesChanged();
        }

        /// <summary>
        /// Inserts the merge token at the stored offset. For example, Subject "Hi " with position 3
        /// and tag "Name" becomes "Hi [[Name]]"; a position past the end leaves Subject unchanged.
        /// </summary>
        private void DoAddMergeFieldToSubject(ContextMenuViewModel vm)
        {
            if (SubjectInsertPosition <= Subject.Length)
            {
                this.Subject = Subject.Insert(SubjectInsertPosition, string.Format("[[{0}]]", vm.Tag));
            }
        }
        #endregion
    }
}
