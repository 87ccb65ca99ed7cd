/*
 * Backs the SMS step of the customer contact wizard. When constructed, it loads message templates,
 * merge fields and mail settings from services, then tracks subject, body and attachment edits for
 * binding. The constructor finishes loading before it subscribes to its own PropertyChanged; after
 * that, choosing a different template rebuilds the merge-field menus. When the page is activated
 * going backward, it takes its recipients, the CommunicationTypes list and sibling page references
 * from whichever page precedes it (review, email or robocall). It then switches to SMS mode and
 * refreshes templates and merge fields. Moving next removes SMS from the list and leads to the
 * results page, and Finish is never enabled here.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels.AMS;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Wizards;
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
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Windows.Input;

namespace NORDABEX.UMS.Client.ViewModels.Wizards.CustomerContactWizard
{
    public class CustomerContactWizardComposeSMSPageViewModel : WizardPageViewModel
    {
        #region Member variables

        #region Properties

        private string _mailFrom;
        private string _subject;
        private string _messageBody;
        private string _robocallMessageBody;
        private string _smsMessageBody;
        /// <summary>
        /// Caret index in Subject where DoAddMergeFieldToSubject inserts a token. A value past
        /// Subject.Length makes that insert do nothing.
        /// </summary>
        private int _subjectInsertPosition;
        private ObservableCollection<AttachmentViewModel> _attachments;
        private ObservableCollection<ContextMenuViewModel> _availableBodyMergeFields;
        private ObservableCollection<ContextMenuViewModel> _availableSubjectMergeFields;
        /// <summary>
        /// Stays false until ValidateMoveNextCore runs, so the indexer reports no errors while the
        /// user is still typing.
        /// </summary>
        private bool _isValidated;
        private DelegateCommand _addAttachmentsCommand;
        private DelegateCommand<AttachmentViewModel> _removeAttachmentCommand;

        #endregion

        #region WizardItemsInfo

        private CommunicationType _communicationType;
        /// <summary>
        /// On backward activation from the email or robocall page, this is replaced by that page's
        /// list reference. The Remove in GetNextPageModelCore and the Add and Clear calls here then
        /// change the list both pages hold.
        /// </summary>
        private List<CommunicationType> _communicationTypes = new List<CommunicationType>();
        private bool _isEmail;
        private bool _isSMS;
        private bool _isRoboCall;
        private bool _hasAvailableMessageTemplate;
        private ObservableCollection<CustomerContactWizardReviewViewModel> _customersToContact;
        /// <summary>
        /// All company templates, each given its matching communication-preference entries by
        /// MatchMessageTemplateToCommActivities. ResetMessageTemplates filters this into the view
        /// collection.
        /// </summary>
        private ModelCollection<MessageTemplate> _allMessageTemplates;
        private MessageTemplateViewModelCollection _messageTemplateViewModelCollection;
        private MessageTemplateViewModel _selectedMessageTemplate;
        /// <summary>
        /// Full merge-field list from the service. ResetMergeFields falls back to it in email mode
        /// or when the selected template has no communication-preference entries.
        /// </summary>
        private ModelCollection<MessageTemplateMergeField> _allMessageTemplateMergeFields;

        #endregion
        #endregion

        /// <summary>
        /// These three properties cast the same base PreviousViewModel with as, so for a given
        /// predecessor at most one is non-null. OnActivated and GetBackPageModelCore test them in
        /// the order review, email, robocall.
        /// </summary>
        public CustomerContactWizardReviewPageViewModel PreviousViewModel => base.PreviousViewModel as CustomerContactWizardReviewPageViewModel;
        public CustomerContactWizardComposeEmailPageViewModel PreviousEmailViewModel => base.PreviousViewModel as CustomerContactWizardComposeEmailPageViewModel;
        public CustomerContactWizardComposeRobocallPageViewModel PreviousRobocallViewModel => base.PreviousViewModel as CustomerContactWizardComposeRobocallPageViewModel;
        public CustomerContactWizardComposeEmailPageViewModel EmailViewModel { get; set; }
        public CustomerContactWizardComposeRobocallPageViewModel RobocallViewModel { get; set; }
        public CustomerContactWizardReviewPageViewModel ReviewPage { get; set; }
        /// <summary>
        /// Null unless the preceding page is the review page.
        /// </summary>
        public BaseLimitOptionsViewModel BaseLimitOptions => PreviousViewModel is null ? null : PreviousViewModel.BaseLimitOptions;
        /// <summary>
        /// Filled in ComposeEmailPageHelper from GetActiveMailSettings, and its DefaultFromAddress
        /// becomes the initial MailFrom.
        /// </summary>
        public MailSettings MailSettings;

        #region Properties
        /// <summary>
        /// Returns per-column error text, and a null or empty columnName collects errors for every
        /// checked column. Before IsValidated is set it returns empty text. The subject and body
        /// checks only fire in email mode, so with IsEmail false (as OnActivated sets it) only the
        /// base class text remains.
        /// </summary>
        public override string this[string columnName]
        {
            get
            {
                if (!IsValidated)
                    return string.Empty;

                var result = new StringBuilder(base[columnName]);

                if (string.IsNullOrEmpty(columnName) || columnName == "Subject")
                {
                    if (IsEmail && string.IsNullOrEmpty(Subject))
                        result.Append(Globalization.GetMessage(ClientExceptionName.CustomerContactWizard_PleaseSpecifyEmailSubject));
                }

                if (string.IsNullOrEmpty(columnName) || columnName == "MessageBody")
                {
                    if (string.IsNullOrEmpty(MessageBody) && IsEmail)
                        result.Append(Globalization.GetMessage(ClientExceptionName.CustomerContactWizard_PleaseSpecifyEmailMessageBody));
                }

                return result.ToString();
            }
        }
        public bool IsValidated
        {
            get { return _isValidated; }
            // Calls NotifyAllPropertiesChanged rather than a single notification, because every
            // bound column's indexer result changes once validation is switched on.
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
            get { return _mailFrom; }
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
            get { return _subject; }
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
        public string SMSMessageBody
        {
            get { return _smsMessageBody; }
            set
            {
                if (_smsMessageBody != value)
                {
                    _smsMessageBody = value;
                    OnPropertyChanged(() => SMSMessageBody);
                }
            }
        }
        public string RobocallMessageBody
        {
            get { return _robocallMessageBody; }
            set
            {
                if (_robocallMessageBody != value)
                {
                    _robocallMessageBody = value;
                    OnPropertyChanged(() => RobocallMessageBody);
                }
            }
        }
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
            get { return _attachments; }
            set
            {
                if (_attachments != value)
                {
                    _attachments = value;
                    OnPropertyChanged(() => Attachments);
                }
            }
        }
        #region WizardITemsInfo properties
        public CommunicationType CommunicationType
        {
            get
            {
                return _communicationType;
            }
            set
            {
                if (_communicationType != value)
                {
                    _communicationType = value;
                    OnPropertyChanged(() => CommunicationType);
                }
            }
        }
        public List<CommunicationType> CommunicationTypes
        {
            get
            {
                return _communicationTypes;
            }
            set
            {
                if (_communicationTypes != value)
                {
                    _communicationTypes = value;
                    OnPropertyChanged(() => CommunicationTypes);
                }
            }
        }
        public bool IsEmail
        {
            get
            {
                return _isEmail;
            }
            set
            {
                if (_isEmail != value)
                {
                    _isEmail = value;
                    OnPropertyChanged(() => IsEmail);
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
                    OnPropertyChanged(() => IsSMS);
                }
            }
        }
        public bool IsRoboCall
        {
            get
            {
                return _isRoboCall;
            }
            set
            {
                if (_isRoboCall != value)
                {
                    _isRoboCall = value;
                    OnPropertyChanged(() => IsRoboCall);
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
            get
            {
                return _availableSubjectMergeFields;
            }
            set
            {
                if (_availableSubjectMergeFields != value)
                {
                    _availableSubjectMergeFields = value;
                    OnPropertyChanged(() => SubjectMergeFields);
                }
            }
        }
        #endregion
        /// <summary>
        /// Reads Attachments directly, so it needs ComposeEmailPageHelper to have created the
        /// collection. It has no setter to announce its own change, which is why the attachment
        /// handlers call NotifyAllPropertiesChanged.
        /// </summary>
        public bool HasAttachments
        {
            get
            {
                return Attachments.Count > 0;
            }
        }
        #region Commands
        public ICommand AddAttachmentsCommand => _addAttachmentsCommand;
        public ICommand RemoveAttachmentCommand => _removeAttachmentCommand;
        /// <summary>
        /// The private setter is used from OnActivated. The single-customer constructor writes the
        /// field directly instead, so no notification is raised there.
        /// </summary>
        public ObservableCollection<CustomerContactWizardReviewViewModel> CustomersToContact
        {
            get { return _customersToContact; }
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
        /// <summary>
        /// Subscribing after ComposeEmailPageHelper matters. Otherwise the template selection made
        /// during loading would run ResetMergeFields before _allMessageTemplateMergeFields is
        /// fetched.
        /// </summary>
        public CustomerContactWizardComposeSMSPageViewModel()
        {
            ComposeEmailPageHelper();
            PropertyChanged += ViewModel_PropertyChanged;
        }
        /// <summary>
        /// Builds a one-recipient list from the given customer details, tagged with the current
        /// NORDABEXInit.CompanyID, and then builds the merge-field menus. That last step relies on
        /// this() having loaded the merge-field list first.
        /// </summary>
        public CustomerContactWizardComposeSMSPageViewModel(bool isLaunchedFromACP, int customerID, int locationID, string emailAddress, string accountNo, string locationNo, int personTypeID, string customerName) : this()
        {
            _customersToContact = new ObservableCollection<CustomerContactWizardReviewViewModel>()
            {
                new CustomerContactWizardReviewViewModel
                (
                    new CustomerContactWizardReviewModel()
                    {
                        CustomerID = customerID,
                        LocationID = locationID,
                        EmailAddress = emailAddress,
                        PrimaryCustomerAccountNo = accountNo,
                        LocationNo = locationNo,
                        PersonTypeID = personTypeID,
                        CustomerName = customerName,
                        CompanyID = NORDABEXInit.CompanyID
                    }
                )
            };
            ResetMergeFields();
        }
        /// <summary>
        /// Loads templates, mail settings and merge fields, and creates the commands. Any failure
        /// is rethrown as FacadeException. An existing FacadeException keeps its message, an
        /// exception with an empty Data dictionary gets the localized loading-error message, and
        /// one carrying Data keeps its own message.
        /// </summary>
        private void ComposeEmailPageHelper()
        {
            Name = ResourceHolder.GetString("CustomerContactWizard_Title");
            Description = ResourceHolder.GetString("CustomerContactWizard_ComposeSMSMessagePage_Description");

            try
            {
                // Runs while IsEmail still has its default false, so the initial template list
                // holds only templates whose IsEmail is false.
                GetMessageTemplates();

                _isValidated = false;

                MailSettings = WcfFactoryController.Invoke<IAdministration,MailSettings>(objAdministration => objAdministration.GetActiveMailSettings());               

                _mailFrom = MailSettings.DefaultFromAddress;
                // Set to empty rather than null so DoAddMergeFieldToSubject can read
                // Subject.Length.
                _subject = "";
                _messageBody = "";
                _attachments = new ObservableCollection<AttachmentViewModel>();
                _allMessageTemplateMergeFields = WcfFactoryController.Invoke<ICommonUtils, ModelCollection<MessageTemplateMergeField>>(c => c.ListMessageTemplateMergeFields());

                _addAttachmentsCommand = new DelegateCommand(DoAddAttachments, CanDoAddAttachments);
                // The remove command receives the attachment as its parameter, and
                // CanDoRemoveAttachment decides whether it may run.
                _removeAttachmentCommand = new DelegateCommand<AttachmentViewModel>(DoRemoveAttachment, CanDoRemoveAttachment);
            }
            catch (FacadeException ex)
            {
                throw new FacadeException(ex.Message, ex);
            }
            catch (Exception ex)
            {
                if (ex.Data.Count == 0)
                {
                    throw new FacadeException(Globalization.GetMessage(ClientExceptionName.CustomerContactWizard_ErrorOccuredWhileLoading), ex);
                }
                else
                {
                    throw new FacadeException(ex.Message, ex);
                }
            }
        }
        /// <summary>
        /// Fetches the company's communication-preference template links and all message templates,
        /// and attaches the matching links to each template. It then rebuilds the filtered view
        /// collection and the selection.
        /// </summary>
        public void GetMessageTemplates()
        {
            var allCommPrefMessageTemplates = WcfFactoryController.Invoke<ICommonUtils, ModelCollection<CommunicationPreferenceMessageTemplate>>(c => c.ListCommunicationPreferenceMessageTemplates(NORDABEXInit.CompanyID, null, true, null));

            AllMessageTemplates = WcfFactoryController.Invoke<IAMSService, ModelCollection<MessageTemplate>>(a => a.GetMessageTemplateModels(AccessManager.CompanyID)).Select(mt => MatchMessageTemplateToCommActivities(mt, allCommPrefMessageTemplates)).ToModelCollection();
            ResetMessageTemplates();
        }
        /// <summary>
        /// Keeps only links whose MessageTemplate ID equals this template's and clears each kept
        /// link's own MessageTemplate reference, mutating the link objects in place. A null
        /// template is returned unchanged. A null link list leaves the property null, because the
        /// null-conditional chain stops before Where.
        /// </summary>
        private MessageTemplate MatchMessageTemplateToCommActivities(MessageTemplate messageTemplate, IEnumerable<CommunicationPreferenceMessageTemplate> commPrefMessageTemplates)
        {
            if (messageTemplate is not null)
            {
                messageTemplate.CommunicationPreferenceMessageTemplates = commPrefMessageTemplates?.Where(cpmt => cpmt?.MessageTemplate?.MessageTemplateID == messageTemplate.MessageTemplateID)
                                                                                                  .Select(cpmt => { if (cpmt?.MessageTemplate is not null) { cpmt.MessageTemplate = null; } return cpmt; })
                                                                                                  .ToModelCollection();
            }
            return messageTemplate;
        }
        /// <summary>
        /// Templates whose IsEmail equals the page's mode go into the view collection, and null
        /// entries drop out because null?.IsEmail never equals a bool. A current selection of the
        /// same mode is kept; otherwise email mode selects nothing and SMS mode takes the first
        /// template. Example: with IsEmail false and no selection, null == false is false, so
        /// First() is chosen.
        /// </summary>
        private void ResetMessageTemplates()
        {
            MessageTemplateViewModel selected = null;
            IEnumerable<MessageTemplateViewModel> messageTemplateViewModels = AllMessageTemplates.Where(mt => mt?.IsEmail == IsEmail).Select(mt => MessageTemplateViewModel.FromModel(mt));
            MessageTemplateViewModelCollection = new MessageTemplateViewModelCollection(messageTemplateViewModels);
            HasAvailableMessageTemplate = MessageTemplateViewModelCollection.Count > 0;

            if (HasAvailableMessageTemplate)
            {
                selected = (SelectedMessageTemplate?.IsEmail == IsEmail) ? SelectedMessageTemplate : (IsEmail) ? null : MessageTemplateViewModelCollection.First();
            }

            SelectedMessageTemplate = selected;
        }
        /// <summary>
        /// Rebuilds both menus from scratch by assigning fresh collections to the fields. Both
        /// notifications are raised once at the end rather than per item.
        /// </summary>
        private void ResetMergeFields()
        {
            _availableBodyMergeFields = new ObservableCollection<ContextMenuViewModel>();
            _availableSubjectMergeFields = new ObservableCollection<ContextMenuViewModel>();

            // Merge fields with these IDs are never offered in either menu.
            var excludedMergeFields = new[] { 20, 22, 21, 19 };

            // In SMS mode, a selected template with communication-preference entries limits the
            // menu to the fields MergeFieldHelper collects from those entries. Otherwise the full
            // service list is used.
            var mergeFields = (!IsEmail && SelectedMessageTemplate?.CommunicationPreferenceMessageTemplates?.Any() == true)
                                        ? MergeFieldHelper.CollectMessageTemplateMergeFields(SelectedMessageTemplate.CommunicationPreferenceMessageTemplates )
                                        : _allMessageTemplateMergeFields;

            // Alias fields are skipped as well. Each remaining field yields a subject entry whose
            // command inserts its ColumnName token, and a body entry that carries the same Tag but
            // has no command.
            foreach (var mtmf in mergeFields.Where(mtmf => !MergeFieldHelper.MergeFieldIsAlias(mtmf)
                                                           && !excludedMergeFields.Contains(mtmf.MessageTemplateMergeFieldID)))
            {
                SubjectMergeFields.Add(new ContextMenuViewModel()
                {
                    DisplayName = mtmf.FieldName,
                    Tag = mtmf.ColumnName,
                    Command = new DelegateCommand<ContextMenuViewModel>(DoAddMergeFieldToSubject)
                });
                BodyMergeFields.Add(new ContextMenuViewModel()
                {
                    DisplayName = mtmf.FieldName,
                    Tag = mtmf.ColumnName
                });
            }

            OnPropertyChanged(() => SubjectMergeFields);
            OnPropertyChanged(() => BodyMergeFields);
        }

        #region WizardPageViewModel overrides
        /// <summary>
        /// Finish is never enabled, so the page can only be left by Next toward the results page,
        /// by Back or by Cancel.
        /// </summary>
        protected override bool GetCanMoveNextCore() => true;
        protected override bool GetCanMoveBackCore() => true;
        protected override bool GetCanFinishCore() => false;
        protected override bool GetCanCancelCore() => true;

        /// <summary>
        /// Only Backward and ForwardAtFirstTime activations change anything; other directions leave
        /// the state as it is.
        /// </summary>
        protected override void OnActivated(MoveDirection Direction)
        {
            switch (Direction)
            {
                case MoveDirection.Backward:
                {
                    // When the review page precedes this one, the list is cleared and SMS is
                    // re-added only if the review page has IsSMS set.
                    if (PreviousViewModel is not null)
                    {
                        CommunicationTypes.Clear();
                        if (PreviousViewModel.IsSMS)
                        {
                            CommunicationTypes.Add(CommunicationType.SMS);
                        }

                        ReviewPage = PreviousViewModel;
                    }

                    else if (PreviousEmailViewModel is not null)
                    {
                        // When the email page precedes this one, its body, review page and
                        // CommunicationTypes list are taken over by reference, and the page itself
                        // is kept as EmailViewModel.
                        MessageBody = PreviousEmailViewModel.MessageBody;
                        ReviewPage = PreviousEmailViewModel.ReviewPage;
                        CommunicationTypes = PreviousEmailViewModel.CommunicationTypes;
                        EmailViewModel = PreviousEmailViewModel;
                    }

                    else
                    {
                        // The remaining case reads PreviousRobocallViewModel without a null check,
                        // so this branch expects the robocall page to be the predecessor. Its
                        // stored EmailViewModel is carried forward as well.
                        RobocallMessageBody = PreviousRobocallViewModel.RobocallMessageBody;
                        ReviewPage = PreviousRobocallViewModel.ReviewPage;
                        CommunicationTypes = PreviousRobocallViewModel.CommunicationTypes;
                        RobocallViewModel = PreviousRobocallViewModel;
                        EmailViewModel = PreviousRobocallViewModel.EmailViewModel;
                    }

                    CommunicationType = CommunicationType.SMS;
                    // When the predecessor is not the review page, recipients come from the
                    // ReviewPage reference copied just above.
                    CustomersToContact = PreviousViewModel is null ? ReviewPage.CustomersToContact : PreviousViewModel.CustomersToContact;
                    IsEmail = false;
                    IsSMS = true;
                    IsRoboCall = false;

                    // ResetMessageTemplates may change SelectedMessageTemplate, which already
                    // triggers ResetMergeFields through the handler. The explicit call below
                    // covers the case where the selection stays the same.
                    ResetMessageTemplates();
                    ResetMergeFields();
                    break;
                }

                case MoveDirection.ForwardAtFirstTime:
                {
                    // On the first forward arrival, the current CommunicationType is appended to
                    // the list.
                    CommunicationTypes.Add(CommunicationType);
                    break;
                }
            }
        }
        protected override void OnDeactivated(MoveDirection Direction)
        {
            switch (Direction)
            {
                case MoveDirection.Backward:
                    // Going back, the selected template's text is copied into MessageBody.
                    if (SelectedMessageTemplate is not null)
                        MessageBody = SelectedMessageTemplate.Text;
                    break;

                case MoveDirection.ForwardAtFirstTime:
                {
                    // On the first forward departure, the email and robocall page references are
                    // dropped, and the list is made to hold at least the current type.
                    EmailViewModel = null;
                    RobocallViewModel = null;

                    if (!CommunicationTypes.Any())
                    {
                        CommunicationTypes.Add(CommunicationType);
                    }

                    break;
                }
            }
        }
        /// <summary>
        /// Setting IsValidated first turns on the indexer's checks before the base class's IsValid
        /// is read. If no communication types remain, the user must confirm before continuing. The
        /// count comes from CustomersToContact, while the choice between the two messages depends
        /// on whether any ReviewPage recipient has PersonType Contact or Owner.
        /// </summary>
        protected override bool ValidateMoveNextCore()
        {
            IsValidated = true;

            if (!IsValid)
            {
                return false;
            }

            if (CommunicationTypes.Count() == 0)
            {
                int max = CustomersToContact.Count;
                string str = string.Empty;

                if (ReviewPage.CustomersToContact.Where(x => x.PersonType == "Contact" || x.PersonType == "Owner").Count() > 0)
                {
                    // The two arguments are the recipient count and a plural suffix. For example,
                    // a count of 1 gives "1" and an empty suffix, while 3 gives "3" and "s".
                    str = CustomMessage.Get(ResourceHolder.GetMessage(FWK.UI.ControlEnumerations.ClientExceptionName.CustomerContactWizard_CouldNotBeContacted), new string[] { max.ToString(), max == 1 ? "" : "s", });
                }
                else
                {
                    str = CustomMessage.Get(ResourceHolder.GetMessage(FWK.UI.ControlEnumerations.ClientExceptionName.CustomerContactWizard_ActivityWasntLogged), new string[] { max.ToString(), max == 1 ? "" : "s", });
                }
             
                // Answering Yes lets the wizard move on; any other answer keeps it on this page.
                if (this.ShowMessageBox(Owner, str, "Customer Contact Wizard", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    return true;
                }
                else

                return false;
            }

            return true;
        }
        protected override bool ValidateMoveBackCore()
        {
            return true;
        }
        /// <summary>
        /// Removes the page's own CommunicationType from the list before pointing to the results
        /// page. If the type is not in the list, the list stays unchanged.
        /// </summary>
        protected override Type GetNextPageModelCore()
        {
            CommunicationTypes.Remove(CommunicationType);
            return typeof(CustomerContactWizardResultsPageViewModel);
        }
        /// <summary>
        /// Returns the page type matching whichever predecessor is set. It checks review, then
        /// email, and falls back to robocall, the same order OnActivated uses.
        /// </summary>
        protected override Type GetBackPageModelCore()
        {
            return
                (PreviousViewModel is null)
                ? (PreviousEmailViewModel is null) ? typeof(CustomerContactWizardComposeRobocallPageViewModel) : typeof(CustomerContactWizardComposeEmailPageViewModel)
                : typeof(CustomerContactWizardReviewPageViewModel);
        }
        #endregion WizardPageViewModel overrides

        #region Commands Handlers
        private bool CanDoAddAttachments()
        {
            return true;
        }
        /// <summary>
        /// Each file picked in the multi-select dialog becomes an attachment. Cancelling adds
        /// nothing, but notifications and the remove command's CanExecute state are still
        /// refreshed.
        /// </summary>
        private void DoAddAttachments()
        {
            if (!CanDoAddAttachments())
            {
                return;
            }

            var fileDialog = new OpenFileDialog();
            fileDialog.InitialDirectory = "C:\\";
            fileDialog.Multiselect = true;
            fileDialog.Filter = "All files(*.*)|*.*";

            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                foreach (string Filename in fileDialog.FileNames)
                {
                    AttachmentViewModel vm = AttachmentViewModel.Create(Filename);
                    _attachments.Add(vm);
                }
            }

            NotifyAllPropertiesChanged();
            _removeAttachmentCommand.RaiseCanExecuteChanged();
        }
        /// <summary>
        /// Removal is enabled for any non-null attachment parameter.
        /// </summary>
        private bool CanDoRemoveAttachment(AttachmentViewModel vm)
        {
            if (vm == null)
            {
                return false;
            }
            return true;
        }
        private void DoRemoveAttachment(AttachmentViewModel vm)
        {
            _attachments.Remove(vm);
            NotifyAllPropertiesChanged();
        }
        /// <summary>
        /// Inserts [[Tag]] at SubjectInsertPosition. For example, Subject "Hi " with position 3 and
        /// Tag "FirstName" becomes "Hi [[FirstName]]". A position beyond Subject.Length is ignored.
        /// </summary>
        private void DoAddMergeFieldToSubject(ContextMenuViewModel vm)
        {
            if (SubjectInsertPosition <= Subject.Length)
            {
                Subject = Subject.Insert(SubjectInsertPosition, string.Format("[[{0}]]", vm.Tag));
            }
        }
        /// <summary>
        /// In SMS mode a new template selection rebuilds the merge fields, because the available
        /// fields depend on that template's communication-preference entries.
        /// </summary>
        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SelectedMessageTemplate")
            {
                if (!IsEmail)
                {
                    ResetMergeFields();
                }
            }
        }
        #endregion Commands Handlers
    }
}
