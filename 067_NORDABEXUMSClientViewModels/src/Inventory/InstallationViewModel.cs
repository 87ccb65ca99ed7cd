/*
 * Holds one installation of an inventory item as a bindable view model that can contain other
 * installations, and converts to and from the shared Installation model through AutoMapper. Each
 * property setter raises a changing notification, stores the value, then raises a changed
 * notification, and only does so when the value differs. Several read-only properties read
 * straight through InventoryItem, so that item has to be set before they are read. The register
 * and child installation collections forward their item changes as a HasChanges notification.
 * Validity and traversal both walk down the child collection, so a whole tree of installations is
 * validated and listed from its root.
 */
using AutoMapper;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Utility;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models.Billing;
using NORDABEX.UMS.Shared.Models.Inventory;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace NORDABEX.UMS.Client.ViewModels.Inventory
{
    public class InstallationViewModel : ViewModelBase
    {
        /// <summary>
        /// Backing fields for the notifying properties; several of them have private setters, so
        /// only code inside this class can change them.
        /// </summary>
        private int installationID;
        private DateTime dateInstalled;
        private string note;
        private bool isActive;
        private string itemType;
        private DeepObservableCollection<RegisterInstallationViewModel> registerInstallations;
        private DeepObservableCollection<InstallationViewModel> childInstallations;
        private int? readSequence;
        private string modelDescription;
        private HazardLevelViewModel hazardLevel;
        private IsolationConditionViewModel isolationCondition;
        private bool isItemOn;
        private string manufacturerSerialNumber;
        private InventoryItem inventoryItem;
        private bool isExpanded;
        private BackflowTestResultVM latestBackFlowTestResult;

        /// <summary>
        /// Gets or sets the installation identifier.
        /// </summary>
        /// <value>The installation identifier.</value>
        public int InstallationID
        {
            get
            {
                return installationID;
            }
            set
            {
                // The equality check keeps repeated assignments of the same value from raising
                // notifications; for reference types this compares references, not contents.
                if (installationID != value)
                {
                    // The changing notification goes out before the field is written, so listeners
                    // can still read the old value at that point.
                    OnPropertyChanging(() => InstallationID);
                    installationID = value;
                    OnPropertyChanged(() => InstallationID);
                }
            }
        }

        /// <summary>
        /// Gets or sets the latest back flow test result.
        /// </summary>
        /// <value>The latest back flow test result.</value>
        public BackflowTestResultVM LatestBackflowTestResult
        {
            get
            {
                return latestBackFlowTestResult;
            }
            set
            {
                if (latestBackFlowTestResult != value)
                {
                    OnPropertyChanging(() => LatestBackflowTestResult);
                    latestBackFlowTestResult = value;
                    OnPropertyChanged(() => LatestBackflowTestResult);
                }
            }
        }
        /// <summary>
        /// Gets or sets the inventory location.
        /// </summary>
        /// <value>The inventory location.</value>
        public InventoryLocationViewModel InventoryLocation { get; set; }

        /// <summary>
        /// Gets or sets the row version.
        /// </summary>
        /// <value>The row version.</value>
        public byte[] RowVersion { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is active.
        /// </summary>
        /// <value><c>true</c> if this instance is active; otherwise, <c>false</c>.</value>
        public bool IsActive
        {
            get
            {
                return isActive;
            }
            set
            {
                if (isActive != value)
                {
                    OnPropertyChanging(() => IsActive);
                    isActive = value;
                    OnPropertyChanged(() => IsActive);
                }
            }
        }

        /// <summary>
        /// Gets or sets the inventory item.
        /// </summary>
        /// <value>The inventory item.</value>
        public InventoryItem InventoryItem
        {
            get
            {
                return inventoryItem;
            }
            set
            {
                if (inventoryItem != value)
                {
                    OnPropertyChanging(() => InventoryItem);
                    inventoryItem = value;
                    OnPropertyChanged(() => InventoryItem);
                }
            }
        }

        /// <summary>
        /// Gets or sets the date installed.
        /// </summary>
        /// <value>The date installed.</value>
        [NordabexIsTrueProperty(nameof(DateInstalledIsValid), "Date installed is invalid")]
        public DateTime DateInstalled
        {
            get
            {
                return dateInstalled;
            }
            set
            {
                if (dateInstalled != value)
                {
                    OnPropertyChanging(() => DateInstalled);
                    dateInstalled = value;
                    OnPropertyChanged(() => DateInstalled);
                }
            }
        }

        /// <summary>
        /// Gets or sets the note.
        /// </summary>
        /// <value>The note.</value>
        [NordabexStringLength(400, FWK.UI.ControlEnumerations.ClientExceptionName.ValueShouldNotExceed, "Note length must not exceed 400")]
        public string Note
        {
            get
            {
                return note;
            }
            set
            {
                if (note != value)
                {
                    OnPropertyChanging(() => Note);
                    note = value;
                    OnPropertyChanged(() => Note);
                }
            }
        }

        /// <summary>
        /// Returns the meter model's service type when the inventory model has a meter model, and
        /// an empty string otherwise; InventoryItem and its InventoryModel must not be null when
        /// this is read.
        /// </summary>
        public string ServiceType
        {
            get
            {
                //This condition will happen on display, when user add new installation selecting some another
                //device other than meter
                if (InventoryItem.InventoryModel.InventoryMeterModel != null)
                    return InventoryItem.InventoryModel.InventoryMeterModel.ServiceType.ServiceType;
                // Any inventory model without a meter model, such as a non-meter device, ends up
                // here and shows a blank service type.
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets the register installations.
        /// </summary>
        /// <value>The register installations.</value>
        public DeepObservableCollection<RegisterInstallationViewModel> RegisterInstallations
        {
            get
            {
                return registerInstallations;
            }
            // The setter moves the ItemChanged subscription from the old collection to the new
            // one, so edits inside a replaced collection no longer raise HasChanges here.
            private set
            {
                if (registerInstallations != value)
                {
                    if (registerInstallations != null)
                    {
                        // Unsubscribing before the swap keeps the old collection from holding a
                        // handler back to this view model.
                        registerInstallations.ItemChanged -= ItemChanged;
                    }

                    OnPropertyChanging(() => RegisterInstallations);
                    registerInstallations = value;
                    OnPropertyChanged(() => RegisterInstallations);

                    // A null collection is accepted and simply leaves nothing subscribed.
                    if (registerInstallations != null)
                    {
                        registerInstallations.ItemChanged += ItemChanged;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the child installations.
        /// </summary>
        /// <value>The child installations.</value>
        public DeepObservableCollection<InstallationViewModel> ChildInstallations
        {
            get
            {
                return childInstallations;
            }
            // Works like the RegisterInstallations setter: the handler is detached from the old
            // collection and attached to the new one, so a change to any child installation raises
            // HasChanges on this parent.
            private set
            {
                if (childInstallations != value)
                {
                    if (childInstallations != null)
                    {
                        childInstallations.ItemChanged -= ItemChanged;
                    }

                    OnPropertyChanging(() => ChildInstallations);
                    childInstallations = value;
                    OnPropertyChanged(() => ChildInstallations);

                    if (childInstallations != null)
                    {
                        childInstallations.ItemChanged += ItemChanged;
                    }
                }
            }
        }

        private bool DateInstalledIsValid => DateInstalled != null;

        /// <summary>
        /// Gets or sets the read sequence.
        /// </summary>
        /// <value>The read sequence.</value>
        public int? ReadSequence
        {
            get
            {
                return readSequence;
            }
            set
            {
                if (readSequence != value)
                {
                    OnPropertyChanging(() => ReadSequence);
                    readSequence = value;
                    OnPropertyChanged(() => ReadSequence);
                }
            }
        }

        public string ModelDescription
        {
            get
            {
                return modelDescription;
            }
            private set
            {
                if (modelDescription != value)
                {
                    OnPropertyChanging(() => ModelDescription);
                    modelDescription = value;
                    OnPropertyChanged(() => ModelDescription);
                }
            }
        }

        /// <summary>
        /// Has no backing field and raises no notification of its own; it reads SerialNo from
        /// InventoryItem on every access.
        /// </summary>
        public string SerialNumber
        {
            get
            {
                return InventoryItem.SerialNo;
            }
        }

        /// <summary>
        /// Gets or sets the type of the item.
        /// </summary>
        /// <value>The type of the item.</value>
        public string ItemType
        {
            get
            {
                return itemType;
            }
            private set
            {
                if (itemType != value)
                {
                    OnPropertyChanging(() => ItemType);
                    itemType = value;
                    OnPropertyChanged(() => ItemType);
                }
            }
        }

        /// <summary>
        /// Gets or sets the hazard level.
        /// </summary>
        /// <value>The hazard level.</value>
        public HazardLevelViewModel HazardLevel
        {
            get
            {
                return hazardLevel;
            }
            set
            {
                if (hazardLevel != value)
                {
                    OnPropertyChanging(() => HazardLevel);
                    hazardLevel = value;
                    OnPropertyChanged(() => HazardLevel);
                }
            }
        }

        /// <summary>
        /// Gets or sets the isolation condition.
        /// </summary>
        /// <value>The isolation condition.</value>
        public IsolationConditionViewModel IsolationCondition
        {
            get
            {
                return isolationCondition;
            }
            set
            {
                if (isolationCondition != value)
                {
                    OnPropertyChanging(() => IsolationCondition);
                    isolationCondition = value;
                    OnPropertyChanged(() => IsolationCondition);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is item on.
        /// </summary>
        /// <value><c>true</c> if this instance is item on; otherwise, <c>false</c>.</value>
        public bool IsItemOn
        {
            get
            {
                return isItemOn;
            }
            private set
            {
                if (isItemOn != value)
                {
                    OnPropertyChanging(() => IsItemOn);
                    isItemOn = value;
                    OnPropertyChanged(() => IsItemOn);
                }
            }
        }

        /// <summary>
        /// Gets or sets the manufacturer serial number.
        /// </summary>
        /// <value>The manufacturer serial number.</value>
        public string ManufacturerSerialNumber
        {
            get
            {
                return manufacturerSerialNumber;
            }
            private set
            {
                if (manufacturerSerialNumber != value)
                {
                    OnPropertyChanging(() => ManufacturerSerialNumber);
                    manufacturerSerialNumber = value;
                    OnPropertyChanged(() => ManufacturerSerialNumber);
                }
            }
        }

        public bool IsExpanded
        {
            get
            {
                return isExpanded;
            }
            set
            {
                if (isExpanded != value)
                {
                    OnPropertyChanging(() => IsExpanded);
                    isExpanded = value;
                    OnPropertyChanged(()=>IsExpanded,true);
                }
            }
        }

        /// <summary>
        /// This and the following flags are computed on each read from InventoryItem's item type,
        /// so they change only when InventoryItem is replaced and need both InventoryItem and its
        /// InventoryItemType to be non-null.
        /// </summary>
        public string InventoryItemTypeCode
        {
            get
            {
                return InventoryItem.InventoryItemType.Description;
            }
        }

        public bool IsMetered
        {
            get
            {
                return InventoryItem.InventoryItemType.IsMetered;
            }
        }

        public bool IsBackflow
        {
            get
            {
                return InventoryItem.InventoryItemType.IsBackflow;
            }
        }

        public bool IsTransmitter
        {
            get
            {
                return InventoryItem.InventoryItemType.IsTransmitter;
            }
        }

        /// <summary>
        /// True when the inventory item has no parent inventory item, which marks the top of an
        /// installation tree.
        /// </summary>
        public bool IsRoot
        {
            get
            {
                return InventoryItem.ParentInventoryItem == null;
            }
        }

        /// <summary>
        /// Gets or sets the InventoryItemTypeID
        /// </summary>
        public int InventoryItemTypeID { get; private set; }

        /// <summary>
        /// Returns a collection containing this view model, and all its descendant view models
        /// </summary>
        /// <returns></returns>
        public IEnumerable<InstallationViewModel> SelfAndDescendants()
        {
            // Breadth-first walk using a queue: this instance comes first, then every child, then
            // every grandchild, and so on. For a root with children A and B, where A has a child
            // C, the order is root, A, B, C.
            var items = new Queue<InstallationViewModel>();
            items.Enqueue(this);
            while (items.Any())
            {
                var item = items.Dequeue();
                // The sequence is lazy, so a node's ChildInstallations is read only when that node
                // is dequeued, and a consumer that stops early never visits deeper levels.
                yield return item;
                // Every visited node must have a non-null ChildInstallations collection; an empty
                // one just adds nothing to the queue.
                foreach (var child in item.ChildInstallations)
                {
                    items.Enqueue(child);
                }
            }
        }

        /// <summary>
        /// The overriden ToString method
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Uses the itemType field and the SerialNumber property, so with itemType "X1" and
            // serial "S9" the result is "X1-S9"; a null item type gives a string that starts with
            // the dash.
            return $"{itemType}-{SerialNumber}";
        }


        public override bool IsValid
        {
            get
            {
                // Each child's IsValid in turn checks its own children, so the whole subtree must
                // be valid. Both collections must be set, and an empty collection counts as valid
                // because All returns true for no elements.
                return base.IsValid && RegisterInstallations.All(x => x.IsValid) && ChildInstallations.All(x => x.IsValid);
            }
        }

        #region methods

        /// <summary>
        /// Returns the model
        /// </summary>
        /// <returns></returns>
        public Installation ToModel()
        {
            // Relies on a mapping for this pair of types being registered with the static
            // AutoMapper Mapper; without one, the call throws.
            return Mapper.Map<InstallationViewModel, Installation>(this);
        }

        /// <summary>
        /// Returns the installationViewModel from the model
        /// </summary>
        /// <param name="model">The model.</param>
        /// <returns></returns>
        public static InstallationViewModel FromModel(Installation model)
        {
            // The view model is built by AutoMapper from the shared model, so its child and
            // register collections come from whatever the mapping supplies.
            var viewModel = Mapper.Map<Installation, InstallationViewModel>(model);
            // Resetting after mapping clears any changes recorded while the values were copied in,
            // so a freshly loaded view model starts out with no pending changes.
            viewModel.ResetHasChanges();
            return viewModel;
        }

        /// <summary>
        /// item changed event hadler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ItemChanged(object sender, CollectionItemChangedEventArgs e)
        {
            OnPropertyChanged(() => HasChanges);
        }

        #endregion

        #region Validation

        /// <summary>
        /// Returns the validation message for the named property; a null or empty name gives the
        /// object-level message, which includes the ReadSequence rule.
        /// </summary>
        public override string this[string columnName]
        {
            get
            {
                return ValidateData(columnName);
            }
        }

        private string ValidateData(string columnName)
        {
            // When data-annotation validation is turned off, this returns null and skips both the
            // base checks and the ReadSequence rule.
            if (!IsDataAnnotationValidationEnabled)
            {
                return null;
            }
            // Starts from the base class's messages, such as the attribute rules on Note and
            // DateInstalled, so the rule below only adds to them.
            var str = new StringBuilder(base[columnName]);
            // The ReadSequence rule runs when that property is named, or when no name is given and
            // the whole object is being validated.
            if (string.IsNullOrEmpty(columnName) || columnName.Equals(nameof(ReadSequence)))
            {
                // A null ReadSequence is allowed. A value of 0 or -2 adds the message, and a value
                // of 3 adds nothing.
                if (ReadSequence != null && ReadSequence <= 0)
                {
                    str.AppendInNewLine("Read sequence should be an integer greater than zero.");
                }
            }


            // An empty string means there are no errors for the column.
            return str.ToString();
        }

        #endregion
    }
}
