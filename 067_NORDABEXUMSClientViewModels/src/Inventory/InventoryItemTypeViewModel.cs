/*
 * Wraps an InventoryItemType model for editing. Scalar properties write straight to the model and
 * raise change notifications. Four child lists (model custom fields, item custom fields, item test
 * fields and composite item templates) are held as view-model collections, built when the object
 * is constructed or on first read, and kept beside the model's own lists. The Add, Edit, Delete
 * and Move methods act on the matching Selected… property, so a selection has to be set first.
 * Change tracking, error checks, resets and notifications also pass through to the child view
 * models, and the indexer sends column validation to ValidateData.
 */
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.Admin;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Inventory;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Text;

namespace NORDABEX.UMS.Client.ViewModels.Inventory
{
    /// <summary>
    /// Editable view model for one inventory item type. Its flags decide which dependent options
    /// are offered, and its child field and template lists are kept in step with the model's lists.
    /// </summary>
    [Serializable]
    public class InventoryItemTypeViewModel : ViewModelBase<InventoryItemType>
    {
        /// <summary>
        /// Builds a child collection only for each model list that exists. A null model list leaves
        /// its field null, and the getters below deal with that case when the property is read.
        /// </summary>
        public InventoryItemTypeViewModel(InventoryItemType model)
            : base(model)
        {
            if (model.InventoryModelCustomFields != null)
                inventoryModelCustomFields = new CustomFieldMasterViewModelCollection(model.InventoryModelCustomFields);
            if (model.InventoryItemCustomFields != null)
                inventoryItemCustomFields = new CustomFieldMasterViewModelCollection(model.InventoryItemCustomFields);
            if (model.InventoryItemTestFields != null)
                inventoryItemTestFields = new CustomFieldMasterViewModelCollection(model.InventoryItemTestFields);
            if (model.CompositeItemTemplates != null)
                compositeItemTemplates = new CompositeItemTemplateViewModelCollection(model.CompositeItemTemplates);
        }

        /// <summary>
        /// Creates a blank item type with empty child lists and validation turned off.
        /// </summary>
        public InventoryItemTypeViewModel()
        {
            // This runs the IsDataAnnotationValidationEnabled override, which walks the child
            // collections. The fields are still null at this point, so each getter either builds a
            // collection from the model's list or hands back a temporary empty one. In both cases
            // the ForEach calls do nothing harmful.
            IsDataAnnotationValidationEnabled = false;
            // Assigning through the setters rather than the fields also replaces each model list
            // with one projected from the new, empty view-model collection. The model and the view
            // model therefore start with matching empty lists.
            InventoryModelCustomFields = new CustomFieldMasterViewModelCollection();
            InventoryItemCustomFields = new CustomFieldMasterViewModelCollection();
            InventoryItemTestFields = new CustomFieldMasterViewModelCollection();
            CompositeItemTemplates = new CompositeItemTemplateViewModelCollection();
        }

        public int InventoryItemTypeID
        {
            get => Model.InventoryItemTypeID;
            set
            {
                // The equality guard stops change notifications, and any change tracking that
                // depends on them, from firing when the same ID is assigned again.
                if (Model.InventoryItemTypeID != value)
                {
                    Model.InventoryItemTypeID = value;
                    OnPropertyChanged(() => InventoryItemTypeID);
                }
            }
        }

        public string Code
        {
            get => Model.Code;
            set
            {
                // Code is the only property in this class that raises OnPropertyChanging before
                // the model is written, so listeners can see the old value first.
                if (Model.Code != value)
                {
                    OnPropertyChanging(() => Code);
                    Model.Code = value;
                    OnPropertyChanged(() => Code);
                }
            }
        }

        public string Description
        {
            get => Model.Description;
            set
            {
                if (Model.Description != value)
                {
                    Model.Description = value;
                    OnPropertyChanged(() => Description);
                }
            }
        }

        public int CompanyID
        {
            // Reads and writes go through Model.Company, so Company must be non-null. Setting the
            // value changes the ID on the existing Company object rather than attaching a
            // different company.
            get => Model.Company.CompanyID;
            set
            {
                if (Model.Company.CompanyID != value)
                {
                    Model.Company.CompanyID = value;
                    OnPropertyChanged(() => CompanyID);
                }
            }
        }

        public bool AutoGenerateSerialNumber
        {
            get => Model.AutoGenerateSerialNumber;
            set
            {
                if (Model.AutoGenerateSerialNumber != value)
                {
                    Model.AutoGenerateSerialNumber = value;
                    OnPropertyChanged(() => AutoGenerateSerialNumber);
                }
            }
        }

        public bool IsMetered
        {
            get=>Model.IsMetered;
            set
            {
                if (Model.IsMetered != value)
                {
                    Model.IsMetered = value;
                    // RequireReadingOnChangeOut is cleared whenever IsMetered changes, in either
                    // direction. The clear goes through the property, so it raises its own
                    // notifications and refreshes CanSetIsCompositeItem as well.
                    RequireReadingOnChangeOut = false;
                    OnPropertyChanged(() => IsMetered);
                    // CanSetIsCompositeItem and ShowRequireReadingOnChangeout are computed and
                    // have no setters, so this setter has to notify them explicitly or bound views
                    // would keep stale values.
                    OnPropertyChanged(() => CanSetIsCompositeItem, true);
                    OnPropertyChanged(() => ShowRequireReadingOnChangeout, true);
                }
            }
        }

        public bool IsTransmitter
        {            
            get => Model.IsTransmitter;
            set
            {
                if (Model.IsTransmitter != value)
                {
                    Model.IsTransmitter = value;
                    OnPropertyChanged(() => IsTransmitter);
                    // A change to IsTransmitter can switch CanSetIsCompositeItem, so that property
                    // is re-announced here.
                    OnPropertyChanged(() => CanSetIsCompositeItem, true);
                }
            }
        }

        public bool IsBackflow
        {            
            get => Model.IsBackflow;
            set
            {
                if (Model.IsBackflow != value)
                {
                    Model.IsBackflow = value;
                    OnPropertyChanged(() => IsBackflow);
                    OnPropertyChanged(() => CanSetIsCompositeItem, true);
                }
            }
        }


        public bool RequireReadingOnChangeOut
        {
            get => Model.RequireReadingOnChangeOut;
            set
            {
                if (Model.RequireReadingOnChangeOut != value)
                {
                    Model.RequireReadingOnChangeOut = value;
                    OnPropertyChanged(() => RequireReadingOnChangeOut);
                    // RequireReadingOnChangeOut is one of the four flags behind
                    // CanSetIsCompositeItem, so a change here re-announces it.
                    OnPropertyChanged(() => CanSetIsCompositeItem, true);
                }
            }
        }

        public bool IsCompositeItem
        {
            get => Model.IsCompositeItem;
            set
            {
                if (Model.IsCompositeItem != value)
                {
                    Model.IsCompositeItem = value;
                    OnPropertyChanged(() => IsCompositeItem);                    
                    // ShowRequireReadingOnChangeout depends on IsCompositeItem, so it is
                    // refreshed. The IsCompositeItem setter itself does not consult
                    // CanSetIsCompositeItem.
                    OnPropertyChanged(() => ShowRequireReadingOnChangeout, true);
                    
                }
            }
        }

        /// <summary>
        /// True only when none of the four flags is set. For example, IsMetered false and
        /// IsTransmitter true give false.
        /// </summary>
        public bool CanSetIsCompositeItem => !IsMetered && !IsTransmitter && !IsBackflow && !RequireReadingOnChangeOut;
        /// <summary>
        /// For example, IsMetered false, IsCompositeItem false and CanEdit true give true. If any
        /// one of these changes, the result is false.
        /// </summary>
        public bool ShowRequireReadingOnChangeout => !IsMetered && !IsCompositeItem && CanEdit;

        private CustomFieldMasterViewModelCollection inventoryModelCustomFields;
        public CustomFieldMasterViewModelCollection InventoryModelCustomFields
        {
            get
            {
                // This getter checks the cached field before the model list, so a collection
                // assigned through the setter is returned even when the model list is null. If
                // both are null, a new collection that is not stored is returned on each read, and
                // anything added to it is not kept.
                if (inventoryModelCustomFields == null)
                {
                    if (Model.InventoryModelCustomFields == null)
                        return new CustomFieldMasterViewModelCollection();
                    inventoryModelCustomFields = new CustomFieldMasterViewModelCollection(Model.InventoryModelCustomFields);
                }
                return inventoryModelCustomFields;
            }
            set
            {
                if (inventoryModelCustomFields != value)
                {
                    inventoryModelCustomFields = value;
                    // The model list is rebuilt from the Model of each entry in the newly assigned
                    // collection. Reading through the getter here returns the field that was just
                    // set.
                    Model.InventoryModelCustomFields = InventoryModelCustomFields.Select(p => p.Model).ToModelCollection();
                    OnPropertyChanged(() => InventoryModelCustomFields);
                }
            }
        }

        private CustomFieldMasterViewModel selectedInventoryModelCustomFieldMaster;
        public CustomFieldMasterViewModel SelectedInventoryModelCustomFieldMaster
        {
            get => selectedInventoryModelCustomFieldMaster;
            set
            {
                if (selectedInventoryModelCustomFieldMaster != value)
                {
                    selectedInventoryModelCustomFieldMaster = value;
                    // The selected entry is the target of the Edit, Delete and Move methods for
                    // model custom fields.
                    OnPropertyChanged(() => SelectedInventoryModelCustomFieldMaster, true);
                }
            }
        }

        private CustomFieldMasterViewModelCollection inventoryItemCustomFields;
        public CustomFieldMasterViewModelCollection InventoryItemCustomFields
        {
            get
            {
                // Unlike InventoryModelCustomFields, this getter checks the model list first.
                // While Model.InventoryItemCustomFields is null, it returns a temporary empty
                // collection even if the field holds one.
                if (Model.InventoryItemCustomFields == null)
                    return new CustomFieldMasterViewModelCollection();
                if (inventoryItemCustomFields == null)
                    inventoryItemCustomFields = new CustomFieldMasterViewModelCollection(Model.InventoryItemCustomFields);
                return inventoryItemCustomFields;
            }
            set
            {
                if (inventoryItemCustomFields != value)
                {
                    inventoryItemCustomFields = value;
                    // This keeps the model list in step with the assigned view-model collection by
                    // projecting each entry's Model.
                    Model.InventoryItemCustomFields = InventoryItemCustomFields.Select(p => p.Model).ToModelCollection();
                    OnPropertyChanged(() => InventoryItemCustomFields);
                }
            }
        }

        private CustomFieldMasterViewModel selectedInventoryItemCustomFieldMaster;
        public CustomFieldMasterViewModel SelectedInventoryItemCustomFieldMaster
        {
            get => selectedInventoryItemCustomFieldMaster;
            set
            {
                if (selectedInventoryItemCustomFieldMaster != value)
                {
                    selectedInventoryItemCustomFieldMaster = value;
                    OnPropertyChanged(() => SelectedInventoryItemCustomFieldMaster, true);
                }
            }
        }

        private CustomFieldMasterViewModelCollection inventoryItemTestFields;
        public CustomFieldMasterViewModelCollection InventoryItemTestFields
        {
            get
            {
                // When the model list is null, a fresh unstored collection is returned, so nothing
                // added to it reaches the model.
                if (Model.InventoryItemTestFields == null)
                    return new CustomFieldMasterViewModelCollection();
                if (inventoryItemTestFields == null)
                    inventoryItemTestFields = new CustomFieldMasterViewModelCollection(Model.InventoryItemTestFields);
                return inventoryItemTestFields;
            }
            set
            {
                if (inventoryItemTestFields != value)
                {
                    inventoryItemTestFields = value;
                    Model.InventoryItemTestFields = InventoryItemTestFields.Select(p => p.Model).ToModelCollection();
                    OnPropertyChanged(() => InventoryItemTestFields);
                }
            }
        }

        private CustomFieldMasterViewModel selectedInventoryItemTestFieldMaster;
        public CustomFieldMasterViewModel SelectedInventoryItemTestFieldMaster
        {
            get => selectedInventoryItemTestFieldMaster;
            set
            {
                if (selectedInventoryItemTestFieldMaster != value)
                {
                    selectedInventoryItemTestFieldMaster = value;
                    OnPropertyChanged(() => SelectedInventoryItemTestFieldMaster, true);
                }
            }
        }

        private CompositeItemTemplateViewModelCollection compositeItemTemplates;
        public CompositeItemTemplateViewModelCollection CompositeItemTemplates
        {
            get
            {
                // The pattern is the same as the other list getters. A null model list yields a
                // temporary empty template collection, and otherwise the collection is built once
                // and then reused.
                if (Model.CompositeItemTemplates == null)
                    return new CompositeItemTemplateViewModelCollection();
                if (compositeItemTemplates == null)
                    compositeItemTemplates = new CompositeItemTemplateViewModelCollection(Model.CompositeItemTemplates);
                return compositeItemTemplates;
            }
            set
            {
                if (compositeItemTemplates != value)
                {
                    compositeItemTemplates = value;
                    Model.CompositeItemTemplates = CompositeItemTemplates.Select(m => m.Model).ToModelCollection();
                    OnPropertyChanged(() => CompositeItemTemplates);
                }
            }
        }

        /// <summary>
        /// This is false for an ID of zero or below, which is the value a blank instance has before
        /// it is saved.
        /// </summary>
        public bool IsInEditMode => InventoryItemTypeID > 0;
        /// <summary>
        /// Each read makes a remote call to list the inventory models for this type and tests
        /// whether any exist. Nothing is cached, so repeated reads repeat the call.
        /// </summary>
        public bool HasModels => RemoteObjects.Invoke<IInventory, ModelCollection<InventoryModel>>(x => x.ListForInventoryItemType(InventoryItemTypeID)).Any();

        /// <summary>
        /// This flag is stored only in the view model and is never written to Model.
        /// </summary>
        private bool _isApplyModelTestingDefaults;
        public virtual bool IsApplyModelTestingDefaults
        {
            get => _isApplyModelTestingDefaults;
            set
            {
                if (_isApplyModelTestingDefaults == value)
                    return;
                _isApplyModelTestingDefaults = value;
                OnPropertyChanged(() => IsApplyModelTestingDefaults);
            }
        }

        /// <summary>
        /// Items that are not in edit mode can always be edited. Existing items need an
        /// InventoryItemTypes permission of at least Modify. For example, an ID of 5 with a
        /// permission below Modify gives false.
        /// </summary>
        public bool CanEdit => !IsInEditMode || AccessManager.GetPermission(UMSActivity.InventoryItemTypes) >= (int)AccessPermission.Modify;

        public override bool HasChanges
        {
            get
            {
                // A read-only item reports no changes whatever was edited. Otherwise the base
                // state is checked, then each of the four child collections in turn, stopping at
                // the first change found.
                if (!CanEdit)
                    return false;
                else if (base.HasChanges != false)
                    return true;
                else if (InventoryModelCustomFields.Any(m => m.HasChanges))
                    return true;
                else if (InventoryItemCustomFields.Any(m => m.HasChanges))
                    return true;
                else if (InventoryItemTestFields.Any(m => m.HasChanges))
                    return true;
                else if (CompositeItemTemplates.Any(m => m.HasChanges))
                    return true;
                else
                    return false;
            }
        }

        public override bool HasErrors
        {
            get
            {
                // A read-only item reports no errors. Otherwise the base errors are checked, then
                // model custom fields, item custom fields and composite templates.
                // InventoryItemTestFields is not checked here, although ValidateData reports its
                // child errors.
                if (!CanEdit)
                    return false;
                else if (base.HasErrors != false)
                    return true;
                else if (InventoryModelCustomFields.Any(m => m.HasErrors))
                    return true;
                else if (InventoryItemCustomFields.Any(m => m.HasErrors))
                    return true;
                else if (CompositeItemTemplates.Any(m => m.HasErrors))
                    return true;
                else
                    return false;
            }
        }


        public override bool IsDataAnnotationValidationEnabled
        {
            get => base.IsDataAnnotationValidationEnabled;
            set
            {
                // The base setting is applied first and then pushed to the model custom fields,
                // item custom fields and composite templates. The test field entries keep their
                // own setting.
                base.IsDataAnnotationValidationEnabled = value;
                InventoryModelCustomFields.ForEach(m => m.IsDataAnnotationValidationEnabled = value);
                InventoryItemCustomFields.ForEach(m => m.IsDataAnnotationValidationEnabled = value);
                CompositeItemTemplates.ForEach(m => m.IsDataAnnotationValidationEnabled = value);
            }
        }

        /// <summary>
        /// Column validation is sent to ValidateData. A null or empty column name runs every rule
        /// at once.
        /// </summary>
        public override string this[string columnName] => ValidateData(columnName);

        public void AddInventoryModelCustomFieldMaster(CustomFieldMasterViewModel customFieldMaster)
        {
            // A null entry is ignored. Otherwise the entry is added to the view-model collection
            // and its Model to the model list, so Model.InventoryModelCustomFields must be
            // non-null at this point.
            if (customFieldMaster == null)
                return;
            InventoryModelCustomFields.AddCustomFieldMasterViewModel(customFieldMaster);
            Model.InventoryModelCustomFields.Add(customFieldMaster.Model);
            OnPropertyChanged(() => InventoryModelCustomFields);
            // The new entry becomes the selection, so an Edit or Delete that follows acts on it.
            SelectedInventoryModelCustomFieldMaster = customFieldMaster;
        }

        public void EditInventoryModelCustomFieldMaster(CustomFieldMasterViewModel customFieldMaster)
        {
            // Needs a current selection that appears in both lists. If IndexOf returns -1, the
            // indexer assignment throws.
            if (customFieldMaster == null)
                return;
            var currentModelIndex = Model.InventoryModelCustomFields.IndexOf(SelectedInventoryModelCustomFieldMaster.Model);
            // Both lists are replaced at the same position as the selected entry. For example, a
            // selection at index 2 causes index 2 to be overwritten in both the model list and the
            // view-model list.
            Model.InventoryModelCustomFields[currentModelIndex] = customFieldMaster.Model;
            var currentIndex = InventoryModelCustomFields.IndexOf(SelectedInventoryModelCustomFieldMaster);
            InventoryModelCustomFields[currentIndex] = customFieldMaster;
            OnPropertyChanged(() => InventoryModelCustomFields);
            // The selection moves to the replacement, because the old selected object is no longer
            // in either list.
            SelectedInventoryModelCustomFieldMaster = customFieldMaster;
        }

        public void DeleteSelectedInventoryModelCustomFieldMaster()
        {
            // The selection is copied to a local first. SelectedInventoryModelCustomFieldMaster is
            // not cleared afterwards and still refers to the removed entry.
            var selectedCustomFieldMaster = SelectedInventoryModelCustomFieldMaster;
            if (selectedCustomFieldMaster != null)
            {
                Model.InventoryModelCustomFields.Remove(selectedCustomFieldMaster.Model);
                InventoryModelCustomFields.Remove(selectedCustomFieldMaster);
                OnPropertyChanged(() => InventoryModelCustomFields);
            }
        }

        public void MoveUpSelectedInventoryModelCustomFieldMaster()
        {
            // Returns early when the selection is already first. An empty list with no selection
            // also matches here, because null equals null.
            if (InventoryModelCustomFields.FirstOrDefault() == SelectedInventoryModelCustomFieldMaster)
                return;
            // Only the view-model collection's move method is called. This method does not reorder
            // Model.InventoryModelCustomFields itself.
            InventoryModelCustomFields.MoveCustomFieldMasterViewModel(SelectedInventoryModelCustomFieldMaster, MoveDirection.Up);
            OnPropertyChanged(() => InventoryModelCustomFields);
        }

        public void MoveDownSelectedInventoryModelCustomFieldMaster()
        {
            // Mirrors the move-up check: the method stops when the selection is already last.
            if (InventoryModelCustomFields.LastOrDefault() == SelectedInventoryModelCustomFieldMaster)
                return;
            InventoryModelCustomFields.MoveCustomFieldMasterViewModel(SelectedInventoryModelCustomFieldMaster, MoveDirection.Down);
            OnPropertyChanged(() => InventoryModelCustomFields);
        }

        public override void ResetHasChanges()
        {
            // The base flags are reset first, then every entry in all four child collections, so
            // HasChanges reads false afterwards.
            base.ResetHasChanges();
            InventoryModelCustomFields.ForEach(m => m.ResetHasChanges());
            InventoryItemCustomFields.ForEach(m => m.ResetHasChanges());
            InventoryItemTestFields.ForEach(m => m.ResetHasChanges());
            CompositeItemTemplates.ForEach(m => m.ResetHasChanges());
        }

        public override void NotifyAllPropertiesChanged()
        {
            // Notifications are raised for this view model and then cascade to every child entry,
            // so bound child rows refresh too.
            base.NotifyAllPropertiesChanged();
            InventoryModelCustomFields.ForEach(m => m.NotifyAllPropertiesChanged());
            InventoryItemCustomFields.ForEach(m => m.NotifyAllPropertiesChanged());
            InventoryItemTestFields.ForEach(m => m.NotifyAllPropertiesChanged());
            CompositeItemTemplates.ForEach(m => m.NotifyAllPropertiesChanged());
        }

        public override string ToString()
        {
            // Returns the model's Description, which may be null for a blank item type.
            return Description;
        }

        public void AddInventoryItemCustomFieldMaster(CustomFieldMasterViewModel customFieldMaster)
        {
            if (customFieldMaster == null)
                return;
            // The entry is added to both lists, so Model.InventoryItemCustomFields must be
            // non-null. The entry is then selected.
            InventoryItemCustomFields.AddCustomFieldMasterViewModel(customFieldMaster);
            Model.InventoryItemCustomFields.Add(customFieldMaster.Model);
            OnPropertyChanged(() => InventoryItemCustomFields);
            SelectedInventoryItemCustomFieldMaster = customFieldMaster;
        }

        public void EditInventoryItemCustomFieldMaster(CustomFieldMasterViewModel customFieldMaster)
        {
            if (customFieldMaster == null)
                return;
            // The selected entry must be present in both lists, because both are replaced at its
            // index.
            var currentModelIndex = Model.InventoryItemCustomFields.IndexOf(SelectedInventoryItemCustomFieldMaster.Model);
            Model.InventoryItemCustomFields[currentModelIndex] = customFieldMaster.Model;
            var currentIndex = InventoryItemCustomFields.IndexOf(SelectedInventoryItemCustomFieldMaster);
            InventoryItemCustomFields[currentIndex] = customFieldMaster;
            OnPropertyChanged(() => InventoryItemCustomFields);
            SelectedInventoryItemCustomFieldMaster = customFieldMaster;
        }

        public void DeleteSelectedInventoryItemCustomFieldMaster()
        {
            // The entry is removed from the model list and the view-model list, and the selection
            // is left unchanged.
            var selectedCustomFieldMaster = SelectedInventoryItemCustomFieldMaster;
            if (selectedCustomFieldMaster != null)
            {
                Model.InventoryItemCustomFields.Remove(selectedCustomFieldMaster.Model);
                InventoryItemCustomFields.Remove(selectedCustomFieldMaster);
                OnPropertyChanged(() => InventoryItemCustomFields);
            }
        }

        public void MoveUpSelectedInventoryItemCustomFieldMaster()
        {
            // Returns early when the selection is already first, or when both the first entry and
            // the selection are null.
            if (InventoryItemCustomFields.FirstOrDefault() == SelectedInventoryItemCustomFieldMaster)
                return;
            InventoryItemCustomFields.MoveCustomFieldMasterViewModel(SelectedInventoryItemCustomFieldMaster, MoveDirection.Up);
            OnPropertyChanged(() => InventoryItemCustomFields);
        }

        public void MoveDownSelectedInventoryItemCustomFieldMaster()
        {
            if (InventoryItemCustomFields.LastOrDefault() == SelectedInventoryItemCustomFieldMaster)
                return;
            InventoryItemCustomFields.MoveCustomFieldMasterViewModel(SelectedInventoryItemCustomFieldMaster, MoveDirection.Down);
            OnPropertyChanged(() => InventoryItemCustomFields);
        }

        public void AddInventoryItemTestFieldMaster(CustomFieldMasterViewModel customFieldMaster)
        {
            if (customFieldMaster == null)
                return;
            // The same two-list add as the custom fields, applied to the test field lists.
            InventoryItemTestFields.AddCustomFieldMasterViewModel(customFieldMaster);
            Model.InventoryItemTestFields.Add(customFieldMaster.Model);
            OnPropertyChanged(() => InventoryItemTestFields);
            SelectedInventoryItemTestFieldMaster = customFieldMaster;
        }

        public void EditInventoryItemTestFieldMaster(CustomFieldMasterViewModel customFieldMaster)
        {
            if (customFieldMaster == null)
                return;
            // Replaces the selected test field at its position in both lists and then selects the
            // replacement.
            var currentModelIndex = Model.InventoryItemTestFields.IndexOf(SelectedInventoryItemTestFieldMaster.Model);
            Model.InventoryItemTestFields[currentModelIndex] = customFieldMaster.Model;
            var currentIndex = InventoryItemTestFields.IndexOf(SelectedInventoryItemTestFieldMaster);
            InventoryItemTestFields[currentIndex] = customFieldMaster;
            OnPropertyChanged(() => InventoryItemTestFields);
            SelectedInventoryItemTestFieldMaster = customFieldMaster;
        }

        public void DeleteSelectedInventoryItemTestFieldMaster()
        {
            var selectedCustomFieldMaster = SelectedInventoryItemTestFieldMaster;
            if (selectedCustomFieldMaster != null)
            {
                // Removal works by reference in both lists, and nothing happens when no entry is
                // selected.
                Model.InventoryItemTestFields.Remove(selectedCustomFieldMaster.Model);
                InventoryItemTestFields.Remove(selectedCustomFieldMaster);
                OnPropertyChanged(() => InventoryItemTestFields);
            }
        }

        public void MoveUpSelectedInventoryItemTestFieldMaster()
        {
            // Stops at the top of the list. Otherwise the collection's move method shifts the
            // selection up one place.
            if (InventoryItemTestFields.FirstOrDefault() == SelectedInventoryItemTestFieldMaster)
                return;
            InventoryItemTestFields.MoveCustomFieldMasterViewModel(SelectedInventoryItemTestFieldMaster, MoveDirection.Up);
            OnPropertyChanged(() => InventoryItemTestFields);
        }

        public void MoveDownSelectedInventoryItemTestFieldMaster()
        {
            // Stops at the bottom of the list. Otherwise the selection moves down one place.
            if (InventoryItemTestFields.LastOrDefault() == SelectedInventoryItemTestFieldMaster)
                return;
            InventoryItemTestFields.MoveCustomFieldMasterViewModel(SelectedInventoryItemTestFieldMaster, MoveDirection.Down);
            OnPropertyChanged(() => InventoryItemTestFields);
        }

        private string ValidateData(string columnName)
        {
            // Returns null when validation is switched off, which means no error for the indexer.
            if (!IsDataAnnotationValidationEnabled)
                return null;
            // A null or empty column name turns on every rule block below, so the whole object is
            // checked at once.
            var isColumNameEmpty = string.IsNullOrEmpty(columnName);
            // Data-annotation errors from the base indexer come first. The custom rules below are
            // then appended on new lines.
            var dataAnnotationError = base[columnName];
            var error = new StringBuilder();
            if (!string.IsNullOrEmpty(dataAnnotationError))
                error.AppendInNewLine(dataAnnotationError);
            if (isColumNameEmpty || columnName.Equals("Description"))
            {
                if (string.IsNullOrEmpty(Description))
                    error.AppendInNewLine("Please specify the inventory item type description.");
            }
            if (isColumNameEmpty || columnName.Equals("Code"))
            {
                if (string.IsNullOrEmpty(Code))
                    error.AppendInNewLine("Please specify the inventory item type code");
            }
            // For example, "ABCDEF" with 6 characters passes and "ABCDEFG" with 7 fails. A null
            // Code skips this check, but the rule above reports it as missing.
            if (isColumNameEmpty || columnName.Equals("Code"))
            {
                if (Code != null && Code.Length > 6)
                    error.AppendInNewLine("The inventory item type code must not exceed six characters in length");
            }
            if (isColumNameEmpty || columnName.Equals("InventoryModelCustomFields"))
            {
                // Codes are grouped after upper-casing, so fewer groups than entries means there
                // is a duplicate. For example, "ab", "AB" and "x" give 2 groups for 3 entries,
                // which is an error. Null codes form one group, so two null codes also count as a
                // duplicate.
                if (InventoryModelCustomFields.GroupBy(m => m.CustomFieldCode?.ToUpper()).Count() < InventoryModelCustomFields.Count)
                    error.AppendInNewLine("Please provide unique values for the inventory model custom field master code.");
                if (InventoryModelCustomFields.GroupBy(m => m.CustomFieldName?.ToUpper()).Count() < InventoryModelCustomFields.Count)
                    error.AppendInNewLine("Please provide unique values for the inventory model custom field master name.");
                // Any child entry with its own errors adds one general message rather than one
                // message per entry.
                if (InventoryModelCustomFields.Where(m => m.HasErrors).FirstOrDefault() != null)
                    error.AppendInNewLine("Please specify valid values for the inventory model custom field master(s).");
            }
            if (isColumNameEmpty || columnName.Equals("InventoryItemCustomFields"))
            {
                // The same case-insensitive uniqueness test is applied to item custom field codes
                // and then to their names.
                if (InventoryItemCustomFields.GroupBy(m => m.CustomFieldCode?.ToUpper()).Count() < InventoryItemCustomFields.Count)
                    error.AppendInNewLine("Please provide unique values for the inventory item custom field master code.");
                if (InventoryItemCustomFields.GroupBy(m => m.CustomFieldName?.ToUpper()).Count() < InventoryItemCustomFields.Count)
                    error.AppendInNewLine("Please provide unique values for the inventory item custom field master name.");
                if (InventoryItemCustomFields.Where(m => m.HasErrors).FirstOrDefault() != null)
                    error.AppendInNewLine("Please specify valid values for the inventory item custom field master(s).");
            }
            if (isColumNameEmpty || columnName.Equals("InventoryItemTestFields"))
            {
                // Test field codes and names must also be unique when compared without regard to
                // case.
                if (InventoryItemTestFields.GroupBy(m => m.CustomFieldCode?.ToUpper()).Count() < InventoryItemTestFields.Count)
                    error.AppendInNewLine("Please provide unique values for the inventory item test field master code.");
                if (InventoryItemTestFields.GroupBy(m => m.CustomFieldName?.ToUpper()).Count() < InventoryItemTestFields.Count)
                    error.AppendInNewLine("Please provide unique values for the inventory item test field master name.");
                if (InventoryItemTestFields.Where(m => m.HasErrors).FirstOrDefault() != null)
                    error.AppendInNewLine("Please specify valid values for the inventory item test field master(s).");
            }
            if (isColumNameEmpty || columnName.Equals("CompositeItemTemplates"))
            {
                // The template rules apply only to composite items. A non-composite item passes
                // this block even if its templates contain errors.
                if (IsCompositeItem)
                {
                    // At least one template must be marked Selected. For example, three templates
                    // that are all unselected give this error.
                    if (CompositeItemTemplates.Where(t => t.Selected).FirstOrDefault() == null)
                        error.AppendInNewLine("Please select at least one inventory item type for the composite.");
                    if (CompositeItemTemplates.Where(t => t.HasErrors).FirstOrDefault() != null)
                        error.AppendInNewLine("Please provide valid values for the selected composite inventory item type templates.");
                }
            }            
            // An empty string means no errors were found. Otherwise, each message is on its own
            // line.
            return error.ToString();
        }
    }
}
