/*
 * Backs the document grid of the mass-add wizard: an observable list of DocumentViewModel items,
 * the selected item, and Add, Edit and Delete commands whose can-execute checks read
 * CanAddDocuments and HasSelectedDocument. Add and Edit post OnAddEditDocument onto the wizard
 * form's message loop. That method opens a modal document dialog and writes the result back into
 * Documents. Each change to the attached collection raises a "Documents" notification, which keeps
 * the indexer's "at least one document" error current. FormViewModel must be assigned before the
 * add, edit or view paths run, because they use its owner form and error box.
 */
using System;
using System.Windows.Forms;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.ExceptionManager;
using System.Linq;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Common.Addin.MassAddDocumentsNotesContacts.Resources;
using NORDABEX.UMS.Client.Common.Forms.Common;
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Client.ViewModels.Common.Notes;
using System.Collections.ObjectModel;

namespace NORDABEX.UMS.Client.Addin.MassAddDocumentsNotesContacts.ViewModels
{
    internal class MassAddDocumentsGridViewModel : ViewModelBase
    {
        private bool _canAddDocuments;
        private bool _isLoading;
        /// <summary>
        /// Cached delegate, so BeginInvoke gets a typed Action&lt;FormMode&gt; and passes the mode
        /// as its argument.
        /// </summary>
        private Action<FormMode> _addEditDocumentDelegate;
        private DocumentViewModel _selectedDocument;
        private ObservableCollection<DocumentViewModel> _documents;

        public DelegateCommand AddDocumentCommand { get; set; }
        public DelegateCommand EditDocumentCommand { get; set; }
        public DelegateCommand DeleteDocumentCommand { get; set; }
        public MassAddFormViewModel FormViewModel { get; set; }
        public bool HasSelectedDocument => _selectedDocument != null;

        /// <summary>
        /// The setter never stores null: a null value becomes an empty collection. The handler is
        /// detached from the old collection and attached to the new one, and removing it before
        /// adding leaves exactly one subscription.
        /// </summary>
        public ObservableCollection<DocumentViewModel> Documents
        {
            get => _documents;
            set
            {
                if (_documents != null)
                {
                    _documents.CollectionChanged -= Documents_CollectionChanged;
                }

                _documents = value ?? new ObservableCollection<DocumentViewModel>();
                _documents.CollectionChanged -= Documents_CollectionChanged;
                _documents.CollectionChanged += Documents_CollectionChanged;
                OnPropertyChanged("Documents");
            }
        }

        public bool CanAddDocuments
        {
            get { return _canAddDocuments; }
            set
            {
                if (_canAddDocuments == value)
                {
                    return;
                }

                _canAddDocuments = value;
                OnPropertyChanged("CanAddDocuments");
            }
        }

        public bool IsLoading
        {
            get { return _isLoading; }
            set
            {
                if (_isLoading == value)
                {
                    return;
                }

                _isLoading = value;
                OnPropertyChanged("IsLoading");
            }
        }

        /// <summary>
        /// Raises only HasSelectedDocument, the value that the Edit and Delete commands'
        /// can-execute lambdas read.
        /// </summary>
        public DocumentViewModel SelectedDocument
        {
            get => _selectedDocument;
            set
            {
                if (_selectedDocument == value)
                {
                    return;
                }

                _selectedDocument = value;
                OnPropertyChanged("HasSelectedDocument");
            }
        }

        /// <summary>
        /// Only a whole-object check (null or blank column) or a check of "Documents" fails on an
        /// empty list. Documents is non-null after construction, so Any() always has a collection
        /// to read.
        /// </summary>
        public override string this[string columnName]
        {
            get
            {
                if (IsDataAnnotationValidationEnabled &&
                    (string.IsNullOrWhiteSpace(columnName) || columnName == "Documents") &&
                    !Documents.Any())
                {
                    return MassAddDocumentsNotesContactsResources.AtLeastOneDocumentRequired;
                }

                return string.Empty;
            }
        }

        public MassAddDocumentsGridViewModel()
        {
            CanAddDocuments = true;
            // Assigned through the setter so the change handler is attached. The command lambdas
            // read the properties each time, so can-execute follows their current values.
            Documents = new ObservableCollection<DocumentViewModel>();
            AddDocumentCommand = new DelegateCommand(() => StartAddEditDocument(FormMode.Add), () => CanAddDocuments);
            EditDocumentCommand = new DelegateCommand(() => StartAddEditDocument(FormMode.Edit), () => HasSelectedDocument);
            // The removal raises "Documents" through the collection change handler.
            DeleteDocumentCommand = new DelegateCommand(() => Documents.Remove(SelectedDocument), () => HasSelectedDocument);
            _addEditDocumentDelegate = OnAddEditDocument;
        }

        public void NotifyDocumentsChanged()
        {
            OnPropertyChanged("Documents");
        }

        /// <summary>
        /// A null document, or one with null or empty contents, shows NoDocumentContentsFound and
        /// opens nothing; otherwise DocumentUtils opens the bytes under the document's file name.
        /// </summary>
        public void ViewDocument(DocumentViewModel document)
        {
            if (document?.DocumentContents is null || !document.DocumentContents.Any())
            {
                FormViewModel.ShowErrorMessage(MassAddDocumentsNotesContactsResources.NoDocumentContentsFound);
                return;
            }

            DocumentUtils.OpenDocument(document.FileName, document.DocumentContents);
        }

        /// <summary>
        /// Detaches the handler, so the collection no longer references this view model.
        /// </summary>
        protected override void OnDispose()
        {
            if (Documents != null)
            {
                Documents.CollectionChanged -= Documents_CollectionChanged;
            }

            base.OnDispose();
        }

        /// <summary>
        /// IsLoading is set before posting, so a second Add or Edit that arrives before the dialog
        /// opens returns at the guard. BeginInvoke queues the call on the owner form's thread and
        /// returns at once, so the dialog opens after the current command handler finishes.
        /// </summary>
        private void StartAddEditDocument(FormMode formMode)
        {
            if (IsLoading)
            {
                return;
            }

            IsLoading = true;
            FormViewModel.OwnerForm.BeginInvoke(_addEditDocumentDelegate, formMode);
        }

        /// <summary>
        /// The finally block clears IsLoading on every exit: cancel, rejected contents, success or
        /// exception. This lets StartAddEditDocument run again.
        /// </summary>
        private void OnAddEditDocument(FormMode formMode)
        {
            try
            {
                IsLoading = true;

                using (var addEditDocumentFrm = new AddEditDocumentGeneric
                {
                    StartPosition = FormStartPosition.CenterParent,
                    FormID = 260,
                    FormMode = (int)formMode,
                    Name = "AddEditCustomerDocument",
                    Tag = "AddEditCustomerDocument"
                })
                {
                    // The copy handed to the dialog has DocumentID 0 and no contents; only the
                    // description, file name and type code/id are passed.
                    if (formMode == FormMode.Edit)
                    {
                        addEditDocumentFrm.SetEditDocument(new Document
                        {
                            DocumentID = 0,
                            Description = SelectedDocument.Description,
                            FileName = SelectedDocument.FileName,
                            DocumentType = new DocumentType
                            {
                                DocumentCode = SelectedDocument.DocumentType.DocumentCode,
                                DocumentTypeID = SelectedDocument.DocumentType.DocumentTypeID
                            }
                        });
                    }

                    // Any result other than OK leaves Documents and the selection unchanged.
                    if (addEditDocumentFrm.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }

                    var viewModel = new DocumentViewModel(addEditDocumentFrm.GetDocument());

                    switch (formMode)
                    {
                        case FormMode.Add:
                            // A new document without contents is rejected with an error and is not
                            // added.
                            if (viewModel.DocumentContents is null || !viewModel.DocumentContents.Any())
                            {
                                FormViewModel.ShowErrorMessage(MassAddDocumentsNotesContactsResources.NoDocumentContentsFound);
                                return;
                            }

                            break;
                        case FormMode.Edit:
                            // The dialog was given no contents, so an edited document returned
                            // without contents keeps the bytes of the one it replaces.
                            if (viewModel.DocumentContents is null || !viewModel.DocumentContents.Any())
                            {
                                viewModel.Model.DocumentContents = SelectedDocument.DocumentContents;
                            }

                            // The old item is removed and the new one appended below, so an edited
                            // document moves to the end of the list: editing the first of three
                            // leaves it third. The selection moves to the new item before it is
                            // added.
                            Documents.Remove(SelectedDocument);
                            SelectedDocument = viewModel;
                            break;
                    }

                    Documents.Add(viewModel);
                }
            }
            catch (Exception exc)
            {
                // After publishing, the message names the mode through its DescriptiveEnum entry
                // in lower case.
                Publisher.Publish(exc);
                FormViewModel.ShowErrorMessage(string.Format(MassAddDocumentsNotesContactsResources.AddEditDocumentError, DescriptiveEnum<FormMode>.Entries[formMode].ToLower()));
            }
            finally
            {
                IsLoading = false;
            }
        }

        private void Documents_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            NotifyDocumentsChanged();
        }
    }
}
