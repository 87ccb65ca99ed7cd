/*
 * Wraps a custom field group model for editing, together with its list of field details. Scalar
 * properties write straight through to the model and raise a change notification only when the
 * value differs. Detail edits go through the Add, Edit, Delete and Move methods, which keep the
 * model's detail list and the wrapper collection in step and then update the selection. Change
 * tracking, error state, the validation switch and notifications all cascade from the group to
 * each detail, and CanEdit decides whether changes and errors are reported at all. A companion
 * collection type wraps many groups and keeps their display order numbers aligned with list
 * position.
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
    [System.Serializable]
    public class CustomFieldMasterViewModel : ViewModelBase<CustomFieldMaster>
    {
        #region Private Memebers
        /// <summary>
        /// Built from the model's detail list on the first read of
        /// CustomFieldDetailsViewModelCollection, then cached.
        /// </summary>
        private CustomFieldDetailsViewModelCollection _customFieldDetailsViewModelCollection;
        /// <summary>
        /// Detail that the edit, delete and move methods act on; null while nothing is selected.
        /// </summary>
        private CustomFieldDetailsViewModel _selectedCustomFieldDetailsViewModel;
        #endregion

        #region Public Members
        /// <summary>
        /// Each setter compares with the model's current value first, so assigning the same value
        /// raises no notification.
        /// </summary>
        public int CustomFieldMasterID
        {
            get { return this.Model.CustomFieldMasterID; }
            set
            {
                if (Model.CustomFieldMasterID != value)
                {
                    Model.CustomFieldMasterID = value;
                    OnPropertyChanged(() => CustomFieldMasterID);
                }
            }
        }
        public string CustomFieldCode
        {
            get { return this.Model.CustomFieldCode; }
            set
            {
                if (Model.CustomFieldCode != value)
                {
                    Model.CustomFieldCode = value;
                    OnPropertyChanged(() => CustomFieldCode);
                }
            }
        }
        public string CustomFieldName
        {
            get { return this.Model.CustomFieldName; }
            set
            {
                if (Model.CustomFieldName != value)
                {
                    Model.CustomFieldName = value;
                    OnPropertyChanged(() => CustomFieldName);
                }
            }
        }
        public int CustomFieldDisplayOrder
        {
            get { return this.Model.CustomFieldDisplayOrder; }
            set
            {
                if (Model.CustomFieldDisplayOrder != value)
                {
                    Model.CustomFieldDisplayOrder = value;
                    OnPropertyChanged(() => CustomFieldDisplayOrder);
                }
            }
        }
        public string CustomFieldGroupLabel
        {
            get { return this.Model.CustomFieldGroupLabel; }
            set
            {
                if (Model.CustomFieldGroupLabel != value)
                {
                    Model.CustomFieldGroupLabel = value;
                    OnPropertyChanged(() => CustomFieldGroupLabel);
                }
            }
        }
        /// <summary>
        /// Not null right after construction, because the constructor puts an empty
        /// CustomFieldTable on the model when it has none.
        /// </summary>
        public CustomFieldTable CustomFieldTable
        {
            get { return this.Model.CustomFieldTable; }
            set
            {
                if (Model.CustomFieldTable != value)
                {
                    Model.CustomFieldTable = value;
                    OnPropertyChanged(() => CustomFieldTable);
                }
            }
        }
        public CustomFieldDetailsViewModelCollection CustomFieldDetailsViewModelCollection
        {
            get
            {
                // The wrapper is created from Model.CustomFieldDetailsCollection the first time it
                // is read; the setter below replaces only this cached wrapper and leaves the model
                // list as it was.
                if (_customFieldDetailsViewModelCollection == null)
                    _customFieldDetailsViewModelCollection = new CustomFieldDetailsViewModelCollection(Model.CustomFieldDetailsCollection);
                return _customFieldDetailsViewModelCollection;
            }
            set
            {
                if (_customFieldDetailsViewModelCollection != value)
                {
                    _customFieldDetailsViewModelCollection = value;
                    OnPropertyChanged(() => CustomFieldDetailsViewModelCollection);
                }
            }
        }

        public CustomFieldDetailsViewModel SelectedCustomFieldDetailsViewModel
        {
            get { return _selectedCustomFieldDetailsViewModel; }
            set
            {
                if (_selectedCustomFieldDetailsViewModel != value)
                {
                    _selectedCustomFieldDetailsViewModel = value;
                    OnPropertyChanged(() => SelectedCustomFieldDetailsViewModel, true);
                }
            }
        }

        /// <summary>
        /// Reads the company-wide option on every call and raises no notification, so callers see a
        /// new value only when they read it again.
        /// </summary>
        public bool IsTextUppercase
        {
            get
            {
                return NORDABEX.UMS.FWK.UI.CompanyOptions.Instance.IsTextUpperCase;
            }
        }

        public bool IsInEditMode
        {
            get
            {
                // A group whose ID is 0 or negative counts as new; any positive ID means it
                // already exists.
                return CustomFieldMasterID > 0;
            }
        }
        public bool CanEdit
        {
            get
            {
                // New groups are always editable; existing ones only when AccessManager.IsAdmin is
                // true.
                return !IsInEditMode || AccessManager.IsAdmin;
            }
        }
        #endregion

        #region Data Validation
        /// <summary>
        /// Returns ValidateData's text: null while annotation validation is off, an empty string
        /// when valid, otherwise the messages joined by AppendInNewLine.
        /// </summary>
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
                // When CanEdit is false this reports no changes even if fields or details were
                // modified; otherwise one changed detail marks the whole group as changed.
                return CanEdit && (base.HasChanges || CustomFieldDetailsViewModelCollection.Any(d => d.HasChanges));
            }
        }
        public override bool HasErrors
        {
            get
            {
                // Same CanEdit gate as HasChanges: a group the user may not edit never reports
                // errors, and otherwise one invalid detail makes the group invalid.
                return CanEdit && (base.HasErrors || CustomFieldDetailsViewModelCollection.Any(d => d.HasErrors));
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
                // Pushes the same switch down to every detail, so the detail rows whose HasErrors
                // this group reads are validated under the same setting.
                CustomFieldDetailsViewModelCollection.ForEach(d => d.IsDataAnnotationValidationEnabled = value);
            }
        }
        public override void ResetHasChanges()
        {
            base.ResetHasChanges();
            // Details are reset too, because HasChanges also consults every detail.
            CustomFieldDetailsViewModelCollection.ForEach(d => d.ResetHasChanges());
        }
        public override void NotifyAllPropertiesChanged()
        {
            base.NotifyAllPropertiesChanged();
            // Each detail wrapper raises its own notifications as well.
            CustomFieldDetailsViewModelCollection.ForEach(d => d.NotifyAllPropertiesChanged());
        }
        #endregion

        #region Private Methods
        private string ValidateData(string columnName)
        {
            // This null differs from the empty string returned when validation runs and finds
            // nothing.
            if (!IsDataAnnotationValidationEnabled)
                return null;

            // A null or empty column name asks for every check below, as when the whole object is
            // validated.
            var AllPropertyValidation = string.IsNullOrEmpty(columnName);
            // Errors from the base indexer come first in the result.
            var errors = base[columnName];

            var sb = new StringBuilder();
            if (!string.IsNullOrEmpty(errors))
                sb.AppendInNewLine(errors);

            // Each block runs only for its own column or for a full validation; asking for any
            // other column yields only the base errors.
            if (AllPropertyValidation || columnName.Equals(nameof(CustomFieldCode)))
            {
                if (string.IsNullOrEmpty(CustomFieldCode))
                    sb.AppendInNewLine("Please specify the custom field group code.");
            }

            if (AllPropertyValidation || columnName.Equals(nameof(CustomFieldName)))
            {
                if (string.IsNullOrEmpty(CustomFieldName))
                    sb.AppendInNewLine("Please specify the custom field group name.");
            }

            if (AllPropertyValidation || columnName.Equals(nameof(CustomFieldGroupLabel)))
            {
                if (string.IsNullOrEmpty(CustomFieldGroupLabel))
                    sb.AppendInNewLine("Please specify the custom field group label.");
            }

            if (AllPropertyValidation || columnName.Equals(nameof(CustomFieldDetailsViewModelCollection)))
            {
                // Labels are compared in upper case, and fewer groups than items means at least
                // two labels match ignoring case. Example: labels Age, AGE and Zip form two groups
                // against three items, so the message is added.
                if (this.CustomFieldDetailsViewModelCollection.GroupBy(m => m.CustomFieldLabel.ToUpper()).Count() < this.CustomFieldDetailsViewModelCollection.Count)
                    sb.AppendInNewLine("Please provide unique custom field labels.");

                // One message covers any number of detail rows reporting HasErrors.
                if (this.CustomFieldDetailsViewModelCollection.Where(m => m.HasErrors).FirstOrDefault() != null)
                    sb.AppendInNewLine("Please specify valid values for the custom fields.");
            }

            return sb.ToString();
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Adds the detail to the wrapper collection and to the model's list so both hold it,
        /// raises a collection notification, then selects the new detail so later edit or move
        /// calls act on it. A null argument does nothing.
        /// </summary>
        public void AddCustomFieldDetail(CustomFieldDetailsViewModel customFieldDetails)
        {
            if (customFieldDetails == null)
                return;

            CustomFieldDetailsViewModelCollection.AddCustomFieldDetailsViewModel(customFieldDetails);
            Model.CustomFieldDetailsCollection.Add(customFieldDetails.Model);

            OnPropertyChanged(() => CustomFieldDetailsViewModelCollection);
            SelectedCustomFieldDetailsViewModel = customFieldDetails;
        }
        /// <summary>
        /// Replaces the currently selected detail, not one found from the argument: the selection's
        /// position is looked up separately in the model list and in the wrapper collection, and
        /// the new item is written at each. Requires a selection present in both lists; the
        /// replacement then becomes the selection.
        /// </summary>
        public void EditCustomFieldDetail(CustomFieldDetailsViewModel customFieldDetails)
        {
            if (customFieldDetails == null)
                return;

            int index = Model.CustomFieldDetailsCollection.IndexOf(SelectedCustomFieldDetailsViewModel.Model);
            Model.CustomFieldDetailsCollection[index] = customFieldDetails.Model;

            int indexView = CustomFieldDetailsViewModelCollection.IndexOf(SelectedCustomFieldDetailsViewModel);
            this.CustomFieldDetailsViewModelCollection[indexView] = customFieldDetails;

            OnPropertyChanged(() => CustomFieldDetailsViewModelCollection);
            SelectedCustomFieldDetailsViewModel = customFieldDetails;
        }
        /// <summary>
        /// Removes the selection from both lists and does nothing when nothing is selected; the
        /// selection field still refers to the removed detail afterwards.
        /// </summary>
        public void DeleteSelectedCustomFieldDetail()
        {
            var CustomFieldDetails = SelectedCustomFieldDetailsViewModel;
            if (CustomFieldDetails != null)
            {
                Model.CustomFieldDetailsCollection.Remove(CustomFieldDetails.Model);
                CustomFieldDetailsViewModelCollection.Remove(CustomFieldDetails);
                OnPropertyChanged(() => CustomFieldDetailsViewModelCollection);
            }
        }

        public void MoveUpSelectedCustomFieldDetailViewModel()
        {
            // Also returns when the list is empty and nothing is selected, since FirstOrDefault
            // then gives null, which equals the null selection.
            if (CustomFieldDetailsViewModelCollection.FirstOrDefault() == SelectedCustomFieldDetailsViewModel)
                return;

            CustomFieldDetailsViewModelCollection.MoveCustomFieldDetailsViewModel(SelectedCustomFieldDetailsViewModel, MoveDirection.Up);
            OnPropertyChanged(() => CustomFieldDetailsViewModelCollection);
        }
        public void MoveDownSelectedCustomFieldDetailViewModel()
        {
            // Same early return for the last item, or for an empty list with no selection.
            if (CustomFieldDetailsViewModelCollection.LastOrDefault() == SelectedCustomFieldDetailsViewModel)
                return;

            CustomFieldDetailsViewModelCollection.MoveCustomFieldDetailsViewModel(SelectedCustomFieldDetailsViewModel, MoveDirection.Down);
            OnPropertyChanged(() => CustomFieldDetailsViewModelCollection);
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Puts an empty CustomFieldTable on the model when it has none, so reading
        /// CustomFieldTable does not give null.
        /// </summary>
        public CustomFieldMasterViewModel(CustomFieldMaster CustomFieldMaster)
            : base(CustomFieldMaster)
        {
            if (Model.CustomFieldTable == null)
                Model.CustomFieldTable = new CustomFieldTable();
        }
        #endregion
    }

    [System.Serializable]
    public class CustomFieldMasterViewModelCollection : DeepObservableCollection<CustomFieldMasterViewModel>
    {
        #region Constructors

        public CustomFieldMasterViewModelCollection()
            : this(System.Linq.Enumerable.Empty<CustomFieldMasterViewModel>())
        {
        }

        public CustomFieldMasterViewModelCollection(
            System.Collections.Generic.IEnumerable<CustomFieldMasterViewModel> list)
            : base(list)
        {
        }

        /// <summary>
        /// Wraps each model in a new CustomFieldMasterViewModel before handing the sequence to the
        /// base collection.
        /// </summary>
        public CustomFieldMasterViewModelCollection(
            System.Collections.Generic.IEnumerable<CustomFieldMaster> list)
            : this(System.Linq.Enumerable.Select(list, p => new CustomFieldMasterViewModel(p)))
        {
        }

        #endregion

        /// <summary>
        /// Gives the new item the next display order, one past the highest present, and appends it:
        /// with orders 1, 2 and 5 the new item gets 6, and in an empty collection it gets 1. Gaps
        /// are left as they are.
        /// </summary>
        public void AddCustomFieldMasterViewModel(CustomFieldMasterViewModel viewModel)
        {
            int maxDisplayOrder = 0;
            if (this.Count > 0)
                maxDisplayOrder = System.Linq.Enumerable.Max(this, m => m.CustomFieldDisplayOrder);
            maxDisplayOrder += 1;
            viewModel.CustomFieldDisplayOrder = maxDisplayOrder;

            this.Add(viewModel);
        }
        /// <summary>
        /// Swaps display order values with the neighbour and then moves the item, so order numbers
        /// follow list position. An unknown direction, or an item not found (index -1), does
        /// nothing.
        /// </summary>
        public void MoveCustomFieldMasterViewModel(CustomFieldMasterViewModel item, MoveDirection direction)
        {
            var currentIndex = this.IndexOf(item);
            var swapIndex = -1;
            switch (direction)
            {
                case MoveDirection.Up:
                    swapIndex = currentIndex - 1;
                    break;
                case MoveDirection.Down:
                    swapIndex = currentIndex + 1;
                    break;
                default:
                    return;
            }

            // Moving the first item up (swapIndex -1) or the last item down (swapIndex equal to
            // Count) stops here with nothing changed.
            if (currentIndex < 0 || swapIndex < 0 || swapIndex >= this.Count)
                return;

            // Example: moving index 1 (order 2) down swaps with index 2 (order 3), giving orders 3
            // and 2, and Move then puts the item at index 2, so list position and display order
            // still agree.
            var displayOrder = this[currentIndex].CustomFieldDisplayOrder;
            this[currentIndex].CustomFieldDisplayOrder = this[swapIndex].CustomFieldDisplayOrder;
            this[swapIndex].CustomFieldDisplayOrder = displayOrder;

            this.Move(currentIndex, swapIndex);
        }
    }
}
