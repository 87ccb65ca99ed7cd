/*
 * Presents one customer-location-demographic link for editing. The constructor fills any missing
 * customer, location or demographic item on the model with an empty instance and wraps each one in
 * a child view model. After that, each setter keeps the child view model and the model's reference
 * in step. IDs and descriptions are derived from the children on every read, and each setter
 * announces the derived values that depend on it. The multiplier read at construction is kept
 * apart as InitialMultiplier and does not follow later edits.
 */
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Customers;
using NORDABEX.UMS.Client.ViewModels.Locations;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.ViewModels.Rubs
{
    public class CustomerLocationDemographicViewModel : ViewModelBase<CustomerLocationDemographic>
    {
        #region .:: Instance Variables ::.
        private CustomerViewModel _Customer;
        private LocationViewModel _Location;
        private DemographicItemViewModel _DemographicItem;

        /// <summary>
        /// A snapshot taken once in the constructor; no member of this class writes it afterwards.
        /// </summary>
        private decimal _InitialMultiplier;
        #endregion

        #region .:: Properties ::.
        public int CustLocDemographicID
        {
            get { return Model.CustLocDemographicID; }
        }

        /// <summary>
        /// RecordID and RecordOperation are not stored on the model; they are plain auto-properties
        /// that the caller sets.
        /// </summary>
        public int RecordID { get; set; }
        public FormMode RecordOperation { get; set; }

        public CustomerViewModel Customer
        {
            get { return _Customer; }
            set
            {
                // The comparison is by reference, so assigning a different view model that wraps
                // the same customer still counts as a change.
                if (_Customer == value)
                    return;

                _Customer = value;

                // Clearing the customer to null puts a new empty customer on the model rather than
                // null. The field itself stays null, so CustomerID then returns 0.
                if (value != null)
                    Model.Customer = value.Model;
                else
                    Model.Customer = new Customer();

                this.OnPropertyChanged(() => Customer);
                // CustomerID is derived from Customer, so its listeners are notified as well.
                this.OnPropertyChanged(() => CustomerID);
            }
        }

        public int CustomerID
        {
            get { return Customer?.CustomerID??0; }
        }

        public LocationViewModel Location
        {
            get { return _Location; }
            set
            {
                if (_Location == value)
                    return;

                _Location = value;

                // As with Customer, a null value leaves an empty location on the model while the
                // field becomes null.
                if (value != null)
                    Model.Location = value.Model;
                else
                    Model.Location = new Location();

                this.OnPropertyChanged(() => Location);
            }
        }

        public int LocationID
        {
            // Returns 0 once Location has been set to null.
            get { return Location?.LocationID ?? 0; }
        }

        /// <summary>
        /// The range rule requires the item's ID to be from 1 to int.MaxValue. An ID of 0, which
        /// DemographicItemID returns when no item is set, therefore fails with the required-integer
        /// error.
        /// </summary>
        [NordabexRangeProperty("DemographicItemID", 1, int.MaxValue, ClientExceptionName.ErRequiredInt, "demographic item")]
        public DemographicItemViewModel DemographicItem
        {
            get { return _DemographicItem; }
            set
            {
                if (_DemographicItem == value)
                    return;

                _DemographicItem = value;

                // A null value stores an empty demographic item on the model. The field becomes
                // null, so every derived value below falls back to 0 or an empty string.
                if (value != null)
                    Model.DemographicItem = value.Model;
                else
                    Model.DemographicItem = new DemographicItem();

                // All five values below are derived from the item or its category, so each is
                // announced together with the item.
                this.OnPropertyChanged(() => DemographicItem);
                this.OnPropertyChanged(() => DemographicItemID);
                this.OnPropertyChanged(() => DemographicTypeID);
                this.OnPropertyChanged(() => DemographicItemDescription);
                this.OnPropertyChanged(() => DemographicCategoryDescription);
                this.OnPropertyChanged(() => DemographicTypeDescription);
            }
        }

        public int DemographicItemID
        {
            get { return DemographicItem?.DemographicItemID ?? 0; }
        }

        public int DemographicTypeID
        {
            // Reads through the item and then its category, and gives 0 if either is null. For
            // example, an item whose category has type ID 3 returns 3.
            get { return DemographicItem?.DemographicCategory?.DemographicTypeID ?? 0; }
        }

        public string DemographicItemDescription
        {
            get
            {
                var item = DemographicItem;
                // A null item gives an empty string rather than null. A set item passes its
                // description through as is, and that description may itself be null.
                return item == null ? string.Empty : item.Description;
            }
        }

        public string DemographicCategoryDescription
        {
            get
            {
                // Gives an empty string when either the item or its category is null.
                var category = DemographicItem?.DemographicCategory;
                return category == null ? string.Empty : category.Description;
            }
        }

        public string DemographicTypeDescription
        {
            get
            {
                var category = DemographicItem?.DemographicCategory;
                return category == null ? string.Empty : category.DemographicTypeDescription;
            }
        }

        /// <summary>
        /// The precision attribute validates this value. Editing Multiplier never changes
        /// InitialMultiplier.
        /// </summary>
        [NordabexPrecision(15, 5, ClientExceptionName.ErPrecision45)]
        public decimal Multiplier
        {
            get { return Model.Multiplier; }
            set
            {
                if (Model.Multiplier == value)
                    return;

                Model.Multiplier = value;
                this.OnPropertyChanged(() => Multiplier);
            }
        }

        public decimal InitialMultiplier
        {
            // Read-only. It keeps the construction-time value after Multiplier is edited: a record
            // built with 1.5 and then set to 2 still returns 1.5 here.
            get { return _InitialMultiplier; }
        }

        public decimal EffectiveValue
        {
            get { return Model.EffectiveValue; }
            set
            {
                if (Model.EffectiveValue == value)
                    return;

                Model.EffectiveValue = value;
                this.OnPropertyChanged(() => EffectiveValue);
            }
        }

        /// <summary>
        /// Read-only here; only the model itself can change it.
        /// </summary>
        public bool IsBillable
        {
            get { return Model.IsBillable; }
        }
        #endregion

        public CustomerLocationDemographicViewModel(CustomerLocationDemographic customerLocationDemographic)
            : base(customerLocationDemographic)
        {
            // These empty placeholders mean each child view model wraps a real model object, so
            // the ID and description getters never meet a null model part.
            if (Model.Customer == null)
                Model.Customer = new Customer();
            if (Model.Location == null)
                Model.Location = new Location();
            if (Model.DemographicItem == null)
                Model.DemographicItem = new Shared.Models.DemographicItem();

            // The fields are assigned directly, bypassing the setters, so construction raises no
            // change events.
            _Customer = new CustomerViewModel(Model.Customer);
            _Location = new LocationViewModel(Model.Location);
            _DemographicItem = new DemographicItemViewModel(Model.DemographicItem);

            // This must run after the base constructor has set Model, because it reads the
            // multiplier from that model.
            _InitialMultiplier = Model.Multiplier;
        }
    }
}
