/*
 * Presents a DocumentType model as a read-only ID, code, description and secured flag, plus a
 * company that can be replaced. The constructor makes sure the model always has a Company object
 * and wraps it. The Company setter keeps the model's company in step and puts an empty Company in
 * the model when the view model's company is cleared.
 */
using NORDABEX.UMS.Client.ViewModels.Company;
using NORDABEX.UMS.Shared.Models;
using System.Linq.Expressions;

namespace NORDABEX.UMS.Client.ViewModels.Common.Notes
{
    /// <summary>
    /// The debugger shows each instance as its ID and code.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("{DocumentTypeID} - {DocumentCode}")]
public class DocumentTypeViewModel : ViewModelBase<DocumentType>
    {
        #region Fields

        private CompanyViewModel _Company;

        #endregion

        #region Properties

        public int DocumentTypeID
        {
            get { return Model.DocumentTypeID; }
        }

        public string DocumentCode
        {
            get { return Model.DocumentCode; }
        }

        public string DocumentType
        {
            get { return Model.DocumentTypeDescription; }
        }

        public bool IsSecured
        {
            get { return Model.IsSecured; }
        }

        public CompanyViewModel Company
        {
            get { return _Company; }
            set
            {
                if (_Company == value)
                {
                    return;
                }

                _Company = value;

                // A null company leaves _Company null, so CompanyID reads 0 and CompanyName reads
                // empty. The model, meanwhile, gets a fresh empty Company instead of null.
                if (value != null)
                {
                    Model.Company = value.Model;
                }
                else
                {
                    Model.Company = new Shared.Models.Company();
                }

                OnPropertyChanged(() => Company);
                // These two are raised too because they read through Company.
                OnPropertyChanged(() => CompanyID);
                OnPropertyChanged(() => CompanyName);
            }
        }

        public int CompanyID
        {
            get
            {
                var value = Company;

                if (value == null)
                {
                    return 0;
                }

                return value.CompanyID;
            }
        }

        public string CompanyName
        {
            get
            {
                var value = Company;

                if (value == null)
                {
                    return string.Empty;
                }

                return value.CompanyName;
            }
        }

        #endregion

        

        public DocumentTypeViewModel(DocumentType DocumentType)
            : base(DocumentType)
        {
            // Filling in an empty Company first means the wrapper below always has a model to
            // read.
            if (Model.Company == null)
            {
                Model.Company = new Shared.Models.Company();
            }

            _Company = new CompanyViewModel(Model.Company);
        }

    }
}
