/*
 * Builds the final page of the mass-add inventory wizard, where the list of items to enter into
 * inventory is produced and checked. On a forward arrival it fills the list in one of two ways. In
 * manual entry it clones the wizard's base item once per Quantity. In import it reads rows from
 * the chosen file through a remote process call. In manual mode the user can change Quantity,
 * which adds or removes clones, and can fill serial numbers from per-level sequence definitions.
 * Moving next requires every item to pass validation, and leaving the page in either direction
 * copies the item models back into the wizard's FormModel.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Input;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Inventory;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Shared.Models.Inventory;

using System.Data;
using System.Windows;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using ClientExceptionName = NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Client.Common.Windows.Inventory;

namespace NORDABEX.UMS.Client.Common.ViewModels.Inventory.MassAddInventoryItemWizard.Pages
{
    public class FinalizePageViewModel : WizardPageViewModel<MassAddInventoryItemWizard>
    {
        /// <summary>
        /// Created once in the constructor and never replaced. OnActivated and AdjustFieldQuantity
        /// clear and refill it, and OnDeactivated publishes its models.
        /// </summary>
        private DeepObservableCollection<InventoryItemViewModel> inventoryItems;
        /// <summary>
        /// Holds one definition per node of the base item's SelfAndDescendants traversal. Sequence
        /// relies on a definition's index matching the same node's position in each item's own
        /// traversal.
        /// </summary>
        private DeepObservableCollection<SerialNumberSequenceDefinitionViewModel> sequenceDefinitions;
        /// <summary>
        /// Raises a change notification only when the value really changes, so the view can show or
        /// hide the sequence buttons.
        /// </summary>
        private bool displaySequenceControls;

        public FinalizePageViewModel()
        {
            Name = "Finalize";
            Description = "Please choose the quantity of items to enter into inventory.";
            inventoryItems = new DeepObservableCollection<InventoryItemViewModel>();
            // Both commands receive the clicked definition as their parameter from the view.
            SequenceCommand = new DelegateCommand<SerialNumberSequenceDefinitionViewModel>(Sequence);
            EditSequenceDefinitionCommand = new DelegateCommand<SerialNumberSequenceDefinitionViewModel>(EditSequenceDefinition);
           
        }

        public ICommand SequenceCommand { get; private set; }
        public ICommand EditSequenceDefinitionCommand { get; private set; }

        public DeepObservableCollection<SerialNumberSequenceDefinitionViewModel> SequenceDefinitions
        {
            get { return sequenceDefinitions; }

            private set
            {
                if (sequenceDefinitions != value)
                {
                    sequenceDefinitions = value;
                    OnPropertyChanged(() => SequenceDefinitions);
                }
            }
        }

        public DeepObservableCollection<InventoryItemViewModel> InventoryItems
        {
            get { return inventoryItems; }

            private set
            {
                if (inventoryItems != value)
                {
                    inventoryItems = value;
                    OnPropertyChanged(() => InventoryItems);
                }
            }
        }

        /// <summary>
        /// Read straight from the wizard's FormModel, which raises no notification for this page.
        /// OnActivated therefore raises AllowQuantityChange itself after each change.
        /// </summary>
        public bool AllowQuantityChange
        {
            get { return FormModel.AllowQuantityChange; }
        }
        public bool DisplaySequenceControls
        {
            get { return displaySequenceControls; }

            set
            {
                if (displaySequenceControls!=value)
                {
                    displaySequenceControls = value;
                    OnPropertyChanged(()=>DisplaySequenceControls);
                }
            }
        }
        /// <summary>
        /// Next stays disabled while the list is empty. OnActivated calls RaiseCanMoveNextChanged
        /// after rebuilding so the button state refreshes.
        /// </summary>
        protected override bool GetCanMoveNextCore()
        {
            return InventoryItems != null && InventoryItems.Count > 0;
        }

        protected override bool GetCanMoveBackCore()
        {
            return true;
        }

        /// <summary>
        /// Finish is never offered here, so the wizard can only be ended from a later page or by
        /// cancelling.
        /// </summary>
        protected override bool GetCanFinishCore()
        {
            return false;
        }

        protected override bool GetCanCancelCore()
        {
            return true;
        }

        /// <summary>
        /// The list is rebuilt only on forward arrival. Coming back from a later page keeps the
        /// items and any serial numbers already entered.
        /// </summary>
        protected override void OnActivated(MoveDirection direction)
        {
            if (direction == MoveDirection.Forward)
            {

                if (FormModel.WizardType == MassAddInventoryItemWizardType.ManualEntry)
                {
                    FormModel.AllowQuantityChange = true;
                    OnPropertyChanged(() => AllowQuantityChange);
                    DisplaySequenceControls = true;
                    // The chosen type is set on the base item before cloning so that every clone
                    // carries it.
                    FormModel.BaseInventoryItem.InventoryItemType = FormModel.ItemType;
                    inventoryItems.Clear();
                    // Quantity is reset to 1 here, so the loop below starts with exactly one
                    // clone. Further clones come from the Quantity setter through
                    // AdjustFieldQuantity.
                    QuantitySetDefault();
                    for (var i = 0; i < Quantity; i++)
                    {
                        var inventoryItem = new InventoryItemViewModel(DeepClone(FormModel.BaseInventoryItem));
                        inventoryItems.Add(inventoryItem);
                    }

                    var sequences = new DeepObservableCollection<SerialNumberSequenceDefinitionViewModel>();
                    // Adds one definition per node, the base item first and then its descendants.
                    // Sequencing is turned off for types that generate their own serial numbers.
                    foreach (var item in FormModel.BaseInventoryItem.SelfAndDescendants())
                    {
                        var definition = new SerialNumberSequenceDefinitionViewModel();
                        definition.ItemType = item.InventoryItemType.Description;
                        definition.AllowSequence = !item.InventoryItemType.AutoGenerateSerialNumber;
                        sequences.Add(definition);
                    }

                    SequenceDefinitions = sequences;

                }
                else if (FormModel.WizardType == MassAddInventoryItemWizardType.Import)
                {
                    FormModel.AllowQuantityChange = false;
                    OnPropertyChanged(() => AllowQuantityChange);
                    DisplaySequenceControls = false;
                    var dt = GetInventoryItemRecords();
                    inventoryItems.Clear();
                    int count = 0;
                    var firstRow = true;
                    bool containsMeterNo = false;
                    bool containsTransmitterno = false;

                    // A missing column makes the matching value null for every row, so that kind
                    // of item is simply never added.
                    containsMeterNo = dt != null && dt.Columns.Contains("MeterNo");
                    containsTransmitterno = dt != null && dt.Columns.Contains("TransmitterNo");
                    if (dt != null)
                        foreach (DataRow dr in dt.Rows)
                        {
                            string meterNo = containsMeterNo ? dr["MeterNo"].ToString() : null;
                            string transmitterNo = containsTransmitterno ? dr["TransmitterNo"].ToString() : null;

                            // When the file has headers, the first row is consumed and skipped
                            // whatever it contains.
                            if (firstRow && FormModel.FileHasHeaders)
                            {
                                firstRow = false;
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(meterNo))
                                {
                                    // A meter row becomes a clone of the base item with its
                                    // children removed, so it stands alone with the meter number
                                    // as its serial.
                                    var inventoryItem = DeepClone(FormModel.BaseInventoryItem);
                                    inventoryItem.ChildInventoryItems.Clear();
                                    inventoryItem.SerialNo = meterNo;

                                    var inventoryModel = new InventoryItemViewModel(inventoryItem);
                                    inventoryItems.Add(inventoryModel);
                                    count++;
                                }

                                if (!string.IsNullOrEmpty(transmitterNo))
                                {
                                    InventoryItem tInventoryItem = null;
                                    // A transmitter is cloned from the base item's first child
                                    // when one exists, otherwise from the base item itself. A row
                                    // with both MeterNo and TransmitterNo therefore adds two items
                                    // and raises count by 2.
                                    if(FormModel.BaseInventoryItem.ChildInventoryItems.Count>0)
                                    {
                                        tInventoryItem = DeepClone(FormModel.BaseInventoryItem.ChildInventoryItems.FirstOrDefault());
                                    }
                                    else
                                    {
                                        tInventoryItem = DeepClone(FormModel.BaseInventoryItem);
                                    }
                                    tInventoryItem.SerialNo = transmitterNo;

                                    var tInventoryModel = new InventoryItemViewModel(tInventoryItem);
                                    inventoryItems.Add(tInventoryModel);
                                    count++;
                                }
                            }
                        }
                    

                    // Quantity records the number of items built, not the number of rows. If no
                    // row yields an item, count is 0 and the Quantity getter coerces it to 1 on
                    // read, while the list stays empty and Next stays disabled.
                    FormModel.Quantity = count;
                    OnPropertyChanged(() => Quantity);
                }

                RaiseCanMoveNextChanged();

                // Annotation validation is switched off so freshly built items show no errors yet.
                // ValidateMoveNextCore switches it back on when the user presses Next.
                foreach (ViewModelBase model in InventoryItems)
                {
                    model.IsDataAnnotationValidationEnabled = false;
                    model.NotifyAllPropertiesChanged();
                }
            }
        }

        /// <summary>
        /// Reads the whole import file as text and sends it, with the INVENTORYITEMIMPORT key, to
        /// the remote IProcess, which returns the parsed rows as a DataTable. Any exception is
        /// shown to the user in a message box, and the method returns null, which OnActivated
        /// treats as no rows.
        /// </summary>
        private DataTable GetInventoryItemRecords()
        {
            try
            {
                var reader = new StreamReader(File.OpenRead(FormModel.ImportFilePath));
                var settings = reader.ReadToEnd();

                var data = RemoteObjects.Invoke<IProcess, DataTable>(p =>
                {
                   return p.ReadInventoryItemImportRecords(settings, "INVENTORYITEMIMPORT");
                });

                return data;
            }
            catch (FacadeException fe)
            {
                this.ShowMessageBox(Owner, CustomMessage.Get(fe), Name, System.Windows.Forms.MessageBoxButtons.OK,
                                System.Windows.Forms.MessageBoxIcon.Error);
            }

            catch (Exception ex)
            {
                this.ShowMessageBox(Owner, CustomMessage.Get(ex), Name, System.Windows.Forms.MessageBoxButtons.OK,
                                    System.Windows.Forms.MessageBoxIcon.Error);
            }

            return null;

        }
        /// <summary>
        /// Runs on both Next and Back, so FormModel.InventoryItems always reflects the list as it
        /// was when the page was left.
        /// </summary>
        protected override void OnDeactivated(MoveDirection direction)
        {
            FormModel.InventoryItems = inventoryItems.Select(x => x.Model).ToList();
        }

        /// <summary>
        /// The getter writes 1 back into FormModel whenever the stored quantity is null or below 1,
        /// so reads never return less than 1.
        /// </summary>
        [NordabexRequired("quantity")]
        public int Quantity
        {
            get
            {
                if (FormModel.Quantity < 1 || FormModel.Quantity == null)
                {
                    FormModel.Quantity = 1;
                }
                return FormModel.Quantity.Value;
            }

            set
            {
                // When validation fails, the property change is still raised, so a bound field
                // reverts to the stored value instead of keeping the rejected input.
                if (FormModel.Quantity != value)
                {
                    // Read through the getter, so the previous value used by AdjustFieldQuantity
                    // is at least 1.
                    int oldQuantity = Quantity;
                    if (ValidateChangeQuantity(value))
                    {
                        FormModel.Quantity = value;
                        AdjustFieldQuantity(oldQuantity);
                    }
                    OnPropertyChanged(() => Quantity);
                }
            }
        }

        protected void QuantitySetDefault()
        {
            FormModel.Quantity = 1;
            OnPropertyChanged(() => Quantity);
        }

        /// <summary>
        /// Rejects values below 1. A value below the current item count is rejected only when it is
        /// smaller than the number of items that already hold a serial number. For example, with 5
        /// items of which 3 have serials, 4 or 3 is accepted, while 2 is rejected with a message
        /// naming 3.
        /// </summary>
        protected bool ValidateChangeQuantity(int quantity)
        {

            var InventoryQty = inventoryItems.Count;

            if (quantity < 1)
            {
                var msg = ResourceHolder.GetMessage(ClientExceptionName.CommonQtyLessThanMinVal)
                           .Replace("~1", "1");

                System.Windows.Forms.MessageBox.Show(Owner, msg,
                                                     ResourceHolder.GetMessage(
                                                         ClientExceptionName.GeneralMessageTitleWarning.ToString()),
                                                     System.Windows.Forms.MessageBoxButtons.OK,
                                                     System.Windows.Forms.MessageBoxIcon.Error);
                          
                return false;
            }

            if (quantity < InventoryQty)
            {
                var hasSerialCount = inventoryItems.Count(i => !string.IsNullOrEmpty(i.SerialNo));
                if (quantity < hasSerialCount)
                {
                    var msg = ResourceHolder.GetMessage(ClientExceptionName.CommonCannotQtyLessCurrent)
                        .Replace("~1", hasSerialCount.ToString());

                    System.Windows.Forms.MessageBox.Show(Owner, msg,ResourceHolder.GetMessage(ClientExceptionName.GeneralMessageTitleWarning),
                                                                                                System.Windows.Forms.MessageBoxButtons.OK,
                                                                                                System.Windows.Forms.MessageBoxIcon.Error);

                
                    return false;
                }

                return true;
            }

            return true;
        }

        /// <summary>
        /// Growing appends fresh clones of the base item; going from 2 to 5 adds indices 2, 3 and
        /// 4.
        /// </summary>
        protected void AdjustFieldQuantity(int previous)
        {
            if (previous < FormModel.Quantity)
            {
                for (int i = previous; i < FormModel.Quantity; i++)
                {
                    var inventoryItem = new InventoryItemViewModel(DeepClone(FormModel.BaseInventoryItem));
                    inventoryItems.Add(inventoryItem);
                }
            }
            else
            {
                // Shrinking walks backward from the last previous index and removes only items
                // without a serial number, stopping once the count matches. For example, going
                // from 5 to 3 with blank serials at indices 4 and 2 removes index 4, skips index 3
                // and removes index 2. Walking downward keeps the lower indices valid after each
                // removal.
                for (int i = previous - 1; i >= 0 && inventoryItems.Count != FormModel.Quantity; i--)
                {
                    if (string.IsNullOrEmpty(inventoryItems[i].SerialNo))
                    {
                        inventoryItems.Remove(inventoryItems[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Turns validation on and re-notifies every item so the view shows their errors. It then
        /// allows Next only when all items are valid, showing one message otherwise.
        /// </summary>
        protected override bool ValidateMoveNextCore()
        {
            foreach (ViewModelBase model in InventoryItems)
            {
                model.IsDataAnnotationValidationEnabled = true;
                model.NotifyAllPropertiesChanged();
            }

            var result = InventoryItems.All(x => x.IsValid);
            
            if (!result)
            {
                var msg = ResourceHolder.GetMessage(ClientExceptionName.CommonInvalidData);

                System.Windows.Forms.MessageBox.Show(Owner, msg, @"Finalize", System.Windows.Forms.MessageBoxButtons.OK,
                                                 System.Windows.Forms.MessageBoxIcon.Error);
            }
            return result;
        }

        protected override bool ValidateMoveBackCore()
        {
            return true;
        }

        /// <summary>
        /// In manual entry it asks FormModel to step back to its previous item before returning the
        /// notes page. Import returns to the file selection page.
        /// </summary>
        protected override Type GetBackPageModelCore()
        {
            if (FormModel.WizardType == MassAddInventoryItemWizardType.ManualEntry)
            {
                FormModel.MoveToPreviousItem();
                return typeof(ItemNotesPageViewModel);
            }
            else
            {
                return typeof(ImportFileViewModel);
            }
        }

        private InventoryItem DeepClone(InventoryItem model)
        {
            return Cloner.DeepClone(model);
        }

        /// <summary>
        /// Generates one serial number per item from the chosen definition and assigns it to the
        /// same node in every item. For example, with 3 items and the definition at index 1, the
        /// first child of items 0, 1 and 2 receives serials 0, 1 and 2 of the sequence.
        /// </summary>
        private void Sequence(SerialNumberSequenceDefinitionViewModel sequenceDefinition)
        {
            int count = inventoryItems.Count;
            IList<string> serialNumbers = sequenceDefinition.GenerateSequence(count);

            int index = SequenceDefinitions.ToList().IndexOf(sequenceDefinition);
            int i = 0;
            foreach (var model in inventoryItems)
            {
                model.SelfAndDescendants().ToList()[index].SerialNo = serialNumbers[i];
                i++;
            }
        }
        
        /// <summary>
        /// Edits a copy so that cancelling the dialog leaves the original definition untouched.
        /// </summary>
        private void EditSequenceDefinition(SerialNumberSequenceDefinitionViewModel sequenceDefinition)
        {
            var vm = new EditSerialNumberSequenceDefinitionViewModel();
            var window = new EditSerialNumberSequenceDefinitionWindow();

            vm.Definition = new SerialNumberSequenceDefinitionViewModel();
            vm.Definition.AllowSequence = sequenceDefinition.AllowSequence;
            vm.Definition.FirstValue = sequenceDefinition.FirstValue;
            vm.Definition.ItemType = sequenceDefinition.ItemType;
            vm.Definition.MinWidth = sequenceDefinition.MinWidth;
            vm.Definition.Prefix = sequenceDefinition.Prefix;
            vm.Definition.Suffix = sequenceDefinition.Suffix;
            vm.OwnerForm = Owner;
            window.OwnerForm = Owner;

            window.DataContext = vm;

            var result = window.ShowDialog();
            // Only a confirmed dialog counts. The edited copy replaces the original at the same
            // index, keeping its alignment with the item nodes used by Sequence.
            if (result.HasValue && result.Value)
            {
                int index = SequenceDefinitions.IndexOf(sequenceDefinition);
                SequenceDefinitions[index] = vm.Definition;
            }
        }
    }
}
