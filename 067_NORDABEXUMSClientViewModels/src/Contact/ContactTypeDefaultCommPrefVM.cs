/*
 * Holds the UI state of one default communication-preference row: its activity, its type, and
 * whether it is checked and enabled. These values live in the class's own fields, not on the
 * wrapped model. Each setter does nothing when the value is unchanged; otherwise it raises a
 * changing notification, stores the value, then raises a changed notification. ContactTypeVM
 * drives IsEnabled from its UseDefault flag and licensing.
 */
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Client.ViewModels.Contact
{
    /// <summary>
    /// ViewModel representing a ContactTypeDefaultCommPref model.
    /// </summary>
    public class ContactTypeDefaultCommPrefVM : StatefulViewModelBase<ContactTypeDefaultCommPref, ContactTypeDefaultCommPrefVM>
    {
        /// <summary>
        /// ContactTypeVM groups rows by this object's CommunicationActivityDesc.
        /// </summary>
        private CommunicationPreferenceActivityViewModel communicationPreferenceActivity;

        public CommunicationPreferenceActivityViewModel CommunicationPreferenceActivity
        {
            get { return communicationPreferenceActivity; }
            set
            {
                if (communicationPreferenceActivity != value)
                {
                    OnPropertyChanging(() => this.CommunicationPreferenceActivity);
                    communicationPreferenceActivity = value;
                    OnPropertyChanged(() => this.CommunicationPreferenceActivity);
                }
            }
        }

        private CommunicationPreferenceTypeViewModel communicationPreferenceType;

        /// <summary>
        /// ContactTypeVM reads CommunicationTypeID from this to decide which licensing check gates
        /// the row.
        /// </summary>
        public CommunicationPreferenceTypeViewModel CommunicationPreferenceType
        {
            get { return communicationPreferenceType; }
            set
            {
                if (communicationPreferenceType != value)
                {
                    OnPropertyChanging(() => this.CommunicationPreferenceType);
                    communicationPreferenceType = value;
                    OnPropertyChanged(() => this.CommunicationPreferenceType);
                }
            }
        }

        private bool isChecked;

        public bool IsChecked
        {
            get { return isChecked; }
            set
            {
                if (isChecked != value)
                {
                    OnPropertyChanging(() => this.IsChecked);
                    isChecked = value;
                    OnPropertyChanged(() => this.IsChecked);
                }
            }
        }

        public bool isEnabled;
        /// <summary>
        /// Written by ContactTypeVM.EnableDisableCommPref whenever UseDefault changes.
        /// </summary>
        public bool IsEnabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled != value)
                {
                    OnPropertyChanging(() => this.IsEnabled);
                    isEnabled = value;
                    OnPropertyChanged(() => this.IsEnabled);
                }
            }
        }
    }
}
