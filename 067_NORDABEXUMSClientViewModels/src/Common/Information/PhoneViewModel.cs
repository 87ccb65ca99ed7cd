/*
 * Wraps a Phone model and exposes its fields as bindable properties that read and write the model
 * directly, raising a change notification only when a value differs. The phone type is handled
 * differently. It is held as a separate PhoneTypeViewModel, built from the model at construction
 * or refresh, and each assignment writes a mapped copy back into the model. Validation messages
 * stay empty until IsValidating is turned on, and switching it re-notifies every property so bound
 * views query their errors again.
 */
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Shared.Models;
using System;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;

namespace NORDABEX.UMS.Client.ViewModels.Common.Information
{
    [DebuggerDisplay("{PhoneNo}")]
    public class PhoneViewModel : ViewModelBase<Phone>
    {
        public PhoneViewModel(Phone Phone)
            : base(Phone)
        {
            // Builds the phone-type view model before anything reads PhoneType, and gives the
            // model a blank PhoneType first if it had none.
            RefreshPropertyViewModels();
        }

        #region Observed Properties
        
        /// <summary>
        /// The range attribute names PhoneTypeID with bounds 1 to Int32.MaxValue. PhoneTypeID reads
        /// 0 when no type is selected, which falls below that range.
        /// </summary>
        [NordabexRangeProperty("PhoneTypeID", 1, Int32.MaxValue, ClientExceptionName.General_SelectRequiredItem, "phone type")]
        public PhoneTypeViewModel PhoneType
        {
            get { return _PhoneType; }
            set
            {
                if (_PhoneType == value)
                    return;
                _PhoneType = value;
                // The model receives a freshly mapped copy, not the view model itself. Clearing
                // the selection stores a blank PhoneType, so Model.PhoneType stays non-null after
                // this setter.
                if (value != null)
                {
                    this.Model.PhoneType = value.ToModel();
                }
                else
                {
                    this.Model.PhoneType = new PhoneType();
                }
                OnPropertyChanged(() => PhoneType);
                // PhoneTypeID has no setter and is derived from PhoneType, so its change has to be
                // raised here for bindings to refresh it.
                OnPropertyChanged(()=>PhoneTypeID);
            }
        }
        public int PhoneTypeID
        {
            get
            {
                if (this.PhoneType == null)
                    return 0;
                return this.PhoneType.PhoneTypeID;
            }
        }
        public int PhoneID
        {
            get
            {
                return Model.PhoneID;
            }
        }
        public bool IsPrimary
        {
            get
            {
                return Model.IsPrimary;
            }
            set
            {
                if (Model.IsPrimary == value)
                    return;
                Model.IsPrimary = value;
                OnPropertyChanged(() => IsPrimary);
            }
        }

        [NordabexStringLength(200, ClientExceptionName.StringLength, "description", "200")]
        public string PhoneDescription
        {
            get
            {
                return Model.PhoneDescription;
            }
            set
            {
                if (Model.PhoneDescription == value)
                    return;
                Model.PhoneDescription = value;
                OnPropertyChanged(() => PhoneDescription);
            }
        }

        [NordabexRequired("phone number")]
        [NordabexStringLength(25, ClientExceptionName.StringLength, "phone number", "25")]
        [NordabexStringValidation(ValidationPatterns.Phone_ContactNumberPattern, ClientExceptionName.PhoneNumberWrongFormat)]
        public string PhoneNo
        {
            get
            {
                return Model.PhoneNo;
            }
            set
            {
                if (Model.PhoneNo == value)
                    return;
                Model.PhoneNo = value;
                OnPropertyChanged(() => PhoneNo);
            }
        }

        [NordabexStringLength(10, ClientExceptionName.StringLength, "extension", "10")]
        public string Extension
        {
            get
            {
                return Model.Extension;
            }
            set
            {
                if (Model.Extension == value)
                    return;
                Model.Extension = value;
                OnPropertyChanged(() => Extension);
            }
        }

        public bool IsValidating
        {
            get { return _IsValidating; }

            set
            {
                if (_IsValidating == value)
                    return;
                _IsValidating = value;
                NotifyAllPropertiesChanged();
            }
        }
        #endregion

        #region Override Properties

        /// <summary>
        /// While IsValidating is false, every column reports no error text. Once it is true, the
        /// base class produces the message.
        /// </summary>
        public override string this[string columnName]
        {
            get
            {
                if (!IsValidating)
                    return string.Empty;
                return base[columnName];
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Rebuilds the phone-type view model from the current model. It writes the field directly,
        /// so no PhoneType notification is raised and nothing is mapped back into the model.
        /// </summary>
        public void RefreshPropertyViewModels()
        {
            if (this.Model.PhoneType == null)
            {
                Model.PhoneType = new PhoneType();
            }
            this._PhoneType = PhoneTypeViewModel.FromModel(Model.PhoneType);
        }

        #endregion

        #region Private Fields

        private PhoneTypeViewModel _PhoneType;
        private bool _IsValidating;

        #endregion

    }
}
