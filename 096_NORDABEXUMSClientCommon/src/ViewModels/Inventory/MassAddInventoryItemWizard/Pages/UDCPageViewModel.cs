/*
 * Edits the UDC entries of the wizard's current inventory item. On activation the item's UDC
 * models are wrapped in view models; if the item has none, mandatory defaults are fetched from the
 * server for the current company. Add and Edit open a modal dialog and, on OK, rebuild the list
 * sorted by caption, while Delete removes the selection unless it is mandatory. When the page is
 * left in either direction, the models are written back to the current item. The back target is
 * chosen from the item type's features.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Inventory;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Inventory;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Client.Common.Windows.Inventory;

namespace NORDABEX.UMS.Client.Common.ViewModels.Inventory.MassAddInventoryItemWizard.Pages
{
    public class UDCPageViewModel : WizardPageViewModel<NORDABEX.UMS.Client.Common.ViewModels.Inventory.MassAddInventoryItemWizard.MassAddInventoryItemWizard>
    {
        public UDCPageViewModel()
        {
            this.AddCommand = new DelegateCommand(Add, CanAdd);
            this.EditCommand = new DelegateCommand(Edit, CanEdit);
            this.DeleteCommand = new DelegateCommand(Delete, CanDelete);
        }

        public ICommand AddCommand { get; private set; }
        public ICommand EditCommand { get; private set; }
        public ICommand DeleteCommand { get; private set; }

        /// <summary>
        /// Replaced wholesale on activation and after each add or edit. The private setter raises
        /// no change, so every replacement is followed by an explicit OnPropertyChanged.
        /// </summary>
        public DeepObservableCollection<InventoryItemUDCViewModel> InventoryItemUDCs { get; private set; }
           
        private InventoryItemUDCViewModel selectedUDC;
        public InventoryItemUDCViewModel SelectedUDC
        {
            get { return selectedUDC; }
            set
            {
                if (selectedUDC != value)
                {
                    // Changing is raised before the field is updated and Changed after it, so
                    // listeners can observe both the old and the new selection.
                    this.OnPropertyChanging(() => SelectedUDC);
                    selectedUDC = value;
                    this.OnPropertyChanged(() => SelectedUDC);
                }
            }
        }

        /// <summary>
        /// Captions of all listed UDCs in list order, handed to the edit dialog along with the
        /// company ID.
        /// </summary>
        private List<String> UsedUDCs()
        {
            List<String> answer = new List<string>();
            foreach (var item in InventoryItemUDCs)
            {
                answer.Add(item.Caption);
            }
            return answer;
        }

        protected override bool GetCanMoveNextCore()
        {
            return true;
        }

        protected override bool GetCanMoveBackCore()
        {
            return true;
        }

        protected override bool GetCanFinishCore()
        {
            return true;
        }

        protected override bool GetCanCancelCore()
        {
            return true;
        }

        protected override void OnActivated(MoveDirection direction)
        {
            // Each activation builds fresh view models from the current item's models, so the list
            // follows whichever item the form model now points at.
            var tmpUDCList = from x in this.FormModel.CurrentInventoryItem.InventoryItemUDCs
                             select new InventoryItemUDCViewModel(x);

            InventoryItemUDCs = new DeepObservableCollection<InventoryItemUDCViewModel>(tmpUDCList);

            // Defaults are loaded only when the item has no UDCs yet. An item that returns to this
            // page with entries keeps them, and they are not re-sorted here.
            if (InventoryItemUDCs.Count() <= 0)
            {
                // One remote call lists the company's mandatory default UDCs. Each becomes a new
                // UDC with that caption and value, flagged mandatory so that CanDelete refuses it,
                // and stamped with the current company ID.
                foreach (var item in RemoteObjects.Invoke<IInventory, ModelCollection<UDC>>(objInventory => objInventory.ListMandatoryDefaultUDCs(AccessManager.CompanyID)))
                {
                    var tmp = new InventoryItemUDCViewModel(new InventoryItemUDC());
                    tmp.Caption = item.Caption;
                    tmp.Value = item.Value;
                    tmp.IsMandatory = true;
                    tmp.Model.CompanyID = AccessManager.CompanyID;

                    InventoryItemUDCs.Add(tmp);
                }

                // Sorting by caption produces a new collection instance, which replaces the one
                // just filled.
                InventoryItemUDCs = InventoryItemUDCs.OrderBy(o => o.Caption).ToDeepObservableCollection();
            }

            this.OnPropertyChanged(() => InventoryItemUDCs);
            // The title takes the item type's description; for example, a type described as
            // "Meter" gives "Meter UDCs". The title is cleared again on deactivation.
            Name = this.FormModel.CurrentInventoryItem.InventoryItemType.Description + " UDCs";
        }

        protected override void OnDeactivated(MoveDirection direction)
        {
            // Runs for both directions, so edits are written back to the current item even when
            // the user goes back.
            FormModel.CurrentInventoryItem.InventoryItemUDCs = this.InventoryItemUDCs.Select(x => x.Model).ToModelCollection();
            Name = string.Empty;
        }

        protected override bool ValidateMoveNextCore()
        {
            return true;
        }

        protected override bool ValidateMoveBackCore()
        {
            return true;
        }

        protected override Type GetNextPageModelCore()
        {
            return typeof(ItemNotesPageViewModel);
        }

        protected override Type GetBackPageModelCore()
        {
            // Checked in priority order: custom fields first, then backflow, transmitter and
            // metered, with the model page as the fallback. Example: a type with no custom fields
            // that is both backflow and metered goes back to the backflow page.
            if (this.FormModel.CurrentInventoryItem.InventoryItemType.InventoryItemCustomFields != null && this.FormModel.CurrentInventoryItem.InventoryItemType.InventoryItemCustomFields.Count > 0)
            {
                return typeof(CustomFieldsPageViewModel);
            }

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

        public bool CanAdd()
        {
            return true;
        }

        public void Add()
        {
            // A blank UDC is edited in the dialog. Nothing is added unless the dialog returns
            // true, because GetValueOrDefault turns a null result into false.
            InventoryItemUDCViewModel inventoryItemUDC = new InventoryItemUDCViewModel(new InventoryItemUDC());
            EditInventoryItemUDCWindow EditInventoryItemUDCWindow = new EditInventoryItemUDCWindow();
            EditInventoryItemUDCViewModel EditInventoryItemUDCViewModel = new EditInventoryItemUDCViewModel(inventoryItemUDC, UsedUDCs(), AccessManager.CompanyID);

            EditInventoryItemUDCWindow.OwnerForm = this.FormModel.Owner;
            EditInventoryItemUDCViewModel.OwnerForm = this.FormModel.Owner;
            EditInventoryItemUDCWindow.DataContext = EditInventoryItemUDCViewModel;

            if (EditInventoryItemUDCWindow.ShowDialog().GetValueOrDefault())
            {
                // The dialog's view model is stamped with the current company and added as it is,
                // then the list is rebuilt sorted by caption.
                EditInventoryItemUDCViewModel.ViewModel.Model.CompanyID = AccessManager.CompanyID;
                this.InventoryItemUDCs.Add(EditInventoryItemUDCViewModel.ViewModel);
                InventoryItemUDCs = InventoryItemUDCs.OrderBy(o => o.Caption).ToDeepObservableCollection();
                this.OnPropertyChanged(() => InventoryItemUDCs);
            }
        }

        public bool CanEdit()
        {
            return SelectedUDC != null;
        }

        public void Edit()
        {
            // The dialog works on a deep clone, so cancelling leaves the selected entry unchanged.
            InventoryItemUDCViewModel inventoryItemUDC = new InventoryItemUDCViewModel(Cloner.DeepClone(this.SelectedUDC.Model));
            EditInventoryItemUDCWindow EditInventoryItemUDCWindow = new EditInventoryItemUDCWindow();
            EditInventoryItemUDCViewModel EditInventoryItemUDCViewModel = new EditInventoryItemUDCViewModel(inventoryItemUDC, UsedUDCs(), AccessManager.CompanyID);

            EditInventoryItemUDCWindow.OwnerForm = this.FormModel.Owner;
            EditInventoryItemUDCViewModel.OwnerForm = this.FormModel.Owner;
            EditInventoryItemUDCWindow.DataContext = EditInventoryItemUDCViewModel;

            if (EditInventoryItemUDCWindow.ShowDialog().GetValueOrDefault())
            {
                // The edited copy replaces the original at the selected position and becomes the
                // selection before sorting, so the selection follows the same object into its
                // sorted place.
                var index = InventoryItemUDCs.IndexOf(this.SelectedUDC);
                InventoryItemUDCs[index] = EditInventoryItemUDCViewModel.ViewModel;
                SelectedUDC = InventoryItemUDCs[index];

                InventoryItemUDCs = InventoryItemUDCs.OrderBy(o => o.Caption).ToDeepObservableCollection();
                this.OnPropertyChanged(() => InventoryItemUDCs);
            }
        }

        public bool CanDelete()
        {
            // With nothing selected, deletion is allowed here, and Delete itself ignores a null
            // selection. Only a mandatory selection is refused.
            if (SelectedUDC != null && SelectedUDC.IsMandatory)
            {
                return false;
            }

            return true;
        }

        public void Delete()
        {
            if (SelectedUDC != null)
            {
                // Removing an entry keeps the remaining order, so no re-sort is needed.
                this.InventoryItemUDCs.Remove(this.SelectedUDC);
                this.OnPropertyChanged(() => InventoryItemUDCs);
            }
        }

    }
}
