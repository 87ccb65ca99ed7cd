/*
 * Backs the geocoded address correction view. A wrapper view model holds one view model per
 * wrapped address, and each of those holds a list of corrected candidate addresses that carry the
 * same UniqueID as their parent. HasChanges, HasErrors, ResetHasChanges and the data-annotation
 * validation flag are combined with or pushed down to the child view models. A property change in
 * any child list marks the parent as changed. An address with candidates is valid only when one of
 * them is selected and free of errors.
 */
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.Taxes;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Companies;
using Nordabex.Ums.Adp.Shared.Models;
using Address = NORDABEX.UMS.Shared.Models.Address;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Nordabex.Ums.Adp.Client.ViewModels
{
    [Serializable]
    public class GeoCodedAddressCollectionWrapperViewModel :
        ViewModelBase<GeoCodedAddressCollectionWrapper>
    {
        #region Methods

        #region Overridden Methods

        /// <summary>
        /// After refreshing its own bindings, the wrapper asks every address view model to refresh
        /// as well.
        /// </summary>
        public override void NotifyAllPropertiesChanged()
        {
            base.NotifyAllPropertiesChanged();

            foreach (var p in this.WrappedAddresses)
                p.NotifyAllPropertiesChanged();
        }
        #endregion
        #endregion

        #region Fields

        private GeoCodedAddressViewModelCollection _wrapperAddresses { get; set; }
        private GeoCodedAddressCollectionWrapper _wrapper { get; set; }
        #endregion

        #region Constructors

        public GeoCodedAddressCollectionWrapperViewModel(GeoCodedAddressCollectionWrapper wrapper)
            : base(wrapper)
        {
            _wrapper = wrapper;
            // Each wrapped address becomes a view model built from its wrapper, so it also gets
            // its own list of candidates.
            _wrapperAddresses = new GeoCodedAddressViewModelCollection(wrapper.WrappedAddresses.Select(p => new GeoCodedAddressViewModel(p)).ToList());
            // Any property change raised by the address list marks the wrapper as changed.
            _wrapperAddresses.PropertyChanged += (s, e) => { SetHasChanges(); };
            // This goes through the override below, which also switches validation off for every
            // address just created; that is why the list has to be assigned first.
            this.IsDataAnnotationValidationEnabled = false;
        }
        #endregion

        #region Properties

        #region Dependent

        public virtual GeoCodedAddressViewModelCollection WrappedAddresses
        {
            get { return _wrapperAddresses; }
        }

        #endregion

        #region IDataErrorInfo

        public override bool HasChanges
        {
            get
            {
                // Reports changes when either the wrapper itself or its address list has any.
                return base.HasChanges || this.WrappedAddresses.HasChanges;
            }
        }

        public override bool HasErrors
        {
            get
            {
                return base.HasErrors || this.WrappedAddresses.HasErrors;
            }
        }

        public override void ResetHasChanges()
        {
            base.ResetHasChanges();
            // Clears the changed state of both the wrapper and every wrapped address, so no edited
            // flag stays behind.
            this.WrappedAddresses.ResetHasChanges();
        }
        #endregion

        #region Internal Properties

        internal GeoCodedAddressCollectionWrapper Wrapper
        {
            get
            {
                return _wrapper;
            }
        }
        #endregion

        #region Overridden Properties

        public override bool IsDataAnnotationValidationEnabled
        {
            get
            {
                return base.IsDataAnnotationValidationEnabled;
            }
            set
            {
                // The new value is pushed to the addresses that exist now; addresses added later
                // keep their own setting.
                base.IsDataAnnotationValidationEnabled = value;

                foreach (var p in this.WrappedAddresses)
                    p.IsDataAnnotationValidationEnabled = value;
            }
        }
        #endregion
        #endregion
    }

    [Serializable]
    public class GeoCodedAddressViewModel :
        ViewModelBase<Address>
    {
        #region Fields

        private bool _isSelected;
        private GeoCodedAddressViewModelCollection _addresses { get; set; }
        private GeoCodedAddressWrapper _wrapper { get; set; }
        private string _uniqueID { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// The primary address becomes the model. Building the candidate list reads this.UniqueID,
        /// which creates the GUID at that point, so every candidate shares it.
        /// </summary>
        public GeoCodedAddressViewModel(GeoCodedAddressWrapper wrapper)
            : base(wrapper.PrimaryAddress)
        {
            _wrapper = wrapper;
            _addresses = new GeoCodedAddressViewModelCollection(wrapper.GeoCodedAddresses, this);
            _addresses.PropertyChanged += (s, e) => { SetHasChanges(); };
        }

        /// <summary>
        /// Used for candidates: the wrapper and candidate list stay null, and the null checks below
        /// account for that.
        /// </summary>
        public GeoCodedAddressViewModel(Address adrs)
            : base(adrs)
        {
        }

        #endregion

        #region Methods

        #region Overridden Methods

        public override void NotifyAllPropertiesChanged()
        {
            base.NotifyAllPropertiesChanged();
        }

        #endregion
        #endregion

        #region Properties

        #region Dependent Properties

        public virtual string StreetAddress { get { return Model.Address1; } }
        public virtual string City { get { return Model.City; } }
        /// <summary>
        /// Like county and country, State is read with a null check, so an address with no
        /// state shows an empty name.
        /// </summary>
        public virtual string StateName { get { return Model.State == null ? string.Empty : Model.State.StateName; } }
        public virtual string CountyName { get { return Model.County == null ? string.Empty : Model.County.CountyName; } }
        public virtual string CountryName { get { return Model.Country == null ? string.Empty : Model.Country.CountryName; } }
        public virtual string ZipCode { get { return Model.ZIPCode; } }

        /// <summary>
        /// A selection flag kept only in the view model; the indexer reads it on candidates to
        /// check that one address was chosen.
        /// </summary>
        public virtual bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                if (_isSelected == value) return;
                _isSelected = value;
                OnPropertyChanged(() => IsSelected);
            }
        }

        public virtual bool IsOutOfCity { get { return Model.IsOutOfCity; } }

        /// <summary>
        /// Created lazily as 32 hex digits ("N" format). Assigning null or an empty string makes
        /// the next read create a new one.
        /// </summary>
        public virtual string UniqueID
        {
            get
            {
                if (string.IsNullOrEmpty(_uniqueID))
                    _uniqueID = Guid.NewGuid().ToString("N");
                return _uniqueID;
            }
            set
            {
                _uniqueID = value;
            }
        }

        public virtual GeoCodedAddressViewModelCollection CorrectedAddresses
        {
            get { return _addresses; }
        }

        #endregion

        #region Overridden Properties

        public override bool HasChanges
        {
            get
            {
                // A candidate-level view model has no candidates of its own, so only its own state
                // counts.
                if (CorrectedAddresses == null) return base.HasChanges;

                return base.HasChanges || CorrectedAddresses.HasChanges;
            }
        }

        public override bool HasErrors
        {
            get
            {
                if (CorrectedAddresses == null) return base.HasErrors;

                return base.HasErrors || CorrectedAddresses.HasErrors;
            }
        }

        public override void ResetHasChanges()
        {
            base.ResetHasChanges();
            if (CorrectedAddresses != null)
                this.CorrectedAddresses.ResetHasChanges();
        }

        #endregion

        #region Internal Properties

        internal GeoCodedAddressWrapper Wrapper
        {
            get
            {
                return _wrapper;
            }
        }

        #endregion

        #region Wrapper Properties

        public virtual bool HasAddressingInfo
        {
            get
            {
                // True only when the wrapper carries an info message and no error, so an error
                // hides the info; without a wrapper it is false.
                return _wrapper == null ? false : _wrapper.HasInfo && !_wrapper.HasError;
            }
        }

        public virtual string AddressingInfoMessage
        {
            get
            {
                return _wrapper == null ? string.Empty : _wrapper.InfoMessage;
            }
        }

        public virtual bool HasAddressingError
        {
            get
            {
                return _wrapper == null ? false : _wrapper.HasError;
            }
        }

        public virtual string AddressingErrorMessage
        {
            get
            {
                return _wrapper == null ? string.Empty : _wrapper.ErrorMessage;
            }
        }
        #endregion

        #region IDataErrorInfo

        public override string this[string columnName]
        {
            get
            {
                // Candidates and models with validation switched off report no errors.
                if (!this.IsDataAnnotationValidationEnabled || CorrectedAddresses == null) return string.Empty;

                // There has to be at least one candidate that is selected and has no errors.
                // Example: three candidates with only one selected, but that one has errors,
                // returns "Please select an address." before the base errors are checked.
                if (CorrectedAddresses.Where(p => !p.HasErrors && p.IsSelected).FirstOrDefault() == null)
                    return "Please select an address.";

                return base[columnName];
            }
        }

        #endregion
        #endregion
    }

    [Serializable]
    public class GeoCodedAddressViewModelCollection : SortableBindingList<GeoCodedAddressViewModel>
    {
        public GeoCodedAddressViewModelCollection(IList<GeoCodedAddressViewModel> list)
            : base(list)
        {
        }

        public GeoCodedAddressViewModelCollection(IEnumerable<Address> list)
            : this(list.Select(p => new GeoCodedAddressViewModel(p)).ToList())
        {
        }

        /// <summary>
        /// Each candidate gets the parent's UniqueID, so it carries the same ID as the address it
        /// corrects.
        /// </summary>
        public GeoCodedAddressViewModelCollection(IEnumerable<Address> list, GeoCodedAddressViewModel parent)
            : this(list.Select(p => new GeoCodedAddressViewModel(p) { UniqueID = parent.UniqueID }).ToList())
        {
        }
    }
}
