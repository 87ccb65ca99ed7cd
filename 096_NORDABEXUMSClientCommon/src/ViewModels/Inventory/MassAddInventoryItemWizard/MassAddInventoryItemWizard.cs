/*
 * Holds the shared state of a multi-page wizard for adding inventory items in bulk. The
 * constructor sets the page sequence, creates two empty item stacks and fetches inventory captions
 * from the remote inventory service. Assigning BaseInventoryItem flattens that item and its whole
 * child tree into the next-item stack. MoveToNextItem and MoveToPreviousItem then shuttle the
 * current item between the two stacks, so walking forward and then back returns the same items in
 * reverse order. The pages read and write the other properties, such as Quantity, ItemType,
 * ImportFilePath and the column flags.
 */
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Inventory;
using NORDABEX.UMS.Shared.Models.UDCs;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using NORDABEX.UMS.Client.Common.ViewModels.Inventory.MassAddInventoryItemWizard.Pages;

namespace NORDABEX.UMS.Client.Common.ViewModels.Inventory.MassAddInventoryItemWizard
{
    public class MassAddInventoryItemWizard : WizardFormViewModel
    {
        /// <summary>
        /// Both Allow flags start as true in the constructor; they are plain flags that nothing in
        /// this class checks.
        /// </summary>
        private bool allowQuantityChange;
        private bool allowItemTypeChange;
        private int? quantity;
        private InventoryItem baseInventoryItem;
        private InventoryItemType itemType;
        /// <summary>
        /// While CurrentInventoryItem is set it is in neither stack. nextItems holds the items
        /// still to visit, with the next one on top. previousItems holds the visited items, with
        /// the most recent on top.
        /// </summary>
        private Stack<InventoryItem> nextItems;
        private Stack<InventoryItem> previousItems;
        private InventoryItem currentInventoryItem;
        private string importFilePath;
        private MassAddInventoryItemWizardType wizardType;
        private bool fileHasHeaders;
        private bool configHasMeterColumn;
        private bool configHasTransmitterColumn;

        #region Constructors

        public MassAddInventoryItemWizard()
        {
            this.FormText = ResourceHolder.GetString("Mass-Add-Inventory-Item-Wizard");
            this.AllowQuantityChange = true;
            this.AllowItemTypeChange = true;
            // Set on the field, so no change notification is raised during construction; header
            // rows are assumed by default.
            fileHasHeaders = true;
            // GetCaptions makes a remote call, but it catches its own failures, so construction
            // still completes when the service is unreachable.
            SetPageModels();
            InitializeStacks();
            GetCaptions();
        }

        #endregion Constructors

        #region Properties

        public bool AllowQuantityChange
        {
            get { return allowQuantityChange; }
            set
            {
                if (allowQuantityChange != value)
                {
                    OnPropertyChanging(() => this.AllowQuantityChange);
                    allowQuantityChange = value;
                    OnPropertyChanged(() => this.AllowQuantityChange);
                }
            }
        }

        public bool AllowItemTypeChange
        {
            get { return allowItemTypeChange; }
            set
            {
                if (allowItemTypeChange != value)
                {
                    OnPropertyChanging(() => this.AllowItemTypeChange);
                    allowItemTypeChange = value;
                    OnPropertyChanged(() => this.AllowItemTypeChange);
                }
            }
        }

        public int? Quantity
        {
            get
            {
                // A stored zero is read back as 1 and written back to the field, without raising a
                // change notification. Null passes through unchanged, so callers must still handle
                // the case of no value.
                if (quantity == 0)
                {
                    quantity = 1;
                }

                return quantity;
            }
            set
            {
                if (quantity != value)
                {
                    OnPropertyChanging(() => this.Quantity);
                    quantity = value;
                    OnPropertyChanged(() => this.Quantity);
                }
            }
        }

        public InventoryItem BaseInventoryItem
        {
            get
            {
                return baseInventoryItem;
            }
            set
            {
                if (baseInventoryItem != value)
                {
                    baseInventoryItem = value;
                    // Clearing the current item first means no item is selected until
                    // MoveToNextItem is called. Rebuilding from scratch drops any items, visited
                    // or not, left over from an earlier base item. Only PropertyChanged is raised
                    // here, not PropertyChanging.
                    CurrentInventoryItem = null;
                    RebuildStacks();
                    OnPropertyChanged(() => this.BaseInventoryItem);
                }
            }
        }

        public InventoryItem CurrentInventoryItem
        {
            get
            {
                return currentInventoryItem;
            }
            set
            {
                if (currentInventoryItem != value)
                {
                    currentInventoryItem = value;
                    OnPropertyChanged(() => this.CurrentInventoryItem);
                }
            }
        }

        public InventoryItemType ItemType
        {
            get
            {
                return itemType;
            }
            set
            {
                if (itemType != value)
                {
                    itemType = value;
                    OnPropertyChanged(() => this.ItemType);
                }
            }
        }

        /// <summary>
        /// Returns the live stack, so a caller that pushes or pops it changes the navigation state
        /// directly.
        /// </summary>
        public Stack<InventoryItem> PreviousItems
        {
            get
            {
                return previousItems;
            }
        }

        public IList<InventoryItem> InventoryItems { get; set; }

        public string ImportFilePath
        {
            get
            {
                return importFilePath;
            }
            set
            {
                if (this.importFilePath != value)
                {
                    importFilePath = value;
                    OnPropertyChanged(() => ImportFilePath);
                }
            }
        }

        public bool FileHasHeaders
        {
            get
            {
                return fileHasHeaders;
            }
            set
            {
                if (fileHasHeaders != value)
                {
                    fileHasHeaders = value;
                    OnPropertyChanged(() => FileHasHeaders);
                }
            }
        }

        public MassAddInventoryItemWizardType WizardType
        {
            get
            {
                return wizardType;
            }
            set
            {
                if (wizardType != value)
                {
                    wizardType = value;
                    OnPropertyChanged(() => WizardType);
                }
            }
        }

        public bool ConfigHasTransmitterColumn
        {
            get
            {
                return configHasTransmitterColumn;
            }
            set
            {
                if (configHasTransmitterColumn != value)
                {
                    configHasTransmitterColumn = value;
                    OnPropertyChanged(() => ConfigHasTransmitterColumn);
                }
            }
        }

        public bool ConfigHasMeterColumn
        {
            get
            {
                return configHasMeterColumn;
            }
            set
            {
                if (configHasMeterColumn != value)
                {
                    configHasMeterColumn = value;
                    OnPropertyChanged(() => ConfigHasMeterColumn);
                }
            }
        }

        public IList<string> Captions { get; private set; }

        #endregion Properties

        #region Public Methods

        private void GetCaptions()
        {
            try
            {
                // Requests the captions for the signed-in company's inventory UDC type. On any
                // failure the error is published and an empty collection is used, so Captions is
                // not null after construction.
                this.Captions = WcfFactoryController.Invoke<IInventory, ModelCollection<string>>(
                    objInventory => objInventory.ListCaptions(AccessManager.CompanyID, (int)UDCTypes.Inventory));
            }
            catch (Exception ex)
            {
                NORDABEX.UMS.ExceptionManager.Publisher.Publish(ex);
                this.Captions = new ModelCollection<string>();
            }
        }

        public void MoveToNextItem()
        {
            // Example: current is A and the next stack holds C on top of B. A goes onto the
            // previous stack and C becomes current. When the next stack is empty, the current item
            // is still pushed and CurrentInventoryItem stays null. A following MoveToPreviousItem
            // brings that item back.
            if (CurrentInventoryItem != null)
            {
                previousItems.Push(currentInventoryItem);
                CurrentInventoryItem = null;
            }

            if (nextItems.Count > 0)
            {
                CurrentInventoryItem = nextItems.Pop();
            }
        }

        public void MoveToPreviousItem()
        {
            // Mirror of MoveToNextItem. At the start of the list the current item moves onto the
            // next stack and CurrentInventoryItem is left null.
            if (CurrentInventoryItem != null)
            {
                nextItems.Push(CurrentInventoryItem);
                CurrentInventoryItem = null;
            }

            if (previousItems.Count > 0)
            {
                CurrentInventoryItem = previousItems.Pop();
            }
        }

        #endregion Public Methods

        #region Private Methods

        private void SetPageModels()
        {
            // Wizard Pages
            PageModels.Add(new WelcomePageViewModel());
            // The insertion order here is the order in which the pages sit in PageModels.
            PageModels.Add(new ImportStartPageViewModel());
            PageModels.Add(new ImportFileViewModel());
            PageModels.Add(new StartPageViewModel());
            PageModels.Add(new ModelPageViewModel());
            PageModels.Add(new ItemMeterModelRegisterPageViewModel());
            PageModels.Add(new ItemTransmitterPageViewModel());
            PageModels.Add(new ItemBackflowPageViewModel());
            PageModels.Add(new CustomFieldsPageViewModel());
            PageModels.Add(new UDCPageViewModel());
            PageModels.Add(new ItemNotesPageViewModel());
            PageModels.Add(new FinalizePageViewModel());
            PageModels.Add(new ProcessingPageViewModel());
            PageModels.Add(new FinalInventoryViewModel());
        }

        private void InitializeStacks()
        {
            nextItems = new Stack<InventoryItem>();
            previousItems = new Stack<InventoryItem>();
        }

        private void RebuildStacks()
        {
            // Both stacks are replaced, including the history of visited items, before the new
            // tree is loaded.
            InitializeStacks();
            BuildStack(baseInventoryItem);
        }

        private void BuildStack(InventoryItem root)
        {
            if (root != null)
            {
                // Each item is pushed before its children. For root A with children B (which has
                // child D) and C, the pushes are A, B, D, C, so MoveToNextItem yields C, D, B and
                // then the root A last.
                nextItems.Push(root);
                foreach (var child in root.ChildInventoryItems)
                {
                    BuildStack(child);
                }
            }
        }

        #endregion Private Methods
    }
}
