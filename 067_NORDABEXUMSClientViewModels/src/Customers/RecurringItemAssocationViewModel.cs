/*
 * Edits a recurring item association that belongs to a customer, a location or both. The
 * constructor snapshots the original ID, customer, location and active flag. It derives
 * RecurringAssociationType from which of those IDs are positive and wraps the model's
 * RecurringItem. Changing RecurringAssociationType rewrites CustomerID and LocationID from the
 * snapshot. On a new association, choosing a recurring item copies its default times-to-apply
 * until TimesToApply is set directly, and property validation is cancelled for associations that
 * already had an ID at construction.
 */
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Company;
using NORDABEX.UMS.Client.ViewModels.Interfaces;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models.Discounts;
using System;
using System.Linq.Expressions;

namespace NORDABEX.UMS.Client.ViewModels.Customers
{
    public class RecurringItemAssocationViewModel : ViewModelBase<NORDABEX.UMS.Shared.Models.Discounts.RecurringItemAssociation>
    {
        /// <summary>
        /// Snapshots assigned only in the constructor; ApplyRecurringAssociationType restores IDs
        /// from them.
        /// </summary>
        private int _InitialRecurringItemAssociationID;
        private int InitialCustomerID;
        private int InitialLocationID;
        private bool _InitialIsActive;
        /// <summary>
        /// Set only by the TimesToApply setter; once it is true, choosing another recurring item no
        /// longer overwrites TimesToApply.
        /// </summary>
        private bool HasChangedTimesToApply;

        #region Model Properties

        #region RecurringItemAssociationID (Read Only)

        public int RecurringItemAssociationID { get { return Model.RecurringItemAssociationID; } }
        public int InitialRecurringItemAssociationID { get { return _InitialRecurringItemAssociationID; } }

        #endregion

        #region RecurringItem

        private RecurringItemViewModel _RecurringItem;

        [NordabexRangeProperty("RecurringItemID", 1, int.MaxValue, ControlEnumerations.ClientExceptionName.R0100, "code")]
        public RecurringItemViewModel RecurringItem
        {
            get
            {
                return _RecurringItem;
            }
            set
            {
                if (_RecurringItem == value)
                    return;

                // A null item leaves the field null but gives the model an empty RecurringItem, so
                // the ID reads 0 and the code and description read empty.
                _RecurringItem = value;

                if (value != null)
                {
                    Model.RecurringItem = value.Model;

                    // Only a new association (ID 0 or less) whose TimesToApply has not been set
                    // directly takes the item's default. For example, picking an item with default
                    // 12 sets TimesToApply to 12, and because AutoTimesToApply leaves the flag
                    // false, a later pick replaces it again.
                    if (!HasChangedTimesToApply && RecurringItemAssociationID <= 0)
                        AutoTimesToApply = value.TimesToApplyDefault;
                }
                else
                    Model.RecurringItem = new NORDABEX.UMS.Shared.Models.Discounts.RecurringItem();


                OnPropertyChanged(() => RecurringItem);
                // The three properties below read through RecurringItem, so they are re-announced
                // with it.
                OnPropertyChanged(() => RecurringItemID);
                OnPropertyChanged(() => RecurringItemCode);
                OnPropertyChanged(() => RecurringItemDescription);
            }
        }

        public int RecurringItemID
        {
            get
            {
                var recurringItem = RecurringItem;
                return recurringItem == null ? 0 : recurringItem.RecurringItemID;
            }
        }

        public string RecurringItemCode
        {
            get
            {
                var recurringItem = RecurringItem;
                return recurringItem == null ? String.Empty : recurringItem.Code;
            }
        }

        public string RecurringItemDescription
        {
            get
            {
                var recurringItem = RecurringItem;
                return recurringItem == null ? String.Empty : recurringItem.Description;
            }
        }
        #endregion

        #region IsActive

        public bool IsActive
        {
            get
            {
                return Model.IsActive;
            }
            set
            {
                if (Model.IsActive == value)
                    return;

                Model.IsActive = value;

                OnPropertyChanged(() => IsActive);
            }
        }

        public bool InitialIsActive
        {
            // Stays at its constructor-time value while IsActive changes.
            get { return _InitialIsActive; }
        }

        #endregion

        #endregion

        #region User Interface Properties

        #region RecurringAssociationType

        /// <summary>
        /// Set directly by the constructor, which bypasses ApplyRecurringAssociationType and leaves
        /// the model IDs as loaded.
        /// </summary>
        private ControlEnumerations.RecurringAssociationType _RecurringAssociationType;

        public ControlEnumerations.RecurringAssociationType RecurringAssociationType
        {
            get
            {
                return _RecurringAssociationType;
            }
            set
            {
                if (_RecurringAssociationType == value)
                    return;

                _RecurringAssociationType = value;

                // Runs after the field is stored but before this notice, so the CustomerID and
                // LocationID notices are raised first.
                ApplyRecurringAssociationType(value);

                OnPropertyChanged(() => RecurringAssociationType);
            }
        }

        #endregion

        #region CustomerID

        public int CustomerID
        {
            get
            {
                return Model.CustomerID;
            }
            set
            {
                if (Model.CustomerID == value)
                    return;

                Model.CustomerID = value;

                OnPropertyChanged(() => CustomerID);
            }
        }

        #endregion

        #region LocationID

        public int LocationID
        {
            get
            {
                return Model.LocationID;
            }
            set
            {
                if (Model.LocationID == value)
                    return;

                Model.LocationID = value;

                OnPropertyChanged(() => LocationID);
            }
        }

        #endregion

        #region EffectiveDate

        public DateTime EffectiveDate
        {
            get
            {
                return Model.EffectiveDate;
            }
            set
            {
                if (Model.EffectiveDate == value)
                    return;

                Model.EffectiveDate = value;

                OnPropertyChanged(() => EffectiveDate);
            }
        }

        #endregion

        #region TimesToApply

        [NordabexRange(0, int.MaxValue, ControlEnumerations.ClientExceptionName.R0110, "Times to apply", "0")]
        public int TimesToApply
        {
            get
            {
                return Model.TimesToApply;
            }
            set
            {
                if (Model.TimesToApply == value)
                    return;

                Model.TimesToApply = value;

                OnPropertyChanged(() => TimesToApply);

                // Raised on any change through this setter, even one made before an item is
                // chosen, and from then on it stops the automatic default.
                this.HasChangedTimesToApply = true;
            }
        }

        /// <summary>
        /// This is used to set times to apply automatically, because the default 
        /// implementation of AutoMapper used in the create/edit functionality relies on setting
        /// the Model's properties, rather than viewmodel properties.
        /// </summary>
        private int AutoTimesToApply
        {
            // Unlike the TimesToApply setter, this leaves HasChangedTimesToApply false, so the
            // value can keep following the selected item.
            set
            {
                if (Model.TimesToApply == value)
                    return;

                Model.TimesToApply = value;

                OnPropertyChanged(() => TimesToApply);
            }
        }

	    #endregion

        #endregion

        #region Functions

        public RecurringItemAssocationViewModel(RecurringItemAssociation recurringItemAssociation)
            : base(recurringItemAssociation)
        {
            this.DataAnnotationSupport.PropertyError += new PropertyErrorEventHandler(DataAnnotationSupport_PropertyError);

            // Ensures that the RecurringItem wrapper created at the end of the constructor wraps a
            // real object.
            if (Model.RecurringItem == null)
                Model.RecurringItem = new NORDABEX.UMS.Shared.Models.Discounts.RecurringItem();

            _InitialRecurringItemAssociationID = Model.RecurringItemAssociationID;
            InitialCustomerID = Model.CustomerID;
            InitialLocationID = Model.LocationID;

            _InitialIsActive = Model.IsActive;

            // Customer 5 with location 9 gives CustomerAndLocationLevel, 5 with 0 gives
            // CustomerLevel, and 0 with 9 gives LocationLevel; if neither ID is positive,
            // construction fails.
            if (Model.CustomerID > 0 && Model.LocationID > 0)
                _RecurringAssociationType = ControlEnumerations.RecurringAssociationType.CustomerAndLocationLevel;
            else if (Model.CustomerID > 0)
                _RecurringAssociationType = ControlEnumerations.RecurringAssociationType.CustomerLevel;
            else if (Model.LocationID > 0)
                _RecurringAssociationType = ControlEnumerations.RecurringAssociationType.LocationLevel;
            else
                throw new ArgumentNullException("Either CustomerID or LocationID must be specified.", "recurringItemAssociation");

            _RecurringItem = new RecurringItemViewModel(Model.RecurringItem);

        }

        /// <summary>
        /// Decides from the ID captured at construction, not the current one, so the choice stays
        /// fixed for the life of the instance.
        /// </summary>
        private void DataAnnotationSupport_PropertyError(object sender, PropertyErrorEventArgs e)
        {
            //only run property validation for new objects.
            if (this.InitialRecurringItemAssociationID > 0)
            {
                e.Cancel = true;
                return;
            }
        }

        private void ApplyRecurringAssociationType(ControlEnumerations.RecurringAssociationType type)
        {
            // With snapshot customer 5 and location 9, CustomerLevel sets the location to 0, and
            // switching back to CustomerAndLocationLevel restores 9.
            switch (type)
            {
                case ControlEnumerations.RecurringAssociationType.CustomerAndLocationLevel:
                    this.CustomerID = InitialCustomerID;
                    this.LocationID = InitialLocationID;
                    break;

                case ControlEnumerations.RecurringAssociationType.CustomerLevel:
                    this.CustomerID = InitialCustomerID;
                    this.LocationID = 0;
                    break;

                case ControlEnumerations.RecurringAssociationType.LocationLevel:
                    this.CustomerID = 0;
                    this.LocationID = InitialLocationID;
                    break;

                default:
                    // Undefined, or any other value not handled above, is rejected.
                    throw new NotSupportedException(type.ToString());
            }
        }

        #endregion




    }
}
