/*
 * Wraps a custom field table model, exposing its identifying fields read-only and its groups as an
 * editable CustomFieldMasterViewModelCollection built once in the constructor. The Add, Edit,
 * Delete and Move methods act on the selected group and keep the model's group list and the
 * wrapper collection in step. Change tracking, error state, the validation switch and
 * notifications cascade down to each group. Validation adds table-level checks that group codes
 * and names are unique ignoring case. A plain collection type wraps many tables.
 */
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using System.Linq;
using System.Text;

namespace NORDABEX.UMS.Client.ViewModels.Admin
{
    public class CustomFieldTableViewModel : ViewModelBase<CustomFieldTable>
    {
        #region Constructors

        public CustomFieldTableViewModel(CustomFieldTable CustomFieldTable)
            : base(CustomFieldTable)
        {
            // Built once here from the model's groups rather than on first read, so the collection
            // exists as soon as the object does.
            _customFieldMasters = new CustomFieldMasterViewModelCollection(CustomFieldTable.CustomFieldMasters);
        }
        #endregion

        #region CustomFieldTable Properties

        /// <summary>
        /// Table identity fields are read-only; only the groups are edited through this view model.
        /// </summary>
        public int CustomFieldTableID
        {
            get { return this.Model.CustomFieldTableID; }
        }
        public string CustomFieldTableCode
        {
            get { return this.Model.CustomFieldTableCode; }
        }
        public string CustomFieldTableDescription
        {
            get { return this.Model.CustomFieldTableDescription; }
        }
        public string CustomFieldTableName
        {
            get { return this.Model.CustomFieldTableName; }
        }
        public CustomFieldTableType CustomFieldTableType
        {
            get { return this.Model.CustomFieldTableType; }
        }

        private CustomFieldMasterViewModelCollection _customFieldMasters;
        public CustomFieldMasterViewModelCollection CustomFieldMasters
        {
            get
            {
                return _customFieldMasters;
            }
            set
            {
                if (_customFieldMasters != value)
                {
                    _customFieldMasters = value;
                    OnPropertyChanged(() => CustomFieldMasters);
                }
            }
        }

        private CustomFieldMasterViewModel _selectedCustomFieldMaster;
        /// <summary>
        /// Group that EditCustomFieldMaster, DeleteSelectedCustomFieldMaster and the move methods
        /// act on.
        /// </summary>
        public CustomFieldMasterViewModel SelectedCustomFieldMaster
        {
            get { return _selectedCustomFieldMaster; }
            set
            {
                if (_selectedCustomFieldMaster != value)
                {
                    _selectedCustomFieldMaster = value;
                    OnPropertyChanged(() => SelectedCustomFieldMaster, true);
                }
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// The collection's add stamps the next display order before the model's list receives the
        /// same object, so the model list gains a group whose order is already set; the new group
        /// is then selected. Null does nothing.
        /// </summary>
        public void AddCustomFieldMaster(CustomFieldMasterViewModel customFieldMaster)
        {
            if (customFieldMaster == null)
                return;

            CustomFieldMasters.AddCustomFieldMasterViewModel(customFieldMaster);
            Model.CustomFieldMasters.Add(customFieldMaster.Model);

            OnPropertyChanged(() => CustomFieldMasters);
            SelectedCustomFieldMaster = customFieldMaster;
        }
        /// <summary>
        /// Writes the argument over the selected group at that group's index in each list, then
        /// selects it; requires a selection present in both lists. The replacement keeps whatever
        /// display order it already has.
        /// </summary>
        public void EditCustomFieldMaster(CustomFieldMasterViewModel customFieldMaster)
        {
            if (customFieldMaster == null)
                return;

            int index = Model.CustomFieldMasters.IndexOf(SelectedCustomFieldMaster.Model);
            Model.CustomFieldMasters[index] = customFieldMaster.Model;

            int indexView = CustomFieldMasters.IndexOf(SelectedCustomFieldMaster);
            CustomFieldMasters[indexView] = customFieldMaster;

            OnPropertyChanged(() => CustomFieldMasters);
            SelectedCustomFieldMaster = customFieldMaster;
        }
        /// <summary>
        /// Removes the selection from both lists and keeps the selection reference; nothing happens
        /// without a selection.
        /// </summary>
        public void DeleteSelectedCustomFieldMaster()
        {
            var customFieldMaster = SelectedCustomFieldMaster;
            if (customFieldMaster != null)
            {
                Model.CustomFieldMasters.Remove(customFieldMaster.Model);
                CustomFieldMasters.Remove(customFieldMaster);
                OnPropertyChanged(() => CustomFieldMasters);
            }
        }

        public void MoveUpSelectedCustomFieldMaster()
        {
            // The early return also covers an empty collection with no selection, where both sides
            // are null.
            if (CustomFieldMasters.FirstOrDefault() == SelectedCustomFieldMaster)
                return;

            // Only the wrapper collection is reordered; the new order reaches the models through
            // the swapped display order values, which the group setters write to the model.
            CustomFieldMasters.MoveCustomFieldMasterViewModel(SelectedCustomFieldMaster, MoveDirection.Up);
            OnPropertyChanged(() => CustomFieldMasters);
        }
        public void MoveDownSelectedCustomFieldMaster()
        {
            if (CustomFieldMasters.LastOrDefault() == SelectedCustomFieldMaster)
                return;

            CustomFieldMasters.MoveCustomFieldMasterViewModel(SelectedCustomFieldMaster, MoveDirection.Down);
            OnPropertyChanged(() => CustomFieldMasters);
        }
        #endregion

        #region Data Validation

        public override string this[string columnName]
        {
            get
            {
                return ValidateData(columnName);
            }
        }
        public override bool HasChanges
        {
            get
            {
                // Not gated by CanEdit here, but each group's own HasChanges is, so groups the
                // user may not edit never count.
                return base.HasChanges || CustomFieldMasters.Any(m => m.HasChanges);
            }
        }
        public override bool HasErrors
        {
            get
            {
                // Likewise, only groups whose own CanEdit allows it can report errors here.
                return base.HasErrors || CustomFieldMasters.Any(m => m.HasErrors);
            }
        }

        public override bool IsDataAnnotationValidationEnabled
        {
            get
            {
                return base.IsDataAnnotationValidationEnabled;
            }
            set
            {
                base.IsDataAnnotationValidationEnabled = value;
                // Groups pass the switch on to their own details, so one assignment reaches every
                // level.
                CustomFieldMasters.ForEach(m => m.IsDataAnnotationValidationEnabled = value);
            }
        }
        public override void ResetHasChanges()
        {
            base.ResetHasChanges();
            CustomFieldMasters.ForEach(m => m.ResetHasChanges());
        }
        public override void NotifyAllPropertiesChanged()
        {
            base.NotifyAllPropertiesChanged();
            CustomFieldMasters.ForEach(m => m.NotifyAllPropertiesChanged());
        }

        private string ValidateData(string columnName)
        {
            // Null while validation is off; an empty string when every check passes.
            if (!IsDataAnnotationValidationEnabled)
                return null;

            var AllPropertyValidation = string.IsNullOrEmpty(columnName);
            var errors = base[columnName];

            var sb = new StringBuilder();
            if (!string.IsNullOrEmpty(errors))
                sb.AppendInNewLine(errors);
            // Example: codes A1, a1 and B2 form two upper-case groups against three items, so the
            // code message is added.
            if (AllPropertyValidation || columnName.Equals(nameof(CustomFieldMasters)))
            {
                // Codes and names must each be unique without regard to case across the table's
                // groups; a null code or name is grouped as a null key.
                if (this.CustomFieldMasters.GroupBy(m => m.CustomFieldCode?.ToUpper()).Count() < this.CustomFieldMasters.Count)
                    sb.AppendInNewLine("Please provide unique values for the custom field master code.");

                if (this.CustomFieldMasters.GroupBy(m => m.CustomFieldName?.ToUpper()).Count() < this.CustomFieldMasters.Count)
                    sb.AppendInNewLine("Please provide unique values for the custom field master name.");

                // Only groups reporting HasErrors count, and those are already gated by their own
                // CanEdit.
                if (this.CustomFieldMasters.Where(m => m.HasErrors).FirstOrDefault() != null)
                    sb.AppendInNewLine("Please provide valid values for the custom field master(s).");
            }

            return sb.ToString();
        }
        #endregion
    }

    /// <summary>
    /// Wraps each table model in a new CustomFieldTableViewModel; there is no parameterless
    /// constructor.
    /// </summary>
    [System.Serializable]
    public class CustomFieldTableViewModelCollection : DeepObservableCollection<CustomFieldTableViewModel>
    {
        #region Constructors

        public CustomFieldTableViewModelCollection(
               System.Collections.Generic.IEnumerable<CustomFieldTableViewModel> list)
            : base(list)
        {
        }

        public CustomFieldTableViewModelCollection(
            System.Collections.Generic.IEnumerable<CustomFieldTable> list)
            : base(System.Linq.Enumerable.Select(list, p => new CustomFieldTableViewModel(p)))
        {
        }

        #endregion
    }
}
