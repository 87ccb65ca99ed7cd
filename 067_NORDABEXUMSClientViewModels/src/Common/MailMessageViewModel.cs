/*
 * Presents a MailMessage for editing. From, To, Subject and Body read and write straight through
 * to the model with changing and changed notifications. Attachments are wrapped as
 * AttachmentViewModel objects in an observable collection. Each of the four text fields has an
 * Available flag and an Editable flag, both true after construction, so a caller can hide or lock
 * that field. Validation checks a field only while both of its flags are true.
 */
using System;
using System.Linq;
using System.Text;
using System.Collections.ObjectModel;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Client.ViewModels.Common
{
    public class MailMessageViewModel : ViewModelBase<MailMessage>
    {
        /// <summary>
        /// Starts from a new empty MailMessage.
        /// </summary>
        public MailMessageViewModel()
            : this(new MailMessage())
        {
        }

        public MailMessageViewModel(MailMessage model)
            : base(model)
        {
            // A null attachment list is replaced on the model, so the wrapper collection below
            // starts empty and the model never holds null.
            if (model.Attachments == null)
                model.Attachments = new ModelCollection<AttachmentModel>();
            // The ObservableCollection copies the wrappers into its own list. Adds or removes on
            // Attachments are therefore not applied to model.Attachments by this class.
            Attachments = new ObservableCollection<AttachmentViewModel>(model.Attachments.Select(p => new AttachmentViewModel(p)));
            // All four fields start visible and editable, so every one of them is validated until
            // a caller turns some flags off.
            IsFromAvailable = IsToAvailable = IsSubjectAvailable = IsBodyAvailable = true;
            IsFromEditable = IsToEditable = IsSubjectEditable = IsBodyEditable = true;
        }

        #region Read/Write Properties

        public string From
        {
            get { return Model.From; }
            set
            {
                // String comparison is by value, so assigning equal text raises no notification.
                if (Model.From != value)
                {
                    OnPropertyChanging(() => From);
                    Model.From = value;
                    OnPropertyChanged(() => From);
                }
            }
        }

        public string To
        {
            get { return Model.To; }
            set
            {
                if (Model.To != value)
                {
                    OnPropertyChanging(() => To);
                    Model.To = value;
                    OnPropertyChanged(() => To);
                }
            }
        }

        public string Subject
        {
            get { return Model.Subject; }
            set
            {
                if (Model.Subject != value)
                {
                    OnPropertyChanging(() => Subject);
                    Model.Subject = value;
                    OnPropertyChanged(() => Subject);
                }
            }
        }

        public string Body
        {
            get { return Model.Body; }
            set
            {
                if (Model.Body != value)
                {
                    OnPropertyChanging(() => Body);
                    Model.Body = value;
                    OnPropertyChanged(() => Body);
                }
            }
        }

        #endregion

        #region From
        /// <summary>
        /// The visibility and edit flags live on the view model, not the model, so they are never
        /// part of the message data.
        /// </summary>
        private bool _isFromAvailable;
        public bool IsFromAvailable
        {
            get { return _isFromAvailable; }
            set
            {
                if (_isFromAvailable != value)
                {
                    OnPropertyChanging(() => IsFromAvailable);
                    _isFromAvailable = value;
                    OnPropertyChanged(() => IsFromAvailable);
                }
            }
        }

        #endregion

        #region To

        private bool _isToAvailable;
        public bool IsToAvailable
        {
            get { return _isToAvailable; }
            set
            {
                if (_isToAvailable != value)
                {
                    OnPropertyChanging(() => IsToAvailable);
                    _isToAvailable = value;
                    OnPropertyChanged(() => IsToAvailable);
                }
            }
        }
        #endregion

        #region Subject

        private bool _isSubjectAvailable;
        public bool IsSubjectAvailable
        {
            get { return _isSubjectAvailable; }
            set
            {
                if (_isSubjectAvailable != value)
                {
                    OnPropertyChanging(() => IsSubjectAvailable);
                    _isSubjectAvailable = value;
                    OnPropertyChanged(() => IsSubjectAvailable);
                }
            }
        }
        #endregion

        #region Body

        private bool _isBodyAvailable;
        public bool IsBodyAvailable
        {
            get { return _isBodyAvailable; }
            set
            {
                if (_isBodyAvailable != value)
                {
                    OnPropertyChanging(() => IsBodyAvailable);
                    _isBodyAvailable = value;
                    OnPropertyChanged(() => IsBodyAvailable);
                }
            }
        }
        #endregion

        #region From

        private bool _isFromEditable;
        public bool IsFromEditable
        {
            get { return _isFromEditable; }
            set
            {
                if (_isFromEditable != value)
                {
                    OnPropertyChanging(() => IsFromEditable);
                    _isFromEditable = value;
                    OnPropertyChanged(() => IsFromEditable);
                }
            }
        }

        #endregion

        #region To

        private bool _isToEditable;
        public bool IsToEditable
        {
            get { return _isToEditable; }
            set
            {
                if (_isToEditable != value)
                {
                    OnPropertyChanging(() => IsToEditable);
                    _isToEditable = value;
                    OnPropertyChanged(() => IsToEditable);
                }
            }
        }
        #endregion

        #region Subject

        private bool _isSubjectEditable;
        public bool IsSubjectEditable
        {
            get { return _isSubjectEditable; }
            set
            {
                if (_isSubjectEditable != value)
                {
                    OnPropertyChanging(() => IsSubjectEditable);
                    _isSubjectEditable = value;
                    OnPropertyChanged(() => IsSubjectEditable);
                }
            }
        }
        #endregion

        #region Body

        private bool _isBodyEditable;
        public bool IsBodyEditable
        {
            get { return _isBodyEditable; }
            set
            {
                if (_isBodyEditable != value)
                {
                    OnPropertyChanging(() => IsBodyEditable);
                    _isBodyEditable = value;
                    OnPropertyChanged(() => IsBodyEditable);
                }
            }
        }
        #endregion


        #region Attachments

        /// <summary>
        /// The setter swaps the whole collection and notifies, and this collection has no link to
        /// model.Attachments after construction.
        /// </summary>
        private ObservableCollection<AttachmentViewModel> _atttachments;
        public ObservableCollection<AttachmentViewModel> Attachments
        {
            get { return _atttachments; }
            set
            {
                if (_atttachments != value)
                {
                    OnPropertyChanging(() => Attachments);
                    _atttachments = value;
                    OnPropertyChanged(() => Attachments);
                }
            }
        }
        #endregion

        public override string this[string columnName]
        {
            get { return ValidateData(columnName); }
        }

        private string ValidateData(string columnName)
        {
            bool checkAll = string.IsNullOrEmpty(columnName);
            // The builder is seeded with the base result. A null base result leaves it empty, and
            // each failed rule below adds its message through AppendInNewLine.
            StringBuilder sb = new StringBuilder(base[columnName]);

            // The flags are tested first, so a hidden or read-only field is never reported, even
            // when columnName names it.
            if (IsFromAvailable && IsFromEditable)
            {
                if (checkAll || columnName.Equals("From"))
                {
                    // Both null and empty fail, but whitespace-only text passes, because
                    // IsNullOrEmpty does not trim.
                    if (string.IsNullOrEmpty(From))
                        sb.AppendInNewLine("Please provide the From email address");
                }
            }

            if (IsToAvailable && IsToEditable)
            {
                if (checkAll || columnName.Equals("To"))
                {
                    if (string.IsNullOrEmpty(To))
                        sb.AppendInNewLine("Please provide the To email address");
                }
            }

            if (IsSubjectAvailable && IsSubjectEditable)
            {
                if (checkAll || columnName.Equals("Subject"))
                {
                    if (string.IsNullOrEmpty(Subject))
                        sb.AppendInNewLine("Please provide the subject");
                }
            }

            if (IsBodyAvailable && IsBodyEditable)
            {
                if (checkAll || columnName.Equals("Body"))
                {
                    if (string.IsNullOrEmpty(Body))
                        sb.AppendInNewLine("Please provide the message body");
                }
            }

            // The result is returned untrimmed. An empty string means neither the base nor any
            // rule here reported an error.
            return sb.ToString();
        }
    }
}
