/*
 * Wraps a collection of communication preference message template view models and exposes it
 * through a ListCollectionView grouped by each template's activity description. Change tracking,
 * error state, property notification and the validation switch are all passed down to the
 * templates. As a result, the wrapper reports a change or an error whenever any template does.
 */
namespace NORDABEX.UMS.Client.ViewModels.Common
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Data;
    using AMS;
    using SDK.Common.Utils.Extensions;

    public class SetupCommunicationPreferenceMessageTemplateViewModel : ViewModelBase
    {
        /// <summary>
        /// The list is stored first because the collection view wraps it and ResetHasChanges reads
        /// it. The reset at the end marks the freshly loaded state as unchanged.
        /// </summary>
        public SetupCommunicationPreferenceMessageTemplateViewModel(CommunicationPreferenceMessageTemplateViewModelCollection list)
        {
            CommunicationPreferenceMessageTemplates = list;

            Collection = new ListCollectionView(CommunicationPreferenceMessageTemplates);
            // Groups by the nested path, so templates that share an activity description appear
            // under one group header.
            Collection.GroupDescriptions.Add(new PropertyGroupDescription("Activity.CommunicationActivityDesc"));

            ResetHasChanges();
        }

        /// <summary>
        /// Copies any sequence of templates into a new collection, then runs the main constructor.
        /// </summary>
        public SetupCommunicationPreferenceMessageTemplateViewModel(IEnumerable<CommunicationPreferenceMessageTemplateViewModel> list) : this(new CommunicationPreferenceMessageTemplateViewModelCollection(list))
        {
        }

        private MessageTemplateViewModelCollection _messageTemplates;

        private CommunicationPreferenceMessageTemplateViewModelCollection _communicationPreferenceMessageTemplates;

        private ListCollectionView _collection;

        public CommunicationPreferenceMessageTemplateViewModelCollection CommunicationPreferenceMessageTemplates
        {
            get => _communicationPreferenceMessageTemplates;

            set
            {
                if (_communicationPreferenceMessageTemplates != value)
                {
                    _communicationPreferenceMessageTemplates = value;
                    OnPropertyChanged(nameof(CommunicationPreferenceMessageTemplates));
                }
            }
        }

        public MessageTemplateViewModelCollection MessageTemplates
        {
            get => _messageTemplates;

            set
            {
                if (_messageTemplates != value)
                {
                    _messageTemplates = value;
                    OnPropertyChanged(nameof(MessageTemplates));
                }
            }
        }

        public ListCollectionView Collection
        {
            get => _collection;

            set
            {
                if (_collection != value)
                {
                    _collection = value;
                    OnPropertyChanged(nameof(Collection));
                }
            }
        }

        /// <summary>
        /// True if the wrapper itself or any template reports changes; HasErrors below combines
        /// errors the same way.
        /// </summary>
        public override bool HasChanges => base.HasChanges || CommunicationPreferenceMessageTemplates.Any(p => p.HasChanges);
        public override bool HasErrors => base.HasErrors || CommunicationPreferenceMessageTemplates.Any(p => p.HasErrors);

        /// <summary>
        /// Clears the wrapper's own flag first, then each template's through Do, so HasChanges
        /// reads false afterwards.
        /// </summary>
        public override void ResetHasChanges()
        {
            base.ResetHasChanges();
            if (CommunicationPreferenceMessageTemplates.Any())
            {
                CommunicationPreferenceMessageTemplates.Do(p => p.ResetHasChanges());
            }
        }

        /// <summary>
        /// Templates are notified after the wrapper's own properties.
        /// </summary>
        public override void NotifyAllPropertiesChanged()
        {
            base.NotifyAllPropertiesChanged();

            CommunicationPreferenceMessageTemplates.Do(p => p.NotifyAllPropertiesChanged());
        }

        /// <summary>
        /// The setter pushes the same flag to every template, so validation is switched on or off
        /// for the whole list at once.
        /// </summary>
        public override bool IsDataAnnotationValidationEnabled
        {
            get => base.IsDataAnnotationValidationEnabled;

            set
            {
                base.IsDataAnnotationValidationEnabled = value;

                CommunicationPreferenceMessageTemplates.Do(p => p.IsDataAnnotationValidationEnabled = value);
            }
        }
    }
}
