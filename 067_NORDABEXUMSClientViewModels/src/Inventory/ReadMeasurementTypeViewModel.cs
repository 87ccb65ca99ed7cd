using System.Text;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Services;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models.Inventory;
using System;

namespace NORDABEX.UMS.Client.ViewModels.Inventory
{
    /// <summary>
    /// An instance of this viewmodel represents an <see cref="ReadMeasurementType"/> and exposes
    /// propeties that help manage the database state of the corresponding model.
    /// </summary>
    [Serializable]
    public class ReadMeasurementTypeViewModel : ViewModelBase<ReadMeasurementType>
    {
        #region Members

        private ServiceTypeViewModel serviceType;
        #endregion
        /// <summary>
        /// Initializes a new instance of the ReadMeasurementTypeViewModel class.
        /// </summary>
        public ReadMeasurementTypeViewModel(ReadMeasurementType readMeasurementType)
            : base(readMeasurementType) { }

        /// <summary>
        /// Gets the read measurement type ID
        /// </summary>
        public int ReadMeasurementTypeID
        {
            get { return Model.ReadMeasurementTypeID; }
            set
            {
                if (Model.ReadMeasurementTypeID != value)
                {
                    Model.ReadMeasurementTypeID = value;
                    OnPropertyChanged(() => ReadMeasurementTypeID);
                }
            }
        }

        /// <summary>
        /// Gets or sets the company ID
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

        /// <summary>
        /// Created lazily from Model.ServiceType on first read and cached, so later replacing
        /// Model.ServiceType directly is not reflected here.
        /// </summary>
        public ServiceTypeViewModel ServiceType
        {
            get
            {
                if (serviceType == null)
                {
                    serviceType = new ServiceTypeViewModel(Model.ServiceType);
                }
                return serviceType;
            }
            set
            {
                if (serviceType != value)
                {
                    serviceType = value;
                    // Reads the property back rather than the field; because the field was just
                    // set, this keeps the model pointing at the same object as the new view model.
                    // Assigning null would make the lazy getter rebuild from the old model value.
                    Model.ServiceType = ServiceType.Model;
                    OnPropertyChanged(() => ServiceType);
                    // ServiceTypeID is derived from ServiceType, so both notifications are raised.
                    OnPropertyChanged(() => ServiceTypeID);

                }
            }
        }
        public int ServiceTypeID
        {
            get { return ServiceType.ServiceTypeID; }
            set
            {
                if (ServiceType.ServiceTypeID != value)
                {
                    // Both the wrapper and Model.ServiceType are written, because the wrapper may
                    // have been built from a different object than the one the model holds.
                    ServiceType.ServiceTypeID = value;
                    Model.ServiceType.ServiceTypeID = value;
                    OnPropertyChanged(() => ServiceTypeID);
                    OnPropertyChanged(() => ServiceType);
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
            get { return Model.ReadMeasurementTypeID > 0; }
        }

        /// <summary>
        /// Gets a value indicating whether the user has rights to edit.
        /// </summary>
        public bool CanEdit
        {
            get { return (!IsInEditMode || !(AccessManager.GetPermission(UMSActivity.ReadMeasurementTypes) < (int)AccessPermission.Modify)); }
        }

        /// <summary>
        /// Gets a value indicating whether the text control should convert to uppercase or not.
        /// </summary>
        public bool IsTextUppercase
        {
            get { return CompanyOptions.Instance.IsTextUpperCase; }
        }
        #endregion

        #region Overridden Methods

        /// <summary>
        /// Gets a value indicating whether some properties in the ViewModel have changed.
        /// </summary>
        public override bool HasChanges
        {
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
                if (string.IsNullOrEmpty(this.Code))
                {
                    sb.AppendInNewLine("Please specify a value for code.");
                }
            }
            if (validateAll || columnName.Equals("Description"))
            {
                if (string.IsNullOrEmpty(this.Description))
                {
                    sb.AppendInNewLine("Please specify a value for description.");
                }
            }
            // Column names must match the property names exactly, or a field-level check never
            // runs.
            if (validateAll || columnName.Equals("ServiceTypeID"))
            {
                // Zero means no service category has been chosen yet.
                if (this.ServiceTypeID == 0)
                {
                    sb.AppendInNewLine("Please choose a service category.");
                }
            }
            return sb.ToString();
        }
        #endregion
    }
}
