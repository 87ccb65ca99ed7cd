/*
 * Serves as the closing page of the mass-add inventory wizard. It shows the items held by the
 * wizard's form model and lets the user expand or collapse all of them at once. Both commands act
 * on FormModel.InventoryItems and then raise a change for SavedInventoryItems, which returns that
 * same list, so bound views read it again. Navigation is locked so that Finish is the only move
 * available, and the list is refreshed each time the page is reached going forward.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Inventory;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.Shared.Models.Inventory;
using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.Common.ViewModels.Inventory.MassAddInventoryItemWizard.Pages
{
    public class FinalInventoryViewModel : WizardPageViewModel<NORDABEX.UMS.Client.Common.ViewModels.Inventory.MassAddInventoryItemWizard.MassAddInventoryItemWizard>
    {
        private DeepObservableCollection<InventoryItem> inventoryItems;

        public FinalInventoryViewModel()
        {
            this.Name = "Success";
            // Starts empty. InventoryItems has only a private setter, so the view sees this
            // instance unless the class itself replaces it.
            this.inventoryItems = new DeepObservableCollection<InventoryItem>();
            
            // Each command pairs its action with a can-execute check that needs a non-null,
            // non-empty saved list. The action repeats that check itself, so calling it directly
            // on a null or empty list does nothing.
            this.expandAllCommand = new DelegateCommand(this.DoExpandAllCommand, this.CanDoExpandAllCommand);
            this.collapseAllCommand = new DelegateCommand(this.DoCollapseAllCommand, this.CanDoCollapseAllCommand);
        }

        public DeepObservableCollection<InventoryItem> InventoryItems
        {
            get
            {
                return this.inventoryItems;
            }
            private set
            {
                if (this.inventoryItems != value)
                {
                    this.inventoryItems = value;
                    this.OnPropertyChanged(() => this.InventoryItems);
                }
            }
        }

        /// <summary>
        /// Passes straight through to the form model's list, so it can be null and can change
        /// whenever the wizard replaces that list. It raises no notification of its own, which is
        /// why the commands and OnActivated raise it explicitly.
        /// </summary>
        public IList<InventoryItem> SavedInventoryItems
        {
            get { return this.FormModel.InventoryItems; }
        }

        #region Comands

        private DelegateCommand expandAllCommand;

        private DelegateCommand collapseAllCommand;

        public ICommand ExpandAllCommand
        {
            get { return this.expandAllCommand; }

        }

        public ICommand CollapseAllCommand
        {
            get { return this.collapseAllCommand; }
        }

        private bool CanDoExpandAllCommand()
        {
            return this.SavedInventoryItems != null && this.SavedInventoryItems.Count > 0;
        }

        private void DoExpandAllCommand()
        {
            if (!this.CanDoExpandAllCommand())
            {
                return;
            }

            // Only top-level items are touched; their ChildInventoryItems keep their own
            // IsExpanded values.
            foreach (var item in this.FormModel.InventoryItems)
            {
                item.IsExpanded = true;
            }

            // The list reference has not changed, so this notification is what prompts bindings on
            // SavedInventoryItems to refresh.
            this.OnPropertyChanged(() => this.SavedInventoryItems);
        }

        private bool CanDoCollapseAllCommand()
        {
            return this.SavedInventoryItems != null && this.SavedInventoryItems.Count > 0;
        }

        private void DoCollapseAllCommand()
        {
            if (!this.CanDoCollapseAllCommand())
            {
                return;
            }

            foreach (var item in this.FormModel.InventoryItems)
            {
                item.IsExpanded = false;
            }

            this.OnPropertyChanged(() => this.SavedInventoryItems);
        }
        #endregion

        /// <summary>
        /// Next, Back and Cancel are all refused and Finish is allowed, which leaves Finish as the
        /// only way off this page.
        /// </summary>
        protected override bool GetCanMoveNextCore()
        {
            return false;
        }

        protected override bool GetCanMoveBackCore()
        {
            return false;
        }

        protected override bool GetCanFinishCore()
        {
            return true;
        }

        protected override bool GetCanCancelCore()
        {
            return false;
        }

        /// <summary>
        /// Fixed flags: whatever items are shown, the page reports itself as backflow and as
        /// neither meter nor transmitter.
        /// </summary>
        public bool IsMeterType 
        {
            get { return false; }
        }

        public bool IsTransmitterType
        {
            get { return false; }
        }
        public bool IsBackflowType
        {
            get { return true; }
        }

        protected override void OnActivated(MoveDirection direction)
        {
            // Only a forward arrival raises the refresh. Arriving any other way leaves the
            // bindings as they were.
            if (direction == MoveDirection.Forward)
            {
                this.OnPropertyChanged(() => this.SavedInventoryItems);
            }
        }

        protected override void OnDeactivated(MoveDirection direction)
        {
           
        }

        /// <summary>
        /// Both validations fail, matching the disabled Next and Back, so no move can pass even if
        /// one is requested.
        /// </summary>
        protected override bool ValidateMoveNextCore()
        {
            return false;
        }

        protected override bool ValidateMoveBackCore()
        {
            return false;
        }

        /// <summary>
        /// Builds a copy by copying members with CopyTo, then filling a fresh child collection with
        /// recursive clones.
        /// </summary>
        private InventoryItem DeepClone(InventoryItem model)
        {
            var answer = new InventoryItem();
            UMS.SDK.Common.Utils.Extensions.Reflections.CopyTo(model, answer);

            // The child list is replaced with a new collection instead of keeping the one CopyTo
            // left, so adding clones never touches the source's children. Because each level
            // recurses, model.ChildInventoryItems must be non-null at every depth or the foreach
            // throws.
            answer.ChildInventoryItems = new NORDABEX.UMS.Shared.Models.ModelCollection<InventoryItem>();
            foreach (var item in model.ChildInventoryItems)
            {
                InventoryItem child = DeepClone(item);
                answer.ChildInventoryItems.Add(child);
            }

            return answer;
        }
    }
}
