/*
 * Edits a Document through local copies of its type, description, contents, file name and altering
 * user. Changes stay in the view model until ResetModelFromViewModel writes them back, and
 * ResetFromModel goes the other way, replacing local values with the model's. The document ID and
 * DateAltered are read from the model directly and are never copied. Changing the code or the type
 * ID replaces the whole DocumentType with a new object built by CopyOfDocumentType. The model
 * constructor loads the copies and then calls ResetHasChanges.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.ViewModels.Common.Notes
{
    public class InventoryItemDocumentViewModel : ViewModelBase<Document>
    {
        #region Fields

        private DocumentType _documentType;
        private string _description;
        private byte[] _documentContents;
        private string _fileName;
        private User _userAltered;

        #endregion

        #region Constructor

        public InventoryItemDocumentViewModel()
        {
        }

        public InventoryItemDocumentViewModel(Document document)
            : base(document)
        {
            // Loading goes through the setters, which raise change notifications. ResetHasChanges
            // is therefore called only after the copy is complete.
            ResetFromModel();
            ResetHasChanges();
        }

        #endregion

        #region Properties

        public long DocumentID { get { return Model.DocumentID; } }

        public DocumentType DocumentType
        {
            get { return _documentType; }
            set
            {
                // DocumentCode is raised too, since it reads through this object.
                if (_documentType != value)
                {
                    OnPropertyChanging("DocumentType");
                    _documentType = value;
                    OnPropertyChanged("DocumentType");
                    OnPropertyChanged("DocumentCode");

                }
            }
        }

        public string DocumentCode
        {
            // Reads through DocumentType, so a type has to be set before this is read.
            get { return DocumentType.DocumentCode; }
            set
            {
                if (DocumentType.DocumentCode != value)
                {
                    OnPropertyChanging("DocumentCode");
                    // Takes a copy of the type with the new code, so the record's own type and
                    // every other holder of it keep theirs until ResetModelFromViewModel.
                    DocumentType = CopyOfDocumentType(value, DocumentTypeID);
                    OnPropertyChanged("DocumentCode");
                }
            }
        }

        public int DocumentTypeID
        {
            get { return DocumentType.DocumentTypeID; }
            set
            {
                if (DocumentType.DocumentTypeID != value)
                {
                    OnPropertyChanging("DocumentTypeID");
                    // For example, setting 5 on a type with code "A" and ID 3 builds a new type
                    // with ID 5 and code "A", with every other field copied. It is assigned
                    // through DocumentType, whose own notifications are raised inside these two.
                    DocumentType = CopyOfDocumentType(DocumentCode, value);
                    OnPropertyChanged("DocumentTypeID");
                }
            }
        }

        public string Description
        {
            get { return _description; }
            set
            {

                if (_description != value)
                {
                    OnPropertyChanging("Description");
                    _description = value;
                    OnPropertyChanged("Description");
                }
            }
        }

        public byte[] DocumentContents
        {
            get { return _documentContents; }
            set
            {
                // Arrays are compared as references, so new contents holding the same bytes still
                // count as a change.
                if (_documentContents != value)
                {
                    OnPropertyChanging("DocumentContents");
                    _documentContents = value;
                    OnPropertyChanged("DocumentContents");
                }
            }
        }

        public string FileName
        {
            get { return _fileName; }
            set
            {
                if (_fileName != value)
                {
                    OnPropertyChanging("FileName");
                    _fileName = value;
                    OnPropertyChanged("FileName");
                }
            }
        }

        public DateTime DateAltered
        {
            // Not held locally, so it always shows the model's value and is never written back by
            // ResetModelFromViewModel.
            get { return Model.DateAltered; }
        }

        public User UserAltered
        {
            get { return _userAltered; }
            set
            {
                if (_userAltered != value)
                {
                    OnPropertyChanging("UserAltered");
                    _userAltered = value;
                    OnPropertyChanged("UserAltered");
                }
            }
        }

        #endregion
        #region Methods

        public void ResetFromModel()
        {
            // Assigns through the setters, so each value that differs raises its notifications,
            // and values equal to the current ones raise nothing.
            DocumentType = Model.DocumentType;
            Description = Model.Description;
            DocumentContents = Model.DocumentContents;
            FileName = Model.FileName;
            UserAltered = Model.UserAltered;
        }

        public void ResetModelFromViewModel()
        {
            // This is the only place the local values reach the model. Until it runs, the model
            // keeps its earlier values.
            Model.DocumentType = DocumentType;
            Model.Description = Description;
            Model.DocumentContents = DocumentContents;
            Model.FileName = FileName;
            Model.UserAltered = UserAltered;
        }

        private DocumentType CopyOfDocumentType(string documentCode, int documentTypeID)
        {
            // Keeps the current type's company, description, secured flag, date and row version,
            // changing only the code and the ID.
            return new DocumentType { DocumentTypeID = documentTypeID, DocumentCode = documentCode, Company = DocumentType.Company, DocumentTypeDescription = DocumentType.DocumentTypeDescription, IsSecured = DocumentType.IsSecured, DateAltered = DocumentType.DateAltered, RowVersion = DocumentType.RowVersion };
        }
        #endregion
    }
}
