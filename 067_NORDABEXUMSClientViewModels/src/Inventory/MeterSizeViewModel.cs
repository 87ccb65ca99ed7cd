using System.Text;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.FWK.UI;
using System;

namespace NORDABEX.UMS.Client.ViewModels.Inventory
{
    /// <summary>
    /// An instance of this viewmodel represents an <see cref="MeterSize"/> and exposes
    /// propeties that help manage the database state of the corresponding model.
    /// </summary>
    [Serializable]
    public class MeterSizeViewModel : ViewModelBase<MeterSize>
    {
        /// <summary>
        /// Initializes a new instance of the MeterSizeViewModel class.
        /// </summary>
        public MeterSizeViewModel(MeterSize meterSize)
            : base(meterSize) { }

        /// <summary>
        /// Gets the Meter ID
        /// </summary>
        public int MeterSizeID
        {
            get { return Model.MeterSizeID; }
            set
            {
                if (Model.MeterSizeID != value)
                {
                    Model.MeterSizeID = value;
                    OnPropertyChanged(() => MeterSizeID);
                }
            }
        }

        /// <summary>
        /// Gets or sets the company ID
        /// </summary>
        public int CompanyID
        {
            // Depends on Model.Company not being null.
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
        public string Code
        {
            get { return Model.Code; }
            set
            {
                if (Model.Code != value)
                {
                    Model.Code = value;
                    OnPropertyChanged(() => Code);
                }
            }
        }
        public string Description
        {
            get { return Model.Description; }
            set
            {
                if (Model.Description != value)
                {
                    Model.Description = value;
                    OnPropertyChanged(() => Description);
                }
            }
        }
        #region Readonly Properties

        /// <summary>
        /// Gets a value indicating whether the view should render in EditMode.
        /// </summary>
        public bool IsInEditMode
        {
            // A positive MeterSizeID marks a record that has already been saved; new records have
            // zero.
            get { return Model.MeterSizeID > 0; }
        }

        /// <summary>
        /// Gets a value indicating whether the user has rights to edit.
        /// </summary>
        public bool CanEdit
        {
            // Saved meter sizes can be edited only with at least Edit permission on MeterSizes,
            // while new ones can always be edited.
            get { return (!IsInEditMode || !(AccessManager.GetPermission(UMSActivity.MeterSizes) < (int)AccessPermission.Modify)); }
        }

        /// <summary>
        /// Gets a value indicating whether the text control should convert to uppercase or not.
        /// </summary>
        public bool IsTextUppercase
        {
            // Read from company-wide options on each access, so the view should not assume it
            // stays the same for the life of this object.
            get { return CompanyOptions.Instance.IsTextUpperCase; }
        }
        #endregion

        #region Overridden Methods

        /// <summary>
        /// Gets a value indicating whether some properties in the ViewModel have changed.
        /// </summary>
        public override bool HasChanges
        {
            // Edits by a user without edit rights are neither reported as changes nor reported as
            // errors.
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
            // A null result means no error while validation is disabled.
            if (!IsDataAnnotationValidationEnabled)
                return null;

            bool validateAll = string.IsNullOrEmpty(columnName);
            string dataAnnotations = base[columnName];
            StringBuilder sb = new StringBuilder();

            if (!string.IsNullOrEmpty(dataAnnotations))
            {
                sb.AppendInNewLine(dataAnnotations);
            }
            if (validateAll || columnName.Equals("Code"))
            {
                // Only null or empty fails; a code made only of spaces passes here, unlike the
                // manufacturer description check.
                if (string.IsNullOrEmpty(this.Code))
                {
                    sb.AppendInNewLine("Please specify a value for code.");
                }
            }
            // Checks run in order, so the messages come out code first, then description, each on
            // its own line.
            if (validateAll || columnName.Equals("Description"))
            {
                if (string.IsNullOrEmpty(this.Description))
                {
                    sb.AppendInNewLine("Please specify a value for description.");
                }
            }
            return sb.ToString();
        }
        #endregion
    }
}
