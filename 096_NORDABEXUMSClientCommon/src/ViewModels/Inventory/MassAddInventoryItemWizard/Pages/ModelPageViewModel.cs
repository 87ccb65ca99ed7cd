namespace NORDABEX.UMS.Client.Common.ViewModels.Inventory.MassAddInventoryItemWizard.Pages
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Data;

    using NORDABEX.UMS.Client.Utils;
    using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
    using NORDABEX.UMS.Client.ViewModels.Wizards;
    using NORDABEX.UMS.FWK.UI;
    using NORDABEX.UMS.Interfaces;
    using NORDABEX.UMS.Shared.Models;
    using NORDABEX.UMS.Shared.Models.Inventory;

    /// <summary>
    /// Class ModelPageViewModel.
    /// </summary>
    /// <seealso cref="NORDABEX.UMS.Client.ViewModels.Wizards.WizardPageViewModel{NORDABEX.UMS.Client.Common.ViewModels.Inventory.MassAddInventoryItemWizard.MassAddInventoryItemWizard}" />
    public class ModelPageViewModel : WizardPageViewModel<MassAddInventoryItemWizard>
    {
        /// <summary>
        /// The models
        /// </summary>
        private List<InventoryModel> models;

        /// <summary>
        /// The BLN changed model
        /// </summary>
        private bool blnChangedModel;

        /// <summary>
        /// The show date received
        /// </summary>
        private bool showDateReceived;

        /// <summary>
        /// Initializes a new instance of the <see cref="ModelPageViewModel" /> class.
        /// </summary>
        public ModelPageViewModel()
        {
            this.Description = "Choose the manufacturer, model, and date received for the current item.";
            this.showDateReceived = true;
            this.LoadInventoryModels();
        }

        /// <summary>
        /// Gets the models.
        /// </summary>
        /// <value>The models.</value>
        public ListCollectionView Models
        {
            get
            {
                // A new view is built on every read, so each binding gets its own filter and
                // grouping, and the list is re-filtered against whatever item is current at that
                // moment. Models are grouped by manufacturer description.
                return new ListCollectionView(this.models)
                {
                    GroupDescriptions = { new PropertyGroupDescription("Manufacturer.ManufacturerDesc") },
                    Filter = this.ModelFilter
                };
            }
        }

        /// <summary>
        /// Gets or sets the model.
        /// </summary>
        /// <value>The model.</value>
        [NordabexRequired("model")]
        public InventoryModel Model
        {
            get
            {
                return this.FormModel.CurrentInventoryItem == null ? null : this.FormModel.CurrentInventoryItem.InventoryModel;
            }

            set
            {
                // Setting the same model again does nothing, so blnChangedModel only turns true on
                // a real change and the item's meter, transmitter and backflow details are rebuilt
                // only then. With no current item the value is dropped.
                if (this.FormModel.CurrentInventoryItem != null && this.FormModel.CurrentInventoryItem.InventoryModel != value)
                {
                    this.FormModel.CurrentInventoryItem.InventoryModel = value;
                    this.blnChangedModel = true;
                    this.OnPropertyChanged(() => this.Model);
                }
            }
        }

        /// <summary>
        /// Gets or sets the date received.
        /// </summary>
        /// <value>The date received.</value>
        [NordabexRequired("date received")]
        public DateTime DateReceived
        {
            get
            {
                return this.FormModel.CurrentInventoryItem == null ? default(DateTime) : this.FormModel.CurrentInventoryItem.DateReceived;
            }

            set
            {
                // Unlike the getter, this assumes a current item exists; it is set only in
                // OnActivated after checking for null.
                if (this.FormModel.CurrentInventoryItem.DateReceived != value)
                {
                    this.FormModel.CurrentInventoryItem.DateReceived = value;
                    this.OnPropertyChanged(() => this.DateReceived);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [show date received].
        /// </summary>
        /// <value><c>true</c> if [show date received]; otherwise, <c>false</c>.</value>
        public bool ShowDateReceived
        {
            get
            {
                return this.showDateReceived;
            }

            set
            {
                if (this.showDateReceived != value)
                {
                    this.showDateReceived = value;
                    this.OnPropertyChanged(() => this.ShowDateReceived);
                }
            }
        }

        /// <summary>
        /// Gets the next page model core.
        /// </summary>
        /// <returns>Type.</returns>
        protected override Type GetNextPageModelCore()
        {
            // No current item means every item has been stepped through, so the wizard leaves the
            // per-item loop: manual entry goes on to finalizing, import goes to the import file
            // page.
            if (this.FormModel.CurrentInventoryItem == null)
            {
                return this.FormModel.WizardType == MassAddInventoryItemWizardType.ManualEntry ? typeof(FinalizePageViewModel) : typeof(ImportFileViewModel);
            }

            // The order of these checks sets the page for a type with several flags: metered wins
            // over transmitter, and transmitter wins over backflow or testing.
            if (this.FormModel.CurrentInventoryItem.InventoryItemType.IsMetered)
            {
                return typeof(ItemMeterModelRegisterPageViewModel);
            }

            if (this.FormModel.CurrentInventoryItem.InventoryItemType.IsTransmitter)
            {
                return typeof(ItemTransmitterPageViewModel);
            }

            if (this.FormModel.CurrentInventoryItem.InventoryItemType.IsBackflow || this.FormModel.CurrentInventoryItem.InventoryItemType.AllowsTesting)
            {
                return typeof(ItemBackflowPageViewModel);
            }

            if (this.FormModel.CurrentInventoryItem.InventoryItemType.InventoryItemCustomFields.Count > 0)
            {
                return typeof(CustomFieldsPageViewModel);
            }

            // With no captions the user-defined caption page is skipped and the item goes straight
            // to notes.
            return this.FormModel.Captions != null && this.FormModel.Captions.Any() ? typeof(UDCPageViewModel) : typeof(ItemNotesPageViewModel);
        }

        /// <summary>
        /// Gets the back page model core.
        /// </summary>
        /// <returns>Type.</returns>
        protected override Type GetBackPageModelCore()
        {
            // Once earlier items exist, going back returns to the notes page of the previous item,
            // which matches OnDeactivated stepping back one item; only the first item returns to
            // the start page for its wizard type.
            return this.FormModel.PreviousItems.Count > 0 ? typeof(ItemNotesPageViewModel) : (this.FormModel.WizardType == MassAddInventoryItemWizardType.ManualEntry ? typeof(StartPageViewModel) : typeof(ImportStartPageViewModel));
        }

        /// <summary>
        /// Gets the move next.
        /// </summary>
        /// <returns><c>true</c> if this instance can move next; otherwise, <c>false</c>.</returns>
        protected override bool GetCanMoveNextCore()
        {
            return true;
        }

        /// <summary>
        /// Gets the move back.
        /// </summary>
        /// <returns><c>true</c> if this instance can move back; otherwise, <c>false</c>.</returns>
        protected override bool GetCanMoveBackCore()
        {
            return true;
        }

        /// <summary>
        /// Gets the finish.
        /// </summary>
        /// <returns><c>true</c> if this instance can finish; otherwise, <c>false</c>.</returns>
        protected override bool GetCanFinishCore()
        {
            return true;
        }

        /// <summary>
        /// Gets the cancel.
        /// </summary>
        /// <returns><c>true</c> if this instance can cancel; otherwise, <c>false</c>.</returns>
        protected override bool GetCanCancelCore()
        {
            return true;
        }

        /// <summary>
        /// Called when [activated].
        /// </summary>
        /// <param name="direction">The direction.</param>
        protected override void OnActivated(MoveDirection direction)
        {
            // The item cursor only advances when arriving forward, so coming back from a later
            // page keeps the same item and its entered values.
            if (direction == MoveDirection.Next)
            {
                this.FormModel.MoveToNextItem();
                if (this.FormModel.CurrentInventoryItem == null)
                {
                    // MoveToNextItem ran past the last item, so the page forwards itself at once
                    // and GetNextPageModelCore picks finalize or import.
                    this.RaiseRequestNextPage();
                }
                else
                {
                    if (this.FormModel.WizardType == MassAddInventoryItemWizardType.Import)
                    {
                        // Imported items already carry a received date from the file, so the field
                        // is hidden and left alone; manual items get today as a default.
                        this.ShowDateReceived = false;
                    }
                    else
                    {
                        this.ShowDateReceived = true;
                        this.DateReceived = DateTime.Now;
                    }
                }

                // The cursor changed, so every property bound to the current item must be read
                // again, and the Models view is rebuilt with the new item type.
                this.NotifyAllPropertiesChanged();
            }

            if (this.FormModel.CurrentInventoryItem != null)
            {
                this.Name = this.FormModel.CurrentInventoryItem.InventoryItemType.Description;
            }
            else
            {
                this.Name = string.Empty;
            }
        }

        /// <summary>
        /// Called when [deactivated].
        /// </summary>
        /// <param name="direction">The direction.</param>
        protected override void OnDeactivated(MoveDirection direction)
        {
            if (direction == MoveDirection.Next)
            {
                var currentItem = this.FormModel.CurrentInventoryItem;
                if (currentItem != null)
                {
                    if (this.blnChangedModel)
                    {
                        // Runs before the next page is chosen so that the meter, transmitter or
                        // backflow page finds the child records built from the chosen model. It is
                        // skipped when the model was not changed, so details entered on a later
                        // page and reached again are kept.
                        currentItem = this.ExpandBlankWithModelSpecificInfo(currentItem);
                        this.blnChangedModel = false;
                    }
                }
            }

            if (direction == MoveDirection.Back)
            {
                // A model changed on the item being left gets its child details built now, so the
                // flag does not carry over to another item.
                if (this.blnChangedModel && this.FormModel.CurrentInventoryItem != null)
                {
                    this.ExpandBlankWithModelSpecificInfo(this.FormModel.CurrentInventoryItem);
                }

                this.blnChangedModel = false;

                // Leaving backward moves the cursor to the previous item, pairing with the back
                // target of the notes page in GetBackPageModelCore.
                this.FormModel.MoveToPreviousItem();
            }
        }

        /// <summary>
        /// Validates the move next core.
        /// </summary>
        /// <returns><c>true</c> if the page is valid, <c>false</c> otherwise.</returns>
        protected override bool ValidateMoveNextCore()
        {
            // Required-field checks are enabled only when moving forward, so an empty model or
            // date does not stop going back.
            this.IsDataAnnotationValidationEnabled = true;
            return this.IsValid;
        }

        /// <summary>
        /// Validates the move back core.
        /// </summary>
        /// <returns>Always <c>true</c>.</returns>
        protected override bool ValidateMoveBackCore()
        {
            // Turned off again so errors on the required fields are not shown while the user moves
            // back.
            this.IsDataAnnotationValidationEnabled = false;
            return true;
        }

        /// <summary>
        /// Validates the finish core.
        /// </summary>
        /// <returns><c>true</c> if the page is valid, <c>false</c> otherwise.</returns>
        protected override bool ValidateFinishCore()
        {
            return this.ValidateMoveNextCore();
        }

        /// <summary>
        /// Loads the inventory models.
        /// </summary>
        private void LoadInventoryModels()
        {
            // Loaded once per page instance for the whole company; each item's list is narrowed
            // afterwards by ModelFilter on item type.
            var result = RemoteObjects.Invoke<IInventory, ModelCollection<InventoryModel>>(
                r => r.ListFilteredInventoryModelsForCompanyLight(AccessManager.CompanyID, true));

            this.models = result.ToList();
        }

        /// <summary>
        /// Filters the model.
        /// </summary>
        /// <param name="inventoryModel">The inventory model.</param>
        /// <returns><c>true</c> if the model belongs to the current item type, <c>false</c> otherwise.</returns>
        private bool ModelFilter(object inventoryModel)
        {
            bool to = false;
            // With no current item or type the list shows nothing, not every model.
            if (this.FormModel.CurrentInventoryItem == null || this.FormModel.CurrentInventoryItem.InventoryItemType == null)
            {
                return false;
            }

            var itemType = this.FormModel.CurrentInventoryItem.InventoryItemType;
            if (inventoryModel is InventoryModel)
            {
                var model = inventoryModel as InventoryModel;
                to = itemType.InventoryItemTypeID == model.InventoryItemType.InventoryItemTypeID;
            }

            return to;
        }

        /// <summary>
        /// Expands the blank with model specific information.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns>InventoryItem.</returns>
        private InventoryItem ExpandBlankWithModelSpecificInfo(InventoryItem item)
        {
            var invModel = item.InventoryModel;

            // ReSharper disable once JoinNullCheckWithUsage
            if (invModel != null)
            {
                // Each child detail is rebuilt from the new model, replacing whatever an earlier
                // model choice left on the item.
                if (invModel.InventoryBackflowModel != null)
                {
                    var invItemBackFlow = new InventoryItemBackflow()
                    {
                        InventoryItem = item,
                        InventoryBackflowModel = invModel.InventoryBackflowModel
                    };

                    item.InventoryItemBackflow = invItemBackFlow;
                }

                if (invModel.InventoryTransmitterModel != null)
                {
                    var transmitter = new InventoryItemTransmitter()
                    {
                        InventoryTransmitterModel = invModel.InventoryTransmitterModel,
                        InventoryItem = item
                    };

                    item.InventoryItemTransmitter = transmitter;
                }

                if (invModel.InventoryMeterModel != null)
                {
                    // A new collection replaces any previous registers, so changing the meter
                    // model never keeps registers of the old one.
                    item.InventoryItemMeterRegisters = new ModelCollection<InventoryItemMeterRegister>();
                    foreach (var mModelReg in invModel.InventoryMeterModel.InventoryMeterModelRegisters)
                    {
                        var invItemRegister = new InventoryItemMeterRegister()
                        {
                            InventoryItem = item,
                            InventoryMeterModelRegister = mModelReg
                        };

                        item.InventoryItemMeterRegisters.Add(invItemRegister);
                    }
                }
            }

            return item;
        }
    }
}
