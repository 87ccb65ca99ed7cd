/*
 * Holds one communication-preference message-template setting: its type and activity, the chosen
 * message template and several flags, with change notifications on each setter except
 * MessageTemplates. Validation covers only the MessageTemplate column, which reports a flagged but
 * missing disk template and merge fields in the selected template's text that fall outside a
 * stored field set. That field set is rebuilt by a PropertyChanged handler, wired in the
 * constructor, each time Activity changes. HasErrors adds the merge-field check to the base
 * errors. A companion serializable collection holds these view models.
 */
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.AMS;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Client.ExternalInterfaces.AMS;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.AMS;
using System;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Text;

namespace NORDABEX.UMS.Client.ViewModels.Common
{
    public class CommunicationPreferenceMessageTemplateViewModel : StatefulViewModelBase<CommunicationPreferenceMessageTemplate, CommunicationPreferenceMessageTemplateViewModel>
    {
        #region Member Variables
        private CommunicationPreferenceActivityViewModel _activity;
        private CommunicationPreferenceTypeViewModel _type;
        private MessageTemplateViewModel _selectedMessageTemplate;
        private MessageTemplateViewModelCollection _messageTemplates;
        /// <summary>
        /// Kept separately from the selected MessageTemplate; neither setter updates the other.
        /// </summary>
        private int? _messageTemplateID;
        private bool _isEnabled;
        private bool _isAutomatic;
        private bool _askEachTime;
        /// <summary>
        /// IsDiskTemplate marks the setting as disk-based and HasDiskTemplate records whether that
        /// template is present; together they drive IsEnabled and the disk-template message.
        /// </summary>
        private bool _isDiskTemplate;
        private bool _hasDiskTemplate;
        /// <summary>
        /// Assigned only by the Activity change handler, so it stays null until Activity is first
        /// set to a new value.
        /// </summary>
        private ModelCollection<MessageTemplateMergeField> _validMergeFields;
        #endregion Member Variables

        #region Properties
        public CommunicationPreferenceTypeViewModel Type
        {
            get { return _type; }
            set
            {
                if (_type != value)
                {
                    OnPropertyChanging(() => Type);
                    _type = value;
                    OnPropertyChanged(() => Type);
                }
            }
        }

        public CommunicationPreferenceActivityViewModel Activity
        {
            get { return _activity; }
            set
            {
                if (_activity != value)
                {
                    OnPropertyChanging(() => Activity);
                    _activity = value;
                    OnPropertyChanged(() => Activity);
                }
            }
        }

        public int? MessageTemplateID
        {
            get { return _messageTemplateID; }
            set
            {
                if (_messageTemplateID != value)
                {
                    OnPropertyChanging(() => MessageTemplateID);
                    _messageTemplateID = value;
                    OnPropertyChanged(() => MessageTemplateID);
                }
            }
        }

        public MessageTemplateViewModel MessageTemplate
        {
            get { return _selectedMessageTemplate; }
            set
            {
                if (_selectedMessageTemplate != value)
                {
                    OnPropertyChanging(() => MessageTemplate);
                    _selectedMessageTemplate = value;
                    OnPropertyChanged(() => MessageTemplate);
                }
            }
        }

        public bool IsEnabled
        {
            // Reads as the stored flag, except that a disk-based setting whose disk template
            // exists always reads false. For example, stored true, IsDiskTemplate true and
            // HasDiskTemplate true give false. The setter compares the stored flag, so setting
            // true can still read back false.
            get { return _isEnabled && (!_isDiskTemplate || (_isDiskTemplate && !_hasDiskTemplate)); }
            set
            {
                if (_isEnabled != value)
                {
                    OnPropertyChanging(() => IsEnabled);
                    _isEnabled = value;
                    OnPropertyChanged(() => IsEnabled);
                }
            }
        }

        public bool IsAutomatic
        {
            get { return _isAutomatic; }
            set
            {
                if (_isAutomatic != value)
                {
                    OnPropertyChanging(() => IsAutomatic);
                    _isAutomatic = value;
                    OnPropertyChanged(() => IsAutomatic);
                }
            }
        }

        public bool AskEachTime
        {
            get { return _askEachTime; }
            set
            {
                if (_askEachTime != value)
                {
                    OnPropertyChanging(() => AskEachTime);
                    _askEachTime = value;
                    OnPropertyChanged(() => AskEachTime);
                }
            }
        }

        public bool IsDiskTemplate
        {
            get { return _isDiskTemplate; }
            set
            {
                if (_isDiskTemplate != value)
                {
                    OnPropertyChanging(() => IsDiskTemplate);
                    _isDiskTemplate = value;
                    OnPropertyChanged(() => IsDiskTemplate);
                }
            }
        }

        public bool HasDiskTemplate
        {
            get { return _hasDiskTemplate; }
            set
            {
                if (_hasDiskTemplate != value)
                {
                    OnPropertyChanging(() => HasDiskTemplate);
                    _hasDiskTemplate = value;
                    OnPropertyChanged(() => HasDiskTemplate);
                }
            }
        }

        public MessageTemplateViewModelCollection MessageTemplates
        {
            get { return _messageTemplates; }
            // Unlike the other setters, this raises no change notification, so bound views are not
            // told when the collection is replaced.
            set { _messageTemplates = value; }
        }
        #endregion Properties

        #region Constructors
        public CommunicationPreferenceMessageTemplateViewModel()
        {
            // Subscribing to its own PropertyChanged lets the Activity setter's notification
            // refresh _validMergeFields.
            PropertyChanged += CommunicationPreferenceMessageTemplateViewModel_PropertyChanged;
        }
        #endregion Constructors

        #region Methods
        /// <summary>
        /// Only the MessageTemplate column gets messages, and the base indexer is never consulted.
        /// Every other column returns an empty string, and both messages can appear together, one
        /// per line, with the trailing newline trimmed.
        /// </summary>
        public override string this[string columnName]
        {
            get
            {
                var sb = new StringBuilder();

                if (columnName == "MessageTemplate")
                {
                    if (_isDiskTemplate && !_hasDiskTemplate)
                    {
                        sb.AppendLine(Globalization.GetMessage(Enumerations.ClientExceptionName.DiskTemplateMissing));
                    }

                    // Checks the selected template's text, or null when none is selected, against
                    // the field set from the last Activity change.
                    if (!SelectedMessageTemplateValidForCommActivity)
                    {
                        sb.AppendLine(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.InvalidMergeFieldsWarning));
                    }
                }

                return sb.ToString().Trim();
            }
        }

        public override bool HasErrors
        {
            get
            {
                // Adds the merge-field check, so an invalid template counts as an error even if
                // the MessageTemplate column is never queried. The disk-template condition is not
                // part of this result.
                return base.HasErrors || !SelectedMessageTemplateValidForCommActivity;
            }
        }

        private bool SelectedMessageTemplateValidForCommActivity
        {
            get
            {
                return MergeFieldHelper.OnlyValidMergeFieldsUsed(MessageTemplate?.Text, _validMergeFields);
            }
        }
        #endregion Methods

        #region Event Handlers
        private void CommunicationPreferenceMessageTemplateViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Activity")
            {
                // Wraps the model produced by ToModel in a one-item collection for the helper,
                // then stores the collected fields as a model collection, replacing the previous
                // set.
                _validMergeFields = MergeFieldHelper.CollectMessageTemplateMergeFields(new ModelCollection<CommunicationPreferenceMessageTemplate> { ToModel() }).ToModelCollection();
            }
        }
        #endregion Event Handlers
    }

    /// <summary>
    /// Serializable DeepObservableCollection of these view models, built either from existing view
    /// models or from models.
    /// </summary>
    [Serializable]
    public class CommunicationPreferenceMessageTemplateViewModelCollection : NORDABEX.UMS.Client.ViewModels.Collections.DeepObservableCollection<CommunicationPreferenceMessageTemplateViewModel>
    {
        #region Constructors
        /// <summary>
        /// Takes already-built view models as they are, with no mapping.
        /// </summary>
        public CommunicationPreferenceMessageTemplateViewModelCollection(System.Collections.Generic.IEnumerable<CommunicationPreferenceMessageTemplateViewModel> list) : base(list) { }
        /// <summary>
        /// Creates one view model per model, mapped from it and starting with no changes.
        /// </summary>
        public CommunicationPreferenceMessageTemplateViewModelCollection(System.Collections.Generic.IEnumerable<CommunicationPreferenceMessageTemplate> list) : this(list.Select(p => CommunicationPreferenceMessageTemplateViewModel.FromModel(p)))
        {
        }
        #endregion Constructors
    }
}
