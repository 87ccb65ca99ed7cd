/*
 * Wraps an inventory-item note for editing. The constructor copies the subject, text, type and
 * attachments from the model into view-model state through ResetFromModel, then calls
 * ResetHasChanges. Edits stay in the view model until ResetModelFromViewModel writes them back,
 * along with the deletion list and the attachments to add or edit. A handler on the attachment
 * collection raises notifications for Attachments and HasAttachments whenever items are added or
 * removed.
 */
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Common.Notes;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Inventory;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace NORDABEX.UMS.Client.ViewModels.Inventory
{
    public class InventoryItemNoteViewModel : ViewModelBase<InventoryItemNote>
    {
        public InventoryItemNoteViewModel(InventoryItemNote inventoryItemNote) : base(inventoryItemNote)
        {
            ResetFromModel();
            // Runs after ResetFromModel, whose setters raise change notifications while the loaded
            // values are being assigned.
            ResetHasChanges();
        }

        /// <summary>
        /// Attached to the current attachment collection in ResetFromModel. It also notifies
        /// HasAttachments, because adding or removing items can change the result of Any().
        /// </summary>
        private void CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            OnPropertyChanged(() => Attachments);
            OnPropertyChanged(() => HasAttachments);
        }

        /// <summary>
        /// Raises only the Attachments notification, for edits inside an attachment that leave the
        /// item count and so HasAttachments unchanged.
        /// </summary>
        public void CollectionItemChanged()
        {
            OnPropertyChanged(() => Attachments);
        }

        public int NoteID => Model.NoteID;

        string _subject;
        [NordabexRequired("subject")]
        [NordabexStringLength(25, FWK.UI.ControlEnumerations.ClientExceptionName.ValidationDoesNotMatchLength, "subject", "25")]
        public string Subject
        {
            get { return _subject; }
            set
            {
                if (_subject != value)
                {
                    OnPropertyChanging(() => Subject);
                    _subject = value;
                    OnPropertyChanged(() => Subject);
                }
            }
        }

        string _noteText;
        [NordabexRequired("body")]
        [NordabexStringLength(4000, FWK.UI.ControlEnumerations.ClientExceptionName.ValidationDoesNotMatchLength, "body", "4,000")]
        public string NoteText
        {
            get { return _noteText; }
            set
            {
                if (_noteText != value)
                {
                    OnPropertyChanging(() => NoteText);
                    _noteText = value;
                    OnPropertyChanged(() => NoteText);
                }
            }
        }

        NoteType _noteType;
        [NordabexRequired("note type")]
        public NoteType NoteType
        {
            get { return _noteType; }
            set
            {
                if (_noteType != value)
                {
                    OnPropertyChanging(() => NoteType);
                    _noteType = value;
                    OnPropertyChanged(() => NoteType);
                }
            }
        }

        /// <summary>
        /// The null-conditional chain yields an empty string whenever the model, its inventory item
        /// or the item type is missing.
        /// </summary>
        public string SerialNumber => Model?.InventoryItem?.SerialNo ?? string.Empty;
        public string InventoryItemType => Model?.InventoryItem?.InventoryItemType?.Description ?? string.Empty;

        /// <summary>
        /// Returns the backing field, which is null when the model's subject was null.
        /// </summary>
        public override string ToString()
        {
            return _subject;
        }

        private ObservableCollection<InventoryItemDocumentViewModel> _attachments;
        public ObservableCollection<InventoryItemDocumentViewModel> Attachments
        {
            get { return _attachments; }
            set
            {
                if (_attachments != value)
                {
                    OnPropertyChanging(() => Attachments);
                    _attachments = value;
                    OnPropertyChanged(() => Attachments);
                    // Raised by name because HasAttachments is derived from Attachments and has no
                    // setter of its own.
                    OnPropertyChanged("HasAttachments");
                }
            }
        }

        private List<Document> _attachmentsToDelete;
        public List<Document> AttachmentsToDelete
        {
            get { return _attachmentsToDelete; }
            set
            {
                if (_attachmentsToDelete != value)
                {
                    _attachmentsToDelete = value;
                }
            }
        }

        public bool HasAttachments => Attachments.Any();

        protected override void OnDispose()
        {
            // Removes the handler that ResetFromModel added to the current collection.
            _attachments.CollectionChanged -= CollectionChanged;
            base.OnDispose();
        }

        public void ResetFromModel()
        {
            // The old collection is detached before being replaced, so it stops notifying this
            // view model. On the first call from the constructor, Attachments is still null.
            if (Attachments != null)
            {
                Attachments.CollectionChanged -= CollectionChanged;
            }
            // Each model attachment is wrapped in its own view model. A null model or attachment
            // list gives an empty collection, so Attachments is non-null after this line.
            Attachments = Model?.Attachments?.Select(row => new InventoryItemDocumentViewModel(row))?.ToObservableCollection() ?? new ObservableCollection<InventoryItemDocumentViewModel>();
            // ToList makes a separate list, so later changes here do not alter the model's list
            // until the next write-back.
            AttachmentsToDelete = Model.AttachmentsToDelete.ToList();

            Subject = Model.Subject;
            NoteText = Model.NoteText;
            NoteType = Model.NoteType;
            // Subscribes only after all values are assigned, using the field that now holds the
            // collection assigned above.
            _attachments.CollectionChanged += CollectionChanged;
        }

        public void ResetModelFromViewModel()
        {
            Model.Subject = Subject;
            Model.NoteText = NoteText;
            Model.NoteType = NoteType;
            Model.Attachments = Attachments.Select(x => x.Model).ToModelCollection();
            Model.AttachmentsToDelete = AttachmentsToDelete.ToList();
            // Selects attachments that are edited or new (DocumentID 0) and flushes each into its
            // model before collecting it. For example, with three attachments where one is edited
            // and one is new, two models are listed.
            Model.AttachmentsToAddEdit = Attachments.Where(x => x.HasChanges || x.DocumentID == 0).Select(entry => { entry.ResetModelFromViewModel(); return entry.Model; }).ToList();
        }
    }
}
