/*
 * Edits one special-condition assignment that applies to a customer, a location, or both (the Lif
 * type). The constructor records the starting IDs and active flag, infers the assignment type from
 * which IDs are positive, and wraps the model's special condition in a SpecialConditionViewModel.
 * Later, changing SpecialConditionType rewrites CustomerID and LocationID from those recorded
 * starting values. The selected condition is kept both in a view-model field and as the model's
 * SpecialCondition, and the ID, code and description properties read through the field. A second
 * class turns a constant entry's CONST_VAL text into a SpecialConditionType.
 */
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Company;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models;
using System;
using ClientExceptionName = NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName;
using SpecialConditionType = NORDABEX.UMS.FWK.UI.ControlEnumerations.SpecialConditionType;

namespace NORDABEX.UMS.Client.ViewModels.Customers
{
    public class CustomerLocationSpecialConditionViewModel : ViewModelBase<CustomerLocationSpecialConditionModel>
    {
        #region Member Variables

        /// <summary>
        /// These snapshots are set only in the constructor, so switching the type restores the IDs
        /// the object was created with.
        /// </summary>
        private int _InitialCustomerLocationSpecialConditionID;
        private int InitialCustomerID;
        private int InitialLocationID;
        private bool _InitialIsActive;
        private SpecialConditionType _SpecialConditionType;
        private SpecialConditionViewModel _SpecialCondition;

        #endregion

        #region Properties

        public int CustomerLocationSpecialConditionID
        {
            get { return Model.CustomerLocationSpecialConditionID; }
        }

        /// <summary>
        /// With nothing selected, SpecialConditionID reads 0, which is below the range of 1 to
        /// Int32.MaxValue, so the selection is reported as InvalidSelection.
        /// </summary>
        [NordabexRangeProperty("SpecialConditionID", 1, Int32.MaxValue, ClientExceptionName.InvalidSelection, "code")]
        public SpecialConditionViewModel SpecialCondition
        {
            get { return _SpecialCondition; }
            set
            {
                // Keeps the model in step with the selection. A null selection stores a fresh
                // SpecialConditionModel in the model, so the model keeps a non-null condition. The
                // field itself becomes null, and the derived ID, code and description fall back to
                // 0 and empty text.
                if (_SpecialCondition == value) return;

                _SpecialCondition = value;
                if (value != null) { this.Model.SpecialCondition = value.Model; }
                else { this.Model.SpecialCondition = new SpecialConditionModel(); }

                OnPropertyChanged(() => SpecialCondition);
                OnPropertyChanged(() => SpecialConditionID);
                OnPropertyChanged(() => SpecialConditionCode);
                OnPropertyChanged(() => SpecialConditionDesc);
            }
        }

        public int SpecialConditionID
        {
            get
            { return SpecialCondition == null ? 0 : SpecialCondition.SpecialConditionID; }
        }

        public string SpecialConditionCode
        {
            get
            { return SpecialCondition == null ? string.Empty : SpecialCondition.SpecialConditionCode; }
        }

        public string SpecialConditionDesc
        {
            get
            { return SpecialCondition == null ? string.Empty : SpecialCondition.SpecialConditionDesc; }
        }

        public int CustomerID
        {
            get { return this.Model.CustomerID; }
            set
            {
                if (Model.CustomerID == value) return;

                this.Model.CustomerID = value;
                OnPropertyChanged(() => this.CustomerID);
            }
        }

        public int LocationID
        {
            get { return this.Model.LocationID; }
            set
            {
                if (Model.LocationID == value) return;

                this.Model.LocationID = value;
                OnPropertyChanged(() => this.LocationID);
            }
        }

        [NordabexIsTrueProperty("IsValidDateRange", ClientExceptionName.NotAllowedRange, "Effective date", "expiration date")]
        public DateTime EffectiveDate
        {
            get { return this.Model.EffectiveDate; }
            set
            {
                if (Model.EffectiveDate == value) return;

                this.Model.EffectiveDate = value;
                OnPropertyChanged(() => this.EffectiveDate);
                // The date-range rule depends on both dates and on HasExpiration, so each of their
                // setters also announces IsValidDateRange.
                OnPropertyChanged(() => this.IsValidDateRange);
            }
        }

        [NordabexIsTrueProperty("IsValidDateRange", ClientExceptionName.NotAllowedRange, "Effective date", "expiration date")]
        public DateTime ExpirationDate
        {
            get { return this.Model.ExpirationDate; }
            set
            {
                if (Model.ExpirationDate == value) return;

                this.Model.ExpirationDate = value;
                OnPropertyChanged(() => this.ExpirationDate);
                OnPropertyChanged(() => this.IsValidDateRange);
            }
        }

        public bool IsValidDateRange
        {
            get
            {
                // Without an expiration, any dates pass. Otherwise only calendar days are
                // compared, so an effective date later in the same day than the expiration time
                // still passes, while one a day later fails.
                return !HasExpiration || EffectiveDate.Date <= ExpirationDate.Date;
            }
        }

        public bool IsActive
        {
            get { return this.Model.IsActive; }
            set
            {
                if (Model.IsActive == value) return;

                this.Model.IsActive = value;
                OnPropertyChanged(() => this.IsActive);
            }
        }

        public bool HasExpiration
        {
            get { return this.Model.HasExpiration; }
            set
            {
                if (Model.HasExpiration == value) return;

                this.Model.HasExpiration = value;
                OnPropertyChanged(() => this.HasExpiration);
                OnPropertyChanged(() => this.IsValidDateRange);
            }
        }

        public int InitialCustomerLocationSpecialConditionID
        {
            get { return _InitialCustomerLocationSpecialConditionID; }
        }

        public bool InitialIsActive
        {
            get { return _InitialIsActive; }
        }

        public SpecialConditionType SpecialConditionType
        {
            get
            {
                return _SpecialConditionType;
            }
            set
            {
                // The field is stored before ApplySpecialConditionType runs, and that method goes
                // through the CustomerID and LocationID setters, so their change events fire
                // before SpecialConditionType's own.
                if (_SpecialConditionType == value) return;

                _SpecialConditionType = value;
                ApplySpecialConditionType(value);

                OnPropertyChanged(() => SpecialConditionType);
            }
        }

        #endregion

        #region ctor

        public CustomerLocationSpecialConditionViewModel(CustomerLocationSpecialConditionModel customerLocationSpecialCondition)
            : base(customerLocationSpecialCondition)
        {
            DataAnnotationSupport.PropertyError += new PropertyErrorEventHandler(DataAnnotationSupport_PropertyError);

            // Guarantees a non-null special condition before it is wrapped at the end of the
            // constructor.
            if (this.Model.SpecialCondition == null)
                this.Model.SpecialCondition = new SpecialConditionModel();

            _InitialCustomerLocationSpecialConditionID = Model.CustomerLocationSpecialConditionID;
            InitialCustomerID = Model.CustomerID;
            InitialLocationID = Model.LocationID;
            _InitialIsActive = Model.IsActive;

            // Positive IDs decide the type: CustomerID 5 with LocationID 9 gives Lif, 5 with 0
            // gives Customer, 0 with 9 gives Location, and 0 with 0 throws. Every constructed
            // instance therefore starts with one of the three types.
            if (this.Model.CustomerID > 0 && this.Model.LocationID > 0)
                _SpecialConditionType = SpecialConditionType.Lif;
            else if (this.Model.CustomerID > 0)
                _SpecialConditionType = SpecialConditionType.Customer;
            else if (this.Model.LocationID > 0)
                _SpecialConditionType = SpecialConditionType.Location;
            else
                throw new ArgumentNullException("customerLocationSpecialCondition", "Either CustomerID or LocationID must be specified.");

            _SpecialCondition = new SpecialConditionViewModel(Model.SpecialCondition);
        }

        #endregion

        #region DataAnnotationSupport PropertyError Handlers

        private void DataAnnotationSupport_PropertyError(object sender, PropertyErrorEventArgs e)
        {
        }

        /// <summary>
        /// For an object built with CustomerID 5 and LocationID 9, choosing Customer sets
        /// LocationID to 0, choosing Location sets CustomerID to 0, and choosing Lif puts back 5
        /// and 9. Any other type value throws NotSupportedException.
        /// </summary>
        private void ApplySpecialConditionType(SpecialConditionType type)
        {
            switch (type)
            {
                case SpecialConditionType.Lif:
                    this.CustomerID = InitialCustomerID;
                    this.LocationID = InitialLocationID;
                    break;
                case SpecialConditionType.Customer:
                    this.CustomerID = InitialCustomerID;
                    this.LocationID = 0;
                    break;
                case SpecialConditionType.Location:
                    this.CustomerID = 0;
                    this.LocationID = InitialLocationID;
                    break;
                default:
                    throw new NotSupportedException(type.ToString()); ;
            }
        }

        #endregion
    }

    public class SpecialConditionTypeViewModel : NORDABEX.UMS.Client.ViewModels.Common.NORDABEXConstantEntryViewModel
    {
        public NORDABEX.UMS.FWK.UI.ControlEnumerations.SpecialConditionType SpecialConditionType
        {
            get
            {
                int specialConditionType;
                // Non-numeric text yields SpecialConditionType.None. Any numeric text is cast
                // directly, so a number outside the enum's defined members still comes through as
                // that raw value.
                if (!Int32.TryParse(this.CONST_VAL, out specialConditionType))
                    return SpecialConditionType.None;

                return (SpecialConditionType)specialConditionType;
            }
        }

        public SpecialConditionTypeViewModel(NORDABEX.UMS.Shared.Models.Common.NORDABEXConstantEntry entry) : base(entry) { }
    }
}
