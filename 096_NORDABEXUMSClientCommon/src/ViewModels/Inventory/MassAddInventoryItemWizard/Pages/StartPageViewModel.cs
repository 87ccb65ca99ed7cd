/*
 * The manual-entry wizard page, where the user picks one inventory item type from the company's
 * list. The constructor loads the types once, and activation defaults the choice to the first
 * type. Moving forward fetches a blank inventory item for the chosen type and stores it as
 * FormModel.BaseInventoryItem. The stored item is replaced only when none exists or the type has
 * changed, so data entered on later pages survives a round trip with the same type. The
 * required-type check stays off until the user moves next.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Inventory;

namespace NORDABEX.UMS.Client.Common.ViewModels.Inventory.MassAddInventoryItemWizard.Pages
{
    public class StartPageViewModel : Client.ViewModels.Wizards.WizardPageViewModel<MassAddInventoryItemWizard>
    {
        private List<InventoryItemType> itemTypes;

        public StartPageViewModel()
        {
            this.Name = "Start";
            this.Description = "Please choose the item type that you would like to place\nin inventory.";

            //Let's not do this whole data annotation processing thing since we are not
            //hooked in as easy as we could be in this custom page (for now).
            IsDataAnnotationValidationEnabled = false;

            var itemTypesResult = RemoteObjects.Invoke<IInventory, ModelCollection<InventoryItemType>>(r =>
                                                                      {
                                                                          return r.ListInventoryItemTypes(AccessManager.CompanyID);
                                                                      });

            itemTypes = itemTypesResult.ToList();
        }

        /// <summary>
        /// Passes FormModel's flag through for the view. This page never sets it.
        /// </summary>
        public bool AllowItemTypeChange
        {
            get
            {
                return FormModel.AllowItemTypeChange;
            }
        }

        /// <summary>
        /// Reads and writes FormModel.ItemType directly, so the choice is shared with the rest of
        /// the wizard. A notification is raised only on a change.
        /// </summary>
        [NordabexRequired("item type")]
        public InventoryItemType ItemType
        {
            get
            {
                return FormModel.ItemType;
            }
            set
            {
                if (FormModel.ItemType != value)
                {
                    FormModel.ItemType = value;
                    OnPropertyChanged(() => ItemType);
                }
            }
        }

        public List<InventoryItemType> ItemTypes
        {
            get { return itemTypes; }
            private set
            {
                if (itemTypes != value)
                {
                    itemTypes = value;
                    OnPropertyChanged(() => ItemTypes);
                }
            }
        }

        protected override bool GetCanMoveNextCore()
        {
            return true;
        }

        protected override bool GetCanMoveBackCore()
        {
            return true;
        }

        /// <summary>
        /// Finishing is never offered here; the user has to go through the following pages.
        /// </summary>
        protected override bool GetCanFinishCore()
        {
            return false;
        }

        protected override bool GetCanCancelCore()
        {
            return true;
        }

        protected override void OnActivated(Client.ViewModels.Wizards.MoveDirection Direction)
        {
            // Defaults to the first type the server returned. This stays empty if the company has no
            // item types.
            if (FormModel.ItemType == null)
                ItemType = itemTypes.FirstOrDefault();
        }

        protected override void OnDeactivated(Client.ViewModels.Wizards.MoveDirection Direction)
        {
            // Only a forward move prepares the base item. Going back leaves FormModel as it is.
            if (Direction == Client.ViewModels.Wizards.MoveDirection.Next)
            {
                int itemTypeID = FormModel.ItemType.InventoryItemTypeID;
                // The blank item is fetched before the comparison below, so every forward move
                // makes one server call, even when the existing base item is kept.
                InventoryItem newBaseInvItem = RemoteObjects.Invoke<IInventory, InventoryItem>(r =>
                    {
                        return r.GetBlankInventoryItemForItemType(itemTypeID);
                    });

                if (FormModel.BaseInventoryItem == null)
                {
                    FormModel.BaseInventoryItem = newBaseInvItem;
                }
                else if (FormModel.BaseInventoryItem != null && FormModel.BaseInventoryItem.InventoryItemType.InventoryItemTypeID != itemTypeID)
                {
                    //Item Type has been changed by the user so we need to create a new
                    //inventory item.
                    FormModel.BaseInventoryItem = newBaseInvItem;
                }
            }
        }

        /// <summary>
        /// Turns annotation checks on and re-notifies every property, so the required-type message
        /// can appear before IsValid is read.
        /// </summary>
        protected override bool ValidateMoveNextCore()
        {
            IsDataAnnotationValidationEnabled = true;
            this.NotifyAllPropertiesChanged();
            return IsValid;
        }

        /// <summary>
        /// Turns the checks off again, so leaving backwards is never blocked by an empty type.
        /// </summary>
        protected override bool ValidateMoveBackCore()
        {
            IsDataAnnotationValidationEnabled = false;
            return true;
        }

        protected override Type GetNextPageModelCore()
        {
            return typeof(ModelPageViewModel);
        }

        protected override Type GetBackPageModelCore()
        {
            return typeof(WelcomePageViewModel);
        }
    }
}
