/*
 * Wizard page for the meter registers of the mass-add wizard's current inventory item. The
 * constructor fetches the read types through a remote call. Each time the page is shown, every
 * register is given a read type from that list, with ID 2 as the default. Moving Next is refused
 * with a message box while any register has a zero adjustment number under an adjustment type ID
 * above 1. The next page is chosen from the item type's flags, its custom fields and the wizard's
 * captions; Back always leads to the model page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Inventory;

namespace NORDABEX.UMS.Client.Common.ViewModels.Inventory.MassAddInventoryItemWizard.Pages
{
    public class ItemMeterModelRegisterPageViewModel : WizardPageViewModel<MassAddInventoryItemWizard>
    {
        /// <summary>
        /// Loaded once in the constructor by a remote ListReadTypes call, and sorted by each read
        /// type's ToString text.
        /// </summary>
        IEnumerable<ReadType> readTypes;

        public ItemMeterModelRegisterPageViewModel()
        {
            Name = "Meter Register Info";
            readTypes = RemoteObjects.Invoke<IInventory, IEnumerable<ReadType>>(r => r.ListReadTypes().OrderBy(o => o.ToString()));        
        }

        public IEnumerable<ReadType> ReadTypes
        {
            get { return readTypes; }

            set
            {
                if (readTypes != value)
                {
                    readTypes = value;
                    OnPropertyChanged(() => ReadTypes);
                }
            }
        }

        public IEnumerable<InventoryItemMeterRegister> InventoryItemMeterRegisters
        {
            get
            {
                if (FormModel.CurrentInventoryItem != null)
                {
                    return FormModel.CurrentInventoryItem.InventoryItemMeterRegisters;
                }
                return null;
            }
        }

        /// <summary>
        /// Blocks Next with a warning dialog whenever IsAdjustmentNoValid is false.
        /// </summary>
        protected override bool GetCanMoveNextCore()
        {
            if (IsAdjustmentNoValid == false)
            {
                MessageBox.Show("Adjustment can not be zero", "Mass Add Inventory Item", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            return true;
        }

        /// <summary>
        /// False when any register has an AdjustmentNo of zero and its model register's adjustment
        /// type ID is above 1. For example, zero with type ID 1 passes, and zero with type ID 2
        /// fails. True when no item is current or the item has no registers.
        /// </summary>
        public virtual bool IsAdjustmentNoValid
        {
            get
            {
                if (this.FormModel.CurrentInventoryItem != null)
                {
                    foreach (InventoryItemMeterRegister inventoryItemMeterRegister in this.InventoryItemMeterRegisters)
                    {
                        if (inventoryItemMeterRegister.AdjustmentNo == 0M && inventoryItemMeterRegister.InventoryMeterModelRegister.AdjustmentType.AdjustmentTypeID > 1)
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
        }

        protected override bool GetCanMoveBackCore()
        {
            return true;
        }

        protected override bool GetCanFinishCore()
        {
            // Finish is never offered from this page.
            return false;
        }

        protected override bool GetCanCancelCore()
        {
            return true;
        }

        /// <summary>
        /// Registers with no read type get the one with ReadTypeID 2. Other registers have their
        /// read type swapped for the instance in ReadTypes with the same ID, so each register
        /// points at an object from that list. First throws if the list has no matching ID.
        /// </summary>
        protected override void OnActivated(MoveDirection direction)
        {
            foreach (InventoryItemMeterRegister register in this.InventoryItemMeterRegisters)
            {
                if (register.ReadType == null)
                {
                    register.ReadType = this.ReadTypes.First(x => x.ReadTypeID == 2);
                }
                else
                {
                    register.ReadType = this.ReadTypes.First(x => x.ReadTypeID == register.ReadType.ReadTypeID);
                }
            }
            // Raised so the view rebinds the registers after their read types have been replaced.
            this.OnPropertyChanged(() => this.InventoryItemMeterRegisters);
        }

        protected override void OnDeactivated(MoveDirection direction)
        {
        }

        protected override bool ValidateMoveNextCore()
        {
            return true;
        }

        protected override bool ValidateMoveBackCore()
        {
            return true;
        }

        /// <summary>
        /// Forward order is the transmitter page, then the backflow page when the type is backflow
        /// or allows testing, then custom fields, then UDC captions, and finally notes.
        /// </summary>
        protected override Type GetNextPageModelCore()
        {
            if (FormModel.CurrentInventoryItem.InventoryItemType.IsTransmitter)
            {
                return typeof(ItemTransmitterPageViewModel);
            }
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

        protected override Type GetBackPageModelCore()
        {
            return typeof(ModelPageViewModel);
        }
    }
}
