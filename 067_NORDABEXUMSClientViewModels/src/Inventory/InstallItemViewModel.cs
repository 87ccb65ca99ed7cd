/*
 * Holds the editable fields for installing an item: location, chosen incoming item, action date,
 * hazard and isolation IDs, altering user and readings. It converts to and from the shared
 * InstallItem model through AutoMapper. Each scalar setter raises changing and changed
 * notifications only when the value differs. The readings collection is watched, so any change to
 * it or its items announces HasChanges, and the subscription follows the collection when
 * IncomingReads is replaced. Turning data-annotation validation on or off is pushed down to each
 * reading present at that moment.
 */
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using System;
using System.Collections.Generic;
using NORDABEX.UMS.Shared.Models.Inventory;
using NORDABEX.UMS.Client.ViewModels.Inventory;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.Client.ViewModels.Inventory
{
    public class InstallItemViewModel : ViewModelBase
    {
        #region Constructors
        /// <summary>
        /// Seeds ActionDate with the current local time and creates the readings collection up
        /// front, so IncomingReads is non-null until a caller assigns null. Fields are set
        /// directly, so no change notifications fire during construction.
        /// </summary>
        public InstallItemViewModel()
        {
            actionDate = System.DateTime.Now;
            incomingReads = new DeepObservableCollection<SimpleReadViewModel>();
            // Subscribing here lets readings added right after construction announce HasChanges;
            // the IncomingReads setter repeats this for any replacement collection.
            incomingReads.CollectionOrItemChanged += IncomingReads_CollectionOrItemChanged;
        }

        public override bool IsDataAnnotationValidationEnabled
        {
            get { return base.IsDataAnnotationValidationEnabled; }
            set
            {
                base.IsDataAnnotationValidationEnabled = value;
                // Notifications are re-raised only when enabling, on this object and on each
                // reading; disabling just sets the flags without announcing anything.
                if (value) NotifyAllPropertiesChanged();
                // Change children
                if (IncomingReads != null)
                foreach (SimpleReadViewModel item in IncomingReads)
                {
                    // Readings added to the collection later are not touched and keep whatever
                    // flag they already had.
                    item.IsDataAnnotationValidationEnabled = value;
                    if (value) item.NotifyAllPropertiesChanged();
                }
            }
        }

        #endregion Constructors

        #region Members

        private int locationID;
        private Nullable<int> incomingItemID;
        private Nullable<int> inventoryLocationID;
        private System.DateTime actionDate;
        private int userAltered;
        private DeepObservableCollection<SimpleReadViewModel> incomingReads;
        private Nullable<int> incomingHazardLevelID;
        private Nullable<int> incomingIsolationConditionID;

        /// <summary>
        /// A collection of items that can be serviced at this location.
        /// </summary>
        private IEnumerable<InventoryItem> incomingItems;

        #endregion Members
        #region Properties

        /// <summary>
        /// Gets the location ID.
        /// </summary>
        public int LocationID
        {
            get { return locationID; }
            set
            {
                // Every setter below follows this pattern: skip when equal, otherwise raise
                // changing, store, raise changed. Assigning the same value again fires nothing.
                if (locationID != value)
                {
                    OnPropertyChanging(() => LocationID);
                    locationID = value;
                    OnPropertyChanged(() => LocationID);
                }
            }
        }

        /// <summary>
        /// Gets the inventory Item ID.
        /// </summary>
        [NordabexRequired("inventory item")]
        public Nullable<int> IncomingItemID
        {
            get { return incomingItemID; }
            set
            {
                // Lifted Nullable comparison: going from null to 5 counts as a change, while null
                // to null does not.
                if (incomingItemID != value)
                {
                    OnPropertyChanging(() => IncomingItemID);
                    incomingItemID = value;
                    OnPropertyChanged(() => IncomingItemID);
                }
            }
        }

        /// <summary>
        /// Gets the inventory Location ID.
        /// </summary>
        public Nullable<int> InventoryLocationID
        {
            get { return inventoryLocationID; }
            set
            {
                if (inventoryLocationID != value)
                {
                    OnPropertyChanging(() => InventoryLocationID);
                    inventoryLocationID = value;
                    OnPropertyChanged(() => InventoryLocationID);
                }
            }
        }

        /// <summary>
        /// Gets or sets the date the item was installed.
        /// </summary>
        [NordabexRequired("date installed")]
        public DateTime ActionDate
        {
            get { return actionDate; }
            set
            {
                if (actionDate != value)
                {
                    OnPropertyChanging(() => ActionDate);
                    actionDate = value;
                    OnPropertyChanged(() => ActionDate);
                }
            }
        }

        /// <summary>
        /// Gets or sets the incoming item hazard level ID.
        /// </summary>
        public Nullable<int> IncomingHazardLevelID
        {
            get { return incomingHazardLevelID; }
            set
            {
                if (incomingHazardLevelID != value)
                {
                    OnPropertyChanging(() => IncomingHazardLevelID);
                    incomingHazardLevelID = value;
                    OnPropertyChanged(() => IncomingHazardLevelID);
                }
            }
        }

        /// <summary>
        /// Gets or sets the incoming isolationconditionID.
        /// </summary>
        public Nullable<int> IncomingIsolationConditionID
        {
            get { return incomingIsolationConditionID; }
            set
            {
                if (incomingIsolationConditionID != value)
                {
                    OnPropertyChanging(() => IncomingIsolationConditionID);
                    incomingIsolationConditionID = value;
                    OnPropertyChanged(() => IncomingIsolationConditionID);
                }
            }
        }

        /// <summary>
        /// Gets the user that altered the item.
        /// </summary>
        public int UserAltered
        {
            get { return userAltered; }
            set
            {
                if (userAltered != value)
                {
                    OnPropertyChanging(() => UserAltered);
                    userAltered = value;
                    OnPropertyChanged(() => UserAltered);
                }
            }
        }

        /// <summary>
        /// Gets the Incoming Readings for the item.
        /// </summary>
        public DeepObservableCollection<SimpleReadViewModel> IncomingReads
        {
            get { return incomingReads; }
            set
            {
                if (incomingReads != value)
                {
                    // Detach from the old collection before the swap, otherwise edits to a
                    // discarded collection would still announce HasChanges on this object.
                    if (incomingReads != null)
                    {
                        incomingReads.CollectionOrItemChanged -= IncomingReads_CollectionOrItemChanged;
                    }
                    OnPropertyChanging(() => IncomingReads);
                    incomingReads = value;
                    OnPropertyChanged(() => IncomingReads);
                    // Null is accepted, and then no collection is watched until a non-null one is
                    // assigned.
                    if (incomingReads != null)
                    {
                        incomingReads.CollectionOrItemChanged += IncomingReads_CollectionOrItemChanged;
                    }
                }
            }
        }


        /// <summary>
        /// Gets a collection of items that are elgible to be serviced
        /// </summary>
        public IEnumerable<InventoryItem> IncomingItems
        {
            get { return incomingItems; }
            set
            {
                // Compared by reference, so assigning a new sequence that holds the same items
                // still raises notifications.
                if (incomingItems != value)
                {
                    OnPropertyChanging(() => IncomingItems);
                    incomingItems = value;
                    OnPropertyChanged(() => IncomingItems);
                }
            }
        }
        #endregion Properties
        #region Methods

        public NORDABEX.UMS.Shared.Models.Inventory.InstallItem ToModel()
        {
            // Needs a map from this type to InstallItem configured on the static AutoMapper
            // Mapper; Map throws when no such map exists.
            return AutoMapper.Mapper.Map<InstallItemViewModel, NORDABEX.UMS.Shared.Models.Inventory.InstallItem>(this);
        }

        public static InstallItemViewModel FromModel(NORDABEX.UMS.Shared.Models.Inventory.InstallItem model)
        {
            return AutoMapper.Mapper.Map<NORDABEX.UMS.Shared.Models.Inventory.InstallItem, InstallItemViewModel>(model);
        }

        #endregion Methods

        #region EventHandlers

        /// <summary>
        /// Raised for added or removed readings and for property changes inside them. It only
        /// announces HasChanges and stores nothing itself.
        /// </summary>
        private void IncomingReads_CollectionOrItemChanged(object sender, CollectionOrItemChangedEventArgs e)
        {
            this.OnPropertyChanged(() => this.HasChanges);
        }

        #endregion EventHandlers
    }
}
