/*
 * Opens a modal dialog to edit one inventory item note. It builds the window, a message service,
 * an error service and this controller, then sets the controller as the window's data context.
 * Initialize runs the inherited load and turns validation off. If that load fails, no dialog is
 * shown. A new note's view model is returned only when the dialog ends with a true result. For an
 * existing note, cancelling resets the caller's view model from its model, and _isEdited decides
 * whether its change flag is also cleared.
 */
using System.Windows;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common.Windows.Inventory;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.ViewModels.Inventory;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Shared.Models.Inventory;

namespace NORDABEX.UMS.Client.Common.Controllers.Common
{
    public class EditInventoryItemNoteController : InventoryItemNoteCommonController
    {
        /// <summary>
        /// Whether the note already had unsaved changes when the dialog opened. It is read only
        /// after a cancel in EditInventoryItemNote.
        /// </summary>
        private bool _isEdited;

        public EditInventoryItemNoteController(IUmsView view,
                                               IUmsMessageService messageService,
                                               IUmsErrorService errorService,
                                               InventoryItemNoteViewModel selectedNote)
            : base(view, messageService, errorService, selectedNote)
        {
            // Captured here, before the dialog can change the note, so it reflects the state the
            // caller handed in.
            _isEdited = selectedNote.HasChanges;
        }

        public override bool Initialize()
        {
            try
            {
                var skipValidation = base.Initialize();

                // Goes through the ValidationEnabled override in
                // InventoryItemNoteCommonController. That override re-raises property
                // notifications but keeps a clean note clean.
                ValidationEnabled = false;

                // This is the inherited success flag. False makes both static helpers return
                // without showing the window.
                return skipValidation;
            }
            catch (FacadeException ex)
            {
                MessageService.ShowError(ex.Message);

                return false;
            }
        }

        public static InventoryItemNoteViewModel AddInventoryItemNote(InventoryItem inventoryItem, IWin32Window owner)
        {
            EditInventoryItemNoteWindow view = new EditInventoryItemNoteWindow();

            var controller = new EditInventoryItemNoteController(view.View,
                                                                 new UmsMessageService(view),
                                                                 new UmsErrorService(),
                                                                 new InventoryItemNoteViewModel(
                                                                     new InventoryItemNote { InventoryItem = inventoryItem }
                                                                 ));

            view.DataContext = controller;

            view.OwnerForm = owner;

            if (!controller.Initialize())
            {
                return null;
            }

            // A null dialog result counts as a cancel.
            if (view.ShowDialog().GetValueOrDefault())
            {
                return controller.ViewModel;
            }

            return null;
        }

        public static void EditInventoryItemNote(IWin32Window owner, InventoryItemNoteViewModel selectedNote)
        {
            EditInventoryItemNoteWindow view = new EditInventoryItemNoteWindow();

            var controller = new EditInventoryItemNoteController(view.View,
                                                                 new UmsMessageService(view),
                                                                 new UmsErrorService(),
                                                                 selectedNote);

            view.DataContext = controller;

            view.OwnerForm = owner;

            if (!controller.Initialize())
            {
                return;
            }

            if (!view.ShowDialog().GetValueOrDefault())
            {
                // The same view model instance the caller passed in is reset, so the caller sees
                // the rollback directly.
                controller.ViewModel.ResetFromModel();

                // A note that was clean before opening is left clean. A note that was already
                // dirty keeps whatever flag ResetFromModel leaves.
                if (!controller._isEdited)
                {
                    controller.ViewModel.ResetHasChanges();
                }

            }
        }
    }
}
