/*
 * Wraps a CompanyDocumentType model that pairs a company with a document type. Each side is
 * exposed as a child view model, plus read-only ID and name or code shortcuts. The constructor
 * fills a missing Company or DocumentType on the model with an empty instance and builds the
 * children over them, so both children start non-null. Each setter keeps the model in step with
 * the chosen child and raises notifications for the child and for the two values derived from it.
 */
using System;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Companies;
using System.Diagnostics;
using System.Linq.Expressions;
using NORDABEX.UMS.Client.ViewModels.Common.Notes;
using NORDABEX.UMS.Client.ViewModels.Interfaces;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;

namespace NORDABEX.UMS.Client.ViewModels.Company
{
    [DebuggerDisplay("{CompanyID} - {CompanyName} / {DocumentTypeID} - {DocumentCode}")]
    public class CompanyDocumentTypeViewModel : ViewModelBase<CompanyDocumentType>
    {
        #region Instance Variables

        /// <summary>
        /// Note : Declare each instance variable
        ///        The Property Exposes the Instance Variable(Thru Property Getter), which represents the ViewModel
        ///        The Property also assigns to Model Property (Thru Property Setter)
        /// </summary>
        private CompanyViewModel _Company;
        private DocumentTypeViewModel _DocumentType;

        #endregion Instance Variables

        #region Properties

        /// <summary>
        /// The attribute names CompanyID with bounds 1 and Int32.MaxValue; a null or empty company
        /// gives CompanyID 0, below that bound.
        /// </summary>
        [NordabexRangeProperty("CompanyID", 1, Int32.MaxValue, ClientExceptionName.InvalidProperty, "company")]
        public CompanyViewModel Company
        {
            get { return _Company; }
            set
            {
                // Assigning the same instance again returns early, with no model write and no
                // notification.
                if (_Company == value) return;
                _Company = value;
                if (value != null) Model.Company = value.Model;
                else Model.Company = new Shared.Models.Company();
                OnPropertyChanged(() => Company);
                // CompanyID and CompanyName have no setters; they are derived from Company, so
                // bindings to them refresh only through these notifications.
                OnPropertyChanged(() => CompanyID);
                OnPropertyChanged(() => CompanyName);
            }
        }

        public int CompanyID
        {
            get { if (Company == null) return 0; return Company.CompanyID; }
        }

        public string CompanyName
        {
            get { if (Company == null) return string.Empty; return Company.CompanyName; }
        }

        [NordabexRangeProperty("DocumentTypeID", 1, Int32.MaxValue, ClientExceptionName.InvalidProperty, "document type")]
        public DocumentTypeViewModel DocumentType
        {
            get { return _DocumentType; }
            set
            {
                if (_DocumentType == value) return;
                _DocumentType = value;
                // Same pattern as Company: null clears the child view model but gives the model an
                // empty DocumentType.
                if (value != null) Model.DocumentType = value.Model;
                else Model.DocumentType = new Shared.Models.DocumentType();
                OnPropertyChanged(() => DocumentType);
                OnPropertyChanged(() => DocumentTypeID);
                OnPropertyChanged(() => DocumentCode);
            }
        }

        public int DocumentTypeID
        {
            get { if (DocumentType == null) return 0; return DocumentType.DocumentTypeID; }
        }

        public string DocumentCode
        {
            get { if (DocumentType == null) return string.Empty; return DocumentType.DocumentCode; }
        }

        #endregion Properties

        #region Constructors

        public CompanyDocumentTypeViewModel(CompanyDocumentType CompanyDocumentType)
            : base(CompanyDocumentType)
        {
            this.IsDataAnnotationValidationEnabled = false;
            // Nulls are replaced before the child view models are built, because the children wrap
            // Model.Company and Model.DocumentType directly.
            if (this.Model.Company == null) this.Model.Company = new Shared.Models.Company();
            if (this.Model.DocumentType == null) this.Model.DocumentType = new Shared.Models.DocumentType();
            _Company = new CompanyViewModel(Model.Company);
            _DocumentType = new DocumentTypeViewModel(Model.DocumentType);
        }

        #endregion Constructors
    }
}
