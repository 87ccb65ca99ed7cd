using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using AutoMapper;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Client.ViewModels.Common
{
    /// <summary>
    /// One preference of a person, pairing an activity with a type, plus flags that control whether
    /// the user may select it.
    /// </summary>
    public class CommunicationPreferenceViewModel : ViewModelBase
    {
        private int _personID;
        private CommunicationPreferenceTypeViewModel _type;
        private CommunicationPreferenceActivityViewModel _activity;
        private byte[] _rowVersion;
        private bool _isSelected;
        private bool _isEnabled;
        private bool _isCompany;
        private bool _isMandatory;

        /// <summary>
        /// Gets or sets the CompanyID of the person this preferene was created for.
        /// i.e., Owner or Requestee.
        /// </summary>
        [DataMember]
        public int CompanyID { get; set; }

        /// <summary>
        /// Gets or sets PersonID
        /// </summary>
        [Display(Name = "Person ID", Description = "Person ID for Communication Preference.")]
        [DataMember]
        public int PersonID
        {
            get
            {
                return _personID;
            }
            set
            {
                if (_personID != value)
                {
                    OnPropertyChanging(() => PersonID);
                    this._personID = value;
                    OnPropertyChanged(() => PersonID);
                }
            }
        }

        /// <summary>
        /// Gets or sets Comm Pref Type
        /// </summary>
        [Display(Name = "Type", Description = "Preferene Type.")]
        [DataMember]
        public CommunicationPreferenceTypeViewModel Type
        {
            get
            {
                return _type;
            }
            set
            {
                if (_type != value)
                {
                    OnPropertyChanging(() => Type);
                    this._type = value;
                    OnPropertyChanged(() => Type);
                }
            }
        }

        /// <summary>
        /// Gets or sets Comm Pref Activity
        /// </summary>
        [Display(Name = "Activity", Description = "Preferene Activity.")]
        [DataMember]
        public CommunicationPreferenceActivityViewModel Activity
        {
            get
            {
                return _activity;
            }
            set
            {
                if (_activity != value)
                {
                    OnPropertyChanging(() => Activity);
                    this._activity = value;
                    OnPropertyChanged(() => Activity);
                }
            }
        }

        /// <summary>
        /// Compared by reference, so an array with equal bytes but a different instance still
        /// raises a change.
        /// </summary>
        [DataMember]
        public byte[] RowVersion
        {
            get
            {
                return _rowVersion;
            }
            set
            {
                if (_rowVersion != value)
                {
                    OnPropertyChanging(() => RowVersion);
                    _rowVersion = value;
                    OnPropertyChanged(() => RowVersion);
                }
            }
        }

        /// <summary>
        /// Flag indiciating is the prefernece has been selected.
        /// </summary>
        [Display(Name = "Is Selected")]
        [DataMember]
        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }
            set
            {
                if (_isSelected != value)
                {
                    OnPropertyChanging(() => IsSelected);
                    this._isSelected = value;
                    OnPropertyChanged(() => IsSelected);
                }
            }
        }

        /// <summary>
        /// Determines if the preference is active and can be selected by the user.
        /// </summary>
        [Display(Name = "Is Enabled")]
        [DataMember]
        public bool IsEnabled
        {
            get
            {
                return _isEnabled;
            }
            set
            {
                if (_isEnabled != value)
                {
                    OnPropertyChanging(() => IsEnabled);
                    this._isEnabled = value;
                    OnPropertyChanged(() => IsEnabled);
                }
            }
        }

        /// <summary>
        /// Determines if the preference belongs to a company and cannot be selected by the user.
        /// </summary>
        [Display(Name = "Is Company")]
        [DataMember]
        public bool IsCompany
        {
            get
            {
                return _isCompany;
            }
            set
            {
                if (_isCompany != value)
                {
                    OnPropertyChanging(() => IsCompany);
                    _isCompany = value;
                    OnPropertyChanged(() => IsCompany);
                }
            }
        }

        /// <summary>
        /// Determines if the preference should be selected by default and cannot be unselected by the user.
        /// </summary>
        [Display(Name = "Is Mandatory")]
        [DataMember]
        public bool IsMandatory
        {
            get
            {
                return _isMandatory;
            }
            set
            {
                if (_isMandatory != value)
                {
                    OnPropertyChanging(() => IsMandatory);
                    _isMandatory = value;
                    OnPropertyChanged(() => IsMandatory);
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
            // Returns the activity description, or empty when there is no activity or its text is
            // null or empty.
            if (this.Activity == null || string.IsNullOrEmpty(this.Activity.CommunicationActivityDesc))
            {
                return string.Empty;
            }

            return this.Activity.CommunicationActivityDesc.ToString();
        }

        /// <summary>
        /// Relies on an AutoMapper map between the model and this view model being registered
        /// before use.
        /// </summary>
        public static CommunicationPreferenceViewModel FromModel(CommunicationPreference type)
        {
            return Mapper.Map<CommunicationPreference, CommunicationPreferenceViewModel>(type);
        }

        /// <summary>
        /// Uses the reverse AutoMapper map, which must also be registered.
        /// </summary>
        public CommunicationPreference ToModel()
        {
            return Mapper.Map<CommunicationPreferenceViewModel, CommunicationPreference>(this);
        }
    }
}
