using System.Text;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using System;

namespace NORDABEX.UMS.Client.ViewModels.Inventory
{
    /// <summary>
    /// An instance of this viewmodel represents an <see cref="Manufacturer"/> and exposes
    /// propeties that help manage the database state of the corresponding model.
    /// </summary>
    [Serializable]
    public class ManufacturerViewModel : ViewModelBase<Manufacturer>
    {
        /// <summary>
        /// Initializes a new instance of the ManufacturerViewModel class.
        /// </summary>
        public ManufacturerViewModel(Manufacturer manufacturer)
            : base(manufacturer) { }

        public int ManufacturerID
        {
            get { return Model.ManufacturerID; }
            set
            {
                if (Model.ManufacturerID != value)
                {
                    Model.ManufacturerID = value;
                    OnPropertyChanged(() => ManufacturerID);
                }
            }
        }
        /// <summary>
        /// Reads and writes through Model.Company, so the model must carry a Company instance or
        /// this throws.
        /// </summary>
        public int CompanyID
        {
            get { return Model.Company.CompanyID; }
            set
            {
                if (Model.Company.CompanyID != value)
                {
                    Model.Company.CompanyID = value;
                    OnPropertyChanged(() => CompanyID);
                }
            }
        }

        public string ManufacturerDesc
        {
            get { return Model.ManufacturerDesc; }
            set
            {
                if (Model.ManufacturerDesc != value)
                {
                    // The stored value is trimmed, yet the comparison above uses the untrimmed
                    // input, so " Acme" and "Acme" still count as different and raise a change. A
                    // null value throws here.
                    Model.ManufacturerDesc = value.Trim();
                    OnPropertyChanged(() => ManufacturerDesc);
                }
            }
        }
        #region Readonly Properties

        /// <summary>
        /// Gets a value indicating whether the view should render in EditMode.
        /// </summary>
        public bool IsInEditMode
        {
            // A positive ID marks a record that has already been saved; zero or less is treated as
            // new.
            get { return Model.ManufacturerID > 0; }
        }

        /// <summary>
        /// Gets a value indicating whether the user has rights to edit.
        /// </summary>
        public bool CanEdit
        {
            // New records are always editable. Saved records are editable only when the user's
            // permission for Manufacturers is at least Edit.
            get { return (!IsInEditMode || !(AccessManager.GetPermission(UMSActivity.Manufacturers) < (int)AccessPermission.Modify)); }
        }
        #endregion

        #region Overridden Methods

        /// <summary>
        /// Gets a value indicating whether some properties in the ViewModel have changed.
        /// </summary>
        public override bool HasChanges
        {
            // Without edit rights, pending changes and errors are reported as absent, so read-only
            // users are never asked to save or fix anything.
            get { return (CanEdit && base.HasChanges); }
        }

        /// <summary>
        /// Gets a value indicating whether the ViewModel has errors.
        /// </summary>
        public override bool HasErrors
        {
            get { return (CanEdit && base.HasErrors); }
        }

        /// <summary>
        /// Gets an indexer for this class.
        /// </summary> 
        public override string this[string columnName]
        {
            get { return this.ValidateData(columnName); }
        }

        /// <summary>
        /// Validate data
        /// </summary>
        /// <param name="columnName">Column Name to be validated</param>
        /// <returns>Empty string to indiacate data is validated, non empty string for a message indicating cause of validation error</returns>
        public string ValidateData(string columnName)
        {
            // Returns null rather than an empty string while validation is switched off, which
            // binding treats as no error.
            if (!IsDataAnnotationValidationEnabled)
                return null;

            // A null or empty column name means validate every field, as IDataErrorInfo does for
            // the whole object.
            bool validateAll = string.IsNullOrEmpty(columnName);
            string dataAnnotations = base[columnName];
            StringBuilder sb = new StringBuilder();

            if (!string.IsNullOrEmpty(dataAnnotations))
            {
                sb.AppendInNewLine(dataAnnotations);
            }
            if (validateAll || columnName.Equals("ManufacturerDesc"))
            {
                // A value made only of whitespace counts as missing, on top of null and empty.
                if (string.IsNullOrEmpty(this.ManufacturerDesc) || this.ManufacturerDesc.Trim() == string.Empty)
                {
                    sb.AppendInNewLine("Please specify a value for manufacturer.");
                }
            }
            return sb.ToString();
        }

        public override string ToString()
        {
            if (string.IsNullOrEmpty(ManufacturerDesc))
            {
                return base.ToString();
            }

            return ManufacturerDesc;
        }
        #endregion
    }
}
