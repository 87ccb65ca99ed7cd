/*
 * Holds the editable state of one changeout as a bindable view model with its own backing fields
 * rather than a wrapped model. The state covers an incoming and an outgoing inventory item, the
 * location, date and lookup IDs, and three child collections of reads and register resets. Every
 * scalar setter raises changing and changed notifications only when the new value differs. Each
 * child collection's CollectionOrItemChanged event feeds one handler that raises a change
 * notification for HasChanges. Turning data-annotation validation on or off here pushes the same
 * flag down to every child read and reset. ToModel and FromModel go through AutoMapper's static
 * Mapper, so the maps between this class and ChangeoutItem must be configured before either is
 * called.
 */
using AutoMapper;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Shared.Models.Inventory;
using System;
using System.Collections.Generic;

namespace NORDABEX.UMS.Client.ViewModels.Inventory
{
    public class ChangeoutItemViewModel : ViewModelBase
    {
        #region Properties
        /// <summary>
        /// The property is nullable, so "no item chosen" is held as null rather than as 0.
        /// </summary>
        [NordabexRequired("inventory item")]
        public int? IncomingItemID
        {
            get { return incomingItemID; }
            set
            {
                // Nullable comparison: null to null counts as equal, so clearing an already empty
                // value raises no notifications.
                if (incomingItemID != value)
                {
                    // Changing is raised before the field is written, so its listeners still read
                    // the old value; changed is raised after.
                    OnPropertyChanging(() => IncomingItemID);
                    incomingItemID = value;
                    OnPropertyChanged(() => IncomingItemID);
                }
            }
        }
        private int? incomingItemID = null;
        public int? OutgoingItemID
        {
            get { return outgoingItemID; }
            set
            {
                if (outgoingItemID != value)
                {
                    OnPropertyChanging(() => OutgoingItemID);
                    outgoingItemID = value;
                    OnPropertyChanged(() => OutgoingItemID);
                }
            }
        }
        private int? outgoingItemID = null;
        /// <summary>
        /// Non-nullable and not marked required, so an unset location stays 0 and is not reported
        /// by the required attribute.
        /// </summary>
        public int InventoryLocationID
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
        private int inventoryLocationID;
        /// <summary>
        /// DateTime is a value type and is never null; the constructor seeds it with the current
        /// local time.
        /// </summary>
        [NordabexRequired("changeout date")]
        public DateTime ActionDate
        {
            get { return actionDate; }
            set
            {
                // DateTime inequality compares ticks, so two values on the same day but at
                // different times still count as a change.
                if (actionDate != value)
                {
                    OnPropertyChanging(() => ActionDate);
                    actionDate = value;
                    OnPropertyChanged(() => ActionDate);
                }
            }
        }
        private DateTime actionDate;
        public int? IncomingHazardLevelID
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
        private int? incomingHazardLevelID;
        public int? IncomingIsolationConditionID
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
        private int? incomingIsolationConditionID;
        /// <summary>
        /// Required, and nullable like the item IDs, so null marks a disposition not yet chosen.
        /// </summary>
        [NordabexRequired("disposition")]
        public int? OutgoingDispositionID
        {
            get { return outgoingDispositionID; }
            set
            {
                if (outgoingDispositionID != value)
                {
                    OnPropertyChanging(() => OutgoingDispositionID);
                    outgoingDispositionID = value;
                    OnPropertyChanged(() => OutgoingDispositionID);
                }
            }
        }
        private int? outgoingDispositionID;
        public int? RemovalReasonID
        {
            get { return removalReasonID; }
            set
            {
                if (removalReasonID != value)
                {
                    OnPropertyChanging(() => RemovalReasonID);
                    removalReasonID = value;
                    OnPropertyChanged(() => RemovalReasonID);
                }
            }
        }
        private int? removalReasonID;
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
        private int userAltered;

        /// <summary>
        /// The setter moves the HasChanges hookup from the old collection to the new one. The
        /// validation-flag setter enumerates this collection without a null check, so the property
        /// is expected to hold a non-null collection.
        /// </summary>
        public DeepObservableCollection<SimpleReadViewModel> IncomingReads
        {
            get { return incomingReads; }
            set
            {
                // Reference comparison: assigning the same instance does nothing, while a new
                // instance with identical items is still swapped in.
                if (incomingReads != value)
                {
                    if (incomingReads != null)
                    {
                        // Detaching first stops the replaced collection's event from still
                        // pointing at this view model and raising HasChanges for edits it no
                        // longer owns.
                        incomingReads.CollectionOrItemChanged -= CollectionOrItemChanged;
                    }
                    OnPropertyChanging(() => IncomingReads);
                    incomingReads = value;
                    OnPropertyChanged(() => IncomingReads);
                    if (incomingReads != null)
                    {
                        // Attached after the changed notification, so the swap itself does not
                        // reach the handler through the collection event.
                        incomingReads.CollectionOrItemChanged += CollectionOrItemChanged;
                    }
                }
            }
        }
        private DeepObservableCollection<SimpleReadViewModel> incomingReads;
        /// <summary>
        /// Same swap-and-rehook pattern as IncomingReads, feeding the same handler.
        /// </summary>
        public DeepObservableCollection<SimpleReadViewModel> OutgoingReads
        {
            get { return outgoingReads; }
            set
            {
                if (outgoingReads != value)
                {
                    if (outgoingReads != null)
                    {
                        outgoingReads.CollectionOrItemChanged -= CollectionOrItemChanged;
                    }
                    OnPropertyChanging(() => OutgoingReads);
                    outgoingReads = value;
                    OnPropertyChanged(() => OutgoingReads);
                    if (outgoingReads != null)
                    {
                        outgoingReads.CollectionOrItemChanged += CollectionOrItemChanged;
                    }
                }
            }
        }
        private DeepObservableCollection<SimpleReadViewModel> outgoingReads;

        /// <summary>
        /// Same swap-and-rehook pattern for the register resets, again feeding the shared handler.
        /// </summary>
        public DeepObservableCollection<RegisterResetViewModel> Resets
        {
            get { return resets; }
            set
            {
                if (resets != value)
                {
                    if (resets != null)
                    {
                        resets.CollectionOrItemChanged -= CollectionOrItemChanged;
                    }
                    OnPropertyChanging(() => Resets);
                    resets = value;
                    OnPropertyChanged(() => Resets);
                    if (resets != null)
                    {
                        resets.CollectionOrItemChanged += CollectionOrItemChanged;
                    }
                }
            }
        }
        private DeepObservableCollection<RegisterResetViewModel> resets;

        /// <summary>
        /// Compared by reference, so changing the items inside the existing sequence raises no
        /// notification; only assigning a different instance does.
        /// </summary>
        public IEnumerable<InventoryItem> IncomingItems
        {
            get { return incomingItems; }
            set
            {
                if (incomingItems != value)
                {
                    OnPropertyChanging(() => IncomingItems);
                    incomingItems = value;
                    OnPropertyChanged(() => IncomingItems);
                }
            }
        }
        private IEnumerable<InventoryItem> incomingItems;
        public IEnumerable<InventoryItem> OutgoingItems
        {
            get { return outgoingItems; }
            set
            {
                if (outgoingItems != value)
                {
                    OnPropertyChanging(() => OutgoingItems);
                    outgoingItems = value;
                    OnPropertyChanged(() => OutgoingItems);
                }
            }
        }
        private IEnumerable<InventoryItem> outgoingItems;
        /// <summary>
        /// String inequality compares by value, so assigning an equal string held in another
        /// instance raises nothing.
        /// </summary>
        public string IncomingSerialNumber
        {
            get { return incomingSerialNumber; }
            set
            {
                if (incomingSerialNumber != value)
                {
                    OnPropertyChanging(() => IncomingSerialNumber);
                    incomingSerialNumber = value;
                    OnPropertyChanged(() => IncomingSerialNumber);
                }
            }
        }
        private string incomingSerialNumber;
        public string IncomingItemType
        {
            get { return incomingItemType; }
            set
            {
                if (incomingItemType != value)
                {
                    OnPropertyChanging(() => IncomingItemType);
                    incomingItemType = value;
                    OnPropertyChanged(() => IncomingItemType);
                }
            }
        }
        private string incomingItemType;
        public string OutgoingSerialNumber
        {
            get { return outgoingSerialNumber; }
            set
            {
                if (outgoingSerialNumber != value)
                {
                    OnPropertyChanging(() => OutgoingSerialNumber);
                    outgoingSerialNumber = value;
                    OnPropertyChanged(() => OutgoingSerialNumber);
                }
            }
        }
        private string outgoingSerialNumber;
        public string OutgoingItemType
        {
            get { return outgoingItemType; }
            set
            {
                if (outgoingItemType != value)
                {
                    OnPropertyChanging(() => OutgoingItemType);
                    outgoingItemType = value;
                    OnPropertyChanged(() => OutgoingItemType);
                }
            }
        }
        private string outgoingItemType;
        #endregion Properties

        #region Constructor
        /// <summary>
        /// Writes the backing fields directly, bypassing the setters, so construction raises no
        /// notifications. For that reason the three collection events are hooked here by hand.
        /// </summary>
        public ChangeoutItemViewModel()
        {
            actionDate = DateTime.Now;
            incomingReads = new DeepObservableCollection<SimpleReadViewModel>();
            outgoingReads = new DeepObservableCollection<SimpleReadViewModel>();
            resets = new DeepObservableCollection<RegisterResetViewModel>();
            incomingReads.CollectionOrItemChanged += CollectionOrItemChanged;
            outgoingReads.CollectionOrItemChanged += CollectionOrItemChanged;
            resets.CollectionOrItemChanged += CollectionOrItemChanged;
        }
        #endregion Constructor

        /// <summary>
        /// Enabling validation sets the base flag first and then raises notifications for every
        /// property, so bound views re-query their errors. Disabling only sets the flags and raises
        /// nothing. The same value is then applied to each incoming read, outgoing read and reset,
        /// in that order.
        /// </summary>
        public override bool IsDataAnnotationValidationEnabled
        {
            get
            {
                return base.IsDataAnnotationValidationEnabled;
            }
            set
            {
                base.IsDataAnnotationValidationEnabled = value;
                if (value)
                {
                    NotifyAllPropertiesChanged();
                }
                // Each child keeps its own flag, so without this loop the child reads would keep
                // validating, or stay silent, independently of this view model.
                foreach (SimpleReadViewModel srvm in IncomingReads)
                {
                    srvm.IsDataAnnotationValidationEnabled = value;
                    if (value)
                    {
                        srvm.NotifyAllPropertiesChanged();
                    }
                }
                foreach (SimpleReadViewModel ssrvm in OutgoingReads)
                {
                    ssrvm.IsDataAnnotationValidationEnabled = value;
                    if (value)
                    {
                        ssrvm.NotifyAllPropertiesChanged();
                    }
                }
                foreach (RegisterResetViewModel rrvm in Resets)
                {
                    rrvm.IsDataAnnotationValidationEnabled = value;
                    if (value)
                    {
                        rrvm.NotifyAllPropertiesChanged();
                    }
                }
            }
        }


        #region Mapping Methods
        /// <summary>
        /// Maps this instance onto a new ChangeoutItem through the static AutoMapper configuration.
        /// </summary>
        public ChangeoutItem ToModel()
        {
            return Mapper.Map<ChangeoutItemViewModel, ChangeoutItem>(this);
        }
        /// <summary>
        /// Builds a view model from a ChangeoutItem through the static AutoMapper configuration.
        /// </summary>
        public static ChangeoutItemViewModel FromModel(ChangeoutItem model)
        {
            return Mapper.Map<ChangeoutItem, ChangeoutItemViewModel>(model);
        }
        #endregion Mapping Methods

        /// <summary>
        /// The sender and arguments are ignored. An add, remove or item change in any of the three
        /// collections produces the same single HasChanges notification.
        /// </summary>
        private void CollectionOrItemChanged(object sender, CollectionOrItemChangedEventArgs e)
        {
            OnPropertyChanged(() => HasChanges);
        }
    }
}
