/*
 * Edits the definition of one custom field: its label, data type, length, precision, scale,
 * validation pattern, default value and display order. Setters write straight into the wrapped
 * model and raise a change notice only when the value really differs. The constructor replaces a
 * missing master, data type or validation object with an empty one, and pass-through properties
 * such as DataTypeID and ValidationID rely on that. Error text comes from the indexer, which joins
 * the base data-annotation errors with the field rules in ValidateData. A saved field can only be
 * changed by an administrator; otherwise its changes and errors are not reported.
 */
using System;
using System.Linq;
using System.Text;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Client.ViewModels.Collections;
using System.Collections.ObjectModel;
using NORDABEX.UMS.Client.ViewModels.Common;
using System.Text.RegularExpressions;

namespace NORDABEX.UMS.Client.ViewModels.Admin
{
    [Serializable]
    public class CustomFieldDetailsViewModel : ViewModelBase<CustomFieldDetails>
	{
        #region Constructors

        public CustomFieldDetailsViewModel(CustomFieldDetails CustomFieldDetails)
			: base(CustomFieldDetails)
		{
            // These fills must happen here because DataTypeID, DataTypeDesc and ValidationID read
            // the nested objects without a null check.
            if (Model.CustomFieldMaster == null)
            {
                Model.CustomFieldMaster = new CustomFieldMaster();
            }

            if (Model.DataTypes == null)
            {
                Model.DataTypes = new DataTypes();     
            }

            if (Model.Validation == null)
            {
                Model.Validation = new Validation();
            }
		}

        #endregion

		#region Properties

        public Int32 CustomFieldDetailID
        {
            get { return Model.CustomFieldDetailID; }
            set
            {
                if (Model.CustomFieldDetailID != value)
                {
                    Model.CustomFieldDetailID = value;
                    OnPropertyChanged(() => CustomFieldDetailID);
                }
            }
        }
        
        /// <summary>
        /// Plain auto-properties with no change notice; SelectedValidation supplies the regex
        /// pattern that ValidateData uses for the default value.
        /// </summary>
        public DataTypeViewModel SelectedDataType { get; set; }
        public ValidationViewModel SelectedValidation { get; set; }

        public CustomFieldMaster CustomFieldMaster
        {
            get { return Model.CustomFieldMaster; }
            set
            {
                if (Model.CustomFieldMaster != value)
                {
                    Model.CustomFieldMaster = value;
                    OnPropertyChanged(() => this.CustomFieldMaster);
                }
            }
        }

        public DataTypes DataTypes
        {
            get { return Model.DataTypes; }
            set
            {
                if (Model.DataTypes != value)
                {
                    Model.DataTypes = value;
                    OnPropertyChanged(() => DataTypes);
                }
            }
        }

        /// <summary>
        /// Reads and writes the ID inside the current DataTypes object, so assigning a new
        /// DataTypes changes this value while raising only the DataTypes notice, not a DataTypeID
        /// one.
        /// </summary>
        public Int32 DataTypeID
        {
            get { return Model.DataTypes.DataTypeID; }
            set 
            {
                if (Model.DataTypes.DataTypeID != value)
                {
                    Model.DataTypes.DataTypeID = value;
                    OnPropertyChanged(() => DataTypeID);
                }
            }
        }

        public String DataTypeDesc
        {
            get { return Model.DataTypes.DataTypeDesc; }
            set
            {
                if (Model.DataTypes.DataTypeDesc != value)
                {
                    Model.DataTypes.DataTypeDesc = value;
                    OnPropertyChanged(() => DataTypeDesc);
                }
            }
        }

        public String CustomFieldLabel
        {
            get { return Model.CustomFieldLabel; }
            set
            {
                if (Model.CustomFieldLabel != value)
                {
                    Model.CustomFieldLabel = value;
                    OnPropertyChanged(() => this.CustomFieldLabel);
                }
            }
        }

        public Int32 CustomFieldLength
        {
            get { return Model.CustomFieldLength; }
            set
            {
                if (CustomFieldLength != value)
                {
                    Model.CustomFieldLength = value;
                    OnPropertyChanged(() => CustomFieldLength);
                }
            }
        }

        public Boolean CustomFieldRequired
        {
            get { return Model.CustomFieldRequired; }
            set
            {
                if (CustomFieldRequired != value)
                {
                    Model.CustomFieldRequired = value;
                    OnPropertyChanged(() => CustomFieldRequired);
                }
            }
        }

        public Int32 CustomFieldDisplayOrder
        {
            get { return Model.CustomFieldDisplayOrder; }
            set
            {
                if (Model.CustomFieldDisplayOrder != value)
                {
                    Model.CustomFieldDisplayOrder = value;
                    OnPropertyChanged(() => this.CustomFieldDisplayOrder);
                }
            }
        }

        public Validation Validation
        {
            get { return Model.Validation; }
            set
            {
                if (Model.Validation != value)
                {
                    Model.Validation = value;
                    OnPropertyChanged(() => Validation);
                }
            }
        }

        /// <summary>
        /// Like DataTypeID, this goes through the current Validation object, and replacing
        /// Validation raises no ValidationID notice.
        /// </summary>
        public Int32 ValidationID
        {
            get { return Model.Validation.ValidationID; }
            set
            {
                if (Model.Validation.ValidationID != value)
                {
                    Model.Validation.ValidationID = value;
                    OnPropertyChanged(() => ValidationID);
                }
            }
        }

        public int CustomFieldPrecision
        {
            get { return Model.CustomFieldPrecision; }
            set
            {
                if (Model.CustomFieldPrecision != value)
                {
                    Model.CustomFieldPrecision = value;
                    OnPropertyChanged(() => CustomFieldPrecision);
                }
            }
        }

        public int CustomFieldScale
        {
            get { return Model.CustomFieldScale; }
            set
            {
                if (Model.CustomFieldScale != value)
                {
                    Model.CustomFieldScale = value;
                    OnPropertyChanged(() => CustomFieldScale);
                }
            }
        }

        public String CustomFieldDefaultValue
        {
            get { return Model.CustomFieldDefaultValue; }
            set
            {
                if (Model.CustomFieldDefaultValue != value)
                {
                    Model.CustomFieldDefaultValue = value;                    
                    OnPropertyChanged(() => CustomFieldDefaultValue);
                }
            }
        }
        
        /// <summary>
        /// Auto-property with no change notice, and nothing in this class fills it.
        /// </summary>
        public ObservableCollection<CustomFieldListItemViewModel> CustomFieldListItemViewModelCollection { get; set; }

        /// <summary>
        /// A saved field has an ID above zero, while a new one still has 0; for example, ID 0 gives
        /// false and ID 12 gives true.
        /// </summary>
        public bool IsInEditMode
        {
            get { return CustomFieldDetailID > 0; }
        }

        /// <summary>
        /// New fields can always be edited, but saved ones only when AccessManager.IsAdmin is true;
        /// for example, ID 12 with a user who is not an administrator gives false.
        /// </summary>
        public bool CanEdit
        {
            get
            {
                return (IsInEditMode == false || AccessManager.IsAdmin);
            }
        }

        /// <summary>
        /// Gives the error text for one bound column; a null or empty column name runs every rule
        /// at once.
        /// </summary>
        public override string this[string columnName]
        {
            get
            {
                return ValidateData(columnName);
            }
        }

        /// <summary>
        /// When CanEdit is false this reports no changes even if the model was altered, so a
        /// read-only field is never counted as changed.
        /// </summary>
        public override bool HasChanges
        {
            get
            {
                return CanEdit && base.HasChanges;
            }
        }

        /// <summary>
        /// Errors are hidden the same way as changes, so a saved field that a non-administrator
        /// cannot edit never blocks the form.
        /// </summary>
        public override bool HasErrors
        {
            get
            {
                return CanEdit && base.HasErrors;
            }
        }

        #endregion
        #region Methods

        private string ValidateData(string columnName)
        {
            // With data-annotation validation switched off, the custom rules below are skipped as
            // well, not only the annotations.
            if (!IsDataAnnotationValidationEnabled)
            {
                return null;
            }
            
            // True for a null or empty name, which makes every rule block below run and add its
            // message.
            bool all = string.IsNullOrEmpty(columnName);
            string error = base[columnName];
            // Messages are collected so that one column, or all of them, can report several failed
            // rules together.
            StringBuilder errorMsg = new StringBuilder();

            //append error message from data annotations
            if (!string.IsNullOrEmpty(error))
                errorMsg.AppendInNewLine(error);

            if (all || columnName.Equals("CustomFieldLabel"))
            {
                if (string.IsNullOrEmpty(CustomFieldLabel))
                    errorMsg.AppendInNewLine("Please specify the custom field label.");
            }

            // Checks the same nested ID that the DataTypeID property exposes; 0 means no data type
            // has been chosen.
            if (all || columnName.Equals("DataTypeID"))
            {
                if (DataTypes.DataTypeID == 0)
                    errorMsg.AppendInNewLine("Please choose a data type for the custom field.");
            }

            if (all || columnName.Equals("CustomFieldLength"))
            {
                // The allowed range is 1 to 100 inclusive: 0 and 101 fail, while 1 and 100 pass.
                if (CustomFieldLength < 1 || CustomFieldLength > 100)
                    errorMsg.AppendInNewLine("Please enter a length for the custom field between 1 and 100.");
            }

            if (all || columnName.Equals("CustomFieldDefaultValue"))
            {
                if (!string.IsNullOrEmpty(CustomFieldDefaultValue))
                {
                    // For example, length 5 with the default "abcdef" (6 characters) fails; a null
                    // or empty default skips both the length and the pattern checks.
                    if (CustomFieldDefaultValue.Length > CustomFieldLength)
                        errorMsg.AppendInNewLine(
                            "Please enter a default value that meets the length requirement.");

                    // Checks against the pattern in SelectedValidation, not in Validation; the
                    // check is skipped while SelectedValidation is not set.
                    if (Validation.ValidationID > 0 && SelectedValidation != null)
                    {
                        // Regex.IsMatch succeeds if the pattern matches anywhere in the value,
                        // unless the pattern itself is anchored.
                        if (!Regex.IsMatch(CustomFieldDefaultValue, SelectedValidation.Value))
                        {
                            errorMsg.AppendInNewLine(
                                    "Please enter a default value that meets the validation requirements.");
                        }
                    }
                }
            }
            // Returns an empty string, not null, when every rule passes; null is returned only
            // when validation is disabled.
            return errorMsg.ToString();
        }
        #endregion
    }
}
