/*
 * Holds the fields of an email being composed: sender, recipient, subject, body and attachments.
 * Each field raises a change notification only when its value actually changes. Validation goes
 * through IDataErrorInfo: the indexer checks one named property, Error checks every rule by
 * passing an empty name, and IsValid is true when Error is empty. Only MailFrom and MailTo are
 * checked, and only for being null or empty.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Text;

namespace Nordabex.Ums.Deployment.Shared.ViewModels
{
    public class EmailViewModel : PropertyChangeNotificationBase, IDataErrorInfo
    {
        #region : Data Members :
        private String _mailFrom;
        private String _mailTo;
        private String _subject;
        private String _messageBody;
        private ObservableCollection<AttachmentViewModel> _attachments;
        #endregion : Data Members :

        #region : Properties :
        /// <summary>
        /// Only replacing the whole collection raises a notification here; adding or removing items
        /// relies on ObservableCollection's own events.
        /// </summary>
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
        public String MessageBody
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
        public String Subject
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
        public String MailTo
        {
            get { return _mailTo; }
            set
            {
                if (_mailTo != value)
                {
                    _mailTo = value;
                    OnPropertyChanged(() => MailTo);
                }
            }
        }
        public String MailFrom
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
        #endregion : Properties :

        #region : IDataErrorInfo Implementation :
        public Boolean IsValid
        {
            // For example, with both addresses empty, Error holds two messages and this returns
            // false.
            get { return String.IsNullOrEmpty(this.Error); }
        }
        public String Error
        {
            get { return this[String.Empty]; }
        }
        public String this[string columnName]
        {
            get { return this.ValidateData(columnName); }
        }

        private String ValidateData(String columnName)
        {
            StringBuilder buffer = new StringBuilder();
            // A null or empty name means the whole object is validated, which is how Error works.
            Boolean isGeneral = String.IsNullOrEmpty(columnName);

            // Names are matched exactly and case-sensitively; any other name, such as Subject,
            // yields an empty string.
            if (isGeneral || columnName.Equals("MailFrom"))
            {
                if (String.IsNullOrEmpty(this.MailFrom))
                    buffer.AppendLine(Resources.Text_Validation_MailFrom);
            }

            if (isGeneral || columnName.Equals("MailTo"))
            {
                if (String.IsNullOrEmpty(this.MailTo))
                    buffer.AppendLine(Resources.Text_Validation_MailTo);
            }

            // Trim removes the trailing line break added by AppendLine, so two messages stay
            // separated by a single newline.
            return buffer.ToString().Trim();
        }
        #endregion : IDataErrorInfo Implementation :
    }
}
