/*
 * Exposes an email template model for editing: ID, code, description, subject, message, a system
 * flag and a merge-field error flag, plus ebill type and ebill password type lists with their
 * selections. Scalar setters always raise changing and changed notifications, even for an
 * unchanged value. Setting Message also raises RequiresMergeFieldValidation, and the indexer
 * validates one column, or all of them for a null or empty name, combining the base result with
 * blank-subject, blank-message and HasInvalidMergeFields checks.
 */
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models.AMS;
using NORDABEX.UMS.Shared.Models.EmailTemplates;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Text;

namespace NORDABEX.UMS.Client.ViewModels.Common
{
    public class EmailTemplateVM : StatefulViewModelBase<EmailTemplate, EmailTemplateVM>
    {
        private int _emailTemplateID;
        private string _code;
        private string _message;
        private bool _isSystem;
        private string _description;
        private string _subject;
        private bool _hasInvalidMergeFields;
        private EbillTypeVM selectedEbillType;
        private EbillPasswordTypeVM selectedEbillPasswordType;

        /// <summary>
        /// Both lists start empty rather than null, so bindings can enumerate them before any items
        /// are loaded.
        /// </summary>
        private ObservableCollection<EbillTypeVM> ebillTypes = new ObservableCollection<EbillTypeVM>();
        private ObservableCollection<EbillPasswordTypeVM> ebillPasswordTypes = new ObservableCollection<EbillPasswordTypeVM>();

        #region Public Properties
        public int EmailTemplateID
        {
            get
            {
                return _emailTemplateID;
            }
            set
            {
                // No equality guard here or in the other scalar setters: reassigning the same
                // value still raises both notifications.
                OnPropertyChanging(() => EmailTemplateID);
                _emailTemplateID = value;
                OnPropertyChanged(() => EmailTemplateID);
            }
        }

        public string Code
        {
            get
            {
                return _code;
            }
            set
            {
                OnPropertyChanging(() => Code);
                _code = value;
                OnPropertyChanged(() => Code);
            }
        }

        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                OnPropertyChanging(() => Description);
                _description = value;
                OnPropertyChanged(() => Description);
            }
        }

        public string Message
        {
            get
            {
                return _message;
            }
            set
            {
                OnPropertyChanging(() => Message);
                _message = value;
                OnPropertyChanged(() => Message);
                // Raised after the changed notification on every assignment, so subscribers hear
                // about each one, including an assignment that leaves the message unchanged.
                Events.RaiseEvent(this, RequiresMergeFieldValidation);
            }
        }

        public bool IsSystem
        {
            get
            {
                return _isSystem;
            }
            set
            {
                OnPropertyChanging(() => IsSystem);
                _isSystem = value;
                OnPropertyChanged(() => IsSystem);
            }
        }

        public bool HasInvalidMergeFields
        {
            get
            {
                return _hasInvalidMergeFields;
            }
            set
            {
                OnPropertyChanging(() => HasInvalidMergeFields);
                _hasInvalidMergeFields = value;
                OnPropertyChanged(() => HasInvalidMergeFields);
            }
        }

        [NordabexStringLength(78, ClientExceptionName.Message90109, "Subject", "78")]
        public string Subject
        {
            get
            {
                return _subject;
            }
            set
            {
                OnPropertyChanging(() => Subject);
                _subject = value;
                OnPropertyChanged(() => Subject);
                // SubjectHasMergeFields is computed from Subject and has no setter, so its change
                // notification has to be raised here.
                OnPropertyChanged(() => SubjectHasMergeFields);
            }
        }

        public ObservableCollection<EbillTypeVM> EbillTypes
        {
            get { return ebillTypes; }
            // Replacing a list raises only the changed notification, not the changing one, unlike
            // the scalar properties.
            set { ebillTypes = value; OnPropertyChanged(() => EbillTypes); }
        }

        public EbillTypeVM SelectedEbillType
        {
            get { return selectedEbillType; }
            set 
            { 
                selectedEbillType=value;
                OnPropertyChanged(() => SelectedEbillType);
                // IsSecure is derived from the selected ebill type, so selecting a type must also
                // announce IsSecure.
                OnPropertyChanged(() => IsSecure);
            }
        }

        public ObservableCollection<EbillPasswordTypeVM> EbillPasswordTypes
        {
            get { return ebillPasswordTypes; }
            set { ebillPasswordTypes = value; OnPropertyChanged(() => EbillPasswordTypes);}
        }

        public EbillPasswordTypeVM SelectedEbillPasswordType
        {
            get { return selectedEbillPasswordType; }
            set { selectedEbillPasswordType = value; OnPropertyChanged(() => SelectedEbillPasswordType);}
        }

        public bool IsSecure
        {
            get
            {
                // True only when a type is selected and its ID is 2; with no selection the
                // null-conditional yields null, and null == 2 is false.
                return this.selectedEbillType?.ID == 2;
            }
        }

        public bool SubjectHasMergeFields
        {
            get
            {
                return Subject.HasMergeFields();
            }
        }
        #endregion

        #region Events
        public event EventHandler RequiresMergeFieldValidation;
        #endregion

        #region Validation

        public override string this[string columnName]
        {
            get
            {
                return this.ValidateData(columnName);
            }
        }

        private string ValidateData(string columnName)
        {
            // With data-annotation validation turned off, no message is produced, not even the
            // base one.
            if (!IsDataAnnotationValidationEnabled)
            {
                return string.Empty;
            }

            var stringBuilder = new StringBuilder();
            // The base result goes in first through AppendLine, so an empty base result leaves a
            // blank line that the final Trim removes.
            stringBuilder.AppendLine(base[columnName]);
            // A null or empty column name means validate everything; because this flag is tested
            // first, columnName.Equals is never called on null.
            var isValidationForAllProperties = string.IsNullOrEmpty(columnName);
            if ((isValidationForAllProperties || columnName.Equals("Subject")))
            {
                if (string.IsNullOrWhiteSpace(this.Subject))
                {
                    stringBuilder.AppendLine(ResourceHolder.GetMessage(ClientExceptionName.Message90114));
                }
            }
            if ((isValidationForAllProperties || columnName.Equals("Message")))
            {
                if (string.IsNullOrWhiteSpace(this.Message))
                {
                    stringBuilder.AppendLine(ResourceHolder.GetMessage(ClientExceptionName.Message90113));
                }
            }
            // A second check on Message, so a query for Message can return two lines, e.g. a blank
            // message with invalid merge fields gives the blank-message text followed by the
            // merge-field text.
            if ((isValidationForAllProperties || columnName.Equals("Message")))
            {
                if (this.HasInvalidMergeFields)
                {
                    stringBuilder.AppendLine(ResourceHolder.GetMessage(ClientExceptionName.Message90108));
                }
            }
            // Trim strips the outer line breaks, so when no check adds text and the base result is
            // blank the caller gets an empty string.
            return stringBuilder.ToString().Trim();
        }
        #endregion

    }
}
