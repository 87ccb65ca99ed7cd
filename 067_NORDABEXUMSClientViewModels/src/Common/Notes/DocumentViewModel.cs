/*
 * Exposes a Document model as read-only properties, with the document type and the altering user
 * wrapped in their own view models. The generic class does the work for any Document subtype that
 * has a parameterless constructor, and the plain DocumentViewModel fixes it to Document itself. At
 * construction, a missing type or user in the model is replaced with an empty one.
 */
using NORDABEX.UMS.Shared.Models;
using System;

namespace NORDABEX.UMS.Client.ViewModels.Common.Notes
{

    public class DocumentViewModel : DocumentViewModel<Document>
    {
        #region Constructor
        public DocumentViewModel(Document Document)
            : base(Document)
        {
        }
        #endregion
    }

    public class DocumentViewModel<T> : ViewModelBase<T> where T : Document, new()
    {
        #region Fields

        private DocumentTypeViewModel _DocumentType;
        private UserViewModel _UserAltered;

        #endregion

        #region Properties

        public long DocumentID
        {
            get { return Model.DocumentID; }
        }

        public DocumentTypeViewModel DocumentType
        {
            get { return _DocumentType; }
        }

        public int DocumentTypeID
        {
            get
            {
                // Falls back to 0 when no type view model is present, just as DocumentCode falls
                // back to empty and IsSecured to false.
                var value = DocumentType;

                if (value == null)
                {
                    return 0;
                }

                return value.DocumentTypeID;
            }
        }

        public string DocumentCode
        {
            get
            {
                var value = DocumentType;

                if (value == null)
                {
                    return string.Empty;
                }

                return value.DocumentCode;
            }
        }

        public bool IsSecured
        {
            get
            {
                var value = DocumentType;

                if (value == null)
                {
                    return false;
                }

                return value.IsSecured;
            }
        }

        public string Description
        {
            get { return Model.Description; }
        }

        public byte[] DocumentContents
        {
            get { return Model.DocumentContents; }
        }

        public string FileName
        {
            get { return Model.FileName; }
        }

        public DateTime DateAltered
        {
            get { return Model.DateAltered; }
        }

        public UserViewModel UserAltered
        {
            get { return _UserAltered; }
        }

        #endregion

        #region Constructor

        public DocumentViewModel(T Document)
            : base(Document)
        {
            // Replacing a null type or user with a new empty one means both wrappers are always
            // created. The model itself also gains those objects.
            if (Model.DocumentType == null)
            {
                Model.DocumentType = new DocumentType();
            }

            if (Model.UserAltered == null)
            {
                Model.UserAltered = new User();
            }

            // The wrappers are given the model's own objects, so they see the same instances the
            // model holds.
            _DocumentType = new DocumentTypeViewModel(Model.DocumentType);
            _UserAltered = new UserViewModel(Model.UserAltered);
        }

        #endregion
    }
}
