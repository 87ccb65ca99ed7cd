/*
 * Backs a dialog that edits one caption/value pair on an InventoryItemUDCViewModel. The
 * constructor stores the captions already used by other entries and the company ID, then Load
 * fills the caption list from the remote IInventory service and restores the current selection.
 * When a caption is chosen, the view model writes it to the wrapped model, fetches that caption's
 * values from the service and selects the first one; choosing a value writes it through as well.
 * OK turns on validation, refreshes every property and closes with true only when the wrapped
 * model is valid.
 */
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Inventory;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace NORDABEX.UMS.Client.Common.ViewModels.Inventory
{
    public class EditInventoryItemUDCViewModel : FormViewModelBase
    {
        private IEnumerable<string> captionsAvailable;
        private IEnumerable<string> valuesAvailableForCaption;

        private string selectedCaption;
        private string selectedValue;

        private List<string> usedUCDs;
        private int companyID;

        public EditInventoryItemUDCViewModel(InventoryItemUDCViewModel viewModel, List<string> usedInventoryItemUCDs, int CompanyID)

        {
            ViewModel = viewModel;
            // Validation stays off until DoOk switches it on.
            ViewModel.IsDataAnnotationValidationEnabled = false;
            usedUCDs = usedInventoryItemUCDs;
            companyID = CompanyID;

            OkCommand = new DelegateCommand(DoOk, CanDoOk);
            // Load reads ViewModel, usedUCDs and companyID, so it must run after all three are
            // assigned.
            Load();
        }
                
        public IEnumerable<string> CaptionsAvailable
        {
            get
            {
                return captionsAvailable;
            }
            set
            {
                if (captionsAvailable != value)
                {
                    captionsAvailable = value;
                    OnPropertyChanged(() => this.CaptionsAvailable);
                }
            }
        }

        public string SelectedCaption
        {
            get
            {
                return selectedCaption;
            }
            set
            {
                if (selectedCaption != value)
                {
                    selectedCaption = value;
                    ViewModel.Caption = value;
                    // The value list is replaced on every caption change, and the first value
                    // (null when the list is empty) is selected, which also overwrites
                    // ViewModel.Value.
                    this.ValuesAvailableForCaption = Client.Utils.RemoteObjects.Invoke<IInventory, ModelCollection<string>>(objInventory => objInventory.ListValuesForCaption(this.selectedCaption, 3)); //default is InventoryItem
                    this.SelectedValue = this.ValuesAvailableForCaption.FirstOrDefault();
                    OnPropertyChanged(() => this.SelectedCaption);
                }
            }
        }

        public IEnumerable<string> ValuesAvailableForCaption
        {
            get
            {
                return valuesAvailableForCaption;
            }
            set
            {
                if (valuesAvailableForCaption != value)
                {
                    valuesAvailableForCaption = value;
                    OnPropertyChanged(() => this.ValuesAvailableForCaption);
                }
            }
        }

        public string SelectedValue
        {
            get
            {
                return selectedValue;
            }
            set
            {
                if (selectedValue != value)
                {
                    selectedValue = value;
                    ViewModel.Value = value;
                    OnPropertyChanged(() => this.SelectedValue);
                }
            }
        }

        public ICommand OkCommand { get; private set; }
        public ICommand CancelCommand { get; private set; }

        public InventoryItemUDCViewModel ViewModel { get; private set; }

        public void Load()
        {
            // A mandatory entry may only keep its own caption; this assigns the backing field
            // directly, so no change notification is raised for it.
            if (ViewModel.IsMandatory)
            {
                captionsAvailable = new List<string>() { ViewModel.Caption }; 
            }
            else
            {
                captionsAvailable = Client.Utils.RemoteObjects.Invoke<IInventory, ModelCollection<string>>(objInventory => objInventory.ListCaptions(this.companyID, 3));
                
                List<string> toExclude = new List<string>();

                // Captions used by other entries are excluded, but the caption this entry already
                // has is kept. For example, used {A, B}, current caption A and service list {A, B,
                // C} give toExclude {B} and a caption list of {A, C}.
                foreach (string caption in usedUCDs)
                {
                    if (caption == ViewModel.Caption) continue;

                    toExclude.Add(caption);
                }

                // Except also drops duplicate captions that the service may return.
                CaptionsAvailable = captionsAvailable.Except(toExclude).ToList();
            }

            // The current value is captured first because setting SelectedCaption replaces
            // ViewModel.Value with the first value for that caption.
            using (ViewModel.DeferUpdate())
            {
                string curerntValue = ViewModel.Value;
                // A caption that is not in the list gives null here.
                this.SelectedCaption = CaptionsAvailable.FirstOrDefault(x => x == ViewModel.Caption);
                this.valuesAvailableForCaption = Client.Utils.RemoteObjects.Invoke<IInventory, ModelCollection<string>>(objInventory => objInventory.ListValuesForCaption(this.SelectedCaption, 3));
                // This restores the saved value if the reloaded list contains it; otherwise the
                // selection and ViewModel.Value become null.
                this.SelectedValue = ValuesAvailableForCaption.FirstOrDefault(x => x == curerntValue);
            }


        }

        /// <summary>
        /// Validation is enabled and all properties are re-announced so that errors show, and the
        /// dialog closes only when the model passes.
        /// </summary>
        private void DoOk()
        {
            ViewModel.IsDataAnnotationValidationEnabled = true;
            ViewModel.NotifyAllPropertiesChanged();

            if (!CanDoOk())
                return;

            RaiseRequestClose(true);
        }

        private bool CanDoOk()
        {
            return ViewModel.IsValid;
        }

        
    }
}
