/*
 * Wraps a communication preference type model as a bindable view model holding an ID and a
 * description. Both setters raise changing and changed notifications only when the value differs,
 * and ToString and GetHashCode use the description and ID the same way as the activity view model.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Client.ViewModels.Common
{
    public class CommunicationPreferenceTypeViewModel : StatefulViewModelBase<CommunicationPreferenceType, CommunicationPreferenceTypeViewModel>
    {
        private int _communicationTypeID;
        private string _communicationType;

        /// <summary>
        /// Gets or sets CommunicationTypeID
        /// </summary>
        [Display(Name = "CommTypeID", Description = "Communication Type ID.")]
        [DataMember]
        public int CommunicationTypeID
        {
            get
            {
                return _communicationTypeID;
            }
            set
            {
                // Unchanged values return silently, e.g. setting 2 over 2 raises no events; the
                // description setter below works the same way.
                if (_communicationTypeID != value)
                {
                    OnPropertyChanging(() => CommunicationTypeID);
                    this._communicationTypeID = value;
                    OnPropertyChanged(() => CommunicationTypeID);
                }
            }
        }

        /// <summary>
        /// Gets or sets CommunicationType
        /// </summary>
        [Display(Name = "Communication Type", Description = "Communication Type.")]
        [DataMember]
        public string CommunicationTypeDesc
        {
            get
            {
                return _communicationType;
            }
            set
            {
                if (_communicationType != value)
                {
                    // The changing notification is raised before the field is replaced, so
                    // handlers still read the old text.
                    OnPropertyChanging(() => CommunicationTypeDesc);
                    this._communicationType = value;
                    OnPropertyChanged(() => CommunicationTypeDesc);
                }
            }
        }

        /// <summary>
        /// Defines the string output for the default ToString operation on a data provider object.
        /// </summary>
        /// <returns>
        /// The <see cref="T:System.String" />.
        /// </returns>
        public override string ToString()
        {
            // Returns an empty string for a null or empty description, so bound text never
            // receives null.
            if (string.IsNullOrEmpty(this.CommunicationTypeDesc))
            {
                return string.Empty;
            }

            return this.CommunicationTypeDesc;
        }

        /// <summary>
        /// Handles GetHashCode based on CommunicationTypeID
        /// </summary>
        /// <returns>
        /// The <see cref="int" />.
        /// </returns>
        public override int GetHashCode()
        {
            // Non-zero IDs hash to their own value, e.g. 3 gives 3; an ID of 0 falls back to the
            // base implementation.
            if (CommunicationTypeID != 0)
            {
                return CommunicationTypeID.GetHashCode();
            }

            return base.GetHashCode();
        }
    }
}
