/*
 * Wizard page for the transponder and frequency of the mass-add wizard's current inventory item,
 * read from and written to the item's transmitter record. Data-annotation rules limit the
 * transponder to six characters and require a frequency. Validation is on from the start, is
 * re-enabled on Next and is switched off on Back. Neighbouring pages are chosen from the item
 * type's flags, its custom fields and the wizard's captions.
 */
using System.Linq;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Inventory;

namespace NORDABEX.UMS.Client.Common.ViewModels.Inventory.MassAddInventoryItemWizard.Pages
{
    public class ItemTransmitterPageViewModel : WizardPageViewModel<MassAddInventoryItemWizard>
    {
        public ItemTransmitterPageViewModel()
        {
            Name = "Transmitter Specific Info";
            // Unlike on the backflow page, annotation validation starts on, so the length and
            // required rules apply from the first display.
            IsDataAnnotationValidationEnabled = true;
        }


        /// <summary>
        /// Limited to 6 characters by the attribute. The getter gives an empty string when no item
        /// is current.
        /// </summary>
        [NordabexStringLength(6, ControlEnumerations.ClientExceptionName.STRING_LENGTH_EXCEEDED, "transponder", "6")]
        public string Transponder
        {
            get
            {
                if (FormModel.CurrentInventoryItem != null)
                {
                    return FormModel.CurrentInventoryItem.InventoryItemTransmitter.Transponder;
                }
                return string.Empty;
            }
            set
            {
                InventoryItemTransmitter transmitter = FormModel.CurrentInventoryItem.InventoryItemTransmitter;

                if (transmitter.Transponder != value)
                {
                    transmitter.Transponder = value;
                    OnPropertyChanged(() => Transponder);
                }
            }
        }

        /// <summary>
        /// Required by the attribute. Reads 0 when no item is current.
        /// </summary>
        [NordabexRequired("frequency")]
        public decimal Frequency
        {
            get
            {
                if (FormModel.CurrentInventoryItem != null)
                {
                    return FormModel.CurrentInventoryItem.InventoryItemTransmitter.Frequency;
                }
                return 0;
            }
            set
            {
                InventoryItemTransmitter transmitter = FormModel.CurrentInventoryItem.InventoryItemTransmitter;

                if (transmitter.Frequency != value)
                {
                    transmitter.Frequency = value;
                    OnPropertyChanged(() => Frequency);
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

        protected override bool GetCanFinishCore()
        {
            return true;
        }

        protected override bool GetCanCancelCore()
        {
            return true;
        }

        /// <summary>
        /// Raised so the view re-reads both values from whichever item is current when the page is
        /// shown.
        /// </summary>
        protected override void OnActivated(MoveDirection direction)
        {
            OnPropertyChanged(() => Frequency);
            OnPropertyChanged(() => Transponder);
        }

        protected override void OnDeactivated(MoveDirection direction)
        {
        }

        protected override bool ValidateMoveNextCore()
        {
            // Re-enables validation in case a Back turned it off, then notifies every property so
            // the rules run before IsValid is read.
            IsDataAnnotationValidationEnabled = true;
            NotifyAllPropertiesChanged();
            return IsValid;
        }

        protected override bool ValidateMoveBackCore()
        {
            // Turned off so moving back is not blocked by invalid transponder or frequency values.
            IsDataAnnotationValidationEnabled = false;
            return true;
        }

        /// <summary>
        /// Forward order is the backflow page when the type is backflow or allows testing, then
        /// custom fields, then UDC captions, then notes.
        /// </summary>
        protected override System.Type GetNextPageModelCore()
        {
            if (FormModel.CurrentInventoryItem.InventoryItemType.IsBackflow || FormModel.CurrentInventoryItem.InventoryItemType.AllowsTesting)
            {
                return typeof(ItemBackflowPageViewModel);
            }

            if (FormModel.CurrentInventoryItem.InventoryItemType.InventoryItemCustomFields != null && FormModel.CurrentInventoryItem.InventoryItemType.InventoryItemCustomFields.Count > 0)
            {
                return typeof(CustomFieldsPageViewModel);
            }
            if (FormModel.Captions?.Any() ?? false)
            {
                return typeof(UDCPageViewModel);
            }
            return typeof(ItemNotesPageViewModel);
        }

        /// <summary>
        /// Back goes to the meter register page for metered types, else to the model page.
        /// </summary>
        protected override System.Type GetBackPageModelCore()
        {
            if (FormModel.CurrentInventoryItem.InventoryItemType.IsMetered)
            {
                return typeof(ItemMeterModelRegisterPageViewModel);
            }
            return typeof(ModelPageViewModel);
        }
    }
}
