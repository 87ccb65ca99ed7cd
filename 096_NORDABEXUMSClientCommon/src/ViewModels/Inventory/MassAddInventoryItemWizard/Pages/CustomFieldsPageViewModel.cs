namespace NORDABEX.UMS.Client.Common.ViewModels.Inventory.MassAddInventoryItemWizard.Pages
{
    using System;
    using System.Linq;

    using NORDABEX.UMS.Client.Utils;
    using NORDABEX.UMS.Client.ViewModels.Admin;
    using NORDABEX.UMS.Client.ViewModels.Collections;
    using NORDABEX.UMS.Client.ViewModels.Wizards;
    using NORDABEX.UMS.Interfaces;
    using NORDABEX.UMS.Shared.Models;
    using NORDABEX.UMS.Shared.Models.Inventory;

    /// <summary>
    /// Class CustomFieldsPageViewModel.
    /// </summary>
    /// <seealso cref="NORDABEX.UMS.Client.ViewModels.Wizards.WizardPageViewModel{NORDABEX.UMS.Client.Common.ViewModels.Inventory.MassAddInventoryItemWizard.MassAddInventoryItemWizard}" />
    public class CustomFieldsPageViewModel : WizardPageViewModel<MassAddInventoryItemWizard>
    {
        /// <summary>
        /// The edit custom fields view model
        /// </summary>
        private EditCustomFieldsViewModel editCustomFieldsViewModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomFieldsPageViewModel" /> class.
        /// </summary>
        public CustomFieldsPageViewModel()
        {
        }

        /// <summary>
        /// Gets the edit custom fields view model.
        /// </summary>
        /// <value>The edit custom fields view model.</value>
        public EditCustomFieldsViewModel EditCustomFieldsViewModel
        {
            get
            {
                return this.editCustomFieldsViewModel;
            }

            private set
            {
                if (this.editCustomFieldsViewModel != value)
                {
                    this.editCustomFieldsViewModel = value;
                    this.OnPropertyChanged(() => this.EditCustomFieldsViewModel);
                }
            }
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
            if (direction == MoveDirection.Next)
            {
                // The editor and its links are rebuilt only when arriving forward, so a fresh item
                // starts with the type's empty fields, while coming back from a later page keeps
                // what was typed.
                this.EditCustomFieldsViewModel = new EditCustomFieldsViewModel(CustomFieldTableType.InventoryItem, null, false, null);
                // Links are fetched for the current item's type; this page is reached only when
                // that type has custom fields, and a current item is assumed to exist.
                var links = RemoteObjects.Invoke<IAdministration, ModelCollection<CustomFieldLink>>(
                    r => r.ListCustomFieldLinksForInventoryItemType(null, CustomFieldTableType.InventoryItem, this.FormModel.CurrentInventoryItem.InventoryItemType.InventoryItemTypeID)).Select(o => new CustomFieldLinkViewModel(o));

                this.EditCustomFieldsViewModel.Links = new DeepObservableCollection<CustomFieldLinkViewModel>(links);
            }

            this.Name = this.FormModel.CurrentInventoryItem.InventoryItemType.Description + " Custom Fields";
        }

        /// <summary>
        /// Called when [deactivated].
        /// </summary>
        /// <param name="direction">The direction.</param>
        protected override void OnDeactivated(MoveDirection direction)
        {
            if (direction == MoveDirection.Next)
            {
                // Values are copied onto the item only on forward moves; going back leaves the
                // item's existing custom fields as they were.
                this.FormModel.CurrentInventoryItem.CustomFields = this.EditCustomFieldsViewModel.Links.Select(o => o.Model).ToModelCollection();
            }
        }

        /// <summary>
        /// Validates the move next core.
        /// </summary>
        /// <returns>Always <c>true</c>.</returns>
        protected override bool ValidateMoveNextCore()
        {
            return true;
        }

        /// <summary>
        /// Validates the move back core.
        /// </summary>
        /// <returns>Always <c>true</c>.</returns>
        protected override bool ValidateMoveBackCore()
        {
            return true;
        }

        /// <summary>
        /// Gets the next page model core.
        /// </summary>
        /// <returns>Type.</returns>
        protected override Type GetNextPageModelCore()
        {
            // Must agree with the last branch of ModelPageViewModel.GetNextPageModelCore so the
            // same page follows either way.
            return this.FormModel.Captions != null && this.FormModel.Captions.Any() ? typeof(UDCPageViewModel) : typeof(ItemNotesPageViewModel);
        }

        /// <summary>
        /// Gets the back page model core.
        /// </summary>
        /// <returns>Type.</returns>
        protected override Type GetBackPageModelCore()
        {
            // These checks run in the reverse order of the forward route from the model page, so
            // going back lands on the page the item actually passed through last. Types that only
            // allow testing also went through the backflow page going forward, but are not matched
            // here.
            if (this.FormModel.CurrentInventoryItem.InventoryItemType.IsBackflow)
            {
                return typeof(ItemBackflowPageViewModel);
            }

            if (this.FormModel.CurrentInventoryItem.InventoryItemType.IsTransmitter)
            {
                return typeof(ItemTransmitterPageViewModel);
            }

            if (this.FormModel.CurrentInventoryItem.InventoryItemType.IsMetered)
            {
                return typeof(ItemMeterModelRegisterPageViewModel);
            }

            return typeof(ModelPageViewModel);
        }
    }
}
