/*
 * Wizard page that lists, adds, edits and deletes notes for the mass-add wizard's current
 * inventory item. On activation, the item's notes are wrapped in view models inside an observable
 * collection. The commands work on that collection and on the selected note, and on deactivation
 * the collection's models are copied back to the item, so the page must be activated before its
 * commands are used. Add and edit go through a note controller with the wizard's owner; delete
 * asks for confirmation first. Next always leads to the model page, while Back depends on whether
 * an item exists and on its type.
 */
using System.ComponentModel;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.Controllers.Common;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Inventory;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.FWK.UI;
using System.Windows.Input;
using System.Linq;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.Common.ViewModels.Inventory.MassAddInventoryItemWizard.Pages
{
    public class ItemNotesPageViewModel : WizardPageViewModel<MassAddInventoryItemWizard>
    {
        InventoryItemNoteViewModel selectedNote;

        public ItemNotesPageViewModel()
        {
            AddNoteCommand = new DelegateCommand(AddNote);
            EditNoteCommand = new DelegateCommand(EditNote, CanEditNote);
            DeleteNoteCommand = new DelegateCommand(DeleteNote, CanDeleteNote);
        }

        public ICommand AddNoteCommand { get; private set; }

        public ICommand EditNoteCommand { get; private set; }

        public ICommand DeleteNoteCommand { get; private set; }

        /// <summary>
        /// Null until OnActivated builds it from the current item's notes.
        /// </summary>
        public DeepObservableCollection<InventoryItemNoteViewModel> Notes { get; private set; }

        /// <summary>
        /// Raises both changing and changed notifications. The edit and delete commands are enabled
        /// only while this is not null.
        /// </summary>
        public InventoryItemNoteViewModel SelectedNote
        {
            get { return selectedNote; }

            set
            {
                if (selectedNote != value)
                {
                    OnPropertyChanging(() => SelectedNote);
                    selectedNote = value;
                    OnPropertyChanged(() => SelectedNote);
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
            return false;
        }

        protected override bool GetCanCancelCore()
        {
            return true;
        }

        /// <summary>
        /// Wraps each of the item's note models in a view model and publishes a new collection. It
        /// then titles the page with the item type's description; for example, a description of
        /// Meter gives "Meter Notes".
        /// </summary>
        protected override void OnActivated(MoveDirection direction)
        {
            var noteViewModel = FormModel.CurrentInventoryItem.InventoryItemNotes.Select(x => new InventoryItemNoteViewModel(x));
            Notes = new DeepObservableCollection<InventoryItemNoteViewModel>(noteViewModel);
            OnPropertyChanged(() => Notes);
            Name = FormModel.CurrentInventoryItem.InventoryItemType.Description + " Notes";
        }

        /// <summary>
        /// Writes the view models' models back to the item as a new collection, so notes added or
        /// removed here reach the item only when the page is left. The title is then cleared.
        /// </summary>
        protected override void OnDeactivated(MoveDirection direction)
        {
            FormModel.CurrentInventoryItem.InventoryItemNotes =
                (from inventoryItemNote in Notes
                 select inventoryItemNote.Model).
                    ToModelCollection();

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

        /// <summary>
        /// Next always goes to the model page.
        /// </summary>
        protected override System.Type GetNextPageModelCore()
        {
            return typeof(ModelPageViewModel);
        }

        /// <summary>
        /// With no current item, Back goes to the start page for manual entry, or to the import
        /// start page otherwise. With an item, it checks captions before custom fields, then tries
        /// the backflow, transmitter and meter pages, and falls back to the model page.
        /// </summary>
        protected override System.Type GetBackPageModelCore()
        {
            if (FormModel.CurrentInventoryItem == null)
            {
                if (FormModel.WizardType == MassAddInventoryItemWizardType.ManualEntry)
                {
                    return typeof(StartPageViewModel);
                }
                return typeof(ImportStartPageViewModel);
            }
            else
            {
                if (FormModel.Captions?.Any() ?? false)
                {
                    return typeof(UDCPageViewModel);
                }
                if (FormModel.CurrentInventoryItem.InventoryItemType.InventoryItemCustomFields != null && FormModel.CurrentInventoryItem.InventoryItemType.InventoryItemCustomFields.Count > 0)
                {
                    return typeof(CustomFieldsPageViewModel);
                }
                else
                {
                    if (FormModel.CurrentInventoryItem.InventoryItemType.IsBackflow)
                        return typeof(ItemBackflowPageViewModel);
                    if (FormModel.CurrentInventoryItem.InventoryItemType.IsTransmitter)
                        return typeof(ItemTransmitterPageViewModel);
                    if (FormModel.CurrentInventoryItem.InventoryItemType.IsMetered)
                        return typeof(ItemMeterModelRegisterPageViewModel);
                }
            }
            return typeof(ModelPageViewModel);
        }

        /// <summary>
        /// Asks for confirmation with a Yes/No warning. On Yes, it removes the selected note and
        /// selects the first remaining one, or null when none are left.
        /// </summary>
        void DeleteNote()
        {
            string caption = ResourceHolder.GetDeleteTitles(((int)ControlEnumerations.ClientType.InventoryItemNote).ToString());
            DialogResult promptMessage = MessageBox.Show(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.MASSADDINVOENTORYITEM_DELETENOTE_CONFIRMATION), caption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

            if (promptMessage == DialogResult.Yes)
            {
                Notes.Remove(SelectedNote);
                SelectedNote = Notes.FirstOrDefault();
            }
            return;
        }

        bool CanDeleteNote()
        {
            return SelectedNote != null;
        }


        /// <summary>
        /// Passes the selected view model itself, together with the wizard's owner, to the
        /// controller.
        /// </summary>
        void EditNote()
        {
            EditInventoryItemNoteController.EditInventoryItemNote(FormModel.Owner, this.selectedNote);
        }

        bool CanEditNote()
        {
            return SelectedNote != null;
        }

        /// <summary>
        /// The controller's result is added to Notes only when it is not null.
        /// </summary>
        void AddNote()
        {
            var newNote = EditInventoryItemNoteController.AddInventoryItemNote(FormModel.CurrentInventoryItem, FormModel.Owner);
            if (newNote != null)
            {
                Notes.Add(newNote);
            }
        }
    }
}
