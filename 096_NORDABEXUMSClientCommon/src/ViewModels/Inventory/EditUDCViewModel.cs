/*
 * Backs a dialog that edits the caption, value and UDC type of a UDCViewModel. Choosing a type
 * reloads the captions for that type from the IInventory service, leaving out captions already
 * used by other UDCs of that type, and then reloads the values. Choosing a caption reloads its
 * values. Both keep the current value when it is still offered and otherwise fall back to the
 * first one. The two setters read each other's backing fields, so the order of assignments in Load
 * decides which type and caption each remote query uses. OK validates and closes with true only
 * when the model is valid.
 */
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.UDC;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.UDCs;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace NORDABEX.UMS.Client.Common.ViewModels.Inventory
{
    public class EditUDCViewModel : FormViewModelBase
    {
        private IEnumerable<string> captionsAvailable;
        private IEnumerable<string> valuesAvailableForCaption;
        private IEnumerable<UDCTypes> typesAvailable;

        private string selectedCaption;
        private string selectedValue;
        private UDCTypes selectedUDCType;

        private List<UDCViewModel> usedUDCs;
        private int companyID;

        /// <summary>
        /// Load fills this with captions to hide from the initial all-types caption list.
        /// </summary>
        private List<String> filteredCaptions = new List<String>();
        
        public EditUDCViewModel(UDCViewModel viewModel, List<UDCViewModel> usedUDCs, int CompanyID)
        {
            ViewModel = viewModel;
            ViewModel.IsDataAnnotationValidationEnabled = true;
            this.usedUDCs = usedUDCs;
            this.companyID = CompanyID;
            OkCommand = new DelegateCommand(DoOk, CanDoOk);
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
                    // Values are fetched for the currently selected type. Before any type is set,
                    // that is the default zero member of UDCTypes.
                    this.ValuesAvailableForCaption = Client.Utils.RemoteObjects.Invoke<IInventory, ModelCollection<string>>(objInventory => objInventory.ListValuesForCaption(this.selectedCaption, (int) this.SelectedUDCType));
                    // The current value survives when it is still offered. When SelectedValue is
                    // null, ViewModel.Value is checked instead. For example, with values {X, Y}, Y
                    // is kept and Z is replaced by X.
                    if (!this.ValuesAvailableForCaption.Contains(this.SelectedValue ?? this.ViewModel.Value))
                    {
                        this.SelectedValue = this.ValuesAvailableForCaption.FirstOrDefault();
                    }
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

        public IEnumerable<UDCTypes> UDCTypesAvailable
        {
            get
            {
                return typesAvailable;
            }
            set
            {
                if (typesAvailable != value)
                {
                    typesAvailable = value;
                    OnPropertyChanged(() => this.UDCTypesAvailable);
                }
            }
        }

        public UDCTypes SelectedUDCType
        {
            get
            {
                return selectedUDCType;
            }
            set
            {
                if (selectedUDCType != value)
                {
                    selectedUDCType = value;
                    // ViewModel.UDCType is set before the captions are filtered, because
                    // ReturnFilteredCaptions compares against it.
                    ViewModel.UDCType = value;

                    List<string> captions = Client.Utils.RemoteObjects.Invoke<IInventory, ModelCollection<string>>(objInventory => objInventory.ListCaptions(this.companyID, (int) selectedUDCType)).ToList();
                    // Removes captions used by another UDC of the new type, except the one
                    // currently selected.
                    IEnumerable<string> filteredCaptions = captions.Except(ReturnFilteredCaptions(captions));
                    this.CaptionsAvailable = filteredCaptions;
                    // Values are reloaded for the existing caption under the new type, even if
                    // that caption is not in the new caption list.
                    this.ValuesAvailableForCaption = Client.Utils.RemoteObjects.Invoke<IInventory, ModelCollection<string>>(objInventory => objInventory.ListValuesForCaption(this.selectedCaption, (int) this.SelectedUDCType));
                    if (!this.ValuesAvailableForCaption.Contains(this.SelectedValue))
                    {
                        this.SelectedValue = this.ValuesAvailableForCaption.FirstOrDefault();
                    }
                    OnPropertyChanged(() => this.SelectedUDCType);
                }
            }
        }

        public ICommand OkCommand { get; private set; }
        public ICommand CancelCommand { get; private set; }

        public UDCViewModel ViewModel { get; private set; }

        public void Load()
        {
            // Drops every enum member whose value is zero. The lazy query is stored in the field
            // without notification.
            typesAvailable = Enum.GetValues(typeof(UDCTypes)).Cast<UDCTypes>().Where(u => (uint)u > 0);

            // A used caption is hidden only when both its caption and its type differ from the
            // edited UDC's. For example, while editing (A, type1), a used (B, type2) is hidden but
            // a used (B, type1) is not.
            foreach (UDCViewModel viewModel in usedUDCs)
            {
                string Caption = viewModel.Caption;
                UDCTypes UDCType = viewModel.UDCType;
                if (Caption != ViewModel.Caption && UDCType != ViewModel.UDCType)
                {
                    filteredCaptions.Add(Caption);
                }
            }

            // Captions are fetched for UDCTypes.All, then reduced by filteredCaptions.
            captionsAvailable = Client.Utils.RemoteObjects.Invoke<IInventory, ModelCollection<string>>(objInventory => objInventory.ListCaptions(this.companyID, (int)UDCTypes.All));

            this.CaptionsAvailable = captionsAvailable.Except(filteredCaptions).ToList();
            
            using (ViewModel.DeferUpdate())
            {
                // For an existing UDC, the caption is set first (while the type is still the
                // default), then the values and the value are set, and finally SelectedUDCType,
                // which reloads the captions and values for the real type.
                if ((int)ViewModel.UDCType != 0)
                {
                    this.SelectedCaption = ViewModel.Caption;
                    this.valuesAvailableForCaption = Client.Utils.RemoteObjects.Invoke<IInventory, ModelCollection<string>>(objInventory => objInventory.ListValuesForCaption(this.SelectedCaption, (int)ViewModel.UDCType));
                    this.SelectedValue = ViewModel.Value;
                    this.SelectedUDCType = ViewModel.UDCType;
                }
                else
                {
                    this.SelectedCaption = CaptionsAvailable.FirstOrDefault(x => x == ViewModel.Caption);
                    // A new UDC takes the second entry of Enum.GetValues, which orders members by
                    // unsigned value. Setting it triggers the type setter's reloads.
                    this.SelectedUDCType = (UDCTypes) Enum.GetValues(typeof(UDCTypes)).GetValue(1);
                }
            }
        }
                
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

        /// <summary>
        /// Collects each caption used by another UDC whose type equals ViewModel.UDCType, leaving
        /// out SelectedCaption so the current choice stays available.
        /// </summary>
        private List<string> ReturnFilteredCaptions(List<string> captions)
        {
            List<string> toFilter = new List<string>();
            foreach (string caption in captions)
            {
                if (usedUDCs.Any(udc => udc.Caption == caption && udc.UDCType == this.ViewModel.UDCType) && SelectedCaption != caption)
                {
                    toFilter.Add(caption);
                }
            }
            return toFilter;
        }
    }
}
