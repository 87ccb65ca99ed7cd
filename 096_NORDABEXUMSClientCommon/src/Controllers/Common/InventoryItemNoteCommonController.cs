/*
 * Controller behind the note editing dialog. It holds one note view model, loads the note types
 * through a remote call, and edits the note's attachments in memory through three commands that
 * open a document form. Initialize fills NoteTypes, then RefreshCore either adopts the note given
 * to the constructor or builds an empty one. Persisting only copies view model values back into
 * the model and makes no remote save. Attachment commands act on CurrentAttachment. Stored
 * documents that are deleted are queued in AttachmentsToDelete rather than removed anywhere else.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Windows.Input;

using NORDABEX.UMS.Client.Controllers;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Common.Forms.Common;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Common.Notes;
using NORDABEX.UMS.Client.ViewModels.Inventory;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Inventory;
using NordabexFormMode = NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm.FormModes;

namespace NORDABEX.UMS.Client.Common.Controllers.Common
{
    public class InventoryItemNoteCommonController : UmsPersistController<InventoryItemNoteViewModel>
    {
        /// <summary>
        /// Note supplied by the caller; it may be null. RefreshCore adopts this same instance as
        /// ViewModel, so dialog edits land on the caller's object.
        /// </summary>
        private InventoryItemNoteViewModel currentNote;
                
        #region Constructors
        public InventoryItemNoteCommonController(IUmsView view,
                                                 IUmsMessageService messageService,
                                                 IUmsErrorService errorService,
                                                 InventoryItemNoteViewModel selectedNote)
            : base(view, messageService, errorService)
        {
            currentNote = selectedNote;

            // Created once per controller. The edit and delete commands are enabled only while
            // CurrentAttachment is set.
            AddInventoryItemAttachment = new DelegateCommand(this.Add, this.CanAdd);
            EditInventoryItemAttachment = new DelegateCommand(this.Edit, this.CanEdit);
            DeleteInventoryItemAttachment = new DelegateCommand(this.Delete, this.CanDelete);
        }
        #endregion

        #region Properties
        /// <summary>
        /// The controller itself never reports changes. Dirty state is read from the view model, as
        /// CanSave does.
        /// </summary>
        public override bool HasChanges { get { return false; } }

        public override bool CanSave
        {
            get
            {
                // Both conditions are needed. An untouched valid note cannot be saved, and neither
                // can an edited note that fails validation.
                return (ViewModel.HasChanges && ViewModel.IsValid);
            }
        }

        /// <summary>
        /// Deliberately empty, because the controller holds no change flag of its own to clear.
        /// </summary>
        public override void ResetHasChanges() { }

        /// <summary>
        /// Persisting uses exactly the CanSave rule.
        /// </summary>
        protected override bool CanPersist()
        {
            return CanSave;
        }

        public override bool ValidationEnabled
        {
            get { return base.ValidationEnabled; }
            set
            {
                // Returns early on an unchanged value so no needless notification round runs.
                if (base.ValidationEnabled == value) return;

                base.ValidationEnabled = value;

                // Snapshot taken before the notification round, so the check below compares
                // against the state from before the toggle.
                var wasDirty = ViewModel.HasChanges;

                // Re-raises every property so bound controls re-read their values and validation
                // state under the new setting.
                ViewModel.NotifyAllPropertiesChanged();

                // Don't force the model to become dirty if it was previously clean
                if (!wasDirty) ViewModel.ResetHasChanges();
            }
        }

        /// <summary>
        /// Null until Initialize succeeds in loading it through ICommonUtils.ListNoteTypes.
        /// </summary>
        public IEnumerable<NoteType> NoteTypes { get; private set; }

        private InventoryItemDocumentViewModel _currentAttachment;
        public InventoryItemDocumentViewModel CurrentAttachment
        {
            get { return _currentAttachment; }
            set
            {
                // Notification fires only on a real change of selection.
                if (_currentAttachment != value)
                {
                    _currentAttachment = value;
                    OnPropertyChanged(() => CurrentAttachment);
                }
            }
        }
        #endregion

        #region Controller Methods
        public override bool Initialize()
        {
            try
            {
                // Remote call. A FacadeException here or in RefreshCore shows the message and
                // returns false.
                NoteTypes = RemoteObjects.Invoke<ICommonUtils, ModelCollection<NoteType>>(objCommonUtils => objCommonUtils.ListNoteTypes());

                return RefreshCore();
            }
            catch (FacadeException ex)
            {
                MessageService.ShowError(ex.Message);

                return false;
            }
        }

        protected override bool RefreshCore()
        {
            try
            {
                // With a supplied note, the controller and the caller share one view model.
                if (currentNote != null)
                {
                    ViewModel = currentNote;
                    
                }
                else
                {
                    // Without a supplied note, a fresh empty note is created with both IDs set to
                    // zero. Add later passes that zero NoteID to the document form.
                    ViewModel = new InventoryItemNoteViewModel(new InventoryItemNote());
                    ViewModel.Model.NoteID = 0;
                    ViewModel.Model.InventoryItemNoteID = 0;
                }

                return true;
            }
            catch (FacadeException ex)
            {
                MessageService.ShowError(ex.Message);

                return false;
            }
        }

        protected override bool PersistCore()
        {
            try
            {
                // The whole save step: values move from the view model into the model. Any
                // exception is published and yields false, with no message shown to the user.
                ViewModel.ResetModelFromViewModel();
            }
            catch (Exception ex)
            {
                Publisher.Publish(ex);

                return false;
            }

            return true;
        }
        #endregion

        #region Attachments
        public ICommand AddInventoryItemAttachment { get; private set; }
        public ICommand EditInventoryItemAttachment { get; private set; }
        public ICommand DeleteInventoryItemAttachment { get; private set; }
              
        public bool CanAdd()
        {
            // You can always add new documents
            return true;
        }
        public void Add()
        {
            try
            {
                // The using block disposes the document form however the dialog ends.
                using (var form = new AddEditInventoryItemDocument())
                {
                    form.StartPosition = FormStartPosition.CenterParent;

                    form.FormID = (int)NordabexFormID.InventoryNoteAttachment;
                    form.FormMode = (int)NordabexFormMode.NewMode;
                    // The as-cast yields null when the view is not a NordabexBaseForm. The dialog
                    // is then shown with a null owner.
                    form.FormParent = View as NordabexBaseForm;

                    // For a note built by RefreshCore, this is 0.
                    form.NoteID = ViewModel.Model.NoteID; 
                    
                    // Any result other than OK leaves the attachment list untouched.
                    if (form.ShowDialog(form.FormParent) != DialogResult.OK) return;
                    
                    // The form's new document is wrapped and appended in memory only.
                    ViewModel.Attachments.Add(new InventoryItemDocumentViewModel(form.NewInventoryItemDocument));
                }
            }
            catch (Exception ex)
            {
                // Failures are both shown to the user and published.
                MessageService.ShowError(ex.Message);
                Publisher.Publish(ex);
            }
        }

        public bool CanEdit()
        {
            // Determine whether or not there are any attachments to edit
            if (ViewModel.Attachments != null && CurrentAttachment != null)
            {
                // If so, return true
                return true;
            }
            
            // No attachments to edit, cannot edit
            return false;
        }
        /// <summary>
        /// Opens the same form in modify mode, preloaded with a one-row table built from
        /// CurrentAttachment. On OK, it copies the results onto that same attachment rather than
        /// replacing it in the list.
        /// </summary>
        public void Edit()
        {
            try
            {
                using (var form = new AddEditInventoryItemDocument())
                {
                    form.StartPosition = FormStartPosition.CenterParent;

                    form.FormID = (int)NordabexFormID.InventoryNoteAttachment;
                    form.FormMode = (int)NordabexFormMode.ModifyMode;
                    form.FormParent = View as NordabexBaseForm;

                    form.DataSource = CreateDataTableFromValues(CurrentAttachment);

                    form.NoteID = ViewModel.NoteID;
                    
                    if (form.ShowDialog(form.FormParent) != DialogResult.OK) return;
                                        
                    // If the form returns no new contents, the attachment keeps its existing file
                    // bytes.
                    CreateAttachmentFromValues(form.NewInventoryItemDocument, form.Contents ?? CurrentAttachment.DocumentContents);
                }
            }
            catch (Exception ex)
            {
                MessageService.ShowError(ex.Message);
                Publisher.Publish(ex);
            }
        }

        public bool CanDelete()
        {
            // Determine whether or not there are any attachments to delete
            if (ViewModel.Attachments != null && CurrentAttachment != null)
            {
                // If so, return true
                return true;
            }

            // No attachments to delete, cannot delete
            return false;
        }
        /// <summary>
        /// Asks for confirmation first. A document with DocumentID above 0 is queued for deletion.
        /// One with 0 or less is simply dropped from the list.
        /// </summary>
        public void Delete()
        {
            try
            {
                String title = ResourceHolder.GetDeleteTitles(((int)Enumerations.DocumentTypeID.NoteAttachment).ToString());

                // Any answer other than Yes aborts without changes.
                if (MessageBox.Show(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.DeleteMessageBoxMask), title,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes) return;

                // Remove if the document has an id
                if (CurrentAttachment.Model.DocumentID > 0)
                    ViewModel.AttachmentsToDelete.Add(CurrentAttachment.Model);

                // Remove the attachment
                ViewModel.Attachments.Remove(CurrentAttachment);
            }
            catch (Exception ex)
            {
                MessageService.ShowError(ex.Message);
                Publisher.Publish(ex);
            }
        }
        
        /// <summary>
        /// Builds the form's DataSource. Rows.Add assigns values by position, so the value order
        /// below must match the column order.
        /// </summary>
        public DataTable CreateDataTableFromValues(InventoryItemDocumentViewModel temp)
        {
            // creates data table with one row containing current attachment values
            DataTable dtNoteAttachment = new DataTable("NoteAttachment");

            // create columns
            dtNoteAttachment.Columns.Add("NoteID", typeof(int));
            // DocumentID is typed long here, while NoteID and DocumentTypeID are int.
            dtNoteAttachment.Columns.Add("DocumentID", typeof(long));
            dtNoteAttachment.Columns.Add("DocumentTypeID", typeof(int));
            dtNoteAttachment.Columns.Add("DocumentCode", typeof(string));
            dtNoteAttachment.Columns.Add("Description", typeof(string));
            dtNoteAttachment.Columns.Add("DateAltered", typeof(DateTime));
            dtNoteAttachment.Columns.Add("Filename", typeof(string));
            dtNoteAttachment.Columns.Add("isSecured", typeof(bool));
            dtNoteAttachment.Columns.Add("UserAltered", typeof(int));
            // Carries the model's RowVersion bytes into the form.
            dtNoteAttachment.Columns.Add("Version_No", typeof(byte[]));
      
            // add single row containing current attachment values
            dtNoteAttachment.Rows.Add(
                                      ViewModel.NoteID,
                                      temp.DocumentID,
                                      temp.DocumentType.DocumentTypeID,
                                      temp.DocumentType.DocumentCode,
                                      temp.Description,
                                      temp.DateAltered,
                                      temp.FileName,
                                      temp.DocumentType != null && temp.DocumentType.IsSecured,
                                      temp.UserAltered.UserIDNo,
                                      temp.Model.RowVersion
                                     );

            return dtNoteAttachment;
        }
        
        /// <summary>
        /// Updates CurrentAttachment in place, so the list keeps the same item instance.
        /// </summary>
        public void CreateAttachmentFromValues(Document newDoc, Byte[] fileContents)
        {            
            // copies new values to current attachment

            CurrentAttachment.DocumentType = newDoc.DocumentType;
            CurrentAttachment.Description = newDoc.Description;
            CurrentAttachment.DocumentContents = fileContents;
            CurrentAttachment.FileName = newDoc.FileName;
            // The altering user is always the logged-in AccessManager.User, not a value from the
            // form.
            CurrentAttachment.UserAltered = AccessManager.User;            

            // Tells the note view model that an item inside its attachment collection changed.
            ViewModel.CollectionItemChanged();           
        }
        #endregion

    }
}
