/*
 * Wizard page for the backflow details of the mass-add wizard's current inventory item. It exposes
 * an override flag and a test-month count, and stores them on the item itself when the item's type
 * allows testing, or on the item's backflow record otherwise. A test-month rule, checked through a
 * data-annotation attribute, requires a value above zero whenever the override is on. Validation
 * stays off until Next is attempted and is switched off again on Back. The page picks its
 * neighbouring pages from the item type's flags, its custom fields and the wizard's captions.
 */
using System.Linq;
using System.Linq.Expressions;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Inventory;

namespace NORDABEX.UMS.Client.Common.ViewModels.Inventory.MassAddInventoryItemWizard.Pages
{
    public class ItemBackflowPageViewModel : WizardPageViewModel<MassAddInventoryItemWizard>
    {
        /// <summary>
        /// Annotation validation starts off, so the TestMonths rule reports nothing until the user
        /// tries to move forward; ValidateMoveNextCore turns it on.
        /// </summary>
        public ItemBackflowPageViewModel()
        {
            Name = "Backflow Specific Info";
            IsDataAnnotationValidationEnabled = false;
        }

        /// <summary>
        /// Reads and writes the flag on the inventory item itself when its type allows testing, and
        /// on its backflow record otherwise. The getter gives false when no item is current.
        /// </summary>
        public bool IsOverrideTestMonths
        {
            get
            {
                if (FormModel.CurrentInventoryItem != null)
                {
                    if (FormModel.CurrentInventoryItem.InventoryItemType.AllowsTesting)
                    {
                        return FormModel.CurrentInventoryItem.IsOverrideTestMonths;
                    }
                    else
                    {
                        return FormModel.CurrentInventoryItem.InventoryItemBackflow.IsOverrideTestMonths;
                    }
                }
                return false;
            }
            set
            {
                if (FormModel.CurrentInventoryItem.InventoryItemType.AllowsTesting)
                {
                    if (FormModel.CurrentInventoryItem.IsOverrideTestMonths != value)
                    {
                        FormModel.CurrentInventoryItem.IsOverrideTestMonths = value;
                        OnPropertyChanged(() => IsOverrideTestMonths);
                        // TestMonthsIsValid and TestMonths are raised too, because the rule on
                        // TestMonths depends on this flag; toggling the flag must make that check
                        // run again.
                        OnPropertyChanged(() => TestMonthsIsValid);
                        OnPropertyChanged(() => TestMonths);
                    }
                }
                else
                {
                    InventoryItemBackflow backflow = FormModel.CurrentInventoryItem.InventoryItemBackflow;

                    if (backflow.IsOverrideTestMonths != value)
                    {
                        backflow.IsOverrideTestMonths = value;
                        OnPropertyChanged(() => IsOverrideTestMonths);
                        OnPropertyChanged(() => TestMonthsIsValid);
                        OnPropertyChanged(() => TestMonths);
                    }
                }
            }
        }

        /// <summary>
        /// The attribute names TestMonthsIsValid by a string, so renaming that property means
        /// changing this text as well.
        /// </summary>
        [NordabexIsTrueProperty("TestMonthsIsValid", "Test months must contain a value when 'Override Test Months' is checked")]
        public byte? TestMonths
        {
            get
            {
                if (FormModel.CurrentInventoryItem != null)
                {
                    if (FormModel.CurrentInventoryItem.InventoryItemType.AllowsTesting)
                    {
                        return FormModel.CurrentInventoryItem.TestMonths;
                    }
                    else
                    {
                        return FormModel.CurrentInventoryItem.InventoryItemBackflow.TestMonths;
                    }
                }
                return 0;
            }
            set
            {
                if (FormModel.CurrentInventoryItem.InventoryItemType.AllowsTesting)
                {
                    // Both sides are widened to int?, so null equals null, and a change from null
                    // to 5 or from 5 to null counts as a change.
                    if ((int?)FormModel.CurrentInventoryItem.TestMonths != (int?)value)
                    {
                        FormModel.CurrentInventoryItem.TestMonths = value;
                        OnPropertyChanged(() => TestMonths);
                    }
                }
                else
                {
                    InventoryItemBackflow backflow = FormModel.CurrentInventoryItem.InventoryItemBackflow;

                    if ((int?)backflow.TestMonths != (int?)value)
                    {
                        backflow.TestMonths = value;
                        OnPropertyChanged(() => TestMonths);
                    }
                }
            }
        }

        /// <summary>
        /// True when the override is off, or when it is on and TestMonths is above zero. For
        /// example, override on with null or 0 gives false, and override on with 12 gives true.
        /// </summary>
        private bool TestMonthsIsValid
        {
            get
            {
                if (IsOverrideTestMonths && TestMonths != null && (int?)TestMonths > 0)
                {
                    return true;
                }
                else
                {
                    return IsOverrideTestMonths == false;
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

        protected override void OnActivated(MoveDirection direction)
        {
        }

        protected override void OnDeactivated(MoveDirection direction)
        {
        }

        /// <summary>
        /// Turns annotation validation on, then raises change notifications for every property, so
        /// the rules are evaluated before IsValid is read.
        /// </summary>
        protected override bool ValidateMoveNextCore()
        {
            IsDataAnnotationValidationEnabled = true;
            NotifyAllPropertiesChanged();
            return IsValid;
        }

        protected override bool ValidateMoveBackCore()
        {
            // Switching validation off lets the user go back without an incomplete TestMonths
            // blocking the move.
            IsDataAnnotationValidationEnabled = false;
            return true;
        }

        /// <summary>
        /// Forward order is the custom fields page when the item type has any custom fields, else
        /// the UDC page when the wizard has any captions, else the notes page.
        /// </summary>
        protected override System.Type GetNextPageModelCore()
        {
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
        /// Back goes to the transmitter page for transmitter types, else the meter register page
        /// for metered types, else the model page.
        /// </summary>
        protected override System.Type GetBackPageModelCore()
        {
            if (FormModel.CurrentInventoryItem.InventoryItemType.IsTransmitter)
            {
                return typeof(ItemTransmitterPageViewModel);
            }
            if (FormModel.CurrentInventoryItem.InventoryItemType.IsMetered)
            {
                return typeof(ItemMeterModelRegisterPageViewModel);
            }
            return typeof(ModelPageViewModel);
        }
    }
}
