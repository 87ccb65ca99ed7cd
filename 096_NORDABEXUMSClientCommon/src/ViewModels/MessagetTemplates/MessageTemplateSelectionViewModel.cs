/*
 * Presents a list of communication preference message templates through a ListCollectionView
 * grouped by the Activity.CommunicationActivityDesc property path. HasChanges and HasErrors
 * combine this view model's own state with that of every item. Reset, notify and validation-flag
 * calls are forwarded to each item. The IEnumerable constructor wraps its input in a new
 * collection and delegates to the main constructor.
 */
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.AMS;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;

namespace NORDABEX.UMS.Client.Common.ViewModels.MessagetTemplates
{
    public class MessageTemplateSelectionViewModel : ViewModelBase
    {
        /// <summary>
        /// Only the MessageTemplates property reads or writes this field; neither constructor sets
        /// it.
        /// </summary>
        private MessageTemplateViewModelCollection _messageTemplates;
        public MessageTemplateSelectionViewModel(CommunicationPreferenceMessageTemplateViewModelCollection list)
        {
            CommunicationPreferenceMessageTemplates = list;
            // The view sits over the same collection instance, so grouping and item changes apply
            // to the shared items.
            Collection = new ListCollectionView(CommunicationPreferenceMessageTemplates)

            {

                // Adding the grouping property. 
                GroupDescriptions =

            {

                new PropertyGroupDescription("Activity.CommunicationActivityDesc")

            }
            };
            // Called last so the freshly built state counts as unchanged for this model and all
            // its items.
            ResetHasChanges();
        }
        private CommunicationPreferenceMessageTemplateViewModelCollection _communicationPreferenceMessageTemplates;
         
        public MessageTemplateSelectionViewModel(IEnumerable<CommunicationPreferenceMessageTemplateViewModel> list) : this(new CommunicationPreferenceMessageTemplateViewModelCollection(list)) {}

        public CommunicationPreferenceMessageTemplateViewModelCollection CommunicationPreferenceMessageTemplates
        {
            get { return _communicationPreferenceMessageTemplates; }
            set
            {
                if (_communicationPreferenceMessageTemplates != value)
                {
                    _communicationPreferenceMessageTemplates = value;
                    OnPropertyChanged("CommunicationPreferenceMessageTemplates");
                }
            }
        }

        public MessageTemplateViewModelCollection MessageTemplates
        {
            get { return _messageTemplates; }
            set
            {
                if (_messageTemplates != value)
                {
                    _messageTemplates = value;
                    OnPropertyChanged("MessageTemplates");
                }
            }
        }

        private ListCollectionView _collection;
        public ListCollectionView Collection
        {
            get { return _collection; }
            set
            {
                if (_collection != value)
                {
                    _collection = value;
                    OnPropertyChanged("Collection");
                }
            }
        }

        /// <summary>
        /// True when the base reports changes or any item does; items are checked only if the base
        /// reports none.
        /// </summary>
        public override bool HasChanges
        {
            get
            {
                if (!base.HasChanges)
                {
                    return CommunicationPreferenceMessageTemplates.Any(p => p.HasChanges);
                }
                return true;
            }
        }

        /// <summary>
        /// Uses the same rule as HasChanges: the base errors come first, then any item's errors.
        /// </summary>
        public override bool HasErrors
        {
            get
            {
                if (!base.HasErrors)
                {
                    return CommunicationPreferenceMessageTemplates.Any(p => p.HasErrors);
                }
                return true;
            }
        }

        /// <summary>
        /// Clears this model's change flag first, then the flag of each item.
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
        /// Re-announces this model's properties, then those of every item.
        /// </summary>
        public override void NotifyAllPropertiesChanged()

        {

            base.NotifyAllPropertiesChanged();
            CommunicationPreferenceMessageTemplates.Do(p => p.NotifyAllPropertiesChanged());
        }

        /// <summary>
        /// The setter pushes the flag only to items present at that moment.
        /// </summary>
        public override bool IsDataAnnotationValidationEnabled

        {
            get
            {
                return base.IsDataAnnotationValidationEnabled;
            }
            set
            {
                base.IsDataAnnotationValidationEnabled = value;
                CommunicationPreferenceMessageTemplates.Do(p => p.IsDataAnnotationValidationEnabled = value);
            }
        }
    }
}
