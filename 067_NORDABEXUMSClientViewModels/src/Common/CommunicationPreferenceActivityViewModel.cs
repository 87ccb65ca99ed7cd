/*
 * Wraps a communication preference activity model for binding: an ID, a description, two model
 * collections and an automatic-trigger flag, all marked for data contract serialisation. The four
 * backed properties raise a changing notification, store the value and raise a changed
 * notification only when the new value differs; SupportsAutomaticTrigger is an auto-property and
 * raises neither. ToString and GetHashCode key off the activity fields, so the description is what
 * a bound list displays and the ID drives hashing once it is non-zero.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.AMS;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Client.ViewModels.Common
{
    public class CommunicationPreferenceActivityViewModel : StatefulViewModelBase<CommunicationPreferenceActivity, CommunicationPreferenceActivityViewModel>
    {
        private int _communicationActivityID;
        private string _communicationActivity;
        private ModelCollection<CommunicationPreferenceMessageTemplate> _communicationPreferenceMessageTemplates;
        private ModelCollection<MessageTemplateMergeFieldCommunicationActivity> _messageTemplateMergeFieldCommunicationActivities;

        /// <summary>
        /// Gets or sets CommunicationActivityID
        /// </summary>
        [Display(Name = "CommActID", Description = "Communication Activity ID.")]
        [DataMember]
        public int CommunicationActivityID
        {
            get
            {
                return _communicationActivityID;
            }
            set
            {
                // The != guard skips notifications when the ID is unchanged; every backed property
                // below uses the same guard.
                if (_communicationActivityID != value)
                {
                    OnPropertyChanging(() => CommunicationActivityID);
                    this._communicationActivityID = value;
                    OnPropertyChanged(() => CommunicationActivityID);
                }
            }
        }

        /// <summary>
        /// Gets or sets CommunicationActivityDesc
        /// </summary>
        [Display(Name = "Communication Activity", Description = "Communication Activity.")]
        [DataMember]
        public string CommunicationActivityDesc
        {
            get
            {
                return _communicationActivity;
            }
            set
            {
                // String inequality compares contents, so setting the same text again raises no
                // notifications.
                if (_communicationActivity != value)
                {
                    OnPropertyChanging(() => CommunicationActivityDesc);
                    this._communicationActivity = value;
                    OnPropertyChanged(() => CommunicationActivityDesc);
                }
            }
        }

        /// <summary>
        /// Gets or sets the CommunicationPreferenceMessageTemplates.
        /// </summary>
        [DataMember]
        public ModelCollection<CommunicationPreferenceMessageTemplate> CommunicationPreferenceMessageTemplates
        {
            get
            {
                return _communicationPreferenceMessageTemplates;
            }

            set
            {
                // Only assigning a different collection reaches this point; items added to or
                // removed from the current collection never pass through this setter, so they
                // raise no notification here.
                if (_communicationPreferenceMessageTemplates != value)
                {
                    OnPropertyChanging(() => CommunicationPreferenceMessageTemplates);
                    _communicationPreferenceMessageTemplates = value;
                    OnPropertyChanged(() => CommunicationPreferenceMessageTemplates);
                }
            }
        }

        /// <summary>
        /// Gets or sets the MessageTemplateMergeFieldCommunicationActivities.
        /// </summary>
        [DataMember]
        public ModelCollection<MessageTemplateMergeFieldCommunicationActivity> MessageTemplateMergeFieldCommunicationActivities
        {
            get
            {
                return _messageTemplateMergeFieldCommunicationActivities;
            }

            set
            {
                if (_messageTemplateMergeFieldCommunicationActivities != value)
                {
                    OnPropertyChanging(() => MessageTemplateMergeFieldCommunicationActivities);
                    _messageTemplateMergeFieldCommunicationActivities = value;
                    OnPropertyChanged(() => MessageTemplateMergeFieldCommunicationActivities);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the activity supports an automatic trigger.
        /// </summary>
        [DataMember]
        public bool SupportsAutomaticTrigger { get; set; }

        /// <summary>
        /// Defines the string output for the default ToString operation on a data provider object.
        /// </summary>
        /// <returns>
        /// The <see cref="T:System.String" />.
        /// </returns>
        public override string ToString()
        {
            // Null and empty descriptions both yield an empty string, so a display never receives
            // null; e.g. a null description gives "" while "Billing" is returned as is.
            if (string.IsNullOrEmpty(this.CommunicationActivityDesc))
            {
                return string.Empty;
            }

            return this.CommunicationActivityDesc;
        }

        /// <summary>
        /// Handles GetHashCode based on CommunicationActivityID
        /// </summary>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        public override int GetHashCode()
        {
            // A non-zero ID hashes to its own value, since an int's hash is the int itself, e.g.
            // ID 7 gives 7; two view models with the same non-zero ID therefore hash alike.
            if (CommunicationActivityID != 0)
            {
                return CommunicationActivityID.GetHashCode();
            }

            // An ID of 0, the default for an unset int, falls back to the base hash, so such
            // instances do not all share hash 0.
            return base.GetHashCode();
        }
    }
}
