/*
 * Hosts a WPF notes editor inside a WinForms customer control-panel page and keeps the tab's
 * colour in step with whether the customer or location has notes. The constructor builds the host,
 * creates the view model, binds it as the editor's DataContext and subscribes to its events. Each
 * event handler hands its work to InvokeExpression and ends by refreshing the tab highlight from
 * the loaded notes. Customer and location ID changes are passed to the view model as models that
 * carry only the ID. Dispose unsubscribes every handler and disposes the view model.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using NORDABEX.UMS.Client.Common.ViewModels.Customer;
using NORDABEX.UMS.Client.ViewModels.Customers;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.Customers.Notes;
using NORDABEX.UMS.Client.ViewModels.Locations;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Skins;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.ExceptionManager;

namespace NORDABEX.UMS.Client.Controls.Customer.ControlPanel
{
    using Common = NORDABEX.UMS.Client.Common;
   public class NotesControl : ControlPanelUserControlBase
   {
      #region Fields
      private Presentation.Forms.FormElementHost ctrNotes;
      /// <summary>
      /// Owned by this control: created in the constructor, and unsubscribed and disposed in
      /// Dispose.
      /// </summary>
      private readonly EditCustomerNotesViewModel EditCustomerNotesViewModel;
      #endregion

      #region Properties
      internal bool IsCustomerNotesDirty
      {
         get { return EditCustomerNotesViewModel.IsDirty; }
      }
      #endregion

      #region Constructors
      public NotesControl()
      {
         // InitializeComponent must run first, because InitializeElementHost assigns
         // ctrNotes.Child and ctrNotes is null until then.
         InitializeComponent();
         EditCustomerNotesViewModel = new EditCustomerNotesViewModel();
         InitializeCustomerNotes();
      }
      #endregion

      #region InitializeComponent
      private void InitializeComponent()
      {
         this.ctrNotes = new NORDABEX.UMS.Client.Presentation.Forms.FormElementHost();
         this.SuspendLayout();
         // 
         // ctrNotes
         // 
         this.ctrNotes.Dock = System.Windows.Forms.DockStyle.Fill;
         this.ctrNotes.Location = new System.Drawing.Point(0, 0);
         this.ctrNotes.Name = "ctrNotes";
         this.ctrNotes.Size = new System.Drawing.Size(923, 399);
         this.ctrNotes.TabIndex = 0;
         this.ctrNotes.Child = null;
         // 
         // NotesControl
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.Controls.Add(this.ctrNotes);
         this.Name = "NotesControl";
         this.Size = new System.Drawing.Size(923, 399);
         this.ResumeLayout(false);
      }
      #endregion

      #region Event Handlers

      #region EditCustomerNotesViewModel Events
      private void EditCustomerNotesViewModel_NotesPopulated(object sender, EventArgs e)
      {
         // Returns early once the control is disposed, so no UI work is queued onto it.
         if (this.IsDisposed)
         {
            return;
         }
         this.InvokeExpression((MethodInvoker)(() => { ApplyTabHighlight(); }));
      }

      private void EditCustomerNotesViewModel_NotesSaved(object sender, EventArgs e)
      {
         if (this.IsDisposed)
         {
            return;
         }
         this.InvokeExpression((MethodInvoker)(() =>
         {
            // After a save the panel is asked to refresh utility info and location notes, and then
            // the highlight is recomputed from AllNotes.
            this.RaiseRequestPopulateUtilityInfo();
            this.RaiseRequestPopulateAccountLocationNotes();
            ApplyTabHighlight();
         }));
      }

      private void EditCustomerNotesViewModel_NoteDeleted(object sender, EventArgs e)
      {
         if (this.IsDisposed)
         {
            return;
         }
         this.InvokeExpression((MethodInvoker)(() =>
         {
            // A deletion triggers the same refresh as a save.
            this.RaiseRequestPopulateUtilityInfo();
            this.RaiseRequestPopulateAccountLocationNotes();
            ApplyTabHighlight();
         }));
      }

      private void EditCustomerNotesViewModel_NotesCleared(object sender, EventArgs e)
      {
         if (this.IsDisposed)
         {
            return;
         }
         this.InvokeExpression((MethodInvoker)(() => { ApplyTabHighlight(); }));
      }

      private void EditCustomerNotesViewModel_NotifyStateChange(object sender, EventArgs e)
      {
         if (this.IsDisposed)
         {
            return;
         }
         // Passes the view model's state change on to the base class's NotifyStateChange.
         this.InvokeExpression((MethodInvoker)(() => { NotifyStateChange(); }));
      }
      #endregion

      #endregion

      #region OnAfterPopulateCustomerInfo
      internal override void OnAfterPopulateCustomerInfo()
      {
         base.OnAfterPopulateCustomerInfo();

         int customerId = CustomerID;
         int locationId = LocationID;
         // Runs the quick has-notes check only while IsCustomerDataLazyLoaded is false. Otherwise
         // the NotesPopulated, NotesSaved, NoteDeleted and NotesCleared handlers set the
         // highlight.
         if (!IsCustomerDataLazyLoaded)
         {
            // Nothing is queried when both IDs are zero or negative.
            if (customerId > 0 || locationId > 0)
            {
               System.Threading.ThreadPool.QueueUserWorkItem((state) =>
               {
                  try
                  {
                     bool hasNotes = EditCustomerNotesViewModel.GetHasCustomerLocationNotes(customerId, locationId);
                     // Example: a check is queued for customer 5, and the user switches to
                     // customer 7 before it returns. CustomerID == customerId is then false, so
                     // customer 5's result does not recolour customer 7's tab.
                     if (!IsCustomerDataLazyLoaded && CustomerID == customerId && LocationID == locationId)
                     {
                        if (hasNotes)
                        {
                           this.InvokeExpression((MethodInvoker)(() => { SetTabPageHighlight(HighlightType.IsAccountNotes); }));
                        }
                        else
                        {
                           this.InvokeExpression((MethodInvoker)(() => { SetTabPageHighlight(HighlightType.IsNormalState); }));
                        }

                     }
                  }
                  catch (Exception ex)
                  {
                     // Exceptions are published here because an unhandled exception on a
                     // thread-pool thread would end the process.
                     Publisher.Publish(ex);
                  }
               });
            }
         }
      }
      #endregion

      #region OnCustomerIDChanged
      protected override void OnCustomerIDChanged()
      {
         base.OnCustomerIDChanged();
         // The view model gets a customer that carries only its CustomerID.
         Shared.Models.Customer curCustomer = new Shared.Models.Customer()
         {
            CustomerID = CustomerID
         };
         EditCustomerNotesViewModel.ActiveCustomer = new ViewModels.Customers.CustomerViewModel(curCustomer);
      }
      #endregion

      #region OnLocationIDChanged
      protected override void OnLocationIDChanged()
      {
         base.OnLocationIDChanged();
         // As with the customer, only LocationID is set on the location handed to the view model.
         NORDABEX.UMS.Shared.Models.Location curLocation = new NORDABEX.UMS.Shared.Models.Location()
         {
            LocationID = LocationID
         };
         EditCustomerNotesViewModel.ActiveLocation = new ViewModels.Locations.LocationViewModel(curLocation);
      }
      #endregion

      #region InitializeCustomerNotes
      private void InitializeCustomerNotes()
      {
         EditCustomerNotesViewModel.OwnerForm = this;
         // NotifyStateChange is subscribed before the host is built. The other four events are
         // subscribed afterwards.
         EditCustomerNotesViewModel.NotifyStateChange += EditCustomerNotesViewModel_NotifyStateChange;

         InitializeElementHost(EditCustomerNotesViewModel);

         // Subscribe to events
         EditCustomerNotesViewModel.NotesPopulated += EditCustomerNotesViewModel_NotesPopulated;
         EditCustomerNotesViewModel.NotesSaved += EditCustomerNotesViewModel_NotesSaved;
         EditCustomerNotesViewModel.NoteDeleted += EditCustomerNotesViewModel_NoteDeleted;
         EditCustomerNotesViewModel.NotesCleared += EditCustomerNotesViewModel_NotesCleared;
      }
      #endregion

      #region InitializeElementHost
      /// <summary>
      /// Replaces the host's child with a new EditCustomerNotesControl and sets the view model as
      /// its DataContext. The cast requires the child to be a WPF FrameworkElement.
      /// </summary>
      private void InitializeElementHost(ViewModels.IUmsViewModel viewModel)
      {
         if (viewModel == null)
            throw new ArgumentNullException("viewModel");

         // Setup element control
         ctrNotes.Child = new Common.Controls.Customer.EditCustomerNotesControl();

         ((System.Windows.FrameworkElement)ctrNotes.Child).DataContext = viewModel;
      }
      #endregion

      #region LoadCustomerDataCore
      protected override void LoadCustomerDataCore()
      {
         base.LoadCustomerDataCore();
         // Loads the notes into the view model, and its NotesPopulated event then updates the tab
         // highlight.
         PopulateNotes();
      }
      #endregion

      #region PopulateNotes
      private void PopulateNotes()
      {
         EditCustomerNotesViewModel.PopulateNotes();
      }
      #endregion

      #region IsValidNotes
      internal bool IsValidNotes()
      {
         // Ends any edit in progress first, so the note being typed is included in the validation.
         if (EditCustomerNotesViewModel.IsEditing)
         {
            //Finish the editing
            EditCustomerNotesViewModel.RaiseRequestEndEdit();
         }

         // Marks the notes as validated before asking which ones are invalid.
         EditCustomerNotesViewModel.SetNotesValidated(true);

         // Only the first invalid note is selected. The panel switches to the Notes tab so the
         // user sees it, and the method returns false. With no invalid notes it returns true.
         AccountNoteViewModel invalidNote = EditCustomerNotesViewModel.GetInvalidNotes().FirstOrDefault();
         if (invalidNote != null)
         {
            //Command switching the tab page to Notes tab
            this.CustomerControlPanel.tabControlPanel.SelectedTab = CustomerControlPanel.tpgNotes;

            //Select invalid note.
            EditCustomerNotesViewModel.SelectedNote = invalidNote;
            return false;
         }
         return true;
      }
      #endregion

      #region SaveNotes
      internal void SaveNotes()
      {
         // Skips the save while IsCustomerDataLazyLoaded is false or the view model is still
         // populating.
         if (!IsCustomerDataLazyLoaded || EditCustomerNotesViewModel.IsPopulating) return;

         EditCustomerNotesViewModel.SaveNotes();
      }
      #endregion

      #region ClearNotes
      internal void ClearNotes()
      {
         EditCustomerNotesViewModel.ClearNotes();
      }
      #endregion

      #region ApplyTabHighlight
      /// <summary>
      /// Uses the account-notes highlight when AllNotes holds at least one note, and the normal
      /// state when it is empty.
      /// </summary>
      private void ApplyTabHighlight()
      {
         // Set colour of tab page to indicate whether a customer has notes.
         if (EditCustomerNotesViewModel.AllNotes.Any())
         {
            SetTabPageHighlight(HighlightType.IsAccountNotes);
         }
         else
         {
            SetTabPageHighlight(HighlightType.IsNormalState);
         }
      }
      #endregion

      #region Dispose
      protected override void Dispose(bool disposing)
      {
         // base.Dispose runs before the handlers are removed. Events raised in between are ignored
         // by each handler's IsDisposed check.
         base.Dispose(disposing);
         if (disposing)
         {
            EditCustomerNotesViewModel.NotifyStateChange -= EditCustomerNotesViewModel_NotifyStateChange;
            EditCustomerNotesViewModel.NotesPopulated -= EditCustomerNotesViewModel_NotesPopulated;
            EditCustomerNotesViewModel.NotesSaved -= EditCustomerNotesViewModel_NotesSaved;
            EditCustomerNotesViewModel.NoteDeleted -= EditCustomerNotesViewModel_NoteDeleted;
            EditCustomerNotesViewModel.NotesCleared -= EditCustomerNotesViewModel_NotesCleared;
            // Clears the view model's reference back to this control, then disposes the view model
            // this control created.
            EditCustomerNotesViewModel.OwnerForm = null;
            EditCustomerNotesViewModel.Dispose();
         }
      }
      #endregion
   }
}
