/*
 * Holds the entered value of one custom field and judges it against the required flag and the
 * regex pattern in the field details on the model. IsValid is overridden to return that same
 * check, and the value property carries an attribute naming IsValidValue. Both constructors fill a
 * missing link or details model. The one-argument form builds new link and details view models;
 * the form used by CustomFieldLinkViewModel takes the owning link and leaves the details view
 * model unset. The Export extension writes one row of IDs, value and label to a DataTable.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;
using System.Windows;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.SDK.Common.Utils;

namespace NORDABEX.UMS.Client.ViewModels.Admin
{
    public class CustomFieldValuesViewModel : ViewModelBase<CustomFieldValue>
    {
        #region Properties

        public Int64 CustomFieldValueID 
        {
            get { return Model.CustomFieldValueID; }
        }

        /// <summary>
        /// The two-argument constructor sets this to the owning link; the one-argument constructor
        /// creates a new link view model.
        /// </summary>
        public CustomFieldLinkViewModel CustomFieldLinkViewModel { get; set; }
        public CustomFieldDetailsViewModel CustomFieldDetailsViewModel { get; set; }

        public override bool IsValid
        {
            get
            {
                return IsValidValue;
            }
        }
        
        /// <summary>
        /// The checks run in order: required but empty fails; no rule or no pattern passes; an
        /// empty optional value passes; a null value fails; anything else must match the pattern.
        /// For example, an optional field with a pattern and value "" returns true before the regex
        /// runs.
        /// </summary>
        public Boolean IsValidValue
        {
            get
            {
                // Both constructors fill the details, so this fails only if they are cleared on
                // the model after construction.
                if (Model.CustomFieldDetails == null)
                {
                    return false;
                }
                //Check required
                if (Model.CustomFieldDetails.CustomFieldRequired && String.IsNullOrEmpty(CustomFieldValue))
                {
                    return false;
                }

                // With no validation object or no pattern, only the required check applies, so any
                // non-empty value, or an empty optional one, is valid.
                if (Model.CustomFieldDetails.Validation == null) 
                {
                    return true;
                }
                
                // Check for validation rule and value                 
                if (Model.CustomFieldDetails.Validation.Value == null)
                {
                    return true;
                }

                // If the CustomField value is not set and the field is not required, we will just say it is valid 
                // because there is no validation needed.
                if (Model.CustomFieldDetails.CustomFieldRequired == false && CustomFieldValue == string.Empty)
                {
                    return true;
                }

                if (Model.CustomFieldDetails.CustomFieldRequired && CustomFieldValue == String.Empty)
                {
                    return false;
                }

                // Reached for an optional field whose value is null: unlike an empty string, null
                // fails here.
                if (CustomFieldValue == null)
                {
                    return false;
                }

                // We will say it is valid when the regular expression is a match for the value.
                return Regex.IsMatch(CustomFieldValue, Model.CustomFieldDetails.Validation.Value);                
            }
        }

        [NordabexIsTrueProperty("IsValidValue", ClientExceptionName.TrueValueIsNotTheCorrectValue)]
        public String CustomFieldValue
        {
            get 
            {
                return Model.Value;
            }
			set
			{
				if (Model.Value != value)
				{
					Model.Value = value;
                    OnPropertyChanged(() => CustomFieldValue);
				}
			}
        }

        #endregion

        #region Constructors

        public CustomFieldValuesViewModel(CustomFieldValue CustomFieldValues)
			: base(CustomFieldValues)
		{
            if (Model.CustomFieldLink == null)
            {
                Model.CustomFieldLink = new CustomFieldLink();
            }

            if (Model.CustomFieldDetails == null)
            {
                Model.CustomFieldDetails = new CustomFieldDetails();
            }

            // Auto-properties start null, so both blocks run. The new link view model builds its
            // own value view models from Model.CustomFieldLink, and this instance is not among
            // them.
            if (this.CustomFieldLinkViewModel == null)
            {
                this.CustomFieldLinkViewModel = new CustomFieldLinkViewModel(Model.CustomFieldLink);
            }

            if (this.CustomFieldDetailsViewModel == null)
            {
                this.CustomFieldDetailsViewModel = new CustomFieldDetailsViewModel(Model.CustomFieldDetails);
            }
		}

        public CustomFieldValuesViewModel(CustomFieldValue valueModel, CustomFieldLinkViewModel linkViewModel)
            : base(valueModel)
        {
            if (Model.CustomFieldLink == null)
            {
                Model.CustomFieldLink = new CustomFieldLink();
            }

            if (Model.CustomFieldDetails == null)
            {
                Model.CustomFieldDetails = new CustomFieldDetails();
            }

            // No link or details view model is created here, so no second link is built around the
            // same model; CustomFieldDetailsViewModel stays null in this form.
            this.CustomFieldLinkViewModel = linkViewModel;
        }
		#endregion
    }

    public static class CustomFieldValuesViewModelExtensions
    {
        public static DataTable Export(this CustomFieldValuesViewModel CustomFieldValuesViewModel )
		{
			// A null view model still yields the table with all five columns but no rows.
			var table = new DataTable("CustomFieldValues");
            table.Columns.Add("CustomFieldValueID", typeof(Int64));
			table.Columns.Add("CustomFieldLinkID", typeof(Int64));
			table.Columns.Add("CustomFieldDetailID", typeof(Int32));
			table.Columns.Add("CustomFieldValue", typeof(string));
            table.Columns.Add("CustomFieldLabel", typeof(string));
            
			if(CustomFieldValuesViewModel != null)
			{
				// Requires CustomFieldLinkViewModel to be set; values created through the link
				// constructor have no details view model, so their detail columns are read from
				// the model's details, which both constructors fill.
				var details = CustomFieldValuesViewModel.CustomFieldDetailsViewModel;
				table.Rows.Add(CustomFieldValuesViewModel.CustomFieldValueID, CustomFieldValuesViewModel.CustomFieldLinkViewModel.CustomFieldLinkID, details != null ? details.CustomFieldDetailID : CustomFieldValuesViewModel.Model.CustomFieldDetails.CustomFieldDetailID, CustomFieldValuesViewModel.CustomFieldValue, details != null ? details.CustomFieldLabel : CustomFieldValuesViewModel.Model.CustomFieldDetails.CustomFieldLabel);
			}
			return table;
		}
    }
}
