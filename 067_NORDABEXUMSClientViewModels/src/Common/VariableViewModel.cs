/*
 * View model for a Variable code-library entry. It passes Id, CompanyID and SumValues straight
 * through to the model and wraps the model's details in a VariableDetailViewModelCollection. It
 * also adds edit-mode and validation rules: a negative Id turns editing off, which also hides
 * changes and errors. Per-column validation is served through the string indexer. When the
 * duplicate-code or new-variable flag changes, every property re-notifies so bound views query
 * validation again.
 */
namespace NORDABEX.UMS.Client.ViewModels.Common
{
    using System;
    using System.Collections.Generic;
    using Collections;
    using Shared.Models.Common;
    using SDK.Common.Utils.Extensions;
    using System.Linq;
    using System.Text;

    [Serializable]
    public class VariableViewModel : CodeLibraryBaseViewModel<Variable>
    {
        /// <summary>
        /// HasCodeDuplicated already starts false, so that line raises nothing. Null details become
        /// an empty collection, so Details is not null after construction.
        /// </summary>
        public VariableViewModel(Variable model) : base(model)
        {
            HasCodeDuplicated = false;
            if (model.Details != null)
                _details = new VariableDetailViewModelCollection(model.Details);
            else
                _details = new VariableDetailViewModelCollection(Enumerable.Empty<VariableDetail>());
        }

        public int Id
        {
            get
            {
                return Model.Id;
            }
            set
            {
                if (Model.Id != value)
                {
                    Model.Id = value;
                    OnPropertyChanged(() => Id);
                }
            }
        }

        public int CompanyID
        {
            get
            {
                return Model.CompanyID;
            }
            set
            {
                if (Model.CompanyID != value)
                {
                    Model.CompanyID = value;
                    OnPropertyChanged(() => CompanyID);
                }
            }
        }

        public bool SumValues
        {
            get
            {
                return Model.SumValues;
            }
            set
            {
                if (Model.SumValues != value)
                {
                    Model.SumValues = value;
                    OnPropertyChanged(() => SumValues);
                }
            }
        }

        private VariableDetailViewModelCollection _details;
        public VariableDetailViewModelCollection Details
        {
            get
            {
                return _details;
            }
            set
            {
                if (_details != value)
                {
                    _details = value;
                    OnPropertyChanged(() => Details);
                }
            }
        }

        #region EditModeLogic

        /// <summary>
        /// An Id of 0 or above counts as editable. A negative Id, for example -1, makes CanEdit
        /// false, so HasChanges and HasErrors both report false.
        /// </summary>
        public bool IsInEditMode => Model.Id >= 0;

        public bool CanEdit => IsInEditMode;
        public override bool HasChanges => CanEdit && base.HasChanges;

        /// <summary>
        /// Covers only an empty Code or Description; a duplicate code shows up only through the
        /// indexer.
        /// </summary>
        public override bool HasErrors => CanEdit && (string.IsNullOrEmpty(Code) || string.IsNullOrEmpty(Description));

        private bool _codeDuplicated;
        /// <summary>
        /// A change re-raises every property, so the Code column is validated again and can show
        /// the duplicate message.
        /// </summary>
        public bool HasCodeDuplicated
        {
            get
            {
                return _codeDuplicated;
            }
            set
            {
                if (_codeDuplicated != value)
                {
                    _codeDuplicated = value;
                    OnPropertyChanged(() => HasCodeDuplicated);
                    NotifyAllPropertiesChanged();
                }
            }
        }

        private bool _isNewVariable;
        /// <summary>
        /// While true, validation returns before the Code and Description checks, so a new entry
        /// shows no missing-field messages.
        /// </summary>
        public bool IsNewVariable
        {
            get
            {
                return _isNewVariable;
            }
            set
            {
                if (_isNewVariable != value)
                {
                    _isNewVariable = value;
                    OnPropertyChanged(() => IsNewVariable);
                    NotifyAllPropertiesChanged();
                }
            }
        }

        /// <summary>
        /// Per-column error text for bindings; every query goes through ValidateData.
        /// </summary>
        public override string this[string columnName]
        {
            get
            {
                return ValidateData(columnName);
            }
        }

        private string ValidateData(string columnName)
        {
            // With validation switched off, every column reports null, meaning no error.
            if (!IsDataAnnotationValidationEnabled)
                return null;

            StringBuilder sb = new StringBuilder();

            if (IsNewVariable)
            {
                sb.AppendInNewLine("");
                return sb.ToString();
            }

            // Column names are matched case-sensitively against the property names.
            if (columnName.Equals("Code"))
            {
                if (string.IsNullOrEmpty(Code))
                {
                    sb.AppendInNewLine("Please specify the code.");
                }
                else if (HasCodeDuplicated)
                {
                    // The duplicate message is shown once, because reading it clears the flag and
                    // re-notifies all properties. For example, with Code "A1" and the flag set,
                    // the first query for Code returns the message and the next returns an empty
                    // string.
                    sb.AppendInNewLine("Code has already existed.");
                    HasCodeDuplicated = false;
                }
            }

            if (columnName.Equals("Description"))
            {
                if (string.IsNullOrEmpty(Description))
                {
                    sb.AppendInNewLine("Please specify the code description.");
                }
            }

            // An empty string means the column is valid.
            return sb.ToString();
        }

        #endregion
    }

    [Serializable]
    public class VariableViewModelCollection : DeepObservableCollection<VariableViewModel>
    {
        public VariableViewModelCollection(IEnumerable<VariableViewModel> list) : base(list) { }
        
        /// <summary>
        /// Builds one VariableViewModel per model, so each entry gets its own details collection.
        /// </summary>
        public VariableViewModelCollection(IEnumerable<Variable> list) : this(list.Select(p => new VariableViewModel(p))) { }
    }
}
